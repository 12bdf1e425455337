/*
 * Wraps a Unity CharacterController on a Character: it creates the controller if missing, sizes
 * its capsule, moves it and answers bounds queries.
 */
using UnityEngine;
using DG.Tweening;

namespace GameEngine.CharaNS
{
	/// <summary>
	///   <para>角色跳动移动控制</para>
	/// </summary>
	class CharaBaseCtrl
	{
		private CharacterController _charaCtrl;
		private Character _chara;


		private int _ctrlType;

		/// <summary>
		/// Reuses a controller already on the character or adds one; step offset and slope limit
		/// are set after sizing.
		/// </summary>
		public void initCharaCtrl(Character chara, float radius =0.5f, float height = 1.8f, float centerAdd = 0 )
	    {
		    _chara = chara;

		    _charaCtrl = _chara.GetComponent<CharacterController>();
		    if (_charaCtrl == null)
		    {
			    _charaCtrl = _chara.gameObject.AddComponent<CharacterController>();
		    }
		    
		    changeCharaCtrlSize(radius, height, centerAdd);
		    _charaCtrl.stepOffset = 0.1f;
		    _charaCtrl.slopeLimit = 45f;
	    }

	    /// <summary>
	    /// The center is raised so the capsule bottom sits at the origin plus centerAdd. Example:
	    /// height 1.8, radius 0.5 gives center y 0.9; height 0.8, radius 0.5 uses the radius,
	    /// giving y 0.5.
	    /// </summary>
	    public void changeCharaCtrlSize(float radius = 0.5f, float height = 1.8f, float centerAdd = 0)
	    {
		    if (_charaCtrl != null)
		    {
			    if (height > (radius * 2))
			    {
				    _charaCtrl.center = Vector3.up * (height / 2 + centerAdd);
			    }
			    else
			    {
				    _charaCtrl.center = Vector3.up * (radius + centerAdd);
			    }
			    
			    _charaCtrl.radius = radius;
			    _charaCtrl.height = height;
		    }
	    }


	    public void move(Vector3 step, bool downward)
	    {
		    _charaCtrl.Move(step);
	    }


	    public bool isInBound(Vector3 pos)
	    {
		    // Returns false rather than failing when no controller exists.
		    if (_charaCtrl != null)
		    {
			    if (_charaCtrl.bounds.Contains(pos))
			    {
				    return true;
			    }
		    }

		    return false;
	    }

	    public Bounds getBound()
	    {
		    return _charaCtrl.bounds;
	    }

	    public bool isBoundIntersects(Bounds inBound)
	    {
		    if (_charaCtrl != null)
		    {
			    if (_charaCtrl.bounds.Intersects(inBound))
			    {
				    return true;
			    }
		    }

		    return false;
	    }
   }
}
