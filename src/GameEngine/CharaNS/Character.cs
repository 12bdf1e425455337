/*
 * Character adds a per-character logic controller, a teardown path and visibility switches to the
 * rendering base. setCtrlType must run before the controller does anything: it builds the
 * controller and binds it to this object, and the per-frame update and OnEnable then forward to
 * it. destroyAll runs in two modes. While notifyMgrDispose is set, it hands the character to
 * CharaMgr and stops. Otherwise it tears down the animation, mount point, shadow, model and
 * GameObject once, which is the path dispose always takes.
 */
using UnityEngine;
using Game.Manager;
using GameEngine;

namespace GameEngine.CharaNS
{
    public class Character : CharaRenderObj
    {
        public bool isMainRole { get; set; }

        public bool isClientCtrl;

        public CharaLogicCtrl ctrl;

        public int ctrlType;

        public CHARA_MGR_TYPE mgr_type;

        public ulong uni_id;


        private bool _deadDes = true;

        /// <summary>
        /// Reads through _modelObj, so it needs a model; destroyAll sets _modelObj to null.
        /// </summary>
        public float modelHeight
        {
            get
            {
                return _modelObj.originHeight;
            }
        }

        private bool notifyMgrDispose;

        /// <summary>
        /// AddComponent adds another ShadowManager on each call, so this should run once per
        /// object. The old shadow is removed after the manager is set up.
        /// </summary>
        public void setRealShadow()
        {
            _realShadow = true;
            ShadowManager manager = gameObject.AddComponent<ShadowManager>();
            manager.SetDefaultData();
            removeShadow();
        }

        public void setCtrlType(int ctrlType)
        {
            // Type 1 gets a PetLogicCtrl and every other value a CharaLogicCtrl. Any earlier
            // controller is replaced. initCtrl runs after the assignment, so the new controller is
            // the one bound to this character.
            this.ctrlType = ctrlType;
            //创建主角动画控制器
            //1类型为玩家操作的坐骑的动画控制器
            if (this.ctrlType == 1)
                ctrl = new PetLogicCtrl();
            else
                ctrl = new CharaLogicCtrl();
            ctrl.initCtrl(this);
        }

        private float _timeToDes = 0;

        public override void dispose()
        {
            // Clearing the flag first makes destroyAll skip the manager hand-off and tear down at
            // once.
            notifyMgrDispose = false;
            _timeToDes = 0;

            destroyAll();
        }

        private void disposeInTime(float time = 0)
        {
            // Only a time of zero or less destroys now; a positive time is only stored in
            // _timeToDes.
            _timeToDes = time;

            if (_timeToDes <= 0f)
            {
                destroyAll();
            }
        }

        public void destroyAll()
        {
            if (notifyMgrDispose)
            {
                // The flag is cleared before the manager is called, so any later destroyAll call
                // runs the teardown instead of redirecting again.
                notifyMgrDispose = false;
                CharaMgr.onRoleDestroy(this);
                return;
            }

            if (_isDispose)
            {
                return;
            }
            // Set before any teardown step, so repeated calls return at the check above.
            _isDispose = true;

            resetDefaultAnim();

            if (bodyMountPoint != null)
            {
                Object.Destroy(bodyMountPoint);
                bodyMountPoint = null;
            }

            removeShadow();

            if (_modelObj != null)
            {
                _modelObj.dispose();
                _modelObj = null;
            }

            // `this != null` uses Unity's overloaded equality, which is false once the component
            // is destroyed, so gameObject is not touched then.
            if (this != null && gameObject != null)
            {
                Object.Destroy(gameObject);
            }
        }

        public void ActiveRole(bool active, bool only_model)
        {
            // The requested state is stored even when there is no GameObject to apply it to.
            _showRole = active;
            if (null == gameObject) {
                return;
            }

            if (only_model)
            {
                // Hides only the model and keeps the GameObject active, so its Update and
                // controller keep running. The other branch deactivates the whole object.
                isModelVisible = active;
            }
            else
            {
                gameObject.SetActive(active);
            }

            setAttachItemState(active);
        }

        public void setAttachItemState(bool show_state)
        {
            if (null != _shadow)
            {
                // The shadow shows only when both the requested state and _showShadow are true.
                _shadow.SetActive(show_state && _showShadow);
            }

            _ShowAttachItemState = show_state;
        }

        protected override void update(float elapsedTime)
        {
            // The base update runs first, then the controller receives the same elapsed time.
            base.update(elapsedTime);

            if (ctrl != null)
                ctrl.update(elapsedTime);
        }

        private void OnEnable()
        {
            if (ctrl != null)
            {
                // When the object is enabled again, it snaps to run or stand with zero blend time
                // to match the controller's moving state.
                if (ctrl.isMoveing())
                {
                    setMoveAnimation(MOVE_TYPE.RUN, 0);
                }
                else
                {
                    setMoveAnimation(MOVE_TYPE.STAND, 0);
                }
            }
        }
    }
}
