// Plain stand-in for Unity's Animator, AnimatorStateInfo and AnimatorOverrideController (UnityEngine is not
// available here). An Animator plays the states of its controller: the int parameter "trigger" moves it to the
// state with that trigger value, SetTrigger(name) and Play to the state of that name (or hash); normalizedTime
// advances with time and speed; a non-looping state that has ended (normalizedTime >= 1 seen for a frame) goes
// back to the first state. Transitions are instant, so IsInTransition is false. Unity steps its Animators after
// Update and the coroutines, before LateUpdate: here through Engine.BeforeLateUpdate.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum AnimatorCullingMode { AlwaysAnimate = 0, CullUpdateTransforms = 1, CullCompletely = 2 }
    public enum AnimatorUpdateMode { Normal = 0, AnimatePhysics = 1, UnscaledTime = 2 }

    public struct AnimatorStateInfo
    {
        internal string name;
        public bool loop { get; internal set; }
        public float length { get; internal set; }
        public float normalizedTime { get; internal set; }
        public int fullPathHash { get { return Animator.StringToHash("Base Layer." + name); } }

        /// <summary>The state's name, or its full path "Base Layer.name".</summary>
        public bool IsName(string n) { return name != null && (n == name || n == "Base Layer." + name); }
    }

    /// <summary>Plays its base controller's states, with the clips put in the named slots instead.</summary>
    public partial class AnimatorOverrideController : RuntimeAnimatorController
    {
        readonly Dictionary<string, AnimationClip> overrides = new Dictionary<string, AnimationClip>();

        public RuntimeAnimatorController runtimeAnimatorController { get; set; }

        public AnimationClip this[string name]
        {
            get { AnimationClip c; return overrides.TryGetValue(name, out c) ? c : runtimeAnimatorController?.animationClips.FirstOrDefault(a => a.name == name); }
            set { overrides[name] = value; }
        }

        public override AnimationClip[] animationClips
        {
            get { return runtimeAnimatorController == null ? new AnimationClip[0] : runtimeAnimatorController.animationClips.Select(c => this[c.name]).ToArray(); }
        }
    }

    public partial class Animator : Behaviour
    {
        static readonly List<Animator> awake = new List<Animator>();
        RuntimeAnimatorController m_Controller;
        [NonCopied] readonly Dictionary<string, float> floats = new Dictionary<string, float>();
        [NonCopied] readonly Dictionary<string, int> ints = new Dictionary<string, int>();
        [NonCopied] readonly HashSet<string> triggers = new HashSet<string>();
        RuntimeAnimatorController.State m_State;
        float m_Time;
        bool m_Ended;

        static Animator() { Engine.BeforeLateUpdate += () => { awake.RemoveAll(a => a.destroyed); foreach (Animator a in awake.ToList()) if (a.isActiveAndEnabled) a.Update(a.updateMode == AnimatorUpdateMode.UnscaledTime ? Time.unscaledDeltaTime : Time.deltaTime); }; }

        void Awake() { awake.Add(this); }

        public float speed { get; set; } = 1f;
        public bool applyRootMotion { get; set; }
        public AnimatorCullingMode cullingMode { get; set; }
        public AnimatorUpdateMode updateMode { get; set; }
        public bool isInitialized { get { return m_Controller != null && isActiveAndEnabled; } }

        /// <summary>A new controller starts on its first state.</summary>
        public RuntimeAnimatorController runtimeAnimatorController
        {
            get { return m_Controller; }
            set { m_Controller = value; Rebind(); }
        }

        IList<RuntimeAnimatorController.State> States
        {
            get
            {
                RuntimeAnimatorController c = m_Controller is AnimatorOverrideController o ? o.runtimeAnimatorController : m_Controller;
                return c == null ? new RuntimeAnimatorController.State[0] : (IList<RuntimeAnimatorController.State>)c.states;
            }
        }

        /// <summary>The clip that plays in a state: the override's, if it puts one in that slot.</summary>
        AnimationClip Clip(RuntimeAnimatorController.State s)
        {
            return m_Controller is AnimatorOverrideController o ? o[s.name] : null;
        }

        public static int StringToHash(string name)
        {
            unchecked { int h = (int)2166136261; foreach (char c in name) h = (h ^ c) * 16777619; return h; }
        }

        public void SetFloat(string name, float value) { floats[name] = value; }
        public float GetFloat(string name) { float v; return floats.TryGetValue(name, out v) ? v : 0f; }
        public void SetInteger(string name, int value) { ints[name] = value; }
        public int GetInteger(string name) { int v; return ints.TryGetValue(name, out v) ? v : 0; }
        public void SetTrigger(string name) { triggers.Add(name); }
        public bool IsInTransition(int layerIndex) { return false; }

        public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex)
        {
            if (m_State == null) return new AnimatorStateInfo();
            AnimationClip clip = Clip(m_State);
            float length = clip != null ? clip.length : m_State.length;
            return new AnimatorStateInfo { name = m_State.name, loop = clip != null ? clip.isLooping : m_State.loop, length = length, normalizedTime = length > 0 ? m_Time / length : 1f };
        }

        /// <summary>Goes to the state whose name or full path hashes to stateNameHash; a given normalizedTime sets its time, else a new state starts at 0.</summary>
        public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity)
        {
            RuntimeAnimatorController.State s = States.FirstOrDefault(st => StringToHash(st.name) == stateNameHash || StringToHash("Base Layer." + st.name) == stateNameHash);
            if (s == null) { Debug.LogWarning("Animator.Play: no state with hash " + stateNameHash); return; }
            if (s != m_State || !float.IsNegativeInfinity(normalizedTime)) Enter(s, float.IsNegativeInfinity(normalizedTime) ? 0f : normalizedTime);
        }

        public void Play(string stateName, int layer = -1, float normalizedTime = float.NegativeInfinity) { Play(StringToHash(stateName), layer, normalizedTime); }

        /// <summary>Back to the first state at time 0.</summary>
        public void Rebind()
        {
            m_State = null;
            if (States.Count > 0) Enter(States[0], 0f);
        }

        void Enter(RuntimeAnimatorController.State s, float normalizedTime)
        {
            m_State = s;
            m_Ended = false;
            m_Time = normalizedTime * GetCurrentAnimatorStateInfo(0).length;
        }

        /// <summary>Evaluates the transitions, then advances the current state by deltaTime times speed.</summary>
        public void Update(float deltaTime)
        {
            IList<RuntimeAnimatorController.State> states = States;
            if (states.Count == 0) return;
            if (m_State == null || m_Ended) Enter(states[0], 0f);
            int trigger = GetInteger("trigger");
            RuntimeAnimatorController.State next = states.FirstOrDefault(s => triggers.Contains(s.name))
                ?? (ints.ContainsKey("trigger") ? states.FirstOrDefault(s => s.trigger == trigger) : null);
            if (next != null) triggers.Remove(next.name);
            if (next != null && next != m_State) Enter(next, 0f);
            m_Time += deltaTime * speed;
            AnimatorStateInfo info = GetCurrentAnimatorStateInfo(0);
            m_Ended = !info.loop && info.normalizedTime >= 1f;
        }
    }

    public enum AnimationCullingType { AlwaysAnimate = 0, BasedOnRenderers = 1 }

    /// <summary>The legacy Animation component: whether it plays, and its settings.</summary>
    public sealed partial class Animation : Behaviour
    {
        public bool playAutomatically { get; set; } = true;
        public AnimationCullingType cullingType { get; set; }
        public bool isPlaying { get; private set; }

        void Awake() { isPlaying = playAutomatically; }

        public void Stop() { isPlaying = false; }
    }
}
