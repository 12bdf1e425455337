/*
 * Builds a projected shadow for the GameObject this component sits on: an orthographic camera
 * renders one layer into a 512x512 temporary render texture, and a plane primitive shows that
 * texture through a shadow material. Both objects hang under a root named "Shadow", and each
 * carries a Follow component that targets this GameObject with a stored offset. Init runs from
 * Start, so SetName must be called before Start to choose the object names. The setters store
 * their values first and apply them only once both objects exist, so values set earlier are used
 * when Init builds the objects. DestoryCamera destroys both objects and the material, and releases
 * the texture.
 */
using UnityEngine;
using GameEngine.LoadSys;
using DG.Tweening;
using GameEngine.Utils;

namespace Game.Manager
{
	public class ShadowManager : MonoBehaviour
	{

		private GameObject camera;
		
		private GameObject shadowplane;

		/// <summary>
		/// Obtained in Init only when new objects are created, then released and nulled by
		/// DestoryCamera.
		/// </summary>
		public RenderTexture cameraTexture;

		/// <summary>
		/// Suffix for the object names, e.g. the default gives "Shadow/ShadowCamera_MainRole" and
		/// "Shadow/shadowplane_MainRole".
		/// </summary>
		private string _cameraName = "MainRole";
		/// <summary>
		/// Turned into a culling mask as 1 &lt;&lt; layer index; an unknown name gives -1, and 1
		/// &lt;&lt; -1 shifts by 31, selecting layer 31 alone.
		/// </summary>
		private string _cameraLayerName = "mainRole";
		private Vector3 _cameraRot = new Vector3(50, 10, -3.3f);
		/// <summary>
		/// Orthographic size; SetShadowCameraData leaves it unchanged when passed 0.
		/// </summary>
		private float _cameraSize=4;
		private Vector3 _cameraFllow = new Vector3(-1.03f, 9.75f, -7f);
		private Vector3 _planeScale = new Vector3(0.82f, 1f, 1f);
		private Vector3 _planeRot = new Vector3(0f, -145f, 0f);
		private Vector3 _planeFllow = new Vector3(0.8f, 0f, 0.83f);
		
		//主角开始位置
		private void Start()
		{
			// The host GameObject becomes the target that both Follow components track.
			Init(this.gameObject);
		}

		//设置摄像机名字
		public void SetName(string name)
		{
			_cameraName = name;
		}

		/// <summary>
		/// 使用默认摄像机角度当前的值
		/// </summary>
		public void SetDefaultData()
		{
			// Before Init or after DestoryCamera, the stored values wait here until objects exist.
			if (camera == null || shadowplane == null)
			{
				return;
			}
			var conpent = camera.GetComponent<Camera>();
			conpent.transform.rotation = Quaternion.Euler(_cameraRot);
			conpent.orthographicSize = _cameraSize;
			conpent.cullingMask = 1 << LayerMask.NameToLayer(_cameraLayerName);
			var follow = camera.GetComponent<GameEngine.Utils.Follow>();
			follow.followx = _cameraFllow.x;
			follow.followy = _cameraFllow.y;
			follow.followz = _cameraFllow.z;

			//设置地板
			shadowplane.transform.localScale = _planeScale;
			follow = shadowplane.GetComponent<GameEngine.Utils.Follow>();
			follow.followx = _planeFllow.x;
			follow.followy = _planeFllow.y;
			follow.followz = _planeFllow.z;
			shadowplane.transform.rotation = Quaternion.Euler(_planeRot);
		}

		public void SetCameraLayer(string layerName)
		{
			_cameraLayerName = layerName;
			// The layer is stored even on early return, so a later Init uses it.
			if (camera == null || shadowplane == null)
			{
				return;
			}
			var conpent = camera.GetComponent<Camera>();
			//not use click effect layer
			conpent.cullingMask = 1 << LayerMask.NameToLayer(_cameraLayerName);
		}

		/// <summary>
		/// Sets the shadow camera data.
		/// </summary>
		/// <param name="cameraRot">Camera rot.</param>
		/// <param name="cameraSize">Camera size.</param>
		/// <param name="CameraFllow">Camera fllow.</param>
		public void SetShadowCameraData(Vector3 cameraRot,float cameraSize,Vector3 CameraFllow)
		{
			_cameraRot = cameraRot;
			// Zero means keep the current size, e.g. (rot, 0, offset) changes only the rotation
			// and the follow offset.
			if(cameraSize!=0)
			{
				_cameraSize = cameraSize;
			}
			_cameraFllow = CameraFllow;
			//如果摄像机不存在则直接返回  用于网络等待时
			if (camera == null || shadowplane == null)
			{
				return;
			}
			var conpent = camera.GetComponent<Camera>();
			conpent.transform.rotation = Quaternion.Euler(cameraRot);
			if(cameraSize!=0)
			{
				conpent.orthographicSize = cameraSize;
			}
			var follow = camera.GetComponent<GameEngine.Utils.Follow>();
			follow.followx = CameraFllow.x;
			follow.followy = CameraFllow.y;
			follow.followz = CameraFllow.z;
		}

		/// <summary>
		/// Sets the shadow plane data.
		/// </summary>
		/// <param name="planeScale">Plane scale.</param>
		/// <param name="planeRot">Plane rot.</param>
		/// <param name="planeFllow">Plane fllow.</param>
		public void SetShadowPlaneData(Vector3 planeScale, Vector3 planeRot, Vector3 planeFllow)
		{
			_planeScale = planeScale;
			_planeRot = planeRot;
			_planeFllow = planeFllow;
			//如果摄像机不存在则直接返回 用于网络等待时
			if (camera == null || shadowplane == null)
			{
				return;
			}
			shadowplane.transform.localScale = planeScale;
			var follow = shadowplane.GetComponent<GameEngine.Utils.Follow>();
			follow.followx = planeFllow.x;
			follow.followy = planeFllow.y;
			follow.followz = planeFllow.z;
			shadowplane.transform.rotation = Quaternion.Euler(planeRot);
		}

		//销毁摄像机
		public void DestoryCamera()
		{
			if (camera != null)
			{
				Destroy(camera);
			}
			if (shadowplane != null)
			{
				// The material is made with new Material in Init and is not removed along with the
				// GameObject, so it is destroyed separately.
				Destroy(shadowplane.GetComponent<Renderer>().sharedMaterial);
				Destroy(shadowplane);
			}
			if (cameraTexture != null)
			{
				RenderTexture.ReleaseTemporary(cameraTexture);
				// Nulled so that a second call does not release the texture again.
				cameraTexture = null;
			}
		}

		//初始化  含有创建摄像机
		private void Init(GameObject hero)
		{
			string CameraName= "ShadowCamera_" + _cameraName;
			camera = GameObject.Find("Shadow/" + CameraName);
			string ShadowPainName = "shadowplane_" + _cameraName;
			shadowplane = GameObject.Find("Shadow/" + ShadowPainName);
			// New objects are built only when neither one is found under the root.
			if (camera == null && shadowplane == null)
			{
				GameObject shadow = GameObject.Find("Shadow");

				if (shadow == null)
					shadow = new GameObject("Shadow");

				camera = new GameObject(CameraName);
				camera.transform.parent = shadow.transform;

				Camera cameraConpent=camera.AddComponent<Camera>();
				//not use cameraShadow layer
				cameraConpent.cullingMask = 1 << LayerMask.NameToLayer(_cameraLayerName);
				
				// Width and height 512, with a 24-bit depth buffer.
				cameraTexture = RenderTexture.GetTemporary(512, 512, 24);
				cameraConpent.transform.rotation = Quaternion.Euler(_cameraRot);
				cameraConpent.targetTexture = cameraTexture;
				//is cameraShadow use skybox replaced tobe Clear stuff
				cameraConpent.clearFlags = CameraClearFlags.SolidColor;
				
				cameraConpent.farClipPlane = 100;
				// The clip range from -100 to 100 also takes in objects behind the camera along
				// its view axis.
				cameraConpent.nearClipPlane = -100;
				// Depth 3 renders this camera after cameras with a lower depth.
				cameraConpent.depth = 3;
				cameraConpent.fieldOfView = 40;
				cameraConpent.orthographicSize = _cameraSize;
				cameraConpent.orthographic = true;
				
				GameEngine.Utils.Follow follow = camera.AddComponent<GameEngine.Utils.Follow>();
				follow.followx = _cameraFllow.x;
				follow.followy = _cameraFllow.y;
				follow.followz = _cameraFllow.z;

				follow.follows = hero.transform;

				Shader shader = ShaderMgr.instance.FindShader("X1/ProjectShadow");

				Material shadowmaterial = new Material(shader);

				// The plane samples what the shadow camera renders.
				shadowmaterial.mainTexture = cameraTexture;

				shadowplane = GameObject.CreatePrimitive(PrimitiveType.Plane);
				shadowplane.transform.parent = shadow.transform;
				shadowplane.name = ShadowPainName;

				// Disabled so the plane does not take part in collisions or raycasts.
				shadowplane.GetComponent<MeshCollider>().enabled = false;

				//设置着色  外加一个父类将要使用transform进行数值修改
				(shadowplane.transform.GetComponent<Renderer>()).material = shadowmaterial;

				//while you complete shader script you could edit shadow color
				shadowmaterial.SetColor("_ShadowColor", new Color(0, 0, 0, 0.39f));

				shadowplane.transform.localScale = _planeScale;
				follow = shadowplane.AddComponent<GameEngine.Utils.Follow>();
				follow.follows = hero.transform;
				follow.followx = _planeFllow.x;
				follow.followy = _planeFllow.y;
				follow.followz = _planeFllow.z;
				follow.follows = hero.transform;
				shadowplane.transform.rotation = Quaternion.Euler(_planeRot);
			}
			else//如果摄像机或者平面存在 则修改物体即可
			{
				// Reused objects only get the new target; stored rotation, size and offsets are
				// not reapplied here, which SetDefaultData does.
				GameEngine.Utils.Follow follow = camera.GetComponent<GameEngine.Utils.Follow>();
				follow.follows = hero.transform;
				follow = shadowplane.GetComponent<GameEngine.Utils.Follow>();
				follow.follows = hero.transform;
			}
		}


	}
}
