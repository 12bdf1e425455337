/*
 * Plays a separately loaded animated rig that carries a character model along a motion path, then
 * puts the model back. SetAnimationPosCtrl creates a root under the original parent's parent. If
 * no rig exists yet it loads one from a bundle named after the move type; otherwise it triggers
 * the rig at once. On load the rig goes under the root and its string animation events are
 * forwarded to the Character. AddToPathObj hangs the model under the rig, and update, called each
 * frame, ends the move when layer 0 finishes one pass. end restores the model and fires the
 * callback once.
 */
using UnityEngine;
using GameEngine.LoadSys;

namespace GameEngine.CharaNS
{
	/// <summary>
	///   <para>怪物动作位置控制</para>
	/// </summary>
	public class AnimationPosCtrl
	{
		public delegate void EndActCallBack();

		private GameObject _rootObj = null;
		private GameObject _ctrlObj = null;
		/// <summary>
		/// Instantiated rig; while it is non-null a new SetAnimationPosCtrl call triggers it
		/// instead of loading a bundle.
		/// </summary>
		private GameObject _ctrlMgrObj = null;

        private string _type;
		private Animator _animator = null;
		private GameObject _orgParent = null;
		private Transform _parentParnetTran = null;
		/// <summary>
		/// True from SetAnimationPosCtrl until end; a load that completes while false is ignored.
		/// </summary>
		private bool _play = false;
		private Transform _boneTran = null;
		private bool _attachToBone = false;
		/// <summary>
		/// 动作完成后，回调结束函数
		/// </summary>
		protected EndActCallBack _endCallback;
		/// <summary>
		/// Model's local rotation and scale, saved just before reparenting and restored in end.
		/// </summary>
		private Quaternion _orgRotation;
        private Vector3 _orgScale;

        private static string ctrlPath = "Model/CharaPath/";

		/// <summary>
		/// A load still in flight for the current type is cancelled so its success callback no
		/// longer arrives; the root is destroyed with any rig under it.
		/// </summary>
		public void Destroy()
		{
			if (_rootObj != null)
			{
                if (_type != null)
                {
                    ResMgr.instance.CancelGettingRes(ctrlPath + _type + ".assetbundle", loadManagerSuccess, loadManagerFailed, null);
                    _type = null;
                }
                
				GameObject.Destroy(_rootObj);
				_rootObj = null;
			}
		}

		/// <summary>
		/// Must precede SetAnimationPosCtrl: the root is placed under obj's parent, and action
		/// reads obj's position.
		/// </summary>
		public void SetCtrlParentObj(GameObject obj)
		{
			_orgParent = obj;
			_parentParnetTran = _orgParent.transform.parent;
		}

		public void SetCtrlObject(GameObject obj)
		{
			_ctrlObj = obj;
			
			// FindChild returns null when no such child exists, which turns off the height
			// compensation in update.
			_boneTran = _ctrlObj.transform.FindChild("Bip002");

			if (_ctrlMgrObj)
			{
				AddToPathObj();
			}
		}


		/// <summary>
		/// The root is reused across calls and only renamed. Example: type "a" gives root "a_root"
		/// and bundle "Model/CharaPath/a.assetbundle".
		/// </summary>
		public void SetAnimationPosCtrl(string type, EndActCallBack end_callback = null)
		{
			if (_rootObj != null)
			{
				_rootObj.name = type + "_root";
			}
			else
			{
				_rootObj = new GameObject(type + "_root");
			}
			if (_parentParnetTran != null)
			{
				_rootObj.transform.SetParent(_parentParnetTran, false);
			}

			if (type == "20001_skill1_hit1")
			{
				_attachToBone = true;
			}
			else
			{
				_attachToBone = false;
			}

			_type = type;
			_endCallback = end_callback;
			_play = true;

			if (_ctrlMgrObj == null)
			{
				ResMgr.instance.GetAssetRes(ctrlPath + type + ".assetbundle",
				                                        loadManagerSuccess,
				                                        loadManagerFailed,
				                                        LoadPriority.Normal);
			}
			else
			{
				action();
			}
		}


		public void Stop()
		{
			if (_play)
			{
				end();
			}
		}

		
		/// <summary>
		/// Instantiates the rig under the root and keeps its Animator, which action and update both
		/// read.
		/// </summary>
		private void loadManagerSuccess(LoadResult result, object param)
		{
			if (_play)
			{
				GameObject go = result.asset as GameObject;
				_ctrlMgrObj = GameObject.Instantiate(go) as GameObject;
				_ctrlMgrObj.transform.parent = _rootObj.transform;
				_ctrlMgrObj.name = _type + "AnimPosCtrl";
				_animator = _ctrlMgrObj.GetComponent<Animator>();

				Game.Extend.animation.AnimationEventCallBack call_back = _ctrlMgrObj.GetComponent<Game.Extend.animation.AnimationEventCallBack>();
				if (call_back != null)
				{
					call_back.StringCallBackAction = AnimatnEventCallBack;
				}

				action();
			}
		}

		public void AnimatnEventCallBack(string act_name)
		{
			if (_orgParent != null)
		    {
			    _orgParent.GetComponent<Character>().playAnimationByName(act_name);
		    }
		}

		private void loadManagerFailed(LoadResult result, object param)
		{
			if (_endCallback != null)
			{
				EndActCallBack callBack = _endCallback;
				_endCallback = null;
				callBack();
			}
		}
		
		/// <summary>
		/// Snaps the root to the original parent so the rig's path starts at the character, then
		/// fires the "action" trigger.
		/// </summary>
		private void action()
		{
			_rootObj.transform.position = _orgParent.transform.position;
			if (_ctrlObj)
			{
				AddToPathObj();
			}

			_animator.SetTrigger("action");
		}


		/// <summary>
		/// The model is zeroed relative to the chosen rig transform so it follows the rig exactly;
		/// GetChild(0) needs the rig to have a child.
		/// </summary>
		private void AddToPathObj()
		{
			Transform trans = null;
			if (_attachToBone )
			{
				trans = _ctrlMgrObj.transform.GetChild(0);
			}
			else
			{
				trans = _ctrlMgrObj.transform;
			}

			if (trans != null)
			{
				_orgRotation = _ctrlObj.transform.localRotation;
                _orgScale = _ctrlObj.transform.localScale;
				_ctrlObj.transform.parent = trans;
				_ctrlObj.transform.localPosition = new Vector3(0, 0, 0);
			}
		}

		private void end()
		{
			_play = false;
			// Only a model that was attached to the rig is put back; before that nothing was saved.
			if (_ctrlObj && _ctrlMgrObj)
			{
				_ctrlObj.transform.parent = _orgParent.transform;
				_ctrlObj.transform.localPosition = new Vector3(0, 0, 0);
				_ctrlObj.transform.localScale = _orgScale;
				_ctrlObj.transform.localRotation = _orgRotation;
			}
			if (_ctrlMgrObj)
			{
				GameObject.Destroy(_ctrlMgrObj);
				_ctrlMgrObj = null;
				_animator = null;
			}

			// The callback is cleared before it runs, so it fires at most once per play and a next
			// move it starts keeps its own callback.
			if (_endCallback != null)
			{
				EndActCallBack callBack = _endCallback;
				_endCallback = null;
				callBack();
			}
		}

		public void update()
		{
			if (_play && _animator != null)
			{
				if (_attachToBone && _ctrlObj != null && _boneTran != null)
				{
					// Cancels the bone's local height. Example: bone at y 0.3 puts the model at y
					// -0.3.
					_ctrlObj.transform.localPosition = new Vector3(0, -_boneTran.localPosition.y, 0);
				}

				AnimatorStateInfo state_info = _animator.GetCurrentAnimatorStateInfo(0);
				// normalizedTime reaches 1 after one full pass, e.g. 2 s for a 2 s clip at speed
				// 1.
				if (state_info.normalizedTime >= 1)
				{
					end();
				}
			}
		}
	}
}
