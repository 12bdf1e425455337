/*
 * Loads a character's body model, texture and animator controller through ResMgr and assembles
 * them into one live GameObject under a parent transform. loadSync clears three completion flags
 * and starts all three loads. Each finished load sets its flag and calls CheckLoadComplete, and
 * only when all three are set does OnSyncLoad run. OnSyncLoad swaps in the newly instantiated
 * model, builds a material copy from its renderers, applies the texture and controller, attaches
 * the model to the parent and calls the caller's callback. The model's instantiation is handed to
 * CharaModelPool instead of running in the load callback. update drives alpha fades and flashes
 * each frame, and dispose either returns the object to CharaModelPool or tears it down with
 * totalDestroy.
 */
using UnityEngine;
using System;
using System.Collections.Generic;
using GameEngine.LoadSys;
using GameEngine.Utils;
namespace GameEngine.CharaNS
{
    public class CharaModelObj
    {
        /// <summary>
        /// Set by dispose so that a second dispose returns at once; reset clears it when the object
        /// is reused.
        /// </summary>
        internal bool _is_dispose;
        GameObject _model;
        ///<summary>角色模型主体, 当你必须知道自己在操作什么时,再用它!</summary>
        internal GameObject model { get { return _model; } }

        internal bool hadLoadCtrl { get { return _hadLoadCtrl; } }

        protected string _modelPath;
        protected Action _modelLoadedCB;
        /// <summary>
        /// Instance created by OnModelLoaded and kept inactive until OnSyncLoad promotes it to
        /// _model, destroying the previous _model.
        /// </summary>
        protected GameObject _loadedModel;

        protected string _texturePath;
        protected Action _textureLoadedCB;
        protected Texture _texture;

        protected Material _roleMaterial;


        protected string _ctrlPath;
        protected Action _ctrlLoadedCB;
        protected RuntimeAnimatorController _controller;

        private GameObject _parentObj;

        /// <summary>
        /// Material copies keyed by renderer GameObject name, made only for the
        /// "skin_fenti2"/"skin_fenti3" renderers. setShaderTrans and setPartFlash also read them.
        /// </summary>
        protected Dictionary<string, Material> _partMaterial = new Dictionary<string, Material>();
        internal bool _isLoaded;
        /// <summary>
        /// Set by totalDestroy; a completion that arrives afterwards makes OnSyncLoad return
        /// without touching anything.
        /// </summary>
        protected bool _isDestroy;
        //动态模块参数，不能动静态模块
        internal ACType _acType = ACType.Battle;

        private float _scale = 1;
        //模型原始缩放
        private Vector3 _modelOrgScale = Vector3.one;

        private bool _modelVisible = true;
        //原始高度
        internal float originHeight;
    
        internal string key;
        //记录动态模块使用次数，用于GC控制
        internal int _battle_cnt;
        internal int _gc_cnt;

        /// <summary>
        /// Created lazily with MAX_PART_TYPE null slots, so that indexing by any PartIndex below
        /// MAX_PART_TYPE works before any part is stored.
        /// </summary>
        protected List<GameObject> _modelPartList
        {
            get
            {
                if (__modelPartList == null)
                {
                    __modelPartList = new List<GameObject>();
                    for (int i = 0; i < (int)CharaConstant.PartIndex.MAX_PART_TYPE; i++)
                    {
                        __modelPartList.Add(null);
                    }
                }
                return __modelPartList;
            }
            set
            {
                __modelPartList = value;
            }
        }

        // 创建动态模块并加入到战斗角色
        internal void SetTransformParent(Transform parent)
        {
            if (null == parent)
            {
                return;
            }

            _parentObj = parent.gameObject;
            AttachModel();
        }


        /// <summary>
        /// 整体挂接 to _parentObj后不能调用该方法
        /// </summary>
        internal void apllyChildrenLayer(int layer)
        {
            if (null != _model)
            {
                _model.layer = layer;

                Transform[] trans = _model.GetComponentsInChildren<Transform>(true);
                for (int i = 0, max = trans.Length; i < max; i++)
                {
                    trans[i].gameObject.layer = layer;
                }
            }
        }

        /// <summary>
        /// AttachModel resets localPosition to zero, so a position set before attaching is lost.
        /// </summary>
        public void setModelPos(Vector3 pos)
        {
            if (_model == null)
            {
                return;
            }
            _model.transform.localPosition = pos;
        }


        // 设置模型的动态缩放
        internal void setScale(float scale)
        {
            _scale = scale;

            if (null == _model || null == _parentObj)
            {
                return;
            }

            _model.transform.localScale = _modelOrgScale * _scale;
        }

        // 给动态模块设置父节点
        private void AttachModel()
        {
            if (null == _model || null == _parentObj)
            {
                return;
            }

            _model.transform.parent = _parentObj.transform;
            _model.transform.localPosition = Vector3.zero;
            _model.transform.localRotation = Quaternion.identity;
            _model.transform.localScale = _modelOrgScale * _scale;

            apllyChildrenLayer(_parentObj.layer);
        }

        /// <summary>
        /// Only forwards to dispose, so it also either pools the object or destroys it.
        /// </summary>
        internal void detachModel()
        {
            dispose();
        }

        internal GameObject GetModelPart(CharaConstant.PartIndex _partIndex)
        {
            return _modelPartList[(int)_partIndex];
        }

        protected void SetModelPart(CharaConstant.PartIndex _partIndex, GameObject _go)
        {
            _modelPartList[(int)_partIndex] = _go;
        }

        internal delegate void CallBack();
        CallBack _finCallback;

        internal LoadPriority _load_priority = LoadPriority.Normal;

        internal void loadSync(RenderInfo info, CallBack callback, bool prewarm = false)
        {
            // Stored for OnSyncLoad: the callback runs on completion, and _prewarm decides whether
            // an unparented result survives.
            _finCallback = callback;
            _prewarm = prewarm;

            //如果已经加载完成，不需要重复加载！
            if (_isLoaded && _finCallback != null && info.texture == _texturePath)
            {
                //只有加载完成的情况下，渲染管理器才会把动态模块加到角色上
                if (_hadLoadCtrl)
                {
                    // Controller already applied, so listeners are told at once instead of waiting
                    // for SetAC.
                    if (null != onACReady)
                    {
                        onACReady();
                    }
                }
                else if (!_isAnimCtrlLoading)
                {
                    //如果没有将控制器载入，重新载入控制器并播放动作
                    loadSyncCtrl(info.animator);
                }

                AttachModel();

                _finCallback();
                return;
            }




            // Clears what OnSyncLoad rebuilds; MAIN_PART stays null until the new load completes.
            _isLoaded = false;
            _controller = null;
            _texture = null;
            SetModelPart(CharaConstant.PartIndex.MAIN_PART, null);

            ResetLoadSyncFlags();




            // The order matters: loadSyncCtrl is given no callback, so the model load goes last.
            // When the paths are empty, the model branch's own callback is the one that reaches
            // CheckLoadComplete with all three flags already set.
            loadSyncTexture(info.texture, () => CheckLoadComplete());

            loadSyncCtrl(info.animator);



            loadSyncModel(info.body_model, () => CheckLoadComplete());
        }

        void ResetLoadSyncFlags()
        {
            _hadLoadModel = false;
            _hadLoadTex = false;
            _hadLoadCtrl = false;
            _isAnimCtrlLoading = false;
        }


        /// <summary>
        /// An empty path counts as done. The same path as the previous load also counts as done
        /// without reloading; OnSyncLoad then keeps the existing _model because _loadedModel is
        /// null.
        /// </summary>
        void loadSyncModel(string modelPath, Action loadBack = null)
        {
            //如果路径为空，认为已加载完成
            if (string.IsNullOrEmpty(modelPath))
            {
                _hadLoadModel = true;
                //回调
                if (loadBack != null)
                {
                    loadBack();
                }
                return;
            }

            //路径一样并且加载完成
            if (!_hadLoadModel && modelPath == _modelPath)
            {
                _hadLoadModel = true;
                //回调
                if (loadBack != null)
                {
                    loadBack();
                }
                return;
            }

            //加载新资源前，取消原有的加载
            if (!string.IsNullOrEmpty(_modelPath))
                ResMgr.instance.CancelGettingRes(_modelPath, OnOneModelLoaded, null, 0, true);

            //若加载资源并不相同

            _hadLoadModel = false;
            _modelPath = modelPath;
            _modelLoadedCB = loadBack;

            // The model loads one level above _load_priority, and any resulting value of 3 or more
            // is clamped to PriorLV2. For example, a priority whose int value is 2 becomes 3 and
            // is clamped.
            LoadPriority pri = (LoadPriority)((int)_load_priority + 1);
            if ((int)pri >= 3)
            {
                pri = LoadPriority.PriorLV2;
            }

            // The trailing 0 comes back as param in OnOneModelLoaded, where it is cast to a
            // PartIndex.
            ResMgr.instance.GetAssetRes(_modelPath, OnOneModelLoaded, null, pri, 0);
        }

        void OnOneModelLoaded(LoadResult result, object param)
        {
            Action<LoadResult> act = null;
            // Only MAIN_PART is handled. Any other index logs and returns without queuing, so
            // _hadLoadModel stays false and OnSyncLoad does not run for this load.
            CharaConstant.PartIndex idx = (CharaConstant.PartIndex)((int)param);
            switch (idx)
            {
                case CharaConstant.PartIndex.MAIN_PART:
                    {
                        act = OnModelLoaded;
                    }
                    break;
                default:
                    {
                        GameEngine.Utils.Logger.Error("未处理的延迟实例化类型：{0}", idx);
                    }
                    return;
            }

            // The result and OnModelLoaded go to the pool's instantiation list instead of being
            // instantiated here. totalDestroy removes this object's entries from that list.
            CharaModelPool.Instance.AddInstAct(this, result, act);
        }

        /// <summary>
        /// A null asset logs and returns without setting _hadLoadModel, so the load never reaches
        /// OnSyncLoad.
        /// </summary>
        void OnModelLoaded(LoadResult result)
        {
            if (null != _loadedModel)
            {
                GameObject.Destroy(_loadedModel);
            }

            UnityEngine.Object res = result.asset;
            if (null == res)
            {
                GameEngine.Utils.Logger.Error("角色模块为空，路径：" + result.filePath);
                return;
            }

            _loadedModel = (GameObject)UnityEngine.Object.Instantiate(res);
            // Kept inactive until OnSyncLoad applies _modelVisible through setModelVisible.
            _loadedModel.SetActive(false);

            // 保留原始缩放信息
            _modelOrgScale = _loadedModel.transform.localScale;

            _hadLoadModel = true;

            if (_modelLoadedCB != null)
            {
                _modelLoadedCB();
            }
        }

        /// <summary>
        /// Swaps the texture with no completion callback, so on an assembled model OnTextureLoaded
        /// only reapplies materials.
        /// </summary>
        internal void loadTexture(string texture_path)
        {
            loadSyncTexture(texture_path);
        }

        void loadSyncTexture(string texPath, Action loadBack = null)
        {
            if (string.IsNullOrEmpty(texPath))
            {
                _hadLoadTex = true;
                //回调
                if (loadBack != null)
                {
                    loadBack();
                }
                return;
            }

            // The same path is still in flight: only the callback is replaced, and the pending
            // request keeps running.
            if (!_hadLoadTex && texPath == _texturePath)
            {
                _textureLoadedCB = loadBack;
                return;
            }

            if (!string.IsNullOrEmpty(_texturePath))
                //加载新资源前，取消原有的加载
                ResMgr.instance.CancelGettingRes(_texturePath, OnTextureLoaded, onTextureLoadedFaild);
            _hadLoadTex = false;
            _texturePath = texPath;
            _textureLoadedCB = loadBack;

            ResMgr.instance.GetAssetRes(_texturePath, OnTextureLoaded, onTextureLoadedFaild, _load_priority);
        }

        /// <summary>
        /// A failed texture counts as done, so loading still completes and the model keeps whatever
        /// texture its material already had.
        /// </summary>
        void onTextureLoadedFaild(LoadResult result, object param)
        {
            _hadLoadTex = true;

            if (_textureLoadedCB != null)
                _textureLoadedCB();
        }

        /// <summary>
        /// _roleMaterial exists only after OnSyncLoad has run GetRenders, so a texture arriving
        /// earlier is only stored, and OnSyncLoad applies it later.
        /// </summary>
        void OnTextureLoaded(LoadResult result, object param)
        {
            _texture = result.asset as Texture;

            if (_roleMaterial != null)
            {
                if (_texture != null)
                    _roleMaterial.mainTexture = _texture;
                else
                    Debugger.LogWarning("角色选择了一张无效的贴图!{0}", result.filePath);

                if (_model != null)
                {
                    // Same material layout as OnSyncLoad: the two named renderers get their own
                    // cached copy, and every other renderer shares _roleMaterial. Multi-slot
                    // renderers get every slot filled with that one material.
                    for (int i = 0, max = modelChildRenders.Count; i < max; i++)
                    {
                        Renderer renderer = modelChildRenders[i];
                        if (renderer.gameObject.name == "skin_fenti2" || renderer.gameObject.name == "skin_fenti3")//特殊贴图换另外一个质图
                        {
                            Material mat;
                            // The copy is made only on first sight of a name; later passes reuse
                            // the cached material.
                            if (!_partMaterial.ContainsKey(renderer.gameObject.name))
                            {
                                mat = new Material(_roleMaterial);
                                mat.mainTexture = _roleMaterial.mainTexture;
                                _partMaterial[renderer.gameObject.name] = mat;
                            }
                            else
                            {
                                mat = _partMaterial[renderer.gameObject.name];
                            }

                            Material[] old = renderer.sharedMaterials;
                            if (old.Length == 1)
                            {
                                renderer.sharedMaterial = mat;
                            }
                            else
                            {
                                Material[] mtarr = new Material[old.Length];
                                for (int count = 0; count < old.Length; count++)
                                {
                                    mtarr[count] = mat;
                                }
                                renderer.sharedMaterials = mtarr;
                            }
                            continue;
                        }

                        // 应用角色材质
                        Material[] oldMat = renderer.sharedMaterials;
                        if (oldMat.Length == 1)
                        {
                            renderer.sharedMaterial = _roleMaterial;
                        }
                        else
                        {
                            Material[] mtarr = new Material[oldMat.Length];
                            for (int count = 0; count < oldMat.Length; count++)
                            {
                                mtarr[count] = _roleMaterial;
                            }
                            renderer.sharedMaterials = mtarr;
                        }
                    }
                }
            }

            _hadLoadTex = true;

            if (_textureLoadedCB != null)
                _textureLoadedCB();
        }

        bool _isAnimCtrlLoading;
        bool _hasCtrl;

        /// <summary>
        /// An empty path clears _hasCtrl so OnSyncLoad skips SetAC, and it marks the controller as
        /// done without a callback.
        /// </summary>
        void loadSyncCtrl(string ctrlPath, Action loadBack = null)
        {
            if (string.IsNullOrEmpty(ctrlPath))
            {
                _hasCtrl = false;
                _hadLoadCtrl = true;
                _isAnimCtrlLoading = false;
                if (loadBack != null)
                {
                    loadBack();
                }
                return;
            }

            _hasCtrl = true;

            // A request for this path is already in flight, so only the callback is swapped.
            if (_isAnimCtrlLoading && ctrlPath == _ctrlPath)
            {
                _ctrlLoadedCB = loadBack;
                return;
            }

            if (!string.IsNullOrEmpty(_ctrlPath))
                ResMgr.instance.CancelGettingRes(_ctrlPath, OnCtrlLoaded, OnCtrlLoadFailed);


            _hadLoadCtrl = false;
            _isAnimCtrlLoading = true;
            // Cleared so that SetAC cannot apply the previous controller while the new one loads.
            _controller = null;
            _ctrlPath = ctrlPath;
            _ctrlLoadedCB = loadBack;

            ResMgr.instance.GetAssetRes(_ctrlPath, OnCtrlLoaded, OnCtrlLoadFailed, _load_priority);
        }

        /// <summary>
        /// A non-controller asset yields null here, which SetAC ignores; the controller still
        /// counts as done.
        /// </summary>
        void OnCtrlLoaded(LoadResult result, object param)
        {
            _controller = result.asset as RuntimeAnimatorController;
            _hadLoadCtrl = true;
            _isAnimCtrlLoading = false;

            SetAC();

            CheckLoadComplete();
        }

        /// <summary>
        /// Failure marks the controller as done and, like success, calls CheckLoadComplete, so the
        /// model finishes without a controller.
        /// </summary>
        void OnCtrlLoadFailed(LoadResult result, object param)
        {
            GameEngine.Utils.Logger.Error("load controller failed" + _ctrlPath);
            _controller = null;
            _hadLoadCtrl = true;
            _isAnimCtrlLoading = false;

            SetAC();

            CheckLoadComplete();
        }

        /// <summary>
        /// Needs an assembled model with an Animator and a non-null controller; otherwise nothing
        /// is applied and onACReady is not raised. OnSyncLoad calls it again so that a controller
        /// that arrived before the model still gets applied.
        /// </summary>
        void SetAC()
        {
            if (null == _model)
            {
                return;
            }

            Animator ac = _model.GetComponent<Animator>();
            if (null != ac && _controller != null)
            {
                ac.runtimeAnimatorController = _controller;

                if (null != onACReady)
                {
                    onACReady();
                }
            }
        }

        /// <summary>
        /// Raised when a controller is applied, or at once on loadSync's reuse path; dispose and
        /// totalDestroy clear all handlers.
        /// </summary>
        internal event Action onACReady;

        protected List<UnityEngine.GameObject> __modelPartList;

        bool _hadLoadCtrl;
        bool _hadLoadModel;
        bool _hadLoadTex;

        /// <summary>
        /// Called after each load finishes; OnSyncLoad runs only when model, texture and controller
        /// are all marked done.
        /// </summary>
        void CheckLoadComplete()
        {
            if (_hadLoadModel && _hadLoadTex && _hadLoadCtrl)
                OnSyncLoad();
        }

        /// <summary>
        /// Filled by GetRenders during OnSyncLoad and reused by OnTextureLoaded to reapply
        /// materials.
        /// </summary>
        List<Renderer> modelChildRenders = new List<Renderer>();
        protected List<Transform> sfxChild = new List<Transform>();
        /// <summary>
        /// Depth-first walk over children only: the root's own Renderer is not collected. A
        /// transform named "sfx" goes into sfxChild and its subtree is not searched for renderers.
        /// The first renderer with a shared material is copied into _roleMaterial, and all later
        /// renderers get that copy.
        /// </summary>
        void GetRenders(Transform parent)
        {
            if (parent.name.Equals("sfx"))
            {
                sfxChild.Add(parent);
                return;
            }

            int _index = 0;
            for (int i = 0; i < parent.childCount; i++)
            {
                Transform tr = parent.GetChild(i);
                Renderer r = tr.GetComponent<Renderer>();
                if (null != r)
                {
                    modelChildRenders.Add(r);

                    if (_roleMaterial == null && r.sharedMaterial != null)
                        _roleMaterial = new Material(r.sharedMaterial);
                }

                GetRenders(tr);
            }
        }

        private bool _prewarm;
        /// <summary>
        /// Runs once all three flags are set; returns at once after totalDestroy.
        /// </summary>
        void OnSyncLoad()
        {
            if (_isDestroy)
            {
                return;
            }

            // A new instance replaces the current model. On a same-path reload there is none, and
            // the current _model is kept.
            if (null != _loadedModel)
            {
                if (null != _model)
                {
                    GameObject.Destroy(_model);
                }

                _model = _loadedModel;
                _loadedModel = null;
            }

            if (_model != null)
            {
                _model.transform.localScale = _modelOrgScale * _scale;

                modelChildRenders.Clear();
                sfxChild.Clear();

                // The previous copy is destroyed before GetRenders builds a new one from the
                // current renderers.
                if (_roleMaterial != null)
                    GameObject.Destroy(_roleMaterial);
                _roleMaterial = null;
                GetRenders(_model.transform);

                // If no renderer had a shared material, no materials are assigned and an error is
                // logged.
                if (_roleMaterial != null)
                {
                    if (_texture != null)
                        _roleMaterial.mainTexture = _texture;

                    for (int i = 0, max = modelChildRenders.Count; i < max; i++)
                    {
                        Renderer renderer = modelChildRenders[i];
                        if (renderer.gameObject.name == "skin_fenti2" || renderer.gameObject.name == "skin_fenti3")//特殊贴图换另外一个质图
                        {
                            Material mat;
                            if (!_partMaterial.ContainsKey(renderer.gameObject.name))
                            {
                                mat = new Material(_roleMaterial);
                                mat.mainTexture = _roleMaterial.mainTexture;
                                _partMaterial.Add(renderer.gameObject.name, mat);
                            }
                            else
                            {
                                mat = _partMaterial[renderer.gameObject.name];
                            }

                            Material[] old = renderer.sharedMaterials;
                            if (old.Length == 1)
                            {
                                renderer.sharedMaterial = mat;
                            }
                            else
                            {
                                Material[] mtarr = new Material[old.Length];
                                for (int count = 0; count < old.Length; count++)
                                {
                                    mtarr[count] = mat;
                                }
                                renderer.sharedMaterials = mtarr;
                            }
                            continue;
                        }


                        // 应用角色材质
                        Material[] oldMat = renderer.sharedMaterials;
                        if (oldMat.Length == 1)
                        {
                            renderer.sharedMaterial = _roleMaterial;
                        }
                        else
                        {
                            Material[] mtarr = new Material[oldMat.Length];
                            for (int count = 0; count < oldMat.Length; count++)
                            {
                                mtarr[count] = _roleMaterial;
                            }
                            renderer.sharedMaterials = mtarr;
                        }
                    }
                }
                else
                {
                    GameEngine.Utils.Logger.Error("角色材质载入错误:{0}", _model.name);
                }
            }
            if (_hasCtrl)
                SetAC();


            // The instance was created inactive; this reapplies the last requested visibility.
            setModelVisible(_modelVisible);
            SetModelPart(CharaConstant.PartIndex.MAIN_PART, _model);
            CumputeOriginHeight();

            _isLoaded = true;

            AttachModel();

            // The callback runs before the check below, so it can call SetTransformParent. A
            // non-prewarm load that is still unparented afterwards is destroyed at once.
            if (_finCallback != null)
            {
                _finCallback();
            }

            if (!_prewarm && _parentObj == null)
                totalDestroy();
        }

        /// <summary>
        /// The flag persists, so a later OnSyncLoad applies it. While it is false, update and
        /// NeckBoneUpdate do nothing.
        /// </summary>
        internal void setModelVisible(bool value)
        {
            _modelVisible = value;
            if (_model != null)
                _model.SetActive(value);
        }

        /// <summary>
        /// Height is the bounds height of the MAIN_PART root's renderer when that renderer is a
        /// SkinnedMeshRenderer. Any other renderer, or none (null fails the is test), gives 1.8. If
        /// MAIN_PART is null, originHeight keeps its old value.
        /// </summary>
        private void CumputeOriginHeight()
        {
            if (GetModelPart(CharaConstant.PartIndex.MAIN_PART) != null)
            {
                Renderer r = GetModelPart(CharaConstant.PartIndex.MAIN_PART).GetComponent<Renderer>();
                if (r is SkinnedMeshRenderer)
                {
                    originHeight = GetModelPart(CharaConstant.PartIndex.MAIN_PART).GetComponent<Renderer>().bounds.size.y;
                }
                else
                {
                    originHeight = 1.8f;
                }
            }
        }

        float _alphaFadeTimer;
        float _alphaFadeValueStart;
        float _alphaFadeValueEnd;
        float _alphaFadeTime;
        /// <summary>
        /// A non-positive fadeTime sets the end value at once without touching _alphaFadeTimer.
        /// Otherwise the timer counts down in update from fadeTime to zero.
        /// </summary>
        internal void beginAlphaFade(float fadeTime, float startValue, float endValue)
        {
            if (fadeTime <= 0)
            {
                setShaderTrans(endValue);
            }
            else
            {
                _alphaFadeTimer = _alphaFadeTime = fadeTime;

                _alphaFadeValueStart = startValue;
                _alphaFadeValueEnd = endValue;
                setShaderTrans(startValue);
            }
        }

        /// <summary>
        /// Stops any fade and forces full opacity through the origin flag.
        /// </summary>
        internal void endAlphaFade()
        {
            _alphaFadeTimer = 0;
            setShaderTrans(1, true);
        }

        /// <summary>
        /// Does nothing at all while _roleMaterial is null, including for part materials and sfx.
        /// Alpha above 0.1 uses render queue 3000, and 0.1 or below uses 3001; for example, 0.1
        /// gives 3001.
        /// </summary>
        void setShaderTrans(float value, bool origin = false)
        {
            if (_roleMaterial != null)
            {
                var alpha = origin ? 1 : value;
                //透明度>0.1的时候,渲染通道3000,是透明图层:解决透明图层BUG 1/9
                if (alpha > 0.1f)
                {
                    // 不透明度大于0.1时不能剪切渲染
                    _roleMaterial.renderQueue = 3000;
                }
                else
                {
                    //透明度小于0.1的时候,渲染通道3001
                    _roleMaterial.renderQueue = 3001;
                }
                if (_roleMaterial.HasProperty("_Alpha"))
                {
                    _roleMaterial.SetFloat("_Alpha", alpha);
                }

                foreach (KeyValuePair<string, Material> kv in _partMaterial)
                {
                    //透明度>0.1的时候,渲染通道3000,是透明图层:解决透明图层BUG 1/9
                    if (alpha > 0.1f)
                    {
                        kv.Value.renderQueue = 3000;
                    }
                    else
                    {
                        //透明度小于0.1的时候,渲染通道3001
                        kv.Value.renderQueue = 3001;
                    }
                    if (kv.Value.HasProperty("_Alpha"))
                    {
                        kv.Value.SetFloat("_Alpha", alpha);
                    }
                }

                for (int i = 0; i < sfxChild.Count; i++)
                {
                    setSfxShaderTrans(sfxChild[i], alpha);
                }
            }
        }

        /// <summary>
        /// Recurses through every descendant of an sfx node and sets the alpha of _TintColor and
        /// _Color where present. Renderer.material gives each renderer its own material instance,
        /// so the change does not reach the shared asset.
        /// </summary>
        void setSfxShaderTrans(Transform parent, float finAlpha)
        {
            for (int i = 0, max = parent.childCount; i < max; i++)
            {
                Transform tf = parent.GetChild(i);
                if (tf != null)
                {
                    Renderer r = tf.gameObject.GetComponent<Renderer>();
                    if (r != null)
                    {
                        if (r.material.HasProperty("_TintColor"))
                        {
                            Color col = r.material.GetColor("_TintColor");
                            col.a = finAlpha;
                            r.material.SetColor("_TintColor", col);
                        }
                        if (r.material.HasProperty("_Color"))
                        {
                            Color col = r.material.GetColor("_Color");
                            col.a = finAlpha;
                            r.material.SetColor("_Color", col);
                        }
                    }
                }

                if (tf.childCount > 0)
                    setSfxShaderTrans(tf, finAlpha);
            }
        }

        internal bool isAlphaFade()
        {
            return _alphaFadeTimer > 0;
        }

        Dictionary<string, MaterialFlashData> _partFlashDatas = new Dictionary<string, MaterialFlashData>();
        /// <summary>
        /// Reads back only the role material's _Alpha; without that material or property it reports
        /// 1.
        /// </summary>
        internal float getAlpha()
        {
            if (_roleMaterial != null)
            {
                if (_roleMaterial.HasProperty("_Alpha"))
                {
                    return _roleMaterial.GetFloat("_Alpha");
                }
            }
            return 1;
        }

        MaterialFlashData _mainFlashData;

        /// <summary>
        /// 控制闪烁的颜色，变化时间，持续时间，最小亮度，最大亮度
        /// </summary>
        public void setFlash(Color flash_color, float flash_time, float total_time, float min_falloff, float max_falloff)
        {
            // Created once, wrapping the _roleMaterial current at the first call; later calls
            // reuse that wrapper.
            if (_mainFlashData == null)
            {
                _mainFlashData = new MaterialFlashData(_roleMaterial);
            }

            _mainFlashData.SetFlash(flash_color, flash_time, total_time, min_falloff, max_falloff, false);
        }

        /// <summary>
        /// 控制部件闪烁的颜色，变化时间，持续时间，最小亮度，最大亮度
        /// </summary>
        public void setPartFlash(string part_idx, Color flash_color, float flash_time, float total_time, float min_falloff, float max_falloff)
        {
            // part_idx must be a key of _partMaterial (a renderer name such as "skin_fenti2");
            // otherwise the Dictionary indexer throws KeyNotFoundException on the first call.
            if (!_partFlashDatas.ContainsKey(part_idx))
            {
                MaterialFlashData data = new MaterialFlashData(_partMaterial[part_idx]);
                data.SetFlash(flash_color, flash_time, total_time, min_falloff, max_falloff, true);
                _partFlashDatas.Add(part_idx, data);
            }
            else
            {
                _partFlashDatas[part_idx].SetFlash(flash_color, flash_time, total_time, min_falloff, max_falloff, true);
            }
        }

        internal void NeckBoneUpdate(Vector3 facePoint)
        {
            if (_modelVisible == false) return;

            if (_model != null)
            {
                // The head bone is found by a fixed hierarchy path; if it is missing, nothing
                // changes.
                Transform obj = _model.transform.Find("Bip001/Bip001 Pelvis/Bip001 Spine/Bip001 Spine1/Bip001 Neck/Bip001 Head");

                if (obj != null)
                {
                    Vector3 rotation = obj.localEulerAngles;
                    Vector3 headPoint = obj.position;
                    Vector3 newEulerAngles = Quaternion.LookRotation((facePoint - headPoint).normalized).eulerAngles;
                    // Look yaw is mapped into the head's local x, limited to 35 degrees either
                    // side. For example, a yaw of 150 gives newY 30 and is kept. A yaw of 100
                    // gives 80 and is clamped to 35. A yaw of 200 gives -20, which becomes 340 and
                    // is kept.
                    float newY = 180 - newEulerAngles.y;
                    // Look pitch is mapped into local z, limited to 25 degrees either side. For
                    // example, a pitch of 10 gives 350 and is kept, while a pitch of 40 gives 320
                    // and is clamped to 335.
                    float newX = 360 - newEulerAngles.x;
                    if (newY < 0)
                    {
                        newY += 360;
                    }
                    if (newY <= 35 || newY >= 325)
                    {
                        rotation.x = newY;
                    }
                    else
                    {
                        if (newY > 35 && newY <= 180)
                        {
                            rotation.x = 35;
                        }
                        else
                        {
                            rotation.x = 325;
                        }
                    }
                    if (newX <= 25 || newX >= 335)
                    {
                        rotation.z = newX;
                    }
                    else
                    {
                        if (newX > 25 && newX <= 180)
                        {
                            rotation.z = 25;
                        }
                        else
                        {
                            rotation.z = 335;
                        }
                    }
                    obj.localEulerAngles = rotation;
                }
            }
        }
        /// <summary>
        /// Hidden models return early, so fades and flashes pause instead of advancing.
        /// </summary>
        internal void update(float elapsedTime)
        {
            if (_modelVisible == false) return;
            //透明度改变
            if (_alphaFadeTimer > 0)
            {
                _alphaFadeTimer -= elapsedTime;
                if (_alphaFadeTimer <= 0)
                {
                    _alphaFadeTimer = 0;
                    setShaderTrans(_alphaFadeValueEnd);
                }
                else
                {
                    //(1-时间/总时间)*区间值长度+区间起始值
                    setShaderTrans((1 - _alphaFadeTimer / _alphaFadeTime) * (_alphaFadeValueEnd - _alphaFadeValueStart) + _alphaFadeValueStart);
                }
            }

            //主闪光
            if (_mainFlashData != null)
                _mainFlashData.updateFlash(elapsedTime);

            //部件闪光
            Dictionary<string, MaterialFlashData>.Enumerator it = _partFlashDatas.GetEnumerator();
            while (it.MoveNext())
            {
                it.Current.Value.updateFlash(elapsedTime);
            }
        }

        /// <summary>
        /// Used when disposing before completion: cancels all three requests and destroys any
        /// pending instance at once.
        /// </summary>
        void CancelLoadSync()
        {
            if (!string.IsNullOrEmpty(_modelPath))
                ResMgr.instance.CancelGettingRes(_modelPath, OnOneModelLoaded, null, 0, true);

            if (null != _loadedModel)
            {
                GameObject.DestroyImmediate(_loadedModel);
                _loadedModel = null;
            }

            if (!string.IsNullOrEmpty(_texturePath))
                ResMgr.instance.CancelGettingRes(_texturePath, OnTextureLoaded, onTextureLoadedFaild);

            CancelGettingCtrl();
        }

        void CancelGettingCtrl()
        {
            if (!string.IsNullOrEmpty(_ctrlPath))
                ResMgr.instance.CancelGettingRes(_ctrlPath, OnCtrlLoaded, OnCtrlLoadFailed);
        }

        /// <summary>
        /// Releases resource references via DecRes only for assets that actually arrived (non-null)
        /// and whose path is known. The model reference is released only when _model exists.
        /// </summary>
        internal void totalDestroy()
        {
            CharaModelPool.Instance.RemoveInstActList(this);

            _isDestroy = true;
            _isLoaded = false;
            // Cleared so that no listener is called on a destroyed object.
            onACReady = null;

            if (null != _roleMaterial)
            {
                GameObject.Destroy(_roleMaterial);
                _roleMaterial = null;
            }

            if (null != _texture && !string.IsNullOrEmpty(_texturePath))
            {
                ResMgr.instance.DecRes(_texturePath);
                _texture = null;
                _texturePath = null;
            }

            if (null != _controller && !string.IsNullOrEmpty(_ctrlPath))
            {
                ResMgr.instance.DecRes(_ctrlPath);
                _controller = null;
                _ctrlPath = null;
            }

            if (null != _model)
            {
                if (!string.IsNullOrEmpty(_modelPath))
                    ResMgr.instance.DecRes(_modelPath);

                GameObject.Destroy(_model);
                _model = null;
                _modelPath = null;
            }
        }

        /// <summary>
        /// Prepares a pooled object for reuse: priority back to Normal, dispose allowed again,
        /// fades and flashes stopped, and the model reactivated.
        /// </summary>
        internal void reset()
        {
            _load_priority = LoadPriority.Normal;
            _is_dispose = false;

            if (null != _model)
            {
                endAlphaFade();
                if (_mainFlashData != null)
                    _mainFlashData.endFlash();

                Dictionary<string, MaterialFlashData>.Enumerator it = _partFlashDatas.GetEnumerator();
                while (it.MoveNext())
                {
                    it.Current.Value.endFlash();
                }

                _model.SetActive(true);
            }
        }

        ///释放角色模型
        internal void dispose()
        {
            if (_is_dispose)
            {
                return;
            }
            _is_dispose = true;


            _parentObj = null;
            onACReady = null;

            if (!_isLoaded)
            {
                CancelLoadSync();
                totalDestroy();
                return;
            }

            if (!CharaModelPool.Instance.pushToPool(this))
            {
                totalDestroy();
            }
        }
    }
}
