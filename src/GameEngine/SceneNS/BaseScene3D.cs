/*
 * Loads a 3D map by id as up to five bundles through ResMgr: the scene prefab, A* graph data, one
 * lightmap, fog settings and, if requested, a skybox material. Only the prefab, A* data and
 * lightmap gate readiness. Each of their callbacks calls CheckIsCritResesReady, which fires the
 * one-shot onSceneLoaded once all three flags are set. Fog and skybox are applied to
 * RenderSettings and the 3D camera whenever they arrive. UnloadScene reverses all of this: for
 * each bundle it releases the reference if the bundle is loaded or cancels the request if it is
 * pending, then strips the skybox, destroys the map instance and turns fog off.
 */
using UnityEngine;
using System.Collections.Generic;
using GameEngine.LoadSys;
using GameEngine.SceneNS;
using System.IO;
using GameEngine.Utils;
using System;
using Game.Manager;

namespace GameEngine.SceneNS
{
	public class BaseScene3D
	{
		private const string _Scene3DPath = "scene/scene3d/";
		
		//===============================资源路径================
		protected string _sceneGOPath = string.Empty;
		protected string _astarDataPath = string.Empty;
		protected string _fogDataPath = string.Empty;
		protected string _skyboxPath = string.Empty;
		protected string _lightmapPath = string.Empty;
		
		//================================Object=================
		protected GameObject _sceneGO;
		protected GameObject _sceneStatic;

		protected bool _isSceneInited = false;
		protected int _sceneID = 0;
		public LoadScene3DCB onSceneLoaded = null;
		
		private float _fogDesityNew = 0;			//设置的新雾透明度
		private float _fogDesityDefault = 0;		//雾默认透明度
		private float _fogStartDisNew = 0;			//设置的新雾开始距离
		private float _fogStartDisDefault = 0;		//雾默认开始距离
		private float _fogEndDisNew = 0;			//设置的新雾结束距离
		private float _fogEndDisDefault = 0;		//雾默认结束距离
		private bool _fogLoaded = false;			//雾信息是否已经加载
		private bool _skyBoxLoaded = false;			//天空盒是否已经加载
		private float _loadProgress = 0;
		private float _partProg_sceneGO = 0;
		private float _partProg_astarData = 0;
		private float _partProg_lightMaps = 0;

		private bool _isAStarDataInited = false;
		private bool _isSceneGOLoaded = false;
		private bool _isSceneGOReady = false;
		private bool _isLightMapsLoadDone = false;
		//是否需要天空盒
		private bool _isSkyboxNeed;
		
		protected bool _enableSceneAnimator = true;
		protected bool _enableSceneFx = true;

		private Scene3DElement sceneElement = null;
		
		//===============================================get/set========================================
		public bool isSceneInited { get { return _isSceneInited; } }
		public int sceneID { get { return _sceneID; } }

		//=========================================================天空盒
		//设置天空盒状态是否需要加载
		public void SetSkyboxState(bool is_need)
		{
			// This must be set before LoadScene, because the skybox request is decided there.
			_isSkyboxNeed = is_need;
		}

		//===============================================start==========================================
		public void LoadScene(int scene_id)
		{
			// Requesting the id already held does nothing; to reload the same map, call
			// LoadScene(0) first.
			if (scene_id == _sceneID)
				return;
			// Unloading happens while _sceneID is still the old id, so RemoveShadow looks under
			// "scene/static/<old id>" in the old map.
			UnloadScene();
			_sceneID = scene_id;

			// An id of zero or less only unloads.
			if (_sceneID <= 0)
			{
				return;
			}
			InitPaths();
			CameraUtils.curCameraType = GameCameraType.Camera_3D;
			_isSceneInited = false;
			
			SetCritResesNullState();
			UpdateLoadSceneProgress();
			
			
			// The prefab, A* and lightmap requests are all issued together; their callbacks may
			// arrive in any order, and readiness is checked after each one.
			LoadAStarData();
			LoadLightMaps();
			
			LoadSceneGO();
			LoadFogInfo();
			//需要游戏内天空盒时进行加载
			if (_isSkyboxNeed)
			{
				LoadSkyboxInfo();
			}
			
		}

		public void UnloadScene()
		{
			RemoveShadow();
			CancelLoadReses();
			
			ClearSceneElements();
			// The element holder keeps the map it parents under, so the next map gets a new one.
			sceneElement = null;
			
			Camera ptrCamera = CameraUtils.GetCameraObj(GameCameraType.Camera_3D).GetComponent<Camera>();
			
			if (ptrCamera != null)
			{
				ptrCamera.clearFlags = CameraClearFlags.SolidColor;
				Skybox skyBox = ptrCamera.gameObject.GetComponent<Skybox>();
				
				if (skyBox != null)
				{
					GameObject.DestroyImmediate(skyBox);
				}
			}
			if (null != _sceneGO)
			{
				// The object is destroyed whether or not the scene reached ready state.
				GameObject.DestroyImmediate(_sceneGO);
				_sceneGO = null;
				_sceneStatic = null;
			}
			
			RenderSettings.fog = false;
		}

		public void SetSceneRenderable(bool is_renderable)
		{
			// _sceneStatic is the "scene/static" child found when the prefab loads; it stays null
			// if that child is missing.
			if (null != _sceneStatic && _sceneStatic.activeSelf != is_renderable)
			{
				_sceneStatic.SetActive(is_renderable);
			}
		}

		public void SetSceneVisible(bool is_visible)
		{
			if (null != _sceneGO)
			{
				_sceneGO.SetActive(is_visible);
				if(is_visible)//进入游戏时开启雾效
				{
					// Fog comes back only if the fog file turned fog on; _fogLoaded is true only
					// when the file's enable flag was 1.
					RenderSettings.fog = _fogLoaded;
				}
				else
				{
					RenderSettings.fog = false;
				}
			}
		}
		
		public void EnableSceneAnimator(bool is_enable)
		{
			if(_enableSceneAnimator == is_enable)
			{
				return;
			}
			
			_enableSceneAnimator = is_enable;
			
			if(null != _sceneGO)
			{
				// The true argument includes animators on inactive children.
				Animator[] animators = _sceneGO.GetComponentsInChildren<Animator>(true);
				int len = animators.Length;
				for( int i = 0; i < len; i++ )
				{
					if( animators[i].enabled != is_enable )
					{
						animators[i].enabled = is_enable;
					}
				}
			}
		}
		
		public void EnableSceneFx(bool is_enable)
		{
			if(_enableSceneFx == is_enable)
			{
				return;
			}
			_enableSceneFx = is_enable;
			
			if(null != _sceneGO)
			{
				// Only direct children of "scene/static/tx" that carry SceneObjDistHide are
				// toggled; other children are left as they are.
				Transform txGroup = _sceneGO.transform.Find("scene/static/tx");//tx特效组
				if( txGroup != null ) 
				{
					int len = txGroup.childCount;
					for( int i = 0; i < len; i++ ) 
					{
						Transform tx = txGroup.GetChild( i );
						if( tx != null && tx.GetComponent<SceneObjDistHide>() != null) 
						{
							if( tx.gameObject.activeSelf != is_enable )
							{
								tx.gameObject.SetActive(is_enable);
							}
						}
					}
				}
			}
		}

		public GameObject GetSceneGameObject()
		{ 
			return _sceneGO; 
		}
	
		void InitPaths()
		{
			// For id 7 this gives "scene/scene3d/7/map_7.assetbundle"; the other paths use the
			// same folder, for example "scene/scene3d/7/lightmap/lt_7_1.assetbundle".
			_sceneGOPath = string.Format("{0}{1}/map_{1}.assetbundle", _Scene3DPath, _sceneID);
			_lightmapPath = string.Format("{0}{1}/lightmap/lt_{1}_1.assetbundle", _Scene3DPath, _sceneID);
			_astarDataPath = string.Format("{0}{1}/astar/astar_{1}.assetbundle", _Scene3DPath, _sceneID);
			_fogDataPath = string.Format("{0}{1}/lightmap/fog_{1}.assetbundle", _Scene3DPath, _sceneID);
			_skyboxPath = string.Format("{0}{1}/skybox/skybox_{1}.assetbundle", _Scene3DPath, _sceneID);
		}
	
		void LoadSceneGO()
		{
			_isSceneGOLoaded = false;
			_isSceneGOReady = false;
			
			_partProg_sceneGO = 0;
			UpdateLoadSceneProgress();
			ResMgr.instance.GetAssetRes(_sceneGOPath, OnSceneGOLoaded, null, LoadPriority.PriorLV2);
		}
		
		void LoadLightMaps()
		{
			// Existing lightmaps are cleared before the request, so the old map's lightmap is not
			// shown on the new one.
			InitLightMaps(null);

			_isLightMapsLoadDone = false;
			_partProg_lightMaps = 0;

			// Success and failure both mark the lightmap as done, so a missing lightmap never
			// blocks readiness.
			ResMgr.instance.GetAssetRes(_lightmapPath, OnOneLightMapLoaded, OnOneLightMapLoadFailed, LoadPriority.PriorLV2);
		}

		void LoadAStarData()
		{
			_isAStarDataInited = false;
			ResMgr.instance.GetAssetRes(_astarDataPath, OnAStarDataLoaded, null, LoadPriority.PriorLV2);
		}

		void LoadFogInfo()
		{
			_fogLoaded = false;
			ResMgr.instance.GetAssetRes(_fogDataPath, OnFogDataLoaded, null, LoadPriority.PriorLV2);
		}

		void LoadSkyboxInfo()
		{
			_skyBoxLoaded = false;
			ResMgr.instance.GetAssetRes(_skyboxPath, OnSkyboxLoaded, null, LoadPriority.PriorLV2);
		}

		private void CancelLoadReses()
		{
			// For each resource, a loaded one has its reference released and a pending one has its
			// request cancelled with the same callbacks it was registered with.
			if (_isSceneGOLoaded)
			{
				ResMgr.instance.DecRes(_sceneGOPath);
				_isSceneGOLoaded = false;
			}
			else if (!string.IsNullOrEmpty(_sceneGOPath))
			{
				ResMgr.instance.CancelGettingRes(_sceneGOPath, OnSceneGOLoaded, null);
			}

			if (_isAStarDataInited)
			{
				ResMgr.instance.DecRes(_astarDataPath);
				_isAStarDataInited = false;
			}
			else if (!string.IsNullOrEmpty(_astarDataPath))
			{
				ResMgr.instance.CancelGettingRes(_astarDataPath, OnAStarDataLoaded, null);
			}

			// Fog has no release branch: OnFogDataLoaded releases its reference once the file is
			// read, so here it is only cancelled while still pending.
			if (!_fogLoaded && !string.IsNullOrEmpty(_fogDataPath))
			{
				ResMgr.instance.CancelGettingRes(_fogDataPath, OnFogDataLoaded, null);
			}

			if (_skyBoxLoaded)
			{
				ResMgr.instance.DecRes(_skyboxPath);
				_skyBoxLoaded = false;
			}
			else if (!string.IsNullOrEmpty(_skyboxPath))
			{
				ResMgr.instance.CancelGettingRes(_skyboxPath, OnSkyboxLoaded, null);
			}

			if (_isLightMapsLoadDone)
			{
				ResMgr.instance.DecRes(_lightmapPath);
				_isLightMapsLoadDone = false;
			}
			else if (!string.IsNullOrEmpty(_lightmapPath))
			{
				// The failure callback is passed too, matching the registration in LoadLightMaps.
				ResMgr.instance.CancelGettingRes(_lightmapPath, OnOneLightMapLoaded, null, OnOneLightMapLoadFailed);
			}
		}
		
		void OnOneLightMapLoaded(LoadResult result, System.Object param)
		{
			InitLightMaps(result.asset as Texture2D);
			
			_isLightMapsLoadDone = true;
			_partProg_lightMaps = 1;
			UpdateLoadSceneProgress();
			CheckIsCritResesReady();
			
		}
		void OnOneLightMapLoadProgress(float progress, System.Object param)
		{
			_partProg_lightMaps = progress;
			UpdateLoadSceneProgress();
		}
		
		void OnOneLightMapLoadFailed(LoadResult result, System.Object param)
		{
			// On failure the lightmaps are cleared and the path is logged. The lightmap still
			// counts as done with full progress.
			InitLightMaps(null);
			
			Logger.Error("光照贴图加载失败：{0}", result.filePath);
			_isLightMapsLoadDone = true;
			_partProg_lightMaps = 1;
			UpdateLoadSceneProgress();
			CheckIsCritResesReady();
		}
		
		private void UpdateLoadSceneProgress()
		{
			// The weights 0.5, 0.1 and 0.4 add up to 1. For example, a loaded prefab, a
			// half-loaded lightmap and no A* progress give 0.5 + 0 + 0.2 = 0.7.
			_loadProgress = 0.5f * _partProg_sceneGO + 0.1f * _partProg_astarData + 0.4f * _partProg_lightMaps;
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
			_isSceneGOLoaded = false;
			_isLightMapsLoadDone = false;
			_isAStarDataInited = false;
			
			_partProg_sceneGO = 0;
			_partProg_astarData = 0;
			_partProg_lightMaps = 0;
		}
	
		private void CheckIsCritResesReady()
		{
			// All three gating resources must be in; the callbacks for fog and skybox never call
			// this method.
			if (!_isSceneGOLoaded || !_isAStarDataInited || !_isLightMapsLoadDone)
			{
				return;
			}
			OnSceneGOReady();
			_isSceneInited = true;
			if (onSceneLoaded != null)
			{ 
				// The callback is copied and cleared before it is invoked, so it runs at most once
				// per assignment.
				LoadScene3DCB cb = onSceneLoaded;
				onSceneLoaded = null;
				cb(_sceneID);
			}
		}
		
		void OnSceneGOReady()
		{
			// _isSceneGOReady is reset in LoadSceneGO, so this flag is set once per load.
			if (_isSceneGOReady)
				return;
			
			_isSceneGOReady = true;
		}
		
		void OnSceneGOLoaded(LoadResult result, System.Object param)
		{
			_sceneGO = GameObject.Instantiate(result.asset) as GameObject;
			
			// The "scene/static" child becomes _sceneStatic. SetSceneRenderable toggles it, and
			// the shadow methods look under it for the child named after the scene id.
			Transform trans =  _sceneGO.transform.Find("scene/static");
			if( trans )
			{
				_sceneStatic = trans.gameObject;
			}
			
			_isSceneGOLoaded = true;
			
			_partProg_sceneGO = 1;
			UpdateLoadSceneProgress();
			CheckIsCritResesReady();
		}
		void OnSceneGOLoadProgress(float progress, System.Object param)
		{
			_partProg_sceneGO = progress;
			UpdateLoadSceneProgress();
		}
	
		void OnAStarDataLoaded(LoadResult result, System.Object param)
		{
			_isAStarDataInited = true;
			
			// An existing object named "AStar" is reused; otherwise one is created with an
			// AstarPath component before the graphs are read.
			GameObject obj_astar = GameObject.Find("AStar");
			if (null == obj_astar)
			{
				obj_astar = new GameObject("AStar");
				obj_astar.AddComponent<AstarPath>();
			}
			TextAsset astarAsset = (result.asset as TextAsset);
			
			// The graphs serialized in the map's A* bundle are deserialized into the active
			// AstarPath.
			AstarPath.active.astarData.DeserializeGraphs(astarAsset.bytes);
			AstarPath.active.logPathResults = PathLog.None;
			AstarPath.active.showNavGraphs = AstarPath.active.showGraphs = true;
			
			PathFindingUtils.ActiveAstar(true);
			CheckIsCritResesReady();
			
		}
		void OnAStarDataLoadProgress(float progress, System.Object param)
		{
			_partProg_astarData = progress;
			UpdateLoadSceneProgress();
		}
		
		void OnSkyboxLoaded(LoadResult result, System.Object param)
		{
			_skyBoxLoaded = true;
			Material startSkyboxMat = (result.asset as Material);
			Camera ptrCamera = CameraUtils.GetCameraObj(GameCameraType.Camera_3D).GetComponent<Camera>();
			
			if (startSkyboxMat != null)
			{
				ptrCamera.clearFlags = CameraClearFlags.Skybox;
				// AddMissingComponent reuses a Skybox already on the camera; if the material is
				// null, the camera falls back to a solid colour.
				Skybox skyBox = NGUITools.AddMissingComponent<Skybox>(ptrCamera.gameObject);
				
				skyBox.material = startSkyboxMat;
			}
			else
			{
				ptrCamera.clearFlags = CameraClearFlags.SolidColor;
			}
		}
		
		void OnSkyboxLoadProgress(float progress, System.Object param)
		{
		}
		
		public void SetFogDensity( float density )
		{
			// The override is stored even before fog loads. OnFogDataLoaded applies it only if it
			// is above 0, so 0 means the file's value is used.
			_fogDesityNew = density;
			
			if (_fogLoaded)
			{
				RenderSettings.fogDensity = density;
			}
		}
		
		public void SetFogDistance( float startDis, float endDis )
		{
			_fogStartDisNew = startDis;
			_fogEndDisNew = endDis;
			
			if (_fogLoaded)
			{
				RenderSettings.fogStartDistance = _fogStartDisNew;
				RenderSettings.fogEndDistance = _fogEndDisNew;
			}
		}
		
		public void ResetFogData()
		{
			// This does nothing before fog has loaded. The stored override values are not cleared,
			// so the next fog file loaded still applies them.
			if (_fogLoaded)
			{
				RenderSettings.fogDensity = _fogDesityDefault;
				RenderSettings.fogStartDistance = _fogStartDisDefault;
				RenderSettings.fogEndDistance = _fogEndDisDefault;
			}
		}
		
		private void OnFogDataLoaded(LoadResult result, System.Object param)
		{
			TextAsset data = result.asset as TextAsset;
			if (data != null)
			{
				// The layout is an int32 enable flag, an int32 mode, then seven floats: r, g, b,
				// a, start distance, end distance and density.
				MemoryStream ms = new MemoryStream(data.bytes);
				BinaryReader reader = new BinaryReader(ms);
				int enable = reader.ReadInt32();
				
				int mode = reader.ReadInt32();
				float r = reader.ReadSingle();
				float g = reader.ReadSingle();
				float b = reader.ReadSingle();
				float a = reader.ReadSingle();
				float beginFogDistance = reader.ReadSingle();
				float endFogDistance = reader.ReadSingle();
				float fogDensity = reader.ReadSingle();
				
				reader.Close();
				ms.Close();
				// Any enable value other than 1 turns fog off and leaves _fogLoaded false, so
				// SetSceneVisible keeps fog off.
				if (enable == 1)
				{
					Color color;
					color.r = r;
					color.g = g;
					color.b = b;
					color.a = a;
					
					RenderSettings.fog = true;
					RenderSettings.fogColor = color;
					
					_fogDesityDefault = fogDensity;
					_fogStartDisDefault = beginFogDistance;
					_fogEndDisDefault = endFogDistance;
					_fogLoaded = true;
					
					// For example, SetFogDensity(0.02) called before the load makes 0.02 win over
					// the file's density. The same rule applies to the start and end distances
					// below.
					if (_fogDesityNew > 0)
					{
						RenderSettings.fogDensity = _fogDesityNew;
					}
					else
					{
						RenderSettings.fogDensity = fogDensity;
					}
					
					if (_fogStartDisNew > 0)
					{
						RenderSettings.fogStartDistance = _fogStartDisNew;
					}
					else
					{
						RenderSettings.fogStartDistance = beginFogDistance;
					}
					
					if (_fogEndDisNew > 0)
					{
						RenderSettings.fogEndDistance = _fogEndDisNew;
					}
					else
					{
						RenderSettings.fogEndDistance = endFogDistance;
					}
					
					// Modes other than 1 to 3 leave RenderSettings.fogMode as it was.
					switch (mode)
					{
					//Linear fog
					case 1:
						RenderSettings.fogMode = FogMode.Linear;
						break;
					//Exponential fog
					case 2:
						RenderSettings.fogMode = FogMode.Exponential;
						break;
					//Exponential squared fog
					case 3:
						RenderSettings.fogMode = FogMode.ExponentialSquared;
						break;
					}
				}
				else
				{
					RenderSettings.fog = false;
				}
			}
			else
			{
				Logger.Info("~~~~~~~~~~~~~~~~~~~~~~~~~~~FogData出错:");
			}
			ResMgr.instance.DecRes(result.filePath);
		}

		private void InitLightMaps(Texture2D lightmap)
		{
			// With no texture the list stays empty, which removes all lightmaps. Ambient light is
			// set to flat black at zero intensity in both cases.
			List<LightmapData> lightmapDatas = new List<LightmapData>();
			
			if (lightmap != null)
			{
				LightmapData ptrLightMap = new LightmapData();
				ptrLightMap.lightmapFar = lightmap;
				
				lightmapDatas.Add(ptrLightMap);
			}
			LightmapSettings.lightmapsMode = LightmapsMode.Single;
			LightmapSettings.lightmaps = lightmapDatas.ToArray();
			
			RenderSettings.ambientMode = UnityEngine.Rendering.AmbientMode.Flat;
			RenderSettings.ambientLight = Color.black;
			RenderSettings.ambientIntensity = 0f;
		}

		private void ShowShadow()
		{
			if (_sceneGO == null)
				return;

			// ShowShadow enables and configures every ShadowManager on the direct children of
			// "scene/static/<scene id>", naming each one after its child.
			Transform obj = _sceneGO.transform.Find("scene/static/" + _sceneID);
			if (obj == null)
				return;

			for (int i = 0; i < obj.childCount; i++)
			{
				Transform child = obj.GetChild(i);
				if (child != null)
					
				{
					ShadowManager shadow =child.GetComponent<ShadowManager>();
					
					if (shadow != null)
					{
						shadow.enabled = true;
						shadow.SetName(child.name);
						shadow.SetCameraLayer ("MapShadow");
						shadow.SetShadowCameraData(new Vector3(20f, -152f, 176f), 12, new Vector3(5.8f,4f, 10f));
						shadow.SetShadowPlaneData(new Vector3(2.37f, 2f, 1.87f), new Vector3(0,-139, 0), new Vector3(0.63f, -0.38f, 0.65f));
						
					}
				}
			}
		}
		
		private void RemoveShadow()
		{
			if (_sceneGO == null)
				return;

			// This mirrors ShowShadow: each ShadowManager is disabled and its camera destroyed.
			Transform obj = _sceneGO.transform.Find("scene/static/" + _sceneID);
			if (obj == null)
				return;

			for (int i = 0; i < obj.childCount; i++)
			{
				Transform child = obj.GetChild(i);
				if (child != null)
				{
					ShadowManager shadow =child.GetComponent<ShadowManager>();
					
					if (shadow != null)
					{
						shadow.enabled = false;
						shadow.DestoryCamera ();
					}
				}
			}
		}
		
		public void LoadSceneElement(string elementPath, LoadElementCB onLoaded)
		{
			// The holder is created on the first element load and bound to the current _sceneGO.
			// UnloadScene discards it, so each map gets its own.
			if (sceneElement == null)
			{
				sceneElement = new Scene3DElement(_sceneGO);
			}
			sceneElement.LoadSceneElement(elementPath, onLoaded);
		}
		
		public GameObject GetSceneElement(string elementPath)
		{
			// This needs LoadSceneElement to have run for the current map; sceneElement is null
			// until then. The same holds for RemoveSceneElement.
			return sceneElement.GetSceneElement(elementPath);
		}
		
		public void RemoveSceneElement(string elementPath)
		{
			sceneElement.RemoveSceneElement(elementPath);
		}
		
		public void ClearSceneElements(bool isDestroy=false)
		{
			// This is null-safe and passes isDestroy straight through.
			if (sceneElement!=null)
			{
				sceneElement.ClearSceneElements(isDestroy);
			}
		}
	}
}
