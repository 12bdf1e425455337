/*
 * WingRenderObj is a MonoBehaviour that shows an animated wing model. setRenderInfo resolves the
 * paths through RenderInfoHelper (WING type, City action type, texture 0) and takes a model object
 * from CharaModelPool. It then parents, scales and loads that model. When loading ends,
 * onFinishLoad reapplies the stored layer, binds the model's Animator or legacy Animation to
 * AnimationCtrl and picks a stand or run pose. Layer, scale and parent are kept in fields so they
 * carry over when the model is swapped. Unity's Update drives the animation controller and the
 * loaded model each frame, and OnDestroy disposes the model once.
 */
using UnityEngine;
using System.Collections.Generic;
using GameEngine.LoadSys;

namespace GameEngine.CharaNS
{
    public class WingRenderObj : MonoBehaviour
    {
        public delegate void LoadResCompCallFunc();

        /// <summary>
        /// The controller lives as long as the component. clearAnimator unbinds it on each model
        /// swap.
        /// </summary>
        protected AnimationCtrl _animCtrl = new AnimationCtrl();
        private RenderInfo _renderInfo;

        /// <summary>
        /// 带角色实体(模型，动作，效果)
        /// </summary>
        protected CharaModelObj _modelObj;
        public bool haveResSet;
        public bool finishLoad;

        /// <summary>
        /// -1 means no layer was set, and onFinishLoad reapplies only values of 0 or more.
        /// </summary>
        private int _layer = -1;

        protected bool _isDispose;

        /// <summary>
        /// Kept so models loaded later are attached under the same parent.
        /// </summary>
        private Transform _parentObj;

        /// <summary>
        /// Called when a load ends, including the early exits in onFinishLoad where nothing was
        /// bound.
        /// </summary>
        public LoadResCompCallFunc loadResCompCall;

        private float _scale = 1.0f;
        public float scale
        {
            // Stored so startSetModel can apply it to the next model. Applied now only if a model
            // exists.
            set
            {
                _scale = value;
                if (_modelObj != null)
                {
                    _modelObj.setScale(_scale);
                }
            }
            get
            {
                return _scale;
            }
        }

        public bool isDispose
        {
            get
            {
                return _isDispose;
            }
        }

        public bool isLoaded
        {
            // Needs both a model object and its loaded flag.
            get { return _modelObj != null && _modelObj._isLoaded; }
        }

        public CharaModelObj modelObj
        {
            get
            {
                return _modelObj;
            }
        }

        /// <summary>
        /// Kept so the value persists after a model swap; only the current model's children are
        /// relayered here, a later model's when it has loaded.
        /// </summary>
        public void setLayer(int layer)
        {
            _layer = layer;
            gameObject.layer = _layer;
            if (_modelObj != null)
            {
                _modelObj.apllyChildrenLayer(_layer);
            }
        }

        public void setRenderInfo(int modelId, bool juexin)
        {
            // Gets the id registered through PushRefenceAnimId, or 0 when none was registered.
            int refence_id = RenderInfoHelper.GetRefenceAnimId(modelId);
            setRenderInfoEx(modelId, juexin, refence_id);
        }

        private void setRenderInfoEx(int modelId, bool juexin, int refence_id = 0, bool prewarm = false)
        {
            ///主代码仅处理normal wing 类型
            _renderInfo = RenderInfoHelper.GenRenderInfo(CharaResType.WING, modelId, ACType.City, 0, juexin, refence_id);

            // Passing true makes every setRenderInfo call start a model load at once.
            setMyRenderInfo(true, prewarm);
        }

        /// 继承类自身配置
        public void InitRoleConfigInfo()
        {
            _animCtrl.InitRoleActionDict();
        }

        public void AddRoleAction(int state, string name)
        {
            _animCtrl.AddRoleAction(state, name);
        }

        public Dictionary<int, string> GetAnimDict()
        {
            return _animCtrl.GetAnimDict();
        }

        public void setTextureId(int texId)
        {
            // Rebuilds the render info with only the texture id changed. It needs an earlier
            // setRenderInfo so that _renderInfo and _modelObj exist. texture stays unset when the
            // id is not registered for the model.
            _renderInfo = RenderInfoHelper.GenRenderInfo(_renderInfo.resType, _renderInfo.modelId, _renderInfo.acType, texId, _renderInfo.juexin, _renderInfo.refenceModelId);
            _modelObj.loadTexture(_renderInfo.texture);
        }

        private void setMyRenderInfo(bool startSetModelNow = true, bool prewarm = false)
        {
            if (startSetModelNow)
            {
                // With false, only _renderInfo is kept and no load starts.
                startSetModel(prewarm);
            }
        }

        protected void startSetModel(bool prewarm = false)
        {
            // haveResSet marks that a model was requested, and finishLoad stays false until
            // onFinishLoad succeeds.
            haveResSet = true;
            finishLoad = false;

            if (_modelObj != null)
            {
                // Unsubscribing before detaching keeps the old model's controller-ready event from
                // driving this wing's animation.
                _modelObj.onACReady -= OnACReady;
                _modelObj.detachModel();
            }

            _modelObj = CharaModelPool.Instance.getModelFormPool(_renderInfo);

            // The old Animator binding is dropped before the new load can bind another.
            clearAnimator();
            SetTransformParent(_parentObj);
            _modelObj.setScale(_scale);
            // Parent, scale and the event handler are all in place before loadSync, so a ready
            // event raised during loading is handled.
            _modelObj.onACReady += OnACReady;
            _modelObj.loadSync(_renderInfo, onFinishLoad, prewarm);
        }

        public void SetTransformParent(Transform parent)
        {
            _parentObj = parent;
            if (_modelObj != null)
            {
                _modelObj.SetTransformParent(_parentObj);
            }
        }

        ////预加载
        public static void PrewarmModel(RenderInfo renderInfo, ResLoaded onLoaded, ResLoadFailed onLoadFailed, LoadPriority priority = LoadPriority.PRIORITY_NORMAL, object param = null)
        {
            CharaModelPool.Instance.PrewarmModel(renderInfo, onLoaded, onLoadFailed, priority, param);
        }

        ////专用函数
        // 动作控制器加载成功
        private void OnACReady()
        {
            // The action type is copied first, and the default pose plays only when a controller
            // is bound.
            _animCtrl.acType = _renderInfo.acType;
            if (_animCtrl.HasCtrl())
            {
                OnAnimationCtrlReady();
            }
        }

        // 动作控制器加载成功
        protected virtual void OnAnimationCtrlReady()
        {
            // Any positive mix resumes as RUN, so a WALK mix of 0.5 also comes back as RUN with a
            // 0.1 s blend.
            if (_animCtrl.mixValue > 0)
                setMoveAnimation(MOVE_TYPE.RUN, 0.1f);
            else
                setMoveAnimation(MOVE_TYPE.STAND, 0.1f);
        }

        protected void onFinishLoad()
        {
            // Unity's null check is true after destruction. The completion callback still fires,
            // but nothing is bound.
            if (this == null)
            {
                LoadResComplete();
                return;
            }

            // The load counts as ended without a usable model, so finishLoad stays false.
            if (gameObject == null || _modelObj == null || _modelObj.model == null)
            {
                LoadResComplete();
                return;
            }

            finishLoad = true;
            // Attaching gave the model its parent's layer; a layer set on the wing is put back.
            if (_layer >= 0)
                _modelObj.apllyChildrenLayer(_layer);

            // Binding happens after the layer is reapplied, and the completion callback runs after
            // binding.
            bool bSuc = setAnimator(_modelObj.model);

            LoadResComplete();

            // If binding failed but the model reports a loaded controller, the default move pose
            // is still requested.
            if (!bSuc && _modelObj.hadLoadCtrl)
            {
                OnAnimationCtrlReady();
            }
        }

        protected virtual void LoadResComplete()
        {
            if (loadResCompCall != null)
            {
                loadResCompCall();
            }
        }

        public void playAnimation(int state, bool direct = false, AnimationCtrl.EndActCallBack end_callback = null)
        {
            _animCtrl.playAnimation(state, direct, end_callback);
        }

        public void playAnimationByName(string state_name, bool direct = false, AnimationCtrl.EndActCallBack end_callback = null)
        {
            // The name is turned into a state index by AnimationCtrl, then played like any other
            // state.
            int state = AnimationCtrl.GetAnimationStateIdx(state_name);
            playAnimation(state, direct, end_callback);
        }

        /// <summary>
        /// 设置移动动作
        /// </summary>
        /// <param name="type"></param>
        /// <param name="time"></param>
        public void setMoveAnimation(MOVE_TYPE type, float time)
        {
            // wingstand is played first, then the mix value decides between stand, walk and run.
            playAnimation((int)RoleAnimationState.wingstand);
            // -1 means the animation is not reset to a normalized time.
            setMoveValue(type, time, -1f);
        }

        public void setMoveValue(MOVE_TYPE type, float time, float nor_time)
        {
            // The mix is 0 for STAND, 0.5 for WALK and 1 for RUN. Any other type leaves it
            // unchanged. Example: RUN with time 0.1 blends the mix to 1.
            switch (type) {
                case MOVE_TYPE.STAND:
                    _animCtrl.setMixValue(0, time);
                    break;
                case MOVE_TYPE.WALK:
                    _animCtrl.setMixValue(0.5f, time);
                    break;
                case MOVE_TYPE.RUN:
                    _animCtrl.setMixValue(1f, time);
                    break;
            }
            // Only a positive normalized time resets the animation, such as 0.3 restarting it 30%
            // in.
            if (nor_time > 0)
            {
                _animCtrl.ResetAnim(nor_time);
            }
        }

        public void setAnimSpeed(float speed)
        {

            _animCtrl.setAnimSpeed(speed);
        }

        bool setAnimator(GameObject animObj)
        {
            // Animator is preferred and the legacy Animation component is the fallback. The return
            // value reports whether the controller accepted a binding.
            Animator anim = animObj.GetComponent<Animator>();
            if (anim != null)
            {
                return _animCtrl.setAnimator(anim);
            }
            else
            {
                Animation sanim = animObj.GetComponent<Animation>();
                return _animCtrl.setAnimation(sanim);
            }
        }

        void clearAnimator()
        {
            _animCtrl.clearCtrl();
        }

        void updateModel(float elapsedTime)
        {
            // The model is skipped until it reports loaded.
            if (_modelObj != null && _modelObj._isLoaded)
            {
                _modelObj.update(elapsedTime);
            }
        }

        protected virtual void update(float elapsedTime)
        {
            _animCtrl.update();
            updateModel(elapsedTime);
        }

        protected virtual void lateUpdate()
        {

        }

        public virtual void dispose()
        {
            // Later calls return here, so the explicit call and the one from OnDestroy release the
            // model only once.
            if (_isDispose)
            {
                return;
            }
            _isDispose = true;

            if (_modelObj != null)
            {
                _modelObj.dispose();
                _modelObj = null;
            }
        }

        private void Awake()
        {
        }

        private void Update()
        {
            // Unity's frame time drives the virtual update, so subclasses receive it through their
            // override.
            float elapsedTime = Time.deltaTime;
            update(elapsedTime);
        }

        private void LateUpdate()
        {
            lateUpdate();
        }

        private void OnDestroy()
        {
            // Destroying the GameObject also releases the model through dispose.
            dispose();
        }
    }
}
