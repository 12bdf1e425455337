/*
 * A MonoBehaviour that makes a 2D scene object react to the camera each LateUpdate, in up to three
 * independent ways. It can offset its localPosition for parallax, tilt it from the
 * camera-to-object offset, or scroll its texture. The camera is taken lazily from the current
 * camera while the camera type is 2D. The static fix_x and fix_y are shared by all instances and
 * are set by BaseScene2D when a map finishes loading.
 */
using UnityEngine;
using GameEngine.Utils;

namespace GameEngine.SceneNS
{
	public class FakeCameraHelper : MonoBehaviour
	{
		public static float fix_x = 0f;
		public static float fix_y = 0f;
		
		//移动方式
		public bool attach_move = false;
		private Transform camera_tran;//注入的相机obj
		
		public float org_x = 0f;//模型初始x位置(世界坐标)，以后的移动都是跟这个原始坐标做对比
		public float org_y = 0f;//模型初始y位置(世界坐标)，同上
		
		public float move_XChange;
		public float move_YChange;

		
		//旋转方式
		public bool attach_rotation = false;
		public float org_rotationX = 0f;//模型初始X欧拉角(采用x,y,z顺序)，以后的旋转都是跟这个原始坐标做对比
		public float org_rotationY = 0f;//模型初始Y欧拉角，同上
		
		public float rotation_XChange;
		public float rotation_YChange;
	
		public float spot_X = 0f;//以该点为参考点，rotation_XChange发生改变时，图片平滑响应
		public float spot_Y = 0f;//以该点为参考点，rotation_YChange发生改变时，图片平滑响应
		
		//uv动画
		public bool uv_animation = false;
		public float m_fScrollSpeedX;
		public float m_fScrollSpeedY;
		protected float m_fOffsetX = 0.0f;
		protected float m_fOffsetY = 0.0f;
		protected Renderer m_Renderer;
		
		void Start () {}
		
		void LateUpdate()
		{
			// A camera is picked only while the current camera type is 2D; until then camera_tran
			// stays null and the move and rotation branches are skipped.
			if(camera_tran == null)//没有传入指定相机，则使用当前相机
			{
				if(CameraUtils.curCameraType == GameCameraType.Camera_2D)
				{
					camera_tran = CameraUtils.GetCurCameraObj().transform;
				}
			}
			
			if(attach_move && camera_tran != null)//移动方式
			{
				Camera camera = camera_tran.GetComponent<Camera>();
				camera_tran = camera.gameObject.transform;
				
				//只可以移动自己的localPosition
				float posX = ((camera_tran.position.x - fix_x)-org_x)*move_XChange;
				float posY = ((camera_tran.position.y - fix_y)-org_y)*move_YChange;
				
				transform.localPosition = new Vector3(posX,posY,transform.localPosition.z);//有z轴偏移的话，需要添加进来
			}
			if(attach_rotation && camera_tran != null)//旋转方式
			{
				//旋转可以改自己的worldPosition
				float cameraX = camera_tran.position.x;
				float cameraY = camera_tran.position.y;
				
				float offsetX = cameraX - transform.position.x;
				float offsetY = cameraY - transform.position.y;

				// The horizontal offset drives the Y euler angle and the vertical offset drives
				// the X angle, as passed to Quaternion.Euler. For example, offsetX 3, spot_X 1 and
				// rotation_XChange 2 add 4 degrees to org_rotationX.
				float rotateX = org_rotationX + (offsetX - spot_X) * rotation_XChange;
				float rotateY = org_rotationY + (offsetY - spot_Y) * rotation_YChange;
				
				transform.rotation = Quaternion.Euler(rotateY, rotateX, transform.rotation.eulerAngles.z);
				
			}
			
			if(uv_animation)//uv动画
			{
				m_Renderer = GetComponent<Renderer>();
				if (m_Renderer == null || m_Renderer.sharedMaterial == null 
					|| m_Renderer.sharedMaterial.mainTexture == null) 
				{
					return;
				}
			
		        // Offsets grow without bound by speed × frame time. Writing through material
		        // rather than sharedMaterial gives this renderer its own material instance.
		        m_fOffsetX += Time.deltaTime*m_fScrollSpeedX;
				m_fOffsetY += Time.deltaTime*m_fScrollSpeedY;
				m_Renderer.material.mainTextureOffset = new Vector2(m_fOffsetX, m_fOffsetY);
			}
		}
		
		void OnEnable()
		{
			this.Start();
		}
		
	}

}
