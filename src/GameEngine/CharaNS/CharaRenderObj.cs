using UnityEngine;
using GameEngine.LoadSys;

namespace GameEngine.CharaNS
{
    /// <summary>
    /// Renders a character model taken from CharaModelPool under this object, with its simple shadow,
    /// mount points, visibility, layer and battle direction, and drives its actions through
    /// AnimationCtrl.
    /// </summary>
    public class CharaRenderObj : MonoBehaviour
    {
        public delegate void LoadResCompCallFunc();

        protected AnimationCtrl _animCtrl = new AnimationCtrl();
        private RenderInfo _renderInfo;

        /// <summary>
        /// 带角色实体(模型，动作，效果)
        /// </summary>
        protected CharaModelObj _modelObj;
        public bool haveResSet;
        public bool finishLoad;

        private int _layer;

        protected bool _isDispose;

        /// <summary>
        /// A ShadowManager draws the shadow, so no simple shadow is made.
        /// </summary>
        protected bool _realShadow;
        protected bool _showRole = true;
        protected bool _showShadow = true;
        protected bool _ShowAttachItemState = true;
        protected GameObject _shadow;

        public GameObject bodyMountPoint;

        /// <summary>
        /// Set by CharaMgr when its show limit hides this character.
        /// </summary>
        public bool hide_by_check;

        public LoadResCompCallFunc loadResCompCall;

        private CharaBattleDir _battleDir = CharaBattleDir.LEFT;

        private bool _modelVisible = true;

        private float _scale = 1.0f;
        /// <summary>
        /// Stored even before a model exists; startSetModel applies it when the model is fetched.
        /// </summary>
        public float scale
        {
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
        /// Kept for the next model, like the scale.
        /// </summary>
        public bool isModelVisible
        {
            get
            {
                return _modelVisible;
            }
            set
            {
                _modelVisible = value;
                if (_modelObj != null)
                {
                    _modelObj.setModelVisible(_modelVisible);
                }
            }
        }

        public CharaBattleDir battleDir
        {
            get
            {
                return _battleDir;
            }
        }

#if UNITY_EDITOR || DEBUG
        private const int MAX_CREATE_PER_FRAME = 20;
        private static int _frameCreateCnt = 0;
        /// <summary>
        /// Where this character was created, to find who creates too many.
        /// </summary>
        public string createStack;

        /// <summary>
        /// CharaMgr calls this every frame: creations are counted per frame.
        /// </summary>
        public static void updateFrameCheckCnt()
        {
            _frameCreateCnt = 0;
        }
#endif

        private void Awake()
        {
#if UNITY_EDITOR || DEBUG
            createStack = System.Environment.StackTrace;
            if (++_frameCreateCnt > MAX_CREATE_PER_FRAME)
            {
                Utils.Logger.Warning("too many characters created in one frame ({0}): {1}\n{2}", _frameCreateCnt, name, createStack);
            }
#endif
        }

        /// <summary>
        /// Kept so the value persists after a model swap; the model's children and the shadow are
        /// relayered too.
        /// </summary>
        public void setLayer(int layer)
        {
            _layer = layer;
            gameObject.layer = _layer;
            if (_modelObj != null)
            {
                _modelObj.apllyChildrenLayer(_layer);
            }
            if (_shadow != null)
            {
                _shadow.layer = _layer;
            }
        }

        public Vector3 GetPos()
        {
            return transform.position;
        }

        public void SetPos(Vector3 pos)
        {
            transform.position = pos;
        }

        /// <summary>
        /// Fighters face along x only: LEFT towards +x, RIGHT towards -x.
        /// </summary>
        public void SetBattleDir(CharaBattleDir dir)
        {
            _battleDir = dir;
            transform.rotation = Quaternion.LookRotation(dir == CharaBattleDir.LEFT ? Vector3.right : Vector3.left);
        }

        /// <summary>
        /// Moves the model inside the character, e.g. up while knocked into the air.
        /// </summary>
        public void setModelPos(Vector3 pos)
        {
            if (_modelObj != null)
            {
                _modelObj.setModelPos(pos);
            }
        }

        public Transform getMount(CharaMountType type)
        {
            if (type == CharaMountType.Body && bodyMountPoint != null)
            {
                return bodyMountPoint.transform;
            }
            return transform;
        }

        public float getAlpha()
        {
            if (_modelObj != null)
            {
                return _modelObj.getAlpha();
            }
            return 1;
        }

        /// <summary>
        /// The texture id picks the model's texture; a reference model lends its controller.
        /// </summary>
        public void setRenderInfo(CharaResType resType, int modelId, int texId, ACType acType, bool juexin)
        {
            int refence_id = RenderInfoHelper.GetRefenceAnimId(modelId);
            _renderInfo = RenderInfoHelper.GenRenderInfo(resType, modelId, acType, texId, juexin, refence_id);

            startSetModel();
        }

        /// <summary>
        /// The old model's handler is removed before it is detached, so a late controller callback
        /// cannot reach this object after the swap.
        /// </summary>
        protected void startSetModel(bool prewarm = false)
        {
            haveResSet = true;
            finishLoad = false;

            if (_modelObj != null)
            {
                _modelObj.onACReady -= OnACReady;
                _modelObj.detachModel();
            }

            // The pooled model is set up before loading: parent, scale, visibility and the ready
            // handler. This way the callbacks fired by loadSync see it fully configured.
            _modelObj = CharaModelPool.Instance.getModelFormPool(_renderInfo);

            clearAnimator();
            _modelObj.SetTransformParent(transform);
            _modelObj.setScale(_scale);
            _modelObj.setModelVisible(_modelVisible);
            _modelObj.onACReady += OnACReady;
            _modelObj.loadSync(_renderInfo, onFinishLoad, prewarm);
        }

        ////专用函数
        // 动作控制器加载成功
        private void OnACReady()
        {
            _animCtrl.acType = _renderInfo.acType;
            if (_animCtrl.HasCtrl())
            {
                OnAnimationCtrlReady();
            }
        }

        // 动作控制器加载成功
        protected virtual void OnAnimationCtrlReady()
        {
            // Keeps the current blend when the controller arrives, running if the mix is above
            // zero, standing otherwise. The fade lasts 0.1 seconds.
            if (_animCtrl.mixValue > 0)
                setMoveAnimation(MOVE_TYPE.RUN, 0.1f);
            else
                setMoveAnimation(MOVE_TYPE.STAND, 0.1f);
        }

        /// <summary>
        /// Also runs after the component is destroyed; Unity's overloaded == makes this == null
        /// true then. The completion callback still fires so waiting callers are released.
        /// </summary>
        protected void onFinishLoad()
        {
            if (this == null)
            {
                LoadResComplete();
                return;
            }

            if (gameObject == null || _modelObj == null || _modelObj.model == null)
            {
                LoadResComplete();
                return;
            }

            finishLoad = true;

            if (!_realShadow && _shadow == null)
            {
                addShadow();
            }

            bool bSuc = setAnimator(_modelObj.model);

            LoadResComplete();

            // When setting the animator fails but the controller was already loaded, the move
            // animation is still applied.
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

        /// <summary>
        /// A flat shadow on the ground under the character, from the pool when one is there. It
        /// shows while both the attached items and the shadow are shown.
        /// </summary>
        private void addShadow()
        {
            _shadow = CharaModelPool.Instance.getShadow();
            if (_shadow == null)
            {
                _shadow = GameObject.CreatePrimitive(PrimitiveType.Quad);
                _shadow.name = "shadow";
                _shadow.GetComponent<MeshCollider>().enabled = false;
            }
            _shadow.transform.parent = transform;
            _shadow.transform.localPosition = Vector3.zero;
            _shadow.transform.localRotation = Quaternion.Euler(90, 0, 0);
            _shadow.layer = gameObject.layer;
            _shadow.SetActive(_ShowAttachItemState && _showShadow);
        }

        public void removeShadow()
        {
            if (_shadow != null)
            {
                CharaModelPool.Instance.collectShadow(_shadow);
                _shadow = null;
            }
        }

        /// <summary>
        /// The actions this character has: a missing one falls back to its category's first, and
        /// a direct play goes to the named state.
        /// </summary>
        public void AddRoleAction(int state, string name)
        {
            _animCtrl.AddRoleAction(state, name);
        }

        public void playAnimation(int state, bool direct = false, AnimationCtrl.EndActCallBack end_callback = null)
        {
            _animCtrl.playAnimation(state, direct, end_callback);
        }

        public void playAnimationByName(string state_name, bool direct = false, AnimationCtrl.EndActCallBack end_callback = null)
        {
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
            // The stand state is played first, then the mix value decides between stand, walk and
            // run.
            playAnimation((int)RoleAnimationState.stand);
            setMoveValue(type, time, -1f);
        }

        /// <summary>
        /// Mix values: STAND 0, WALK 0.5, RUN 1. The animation is reset only when nor_time is
        /// positive, and setMoveAnimation passes -1 so it is never reset there.
        /// </summary>
        public void setMoveValue(MOVE_TYPE type, float time, float nor_time)
        {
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
            if (nor_time > 0)
            {
                _animCtrl.ResetAnim(nor_time);
            }
        }

        public void setAnimSpeed(float speed)
        {
            _animCtrl.setAnimSpeed(speed);
        }

        public void setDefaultAnimByName(string name)
        {
            _animCtrl.setDefaultAnimByName(name);
        }

        public void resetDefaultAnim()
        {
            _animCtrl.resetDefaultAnim();
        }

        /// <summary>
        /// An Animator is preferred; otherwise the legacy Animation is passed, which may be null.
        /// </summary>
        bool setAnimator(GameObject animObj)
        {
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

        /// <summary>
        /// The guard makes repeated calls harmless, since OnDestroy also calls this.
        /// </summary>
        public virtual void dispose()
        {
            if (_isDispose)
            {
                return;
            }
            _isDispose = true;

            removeShadow();

            if (_modelObj != null)
            {
                _modelObj.dispose();
                _modelObj = null;
            }
        }

        private void Update()
        {
            float elapsedTime = Time.deltaTime;
            update(elapsedTime);
        }

        private void OnDestroy()
        {
            dispose();
        }
    }
}
