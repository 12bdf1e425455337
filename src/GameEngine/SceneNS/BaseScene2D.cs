/*
 * Loads one 2D map by numeric id through ResMgr and keeps a single instance of it. LoadScene
 * unloads the previous map, builds the bundle path and requests it. OnSceneGOLoaded instantiates
 * the prefab, finds an optional effects child and calls CheckIsCritResesReady. That step marks the
 * scene inited, stores a camera viewport corner in FakeCameraHelper's static offsets and fires the
 * one-shot callback. UnloadScene either cancels a pending request or releases the reference and
 * destroys the instance.
 */
using UnityEngine;
using GameEngine.Utils;
using GameEngine.LoadSys;

namespace GameEngine.SceneNS
{
	public class BaseScene2D
	{
		private const string _Scene2DPath = "scene/scene2d/";
		public string _sceneGOPath = string.Empty;
		public GameObject _sceneGO;
		private GameObject _sceneFx;

		protected bool _isSceneInited = false;
		protected int _sceneID = 0;
		public LoadScene2DCB onSceneLoaded = null;
	
		private float _loadProgress = 0;
		private float _partProg_sceneGO = 0;

		//===============================================get/set========================================
		public bool isSceneInited { get { return _isSceneInited; } }
		public int sceneID { get { return _sceneID; } }
		//===============================================start==========================================
		public void LoadScene(int scene_id)
		{
			// Requesting the id already held does nothing; to reload the same map, call
			// LoadScene(0) first, which only unloads.
			if (scene_id == _sceneID)
				return;
			_sceneID = scene_id;
			UnloadScene();
		
			// An id of zero or less leaves the old map unloaded and stops here, with _sceneID
			// keeping that value.
			if (_sceneID <= 0)
			{
				return;
			}
			InitPaths();
			CameraUtils.curCameraType = GameCameraType.Camera_2D;
			SetCritResesNullState();
			UpdateLoadSceneProgress();
	
			LoadSceneGO();
		}

		public void UnloadScene()
		{
			CancelLoadReses();

			if (null != _sceneGO)
			{
				// _sceneGO is assigned and _isSceneInited set to true in the same load callback,
				// so an instance that exists has its reference released here.
				if (_isSceneInited)
				{
					ResMgr.instance.DecRes(_sceneGOPath);
					GameObject.DestroyImmediate(_sceneGO);
				}
				_sceneGO = null;
				_sceneFx = null;
			}
			_isSceneInited = false;
			
		}

		public GameObject GetSceneGameObject()
		{ 
			return _sceneGO; 
		}
	
		private void InitPaths()
		{
			_sceneGOPath = GetGoPaths(_sceneID);
		}

		public void SetSceneVisible(bool is_visible)
		{
			if (null != _sceneGO)
			{
				_sceneGO.SetActive(is_visible);
			}
		}

		public void SetSceneFxVisible(bool is_visible)
		{
			if(_sceneFx!=null && _sceneFx.activeSelf!=is_visible)
			{
				_sceneFx.SetActive(is_visible);
			}
		}
		
		public static string GetGoPaths(int scene_id)
		{
			// For example, id 12 gives "scene/scene2d/12/map2d_12.assetbundle"; the id fills both
			// the folder and the file name.
			return string.Format("{0}{1}/map2d_{1}.assetbundle", _Scene2DPath, scene_id);
		}
	
		private void LoadSceneGO()
		{
			_partProg_sceneGO = 0;
			UpdateLoadSceneProgress();
			ResMgr.instance.GetAssetRes(_sceneGOPath, OnSceneGOLoaded, null, LoadPriority.PriorLV2);
		}

		private void UpdateLoadSceneProgress()
		{
			// Only the scene object contributes, so the value runs from 0 to 1.
			_loadProgress = _partProg_sceneGO;

			if (_loadProgress < 0)
			{ 
				return;
			}
			if (_loadProgress >= 0 && _loadProgress < 1)
			{ 
				return;
			}
		}

		private void SetCritResesNullState()
		{
			_partProg_sceneGO = 0;
		}

		void OnSceneGOLoaded(LoadResult result, System.Object param)
		{
			_sceneGO = GameObject.Instantiate(result.asset) as GameObject;
			
			// For scene 12 this looks for a child "map2d_12_tx"; if there is none, _sceneFx stays
			// null and SetSceneFxVisible does nothing.
			Transform trans =_sceneGO.transform.FindChild(string.Format("map2d_{0}_tx", _sceneID));
			if( trans )
			{
				_sceneFx = trans.gameObject;
			}
			_partProg_sceneGO = 1;
			UpdateLoadSceneProgress();
			CheckIsCritResesReady();
		}
		void OnSceneGOLoadProgress(float progress, System.Object param)
		{
			_partProg_sceneGO = progress;
			UpdateLoadSceneProgress();
		}
		
		
		private void CancelLoadReses()
		{
			// Once the scene is inited the request has already completed, so only a still-pending
			// request is cancelled.
			if (!_isSceneInited)
			{
				if (!string.IsNullOrEmpty(_sceneGOPath))
				{
					ResMgr.instance.CancelGettingRes(_sceneGOPath, OnSceneGOLoaded, null);
				}
			}
		}
	
		private void CheckIsCritResesReady()
		{
			_isSceneInited = true;
			// The camera is moved to (0,0,-100) only while the top-right viewport corner at depth
			// 10 is converted to world space, then put back. The x and y of that point are
			// subtracted from the camera position by every FakeCameraHelper.
			Camera camera = CameraUtils.GetCameraObj(GameCameraType.Camera_2D).GetComponent<Camera>();
			Vector3 position = camera.gameObject.transform.position;
			camera.gameObject.transform.position = new Vector3(0,0,-100);
			Vector3 viewport = camera.ViewportToWorldPoint(new Vector3(1,1,10));
			camera.gameObject.transform.position = position;
			FakeCameraHelper.fix_x = viewport.x;
			FakeCameraHelper.fix_y = viewport.y;
			
			if (onSceneLoaded != null)
			{ 
				// The callback fires once; callers must set it again before each load (it is cleared
				// first, so a callback set from inside the handler stays).
				LoadScene2DCB cb = onSceneLoaded;
				onSceneLoaded = null;
				cb(_sceneID);
			}
		}
	}
}
