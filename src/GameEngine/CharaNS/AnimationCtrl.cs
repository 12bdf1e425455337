/*
 * Drives a character's Unity Animator (and optionally a legacy Animation) from integer action
 * states. Static tables map state numbers to clip names and list which names each controller type
 * may play. Callers request states through playAnimation, which queues the request until an
 * Animator with a controller is attached, replaces missing actions with fallbacks, and either sets
 * the "trigger" parameter or plays a clip by name. update must be called every frame: it reads
 * back which state the Animator is actually in, clears the trigger, fires the end-of-action
 * callback and blends the "speed" parameter toward a target.
 */
using System;
using UnityEngine;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using GameEngine.Utils;

namespace GameEngine.CharaNS
{
    public class AnimationCtrl
    {
        /// <summary>
        /// Legacy component; it is only configured in setAnimation and not used by the playback
        /// methods.
        /// </summary>
        private Animation _animation = null;
        private Animator _animator = null;
        public delegate void EndActCallBack(int endState);
        /// <summary>
        /// Set by setState and cleared at the end of checkState, so the trigger is not cleared
        /// during the first update after a request.
        /// </summary>
        private bool stateSettle = false;
        /// <summary>
        /// Starting value of a "speed" blend; update interpolates from here toward _mixValue.
        /// </summary>
        private float _currentMixValue = 0;

        /// <summary>
        /// Shared by every instance: state number to clip name, filled by SetAnimationState and
        /// InitAnimationState.
        /// </summary>
        public static Dictionary<int, string> animationStateDict = new Dictionary<int, string>();
        /// <summary>
        /// Shared by every instance: for each controller type, the set of clip names (digits
        /// removed) it is allowed to play.
        /// </summary>
        public static Dictionary<ACType, Dictionary<string, bool>> acAnimNameDict = new Dictionary<ACType, Dictionary<string, bool>>();

        public static void SetAnimationState(string name, int value)
        {
            animationStateDict[value] = name;
        }

        /// <summary>
        /// Linear search by clip name; returns the first matching state, or -1 if no state maps to
        /// that name.
        /// </summary>
        public static int GetAnimationStateIdx(string name)
        {
            foreach (KeyValuePair<int, string> item in animationStateDict)
            {
                if (name == item.Value)
                {
                    return item.Key;
                }
            } return -1;
        }

        /// <summary>
        /// 根据状态值获取动作名称
        /// </summary>
        /// <param name="state"></param>
        /// <returns></returns>
        public static string GetAnimationState(int state, ACType acType)
        {
            // Null is returned both for an unknown state and for a clip the controller type may
            // not play.
            string animName = string.Empty;
            if (animationStateDict.TryGetValue(state, out animName))
            {
                if (!IsACTypeContain(acType, animName))
                {
                    Utils.Logger.Warning("playAnim(): 要播放的动作不属于本控制器类型，不予播放。控制器类型：{0}，动作名：{1}", acType, animName);
                    return null;
                }
                return animName;
            }
            return null;
        }

        /// <summary>
        /// Example: a state mapped to "stand" becomes "Base Layer.stand"; null stays null.
        /// </summary>
        public static string lookUpAnimName(int state, ACType acType, string layerName = "Base Layer")
        {
            string animName = GetAnimationState(state, acType);
            if (animName != null)
            {
                return layerName + "." + animName;
            }
            return null;
        }

        /// <summary>
        /// Clears both static tables, so any types registered earlier with AddACTypeAnimation must
        /// be added again.
        /// </summary>
        public static void InitAnimationState()
        {
            animationStateDict.Clear();
            acAnimNameDict.Clear();
            SetAnimationState("none", (int)RoleAnimationState.none);
            SetAnimationState("stand", (int)RoleAnimationState.stand);
            SetAnimationState("citystand", (int)RoleAnimationState.userstand);
            SetAnimationState("wingstand", (int)RoleAnimationState.wingstand);
        }


        public static void AddACTypeAnimation(ACType type, string name)
        {
            if (!acAnimNameDict.ContainsKey(type))
            {
                acAnimNameDict[type] = new Dictionary<string, bool>();
            }

            // Dictionary.Add throws if the same name is registered twice for one type.
            acAnimNameDict[type].Add(name, true);
        }

        public static bool IsACTypeContain(ACType acType, string name)
        {
            Dictionary<string, bool> animDic = null;
            if (!acAnimNameDict.TryGetValue(acType, out animDic))
            {
                return false;
            }
            // All digits are removed before lookup, so "attack2" is checked as "attack".
            string animName = Regex.Replace(name, @"\d", string.Empty);
            return animDic.ContainsKey(animName);
        }

        public bool setAnimation(Animation anim)
        {

            _animation = anim;
            if (null != _animation)
            {
                _animation.Stop();
                _animation.playAutomatically = false;
                _animation.cullingType = AnimationCullingType.AlwaysAnimate;
            }
            return false;
        }
        /// <summary>
        /// The state the Animator was last seen in, set by checkState; -1 when the current Animator
        /// state matches no name.
        /// </summary>
        public int state = (int)RoleAnimationState.none;
        /// <summary>
        /// -1 means no blend is pending.
        /// </summary>
        private float _mixValue = -1;
        public float mixValue { get { return _mixValue; } }
        private float _moveAniSpeed = 1.0f;

        /// <summary>
        /// Setting the table to null turns off the missing-action checks in playAnimation until
        /// AddRoleAction creates it again.
        /// </summary>
        public void InitRoleActionDict()
        {
            _animDict = null;
        }

        public void AddRoleAction(int state, string name)
        {
            if (null == _animDict)
                _animDict = new Dictionary<int, string>();

            if (_animDict.ContainsKey(state))
            {
                _animDict[state] = name;
            }
            else
            {
                _animDict.Add(state, name);
            }
        }

        public Dictionary<int, string> GetAnimDict()
        {
            return _animDict;
        }

        public ACType acType = ACType.None;

        public bool IsAnimatorReady()
        {
            // HasCtrl is the looser test; this one also requires an active, initialized Animator
            // before any parameter is read or written.
            bool isReady = null != _animator
            && null != _animator.runtimeAnimatorController
            && _animator.gameObject.activeInHierarchy
            && _animator.isInitialized;
            return isReady;
        }

        public void update()
        {
            if (!IsAnimatorReady())
            {
                return;
            }
            checkState();
            // Linear blend: with _currentMixValue 0, target 1, _mixTime 0.5 and 0.25 s left, speed
            // is 0 + 1 × (1 − 0.25/0.5) = 0.5.
            if (_mixValue != -1)
            {
                _mixingTimer -= Time.deltaTime;
                if (_mixingTimer <= 0.0f)
                {
                    _animator.SetFloat("speed", _mixValue);
                    _mixValue = -1;
                }
                else
                {
                    _animator.SetFloat("speed", _currentMixValue + (_mixValue - _currentMixValue) * (1 - _mixingTimer / _mixTime));
                }
            }
        }

        public bool setAnimator(Animator anim)
        {
            _animator = anim;
            // Kept only when the attached controller already is an override controller; otherwise
            // setDefaultAnimByName builds one later.
            _overrideCtrl = null != _animator ? _animator.runtimeAnimatorController as AnimatorOverrideController : null;
            if (null != _animator)
            {
                _animator.applyRootMotion = false;
                // acType must be set before attaching, since culling mode is chosen here.
                if (acType == ACType.Battle)
                    _animator.cullingMode = AnimatorCullingMode.AlwaysAnimate;
                else
                    _animator.cullingMode = AnimatorCullingMode.CullCompletely;
                if (_animator.isInitialized)
                {
                    _currentMixValue = _animator.GetFloat("speed");
                }
                else
                {
                    _currentMixValue = 0;
                }
                // Returns true only when a request queued while no controller was attached is
                // replayed now.
                return playWaitAni();
            }
            return false;
        }

        public bool isStand()
        {
            if (!IsAnimatorReady())
            {
                return true;
            }
            // An Animator that is not ready counts as standing; otherwise the state must be a
            // standing one and "speed" exactly zero.
            return (state == (int)RoleAnimationState.stand ||
                state == (int)RoleAnimationState.userstand ||
                state == (int)RoleAnimationState.wingstand) &&
                    _animator.GetFloat("speed") == 0;
        }

        private int getCurState(AnimatorStateInfo state)
        {
            // AnimatorStateInfo.IsName is tried against each registered name; the first match
            // wins, and -1 is returned if none does.
            foreach (KeyValuePair<int, string> item in animationStateDict)
            {
                if (state.IsName(item.Value))
                    return item.Key;
            }
            return -1;
        }

        private void checkState()
        {
            AnimatorStateInfo anistate = _animator.GetCurrentAnimatorStateInfo(0);
            int trigger = _animator.GetInteger("trigger");
            int lastState = state;

            state = getCurState(anistate);
            //关闭trigger要放在判断动作结束回调前
            if (!_animator.IsInTransition(0) &&
            trigger == state &&
            state != (int)RoleAnimationState.stand &&
            state != (int)RoleAnimationState.userstand &&
            state != (int)RoleAnimationState.wingstand &&
            !stateSettle)
            {
                _animator.SetInteger("trigger", -1);
                _animator.speed = 1.0f;
                trigger = -1;
            }

            // The end callback waits until the trigger is cleared; a non-looping clip must also be
            // transitioning out or past normalizedTime 1, while a looping state ends it at once.
            if (null != _endCallback && trigger == -1)
            {
                if (!anistate.loop)
                {
                    if (_animator.IsInTransition(0) || anistate.normalizedTime >= 1.0f)
                    {
                        _endCallback(state);
                        _endCallback = null;
                    }
                }
                else
                {
                    _endCallback(state);
                    _endCallback = null;
                }
            }

            // Standing states run in unscaled time so they keep moving when time scale changes;
            // all other states use normal time. The mode is switched only when the state changes.
            if (lastState != state)
            {
                if (state == (int)RoleAnimationState.stand ||
                    state == (int)RoleAnimationState.userstand ||
                    state == (int)RoleAnimationState.wingstand)
                {
                    if (_animator.updateMode != AnimatorUpdateMode.UnscaledTime)
                    {
                        _animator.updateMode = AnimatorUpdateMode.UnscaledTime;
                    }
                }
                else
                {
                    if (_animator.updateMode != AnimatorUpdateMode.Normal)
                    {
                        _animator.updateMode = AnimatorUpdateMode.Normal;
                    }
                }
            }
            stateSettle = false;
        }

        protected Dictionary<int, string> _animDict;


        /// <summary>
        /// A single queued request: a new request replaces the old one, whose callback endWaitAni
        /// notifies.
        /// </summary>
        protected int _waitAniState = -1;
        protected bool _waitAniDirect = false;
        protected EndActCallBack _waitEndCallBack = null;
        private float _mixTime = 0;
        private float _mixingTimer = 0;
        private bool playWaitAni()
        {
            if (_waitAniState != -1)
            {
                // The queue is emptied first, so endWaitAni does not end the request being
                // replayed.
                int waitState = _waitAniState;
                EndActCallBack waitEndCallBack = _waitEndCallBack;
                _waitAniState = -1;
                _waitEndCallBack = null;
                playAnimation(waitState, _waitAniDirect, waitEndCallBack);
                return true;
            }
            return false;
        }

        /// <summary>
        /// A queued callback still receives its queued state when it is replaced.
        /// </summary>
        private void endWaitAni()
        {
            if (null != _waitEndCallBack)
            {
                _waitEndCallBack(_waitAniState);
            }
            _waitAniState = -1;
        }

        AnimatorOverrideController _overrideCtrl;
        string _defaultAnimName;
        string _orgDefaultAnimName;

        /// <summary>
        /// Does nothing until setDefaultAnimByName has replaced the default at least once.
        /// </summary>
        public void resetDefaultAnim()
        {
            if (string.IsNullOrEmpty(_orgDefaultAnimName)) return;
            setDefaultAnimByName(_orgDefaultAnimName);
        }

        public void setDefaultAnimByName(string name)
        {
            if (null == _animator)
            {
                return;
            }
            // A pending end callback is fired first, except while the current state's hundreds
            // group equals ride.
            if (null != _endCallback && state / 100 != (int)RoleAnimationState.ride)
            {
                _endCallback(state);
                _endCallback = null;
            }
            // The first call wraps the current controller in a new override controller, remembers
            // its first clip's name for resetDefaultAnim, and puts the named clip in the "stand"
            // slot; nothing changes if that first clip already has the name or no clip matches.
            if (null == _overrideCtrl)
            {
                RuntimeAnimatorController orgCtrl = _animator.runtimeAnimatorController;
                if (null == orgCtrl) { return; }
                if (orgCtrl.animationClips[0].name == name) return;
                _orgDefaultAnimName = orgCtrl.animationClips[0].name;
                AnimationClip clip = null;
                int max = orgCtrl.animationClips.Length;
                for (int i = 0; i < max; i++)
                {
                    if (orgCtrl.animationClips[i].name == name)
                    {
                        clip = orgCtrl.animationClips[i];
                        break;
                    }
                }
                if (clip)
                {
                    _overrideCtrl = new AnimatorOverrideController();
                    _overrideCtrl.runtimeAnimatorController = orgCtrl;
                    _overrideCtrl["stand"] = clip;
                    _animator.runtimeAnimatorController = _overrideCtrl;
                    _defaultAnimName = name;
                }
            }
            else if (_defaultAnimName != name)
            {
                RuntimeAnimatorController orgCtrl = _overrideCtrl.runtimeAnimatorController;
                AnimationClip clip = null;
                int max = orgCtrl.animationClips.Length;
                for (int i = 0; i < max; i++)
                {
                    if (orgCtrl.animationClips[i].name == name)
                    {
                        clip = orgCtrl.animationClips[i];
                        break;
                    }
                }
                if (clip)
                {
                    _overrideCtrl["stand"] = clip;
                    _defaultAnimName = name;
                }
                _animator.Rebind();
            }
        }

        public void playAnimation(int new_state, bool direct = false, EndActCallBack end_callback = null)
        {
            // Any earlier queued request is cancelled first, and its callback receives its queued
            // state.
            endWaitAni();
            if (!HasCtrl()) //等待播放
            {
                _waitAniState = new_state;
                _waitAniDirect = direct;
                _waitEndCallBack = end_callback;
                return;
            }
            // A callback from a previous request is told the state the Animator is in now, since
            // the new request interrupts it.
            if (null != _endCallback)
            {
                _endCallback(state);
            }

            _endCallback = end_callback;

            // With a role action table present, a missing action is replaced: equip becomes stand,
            // states whose value / 100 falls in the attack, skill or bigskill group become 401,
            // and the hit group becomes 601.
            if (null != _animDict && !_animDict.ContainsKey(new_state))
            {
                if (new_state == (int)RoleAnimationState.equip)                  //缺失的佩戴动作，强制打断转战立
                {
                    new_state = (int)RoleAnimationState.stand;
                    if (_animDict.ContainsKey(new_state))
                    {
                        if (!direct)
                        {
                            setState(new_state);
                        }
                        else
                        {
                            playAnimByName(_animDict[new_state]);
                        }
                        return;
                    }
                }
                switch ((RoleAnimationState)(new_state / 100))
                {
                    case RoleAnimationState.attack:
                    case RoleAnimationState.skill:
                    case RoleAnimationState.bigskill:
                        {
                            new_state = 401;
                            if (_animDict.ContainsKey(new_state))
                            {
                                if (!direct)
                                {
                                    setState(new_state);
                                }
                                else
                                {
                                    playAnimByName(_animDict[new_state]);
                                }
                                return;
                            }
                        }
                        break;
                    case RoleAnimationState.hit:
                        {
                            new_state = 601;
                            if (_animDict.ContainsKey(new_state))
                            {
                                if (!direct)
                                {
                                    setState(new_state);
                                }
                                else
                                {
                                    playAnimByName(_animDict[new_state]);
                                }
                                return;
                            }
                        }
                        break;
                    default:
                        break;
                }
                // No replacement exists: the callback is told the substituted state and nothing is
                // played.
                if (_endCallback != null)
                {
                    _endCallback(new_state);
                    _endCallback = null;
                }
                return;
            }
            // direct plays the clip by name with no transition; otherwise the request goes through
            // the trigger parameter.
            if (!direct)
            {
                setState(new_state);
            }
            else
            {
                playAnimByName(_animDict[new_state]);
            }
        }

        private void setState(int newState)
        {
            if (IsAnimatorReady())
            {
                int trigger = _animator.GetInteger("trigger");
                // A stand request is ignored if already standing or if another triggered state has
                // not been reached yet.
                if (newState == (int)RoleAnimationState.stand)
                {
                    if (state == newState || (trigger != -1 && state != trigger))
                    {
                        return;
                    }
                }

                // Asking again for the current non-standing state restarts it from the beginning.
                if (newState != (int)RoleAnimationState.userstand &&
                        newState != (int)RoleAnimationState.stand &&
                        newState != (int)RoleAnimationState.wingstand &&
                        state == newState)
                {
                    int hash = _animator.GetCurrentAnimatorStateInfo(0).fullPathHash;
                    _animator.Play(hash, 0, 0.0f);
                }
                _animator.SetInteger("trigger", newState);

                // Update(0) applies the trigger at once, skipped only for userstand or wingstand
                // while already in unscaled time.
                if (_animator.updateMode != AnimatorUpdateMode.UnscaledTime ||
                    (newState != (int)RoleAnimationState.userstand &&
                        newState != (int)RoleAnimationState.wingstand))
                {                                               //避免频繁更新
                    _animator.Update(0.0f);
                }
                stateSettle = true;
            }
        }

        private bool playAnimByName(string name)
        {
            if (!IsAnimatorReady())
            {
                return false;
            }
            int nameHash = Animator.StringToHash(name);
            if (null != _animator)
            {
                _animator.Play(nameHash);
            }
            return true;
        }

        public void setMixValue(float value, float mixTime)
        {
            if (!IsAnimatorReady())
            {
                // The target is stored so update blends toward it once the Animator becomes ready.
                _mixTime = _mixingTimer = mixTime;
                _mixValue = value;
                return;
            }
            _currentMixValue = _animator.GetFloat("speed");
            // A zero or negative mixTime sets "speed" at once and cancels any pending blend.
            if (mixTime <= 0.0f)
            {
                _animator.SetFloat("speed", value);
                _currentMixValue = value;
                _mixValue = -1;
            }
            else
            {
                _mixTime = _mixingTimer = mixTime;
                _mixValue = value;
            }
        }

        public void ResetAnim(float time)
        {
            if (null != _animator)
            {
                // Only the two city standing states can be repositioned; time is the normalized
                // start time and Update(0) applies it immediately.
                if (state == (int)RoleAnimationState.userstand)
                {
                    int nameHash = Animator.StringToHash("citystand");
                    _animator.Play(nameHash, -1, time);
                    _animator.Update(0.0f);
                }
                else if (state == (int)RoleAnimationState.wingstand)
                {
                    int nameHash = Animator.StringToHash("wingstand");
                    _animator.Play(nameHash, -1, time);
                    _animator.Update(0.0f);
                }
            }
        }


        /// <summary>
        /// Returns the base layer's normalized time only in userstand or wingstand, and -1
        /// otherwise.
        /// </summary>
        public float GetAnimNormalizedTime()
        {
            if (null != _animator)
            {
                if (state == (int)RoleAnimationState.userstand)
                {
                    return _animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
                }
                else if (state == (int)RoleAnimationState.wingstand)
                {
                    return _animator.GetCurrentAnimatorStateInfo(0).normalizedTime;
                }
            }
            return -1.0f;
        }

        public void setAnimSpeed(float speed)
        {
            // The speed is stored every call but applied only while standing; checkState resets
            // animator speed to 1 when it clears a trigger.
            this._moveAniSpeed = speed;
            if (null != _animator)
            {
                if (state == (int)RoleAnimationState.userstand || state == (int)RoleAnimationState.stand || state == (int)RoleAnimationState.wingstand)
                {
                    _animator.speed = _moveAniSpeed;
                }
            }
        }

        /// <summary>
        /// Queued requests are dropped without calling their callbacks; the Animator reference is
        /// released so HasCtrl becomes false and new requests queue again.
        /// </summary>
        public void clearCtrl()
        {
            state = (int)RoleAnimationState.none;
            _waitEndCallBack = null;
            _waitAniState = -1;
            _animator = null;
        }

        /// <summary>
        /// Decides in playAnimation whether a request is played now or queued.
        /// </summary>
        public bool HasCtrl()
        {
            return null != _animator && null != _animator.runtimeAnimatorController;
        }

        public void applyRootMotion(bool value)
        {
            if (null != _animator)
            {
                _animator.applyRootMotion = value;
            }
        }

        protected AnimationCtrl.EndActCallBack _endCallback = null;
    }
}
