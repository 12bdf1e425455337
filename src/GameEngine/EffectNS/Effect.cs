/*
 * Wraps a loaded visual-effect prefab in a host GameObject and manages its lifetime, its
 * attachment to a character or transform, its tint, alpha and scale, and its return to an object
 * pool. getEffectCtrl creates the host and then calls instEffect, which names it, sets its layer
 * and optionally creates an EffectExec. loadRes then builds a resource key and either takes an
 * instance from EffectObjPool at once or waits for ResMgr to call EffectLoadComplete. Both paths
 * end in setEffectRes, which attaches the instance, activates it through activeEffect and applies
 * any color or scale requested before loading. Each frame Update follows the mount, advances the
 * EffectExec, counts down the lifetime and animates alpha; dispose hands off trails, cancels a
 * pending load, pools the instance and destroys the host.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using GameEngine;
using GameEngine.CharaNS;
using GameEngine.LoadSys;
using GameEngine.Utils;

namespace GameEngine.EffectNS
{
    public class Effect : MonoBehaviour
    {
        /// <summary>
        /// These global AR factors are multiplied into the host's local scale once per ARShow
        /// effect, inside activeParticleScale.
        /// </summary>
        public static float arScaleX = 1f;
        public static float arScaleY = 1f;

        public EFF_MGR_TYPE mgrType = EFF_MGR_TYPE.Battle;
        public int uniID = 0;

        /// <summary>
        /// Raised in instEffect and lowered in dispose, so it counts live effects; its current
        /// value also makes each host name distinct.
        /// </summary>
        public static int effectCount = 0;

        public string idStr;

        private int _layer = 0;

        public float lifeTime = 0;
        /// <summary>
        /// lifeTimer only counts down while it is positive, so a lifeTime of zero or less never
        /// disposes the effect on its own; lifeTime keeps the starting value.
        /// </summary>
        public float lifeTimer = 0;
        public EffectExec effectExec = null;
        /// <summary>
        /// Set by initEffectExec; it gates the EffectExec update, its linkObjs call on attach and
        /// its dispose.
        /// </summary>
        private bool _needExec = false;
        /// <summary>
        /// True from setEffectRes until activeEffect runs, and cleared there so the resource is
        /// activated once; dispose also clears it so a late coroutine does nothing.
        /// </summary>
        private bool _needSetActive = false;
        public GameObject effectRes = null;
        public string effectResKey;
        /// <summary>
        /// The prefab's own scale and rotation, recorded when the instance is obtained and handed
        /// back to the pool with it.
        /// </summary>
        public Vector3 effectOrgScale = Vector3.one;
        public Quaternion effectOrgRotate = Quaternion.identity;

        private List<GameObject> _tails;
        /// <summary>
        /// Detail levels run from 1 to 3 for the LOD children; a nonzero globalDetailLevel
        /// overrides this per-effect value in activeEffect.
        /// </summary>
        private int _detailLevel = 0;
        public static int globalDetailLevel = 0;

        public bool is_dispose = false;

        /// <summary>
        /// Goes true once a resource has been attached; until then color requests are stored and
        /// the alpha fade in Update waits.
        /// </summary>
        private bool _loadComplete = false;
        private Color _effColor = new Color();
        private bool _customColor = false;
        /// <summary>
        /// The fade counts _colorChangeTimer down from _colorChangeTime while alpha moves from the
        /// start value to the end value.
        /// </summary>
        private float _colorChangeTimer = 0;
        private float _colorChangeValueStart = 0;
        private float _colorChangeValueEnd = 0;
        private float _colorChangeTime = 0;

        private bool _isMountBind = false;
        private bool _isMountDir = false;

        /// <summary>
        /// Follow targets read by Update; _mountRole is only set for character mounts and drives
        /// fighter mirroring and alpha copying.
        /// </summary>
        private Character _mountRole = null;
        private Transform _mountTran = null;
        private Vector3 _mountOffsetPos = Vector3.zero;

        private bool _customScale = false;
        /// <summary>
        /// _customScaleX/Y hold the factor already applied to the host, and _newCustomScaleX/Y the
        /// requested one; activeParticleScale scales by their ratio.
        /// </summary>
        private float _customScaleX = 1f;
        private float _customScaleY = 1f;
        private float _newCustomScaleX = 1f;
        private float _newCustomScaleY = 1f;
        private bool _arScaleApplied = false;

        internal int _battle_cnt = 0;           // public  for pool use , 在对象池放入、取用时填充，避免释放资源造成的层级错误  
        internal int _gc_cnt = 0;           // public  for pool use , 在对象池放入、取用时填充，避免释放资源造成的层级错误  

        public delegate void LoadEffectCallFunc(Effect effect);

        /// <summary>
        /// Invoked at the end of setEffectRes, after the resource is attached and scaled.
        /// </summary>
        public LoadEffectCallFunc loadEffectCallFunc = null;

        /// <summary>
        /// Makes an empty host at the world origin; everything else is configured by the caller.
        /// </summary>
        internal static Effect getInstance()
        {
            GameObject go = new GameObject();
            go.transform.position = Vector3.zero;
            return go.AddComponent<Effect>();
        }

        /// <summary>
        /// The callback is assigned before instEffect because a pooled resource is attached
        /// synchronously inside it and setEffectRes calls the callback right away. The pool
        /// counters are copied so that dispose returns the resource with the values current at
        /// creation.
        /// </summary>
        internal static Effect getEffectCtrl(EFF_MGR_TYPE mgrType, int uniID, EffectResType resType, string effectIdStr, float lifeTime = 0, bool initExec = false, int layer = 0, int detailLevel = 3, LoadEffectCallFunc func = null)
        {
            Effect effect = Effect.getInstance();
            effect.loadEffectCallFunc = func;
            effect.idStr = effectIdStr;
            effect.mgrType = mgrType;
            effect.uniID = uniID;
            effect.instEffect(resType, effectIdStr, layer, detailLevel, initExec);
            effect.lifeTime = effect.lifeTimer = lifeTime;
            effect._battle_cnt = EffectObjPool.Instance.BattleCnt;
            effect._gc_cnt = EffectObjPool.Instance.GCCnt;
            return effect;
        }

        /// <summary>
        /// Preloads an effect into the pool. If the pool already holds the name, onLoaded gets a
        /// null result and nothing loads. Otherwise a copy of the asset is pooled under eff_name
        /// and the result is passed on; onLoaded still runs when the asset is null. loadRes looks
        /// up the full built key, such as the category path plus resId and postfix, so eff_name has
        /// to match that key for the prewarmed copy to be found.
        /// </summary>
        public static void PrewarmEffect(string eff_name, ResLoaded onLoaded, ResLoadFailed onLoadFailed, LoadPriority priority = LoadPriority.Normal, object param = null)
        {
            if (EffectObjPool.Instance.isObjExsit(eff_name))
            {
                onLoaded.Invoke(null, param);
            }
            else
            {
                ResLoaded effLoaded = delegate (LoadResult p_result, object p_param)
                {
                    object asset = p_result.asset;
                    GameObject goObj = null;

                    if (asset != null)
                    {
                        goObj = GameObject.Instantiate(asset as GameObject);
                    }

                    if (goObj != null)
                    {
                        EffectObjPool.Instance.pushToPool(eff_name, goObj, goObj.transform.localScale, goObj.transform.localRotation,
                            EffectObjPool.Instance.BattleCnt, EffectObjPool.Instance.GCCnt);
                    }

                    onLoaded(p_result, p_param);

                    return;
                };

                ResMgr.instance.GetAssetRes(eff_name, effLoaded, onLoadFailed, priority, param);
            }
        }

        /// <summary>
        /// The main role gets level 3, so H, M and L children all show; any other or a null caster
        /// gets 2, which hides H.
        /// </summary>
        public static int getDetailLevelByCaster(Character caster)
        {
            return (caster != null && caster.isMainRole) ? 3 : 2;
        }

        /// <summary>
        /// With the default layer 0 the host's layer is left alone, but setEffectRes still writes
        /// _layer onto the resource and all of its children. A null or empty resId skips loading,
        /// leaving an empty host that can still run EffectExec and its lifetime.
        /// </summary>
        private void instEffect(EffectResType resType, string resId, int layer, int detailLevel, bool initExec)
        {
            Effect.effectCount++;
            this.gameObject.name = "effect_inst_" + resId + "_" + Effect.effectCount;
            // ARShow effects with no explicit layer go on the ARObject layer.
            if (this.mgrType == EFF_MGR_TYPE.ARShow && layer == 0)
            {
                layer = LayerMask.NameToLayer("ARObject");
            }
            _layer = layer;
            if (_layer != 0)
            {
                this.gameObject.layer = _layer;
            }
            _detailLevel = detailLevel;
            if (initExec)
            {
                initEffectExec();
            }
            if (resId != null && resId != "")
            {
                loadRes(resType, resId);
            }
        }

        public void setPos(Vector3 pos)
        {
            this.gameObject.transform.position = pos;
        }

        /// <summary>
        /// Walks every descendant below parent, but not parent itself, and changes only the alpha
        /// of _TintColor on renderers whose material has that property. Reading Renderer.material
        /// gives each renderer its own material instance, so other effects sharing the asset are
        /// not changed.
        /// </summary>
        private void changeAlpha(Transform parent, float alpha)
        {
            int tChildCount = parent.childCount;

            for (int i = 0; i < tChildCount; ++i)
            {
                Transform child = parent.GetChild(i);
                if (child != null)
                {
                    var renderComp = child.gameObject.GetComponent<Renderer>();
                    if (renderComp != null && renderComp.material.HasProperty("_TintColor"))
                    {
                        Color tColor = renderComp.material.GetColor("_TintColor");
                        tColor.a = alpha;
                        renderComp.material.SetColor("_TintColor", tColor);
                    }
                }

                if (child.childCount > 0)
                    changeAlpha(child, alpha);
            }
        }

        /// <summary>
        /// When loaded, this tints only the renderer on effectRes's first child. Before loading,
        /// the color is stored and the same first-child tint is applied in setEffectRes.
        /// </summary>
        public void setEffectColor(Color color)
        {
            if (_loadComplete)
            {
                _customColor = false;
                var effTran = effectRes.transform.GetChild(0);
                if (effTran != null)
                {
                    var renderComp = effTran.gameObject.GetComponent<Renderer>();
                    if (renderComp != null)
                    {
                        renderComp.material.SetColor("_TintColor", color);
                    }
                }
            }
            else
            {
                _customColor = true;
                _effColor = color;
            }
        }

        /// <summary>
        /// A non-positive changeTime sets the end alpha at once through effectRes, so that path
        /// expects a resource to be attached. Otherwise the fade is stored, the start alpha is
        /// shown now if the resource is loaded, and Update interpolates from there.
        /// </summary>
        public void beginAlphaChage(float changeTime, float startValue, float endValue)
        {
            if (changeTime <= 0)
            {
                changeAlpha(effectRes.transform, endValue);
            }
            else
            {
                _colorChangeTimer = _colorChangeTime = changeTime;
                _colorChangeValueStart = startValue;
                _colorChangeValueEnd = endValue;
                if (_loadComplete)
                {
                    changeAlpha(effectRes.transform, startValue);
                }
            }
        }

        /// <summary>
        /// Stops any fade and sets every tinted descendant back to full alpha.
        /// </summary>
        public void endAlphaChange()
        {
            _colorChangeTimer = 0;
            if (effectRes != null)
            {
                changeAlpha(effectRes.transform, 1f);
            }
        }

        /// <summary>
        /// If no resource is attached yet, the applied factors are reset to 1, so the ratio taken
        /// later in setEffectRes becomes the requested value itself; for example,
        /// setParticleScale(2, 3) before load later scales the host by 2 and 3.
        /// </summary>
        public void setParticleScale(float x, float y)
        {
            _customScale = true;
            _newCustomScaleX = x;
            _newCustomScaleY = y;
            if (effectRes != null)
            {
                activeParticleScale();
            }
            else
            {
                _customScaleX = 1f;
                _customScaleY = 1f;
            }
        }

        /// <summary>
        /// Divides out the factor already applied, so repeated calls do not compound: with 2
        /// applied, a local x of 2 and a new request of 4, x becomes 4 / 2 * 2 = 4. The z scale is
        /// never changed. ARShow effects enter even without a request, and then the ratio is 1.
        /// </summary>
        private void activeParticleScale()
        {
            if(_customScale || this.mgrType == EFF_MGR_TYPE.ARShow)
            {
                Vector3 oldScale = this.transform.localScale;
                float newScaleX = _newCustomScaleX / _customScaleX * oldScale.x;
                float newScaleY = _newCustomScaleY / _customScaleY * oldScale.y;
                if (this.mgrType == EFF_MGR_TYPE.ARShow && !_arScaleApplied)
                {
                    // AR effects get the global AR factors once on top of any custom scale, even
                    // when no custom scale was requested; later calls keep them in the local scale.
                    newScaleX = newScaleX * arScaleX;
                    newScaleY = newScaleY * arScaleY;
                    _arScaleApplied = true;
                }

                this.transform.localScale = new Vector3(newScaleX, newScaleY, oldScale.z);
                _customScaleX = _newCustomScaleX;
                _customScaleY = _newCustomScaleY;
                _customScale = false;
            }
        }

        /* -------------------------------------------EffectExec 数据执行层------------------------------------------- */
        public void initEffectExec()
        {
            if (effectExec == null)
            {
                effectExec = new EffectExec();
                effectExec.initESP(this);
            }
            _needExec = true;
        }

        /** ------------------------------------------- Res加载 ------------------------------------------------**/
        private void loadRes(EffectResType resType, string resId)
        {
            // The key is the category folder plus resId plus Global.ABFilePostfix. An unknown type
            // logs and returns with no key, so nothing loads and dispose has nothing to cancel or
            // pool.
            switch (resType)
            {
                case EffectResType.Common:
                    {
                        effectResKey = "Effect/Common/" + resId + Global.ABFilePostfix;
                        break;
                    }
                case EffectResType.UI:
                    {
                        effectResKey = "Effect/UI/" + resId + Global.ABFilePostfix;
                        break;
                    }
                case EffectResType.Skill:
                    {
                        effectResKey = "Effect/Skill/" + resId + Global.ABFilePostfix;
                        break;
                    }
                case EffectResType.Main:
                    {
                        effectResKey = "Effect/Main/" + resId + Global.ABFilePostfix;
                        break;
                    }
                default:
                    {
                        GameEngine.Utils.Logger.Error("错误的效果类型");
                        return;
                    }
            }

            // A pool hit is attached synchronously, inside this call. A miss starts an
            // asynchronous load with no failure callback, so on failure the host stays empty.
            GameObject effectPrefab = EffectObjPool.Instance.getObjFormPool(effectResKey);
            if (effectPrefab != null)
            {
                _loadComplete = true;
                effectOrgScale = effectPrefab.transform.localScale;
                effectOrgRotate = effectPrefab.transform.localRotation;
                setEffectRes(effectPrefab);
            }
            else
            {
                _loadComplete = false;
                ResMgr.instance.GetAssetRes(effectResKey, EffectLoadComplete, null);
            }
        }

        /// <summary>
        /// Both guards keep a load that finishes after dispose from attaching a resource to a dead
        /// host. A null asset returns with _loadComplete still false.
        /// </summary>
        private void EffectLoadComplete(LoadResult result, object param)
        {
            if (is_dispose)
            {
                return;
            }

            if (this.gameObject == null)
            {
                return;
            }

            object asset = result.asset;
            GameObject goObj = null;

            if (asset != null)
            {
                goObj = GameObject.Instantiate(asset as GameObject);
                effectOrgScale = goObj.transform.localScale;
                effectOrgRotate = goObj.transform.localRotation;
            }
            else
            {
                return;
            }

            if(goObj!=null)
            {
                _loadComplete = true;
                setEffectRes(goObj);
            }

        }

        /// <summary>
        /// Unity stops a GameObject's coroutines when it is deactivated, so an activation still
        /// waiting in delayActiveEffect is done here instead.
        /// </summary>
        void OnDisable()
        {
            if (_needSetActive)
            {
                activeEffect();
            }
        }

        void Start()
        {

        }


        /// <summary>
        /// The host takes the parent's space with identity local position, rotation and scale; a
        /// null parent leaves it untouched.
        /// </summary>
        public void mountToParent(Transform parent)
        {
            if (parent != null)
            {
                this.gameObject.transform.parent = parent;
                this.gameObject.transform.localPosition = Vector3.zero;
                this.gameObject.transform.localScale = Vector3.one;
                this.gameObject.transform.localRotation = Quaternion.identity;
            }
        }

        /// <summary>
        /// A null target returns the effect unchanged, so calls can be chained safely.
        /// </summary>
        public Effect mountEffectTran(Transform target_tran, bool isBind, bool syncDir, Vector3 posOffset)
        {
            if(target_tran == null)
            {
                return this;
            }

            _isMountBind = isBind;
            _isMountDir = syncDir;

            // Bind plus direction parents the effect to the target so Unity carries both position
            // and rotation; bind alone makes Update follow the stored transform each frame, and
            // direction alone places the effect once, facing as the target does.
            if (_isMountBind && _isMountDir)
            {
                this.gameObject.transform.parent = target_tran;
                this.gameObject.transform.localPosition = posOffset;
                this.gameObject.transform.localScale = Vector3.one;
                this.gameObject.transform.localRotation = Quaternion.identity;
            }
            else
            {
                if (_isMountBind)
                {
                    _mountRole = null;
                    _mountTran = target_tran;
                    _mountOffsetPos = posOffset;
                }
                // Bind alone also takes the else branch below, so it is placed right away before
                // Update starts following. Direction mode stores the target too, so Update
                // disposes the effect when that transform is destroyed. Translate works in local
                // space, so the offset here is relative to the new facing.
                if (_isMountDir)
                {
                    _mountRole = null;
                    _mountTran = target_tran;
                    this.gameObject.transform.forward = target_tran.forward;
                    setPos(target_tran.position);
                    this.gameObject.transform.Translate(posOffset);
                }
                else
                {
                    setPos(target_tran.position + posOffset);
                    this.gameObject.transform.localRotation = Quaternion.identity;
                }
            }

            return this;
        }

        /// <summary>
        /// Update stops following and no longer disposes with the target; a parent set by the
        /// bind-plus-direction mode remains.
        /// </summary>
        public void BreakMount()
        {
            _isMountBind = false;
            _isMountDir = false;
            _mountRole = null;
            _mountTran = null;
        }

        /// <summary>
        /// Fighters are never parented; they are stored so Update can mirror the x scale by
        /// battleDir. In direction mode a non-fighter is placed once facing the character root's
        /// forward and nothing is stored, so unlike the transform overload it is not disposed with
        /// its target.
        /// </summary>
        public Effect mountEffect(Character target, bool isBind, bool syncDir, Vector3 posOffset, CharaMountType mount_type = CharaMountType.Zero)
        {
            if (target == null || target.isDispose)
            {
                return this;
            }

            Transform mount_target_tran = target.getMount(mount_type);

            _isMountBind = isBind;
            _isMountDir = syncDir;

            if (_isMountBind && _isMountDir && target.mgr_type != CHARA_MGR_TYPE.FIGHTER)
            {
                this.gameObject.transform.parent = mount_target_tran;
                this.gameObject.transform.localPosition = posOffset;
                this.gameObject.transform.localScale = Vector3.one;
                this.gameObject.transform.localRotation = Quaternion.identity;
            }
            else
            {
                if (_isMountBind)
                {
                    _mountRole = target;
                    _mountTran = mount_target_tran;
                    _mountOffsetPos = posOffset;
                }
                if (_isMountDir)
                {
                    if (target.mgr_type == CHARA_MGR_TYPE.FIGHTER)
                    {
                        _mountRole = target;
                        _mountTran = mount_target_tran;
                    }
                    else
                    {
                        this.gameObject.transform.forward = target.gameObject.transform.forward;
                        setPos(mount_target_tran.position);
                        this.gameObject.transform.Translate(posOffset);
                    }
                }
                else
                {
                    setPos(mount_target_tran.position + posOffset);
                    this.gameObject.transform.localRotation = Quaternion.identity;
                }
            }

            return this;
        }

        void Update()
        {
            // A destroyed mount is still referenced here, so the check below can find it gone.
            if ((object)_mountTran != null)
            {
                if (_isMountBind || _isMountDir)
                {
                    // Unity's overloaded comparison reports destroyed objects as null. The effect
                    // then disposes with act true but custom_stop false, and the rest of the frame
                    // is skipped.
                    if (_mountTran == null || _mountTran.gameObject == null)
                    {
                        this.dispose(true, false);
                        return;
                    }

                    // Mirroring sets the whole local scale each frame, so it replaces any scale
                    // activeParticleScale applied to the host.
                    if (_mountRole != null && _mountRole.mgr_type == CHARA_MGR_TYPE.FIGHTER)
                    {
                        switch (_mountRole.battleDir)
                        {
                            case CharaBattleDir.LEFT:
                                this.gameObject.transform.localScale = new Vector3(1f, 1f, 1f);
                                break;
                            case CharaBattleDir.RIGHT:
                                this.gameObject.transform.localScale = new Vector3(-1f, 1f, 1f);
                                break;
                        }
                    }
                    if (_isMountBind)
                    {
                        setPos(_mountTran.position + _mountOffsetPos);
                    }
                }
            }
            if (_needExec && effectExec != null)
            {
                effectExec.update(Time.deltaTime);
            }

            // 特效自动销毁
            if (lifeTimer > 0)
            {
                // For example, a lifeTime of 1.5 disposes the effect on the first frame where the
                // summed deltaTime reaches 1.5; the return skips the alpha work.
                lifeTimer -= Time.deltaTime;
                if (lifeTimer <= 0)
                {
                    dispose(true);
                    return;
                }
            }

            // A running fade takes priority; when none runs and the effect is mounted to a
            // character, the character's alpha is copied every frame.
            if (_colorChangeTimer > 0 && _loadComplete)
            {
                float tDeltaT = Time.deltaTime;
                _colorChangeTimer -= tDeltaT;
                if (_colorChangeTimer <= 0)
                {
                    _colorChangeTimer = 0;
                    changeAlpha(effectRes.transform, _colorChangeValueEnd);
                }
                else
                {
                    // With changeTime 2, start 0 and end 1, after 0.5 seconds the timer is 1.5 and
                    // alpha is (1 - 1.5 / 2) * (1 - 0) + 0 = 0.25.
                    changeAlpha(effectRes.transform, (1 - _colorChangeTimer / _colorChangeTime) * (_colorChangeValueEnd - _colorChangeValueStart) + _colorChangeValueStart);
                }
            }
            else if(_mountRole && _loadComplete)
            {
                float alpha = _mountRole.getAlpha();
                changeAlpha(effectRes.transform, alpha);
            }
        }

        /// <summary>
        /// Also runs after dispose's own Destroy call, where the is_dispose guard makes it return
        /// at once.
        /// </summary>
        void OnDestroy()
        {
            dispose(true, true);
        }

        /// <summary>
        /// Setting transform.parent keeps world scale, so the local scale is captured first and
        /// restored to keep the prefab's own scale under a scaled host. The resource is deactivated
        /// so activeEffect can set its LOD children before anything shows.
        /// </summary>
        private void setEffectRes(GameObject fx)
        {
            effectRes = fx;
            Vector3 tOrgScale = effectRes.transform.localScale;

            effectRes.transform.parent = this.gameObject.transform;
            effectRes.transform.localPosition = Vector3.zero;
            effectRes.transform.localScale = tOrgScale;
            effectRes.SetActive(false);

            //  cascade layer force
            effectRes.layer = _layer;
            // Includes inactive children, so every part of the hierarchy gets the layer.
            Transform[] childrenTransform = effectRes.GetComponentsInChildren<Transform>(true);
            int tChildCnt = childrenTransform.Length;
            for (int i = 0; i < tChildCnt; ++i)
            {
                childrenTransform[i].gameObject.layer = _layer;
            }

            if (_needExec && effectExec != null)
            {
                effectExec.linkObjs();
            }

            // An active host shows the resource at the end of the frame. An inactive host
            // activates it now, and the flag must already be true for activeEffect to act.
            if (this.gameObject.activeInHierarchy)
            {
                // 延迟激活特效
                this.StartCoroutine(delayActiveEffect());
                _needSetActive = true;
            }
            else
            {
                _needSetActive = true;
                activeEffect();
            }

            if (_customColor)
            {
                var effTran = effectRes.transform.GetChild(0);
                if (effTran != null)
                {
                    var renderComp = effTran.gameObject.GetComponent<Renderer>();
                    if (renderComp != null)
                    {
                        renderComp.material.SetColor("_TintColor", _effColor);
                    }
                }
            }

            // Applies a scale requested before loading, plus the AR factors for ARShow effects.
            activeParticleScale();
            if (loadEffectCallFunc != null)
            {
                loadEffectCallFunc(this);
            }
        }

        /// <summary>
        /// Waits until the end of the current frame before activating.
        /// </summary>
        public System.Collections.IEnumerator delayActiveEffect()
        {
            yield return new WaitForEndOfFrame();
            activeEffect();
        }

        /// <summary>
        /// Runs once per attached resource. With level 2 the H children are hidden, M and L are
        /// shown and "tail" children are collected; with level 1 only L shows and no tails are
        /// collected for the handoff in dispose. Names are matched exactly anywhere in the
        /// hierarchy, inactive children included.
        /// </summary>
        public void activeEffect()
        {
            if (effectRes != null && _needSetActive)
            {
                _needSetActive = false;

                this.effectRes.SetActive(true);

                _tails = new List<GameObject>();

                Transform[] childrenTransform = effectRes.GetComponentsInChildren<Transform>(true);
                int tChildCnt = childrenTransform.Length;

                // 根据配置隐藏特效LOD子实体 (shown again for a pooled asset hidden at a lower level before)
                int tDetailLevel = globalDetailLevel == 0 ? _detailLevel : globalDetailLevel;
                for (int i = 0; i < tChildCnt; ++i)
                {
                    Transform tTrans = childrenTransform[i];
                    if (tDetailLevel > 1 && tTrans.name == "tail")
                    {
                        _tails.Add(tTrans.gameObject);
                    }
                    if (tTrans.name == "H")
                    {
                        tTrans.gameObject.SetActive(tDetailLevel >= 3);
                    }
                    if (tTrans.name == "M")
                    {
                        tTrans.gameObject.SetActive(tDetailLevel >= 2);
                    }
                    if (tTrans.name == "L")
                    {
                        tTrans.gameObject.SetActive(tDetailLevel >= 1);
                    }
                }
            }
        }

        /// <summary>
        /// is_dispose makes repeated calls return early, so the counter drops once. With act set,
        /// active tails are detached, their particles stopped and handed to TailProxy for 2 seconds
        /// so trails can fade out after the host is gone; EffectExec is then disposed with
        /// custom_stop.
        /// </summary>
        public void dispose(bool act = false, bool custom_stop=false )
        {
            if (is_dispose)
            {
                return;
            }
            Effect.effectCount--;

            this.is_dispose = true;

            if (act)
            {
                if (_tails != null)
                {
                    int tailCount = _tails.Count;
                    for (int i = 0; i < tailCount; ++i)
                    {
                        GameObject tail = _tails[i];
                        if (tail == null || (!tail.activeInHierarchy))
                        {
                            continue;
                        }
                        tail.transform.parent = null;
                        ParticleSystem tailParticle = tail.GetComponent<ParticleSystem>();
                        if (tailParticle != null)
                        {
                            tailParticle.Stop();
                        }
                        TailProxy.takeOverTail(tail, 2.0f);
                    }
                }

                if (effectExec != null && _needExec)
                {
                    effectExec.dispose(custom_stop);
                }
            }

            // Cancelling the pending load keeps EffectLoadComplete from being called for this dead
            // effect.
            if (!_loadComplete && effectResKey != null)
            {
                ResMgr.instance.CancelGettingRes(effectResKey, EffectLoadComplete,(ResLoadFailed)null,null,true);
            }

            _needSetActive = false;

            // These checks use Unity's overloaded comparison, so a host that is already destroyed
            // skips pooling and Destroy. The resource is pooled with its original scale, rotation
            // and counters before the host is destroyed.
            if (this != null && this.gameObject != null)
            {
                if (effectResKey != null && effectRes != null)
                {
                    EffectObjPool.Instance.pushToPool(effectResKey, effectRes, effectOrgScale, effectOrgRotate,_battle_cnt,_gc_cnt);
                }
                UnityEngine.Object.Destroy(this.gameObject);
            }
        }
    }
}
