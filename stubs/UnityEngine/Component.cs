// Plain stand-in for Unity's Component, Behaviour and MonoBehaviour (UnityEngine is not available here):
// the messages (Awake, OnEnable, Start, Update, LateUpdate, OnDisable, OnDestroy) are called by name,
// as Unity calls them, from the GameObject and the frame loop in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public partial class Component : Object
    {
        [NonCopied] internal GameObject m_GameObject;

        public GameObject gameObject { get { return m_GameObject; } }
        public override string name { get { return m_GameObject == null ? base.name : m_GameObject.name; } set { if (m_GameObject == null) base.name = value; else m_GameObject.name = value; } }
        public Transform transform { get { return m_GameObject == null ? null : m_GameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }

        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public Component GetComponent(string type) { return gameObject.GetComponent(type); }
        public T[] GetComponents<T>() { return gameObject.GetComponents<T>(); }
        public Component[] GetComponents(Type type) { return gameObject.GetComponents(type); }
        public T GetComponentInChildren<T>() { return GetComponentInChildren<T>(false); }
        public T GetComponentInChildren<T>(bool includeInactive) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
        public Component GetComponentInChildren(Type type) { return GetComponentsInChildren(type, false).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>() { return GetComponentsInChildren<T>(false); }

        public T[] GetComponentsInChildren<T>(bool includeInactive)
        {
            return GetComponentsInChildren(typeof(T), includeInactive).Cast<T>().ToArray();
        }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false)
        {
            return transform.SelfAndDescendants()
                .Where(t => includeInactive || t.gameObject.activeInHierarchy)
                .SelectMany(t => t.gameObject.GetComponents(type)).ToArray();
        }

        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver) { gameObject.SendMessage(methodName, value, options); }

        internal override void DestroyNow()
        {
            if (destroyed) return;
            if (this is Transform && !m_GameObject.destroying) { m_GameObject.DestroyNow(); return; }
            if (this is Behaviour b)
            {
                if (b.enabledCalled) b.SendMsg("OnDisable");
                if (b.awoken) b.SendMsg("OnDestroy");
                (b as MonoBehaviour)?.StopAllCoroutines();
            }
            destroyed = true;
            m_GameObject.components.Remove(this);
        }

        /// <summary>
        /// Returns the first component of this type on the copy, so when the object has two
        /// components of one type the result can be the copy of the other one; Unity returns the
        /// copy of this exact component.
        /// </summary>
        internal override Object Clone() { return Instantiate(gameObject).GetComponent(GetType()); }

        static readonly Dictionary<(Type, string), MethodInfo[]> messages = new Dictionary<(Type, string), MethodInfo[]>();

        /// <summary>Calls the message method of that name, if the class has one (any access, 0 or 1 argument).</summary>
        internal bool SendMsg(string message, object arg = null)
        {
            Type type = GetType();
            if (!messages.TryGetValue((type, message), out MethodInfo[] found))
            {
                var list = new List<MethodInfo>();
                for (Type t = type; t != null && t != typeof(Component); t = t.BaseType)
                    list.AddRange(t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .Where(m => m.Name == message && m.GetParameters().Length <= 1 && !list.Any(o => o.GetBaseDefinition() == m.GetBaseDefinition())));
                messages[(type, message)] = found = list.ToArray();
            }
            MethodInfo method = found.FirstOrDefault(m => arg != null ? m.GetParameters().Length == 1 : m.GetParameters().Length == 0)
                ?? found.FirstOrDefault();
            if (method == null) return false;
            object[] args = method.GetParameters().Length == 0 ? null : new object[] { arg };
            try
            {
                object result = method.Invoke(this, args);
                // Any message that returns IEnumerator is started as a coroutine here; in Unity
                // only some messages, such as Start, can be coroutines, and Awake and OnEnable
                // cannot.
                if (result is IEnumerator routine && this is MonoBehaviour mb && !destroyed) mb.StartCoroutine(routine);
            }
            catch (TargetInvocationException e)
            {
                Debug.LogException(e.InnerException);
            }
            return true;
        }
    }

    public partial class Behaviour : Component
    {
        bool m_Enabled = true;
        [NonCopied] internal bool awoken;
        [NonCopied] internal bool enabledCalled;

        public bool enabled
        {
            get { return m_Enabled; }
            set
            {
                if (m_Enabled == value) return;
                m_Enabled = value;
                if (!gameObject.activeInHierarchy) return;
                if (value) Wake();
                else if (enabledCalled) { enabledCalled = false; SendMsg("OnDisable"); }
            }
        }

        public bool isActiveAndEnabled { get { return !destroyed && m_Enabled && gameObject.activeInHierarchy; } }

        /// <summary>Awake once, then OnEnable if enabled and not already called since the last OnDisable.</summary>
        internal void Wake()
        {
            if (destroyed) return;
            if (!awoken) { awoken = true; SendMsg("Awake"); if (this is MonoBehaviour mb) Engine.Register(mb); }
            if (isActiveAndEnabled && !enabledCalled) { enabledCalled = true; SendMsg("OnEnable"); }
        }

        internal new bool SendMsg(string message, object arg = null)
        {
            if (message == "OnDisable") enabledCalled = false;
            return base.SendMsg(message, arg);
        }
    }

    public partial class MonoBehaviour : Behaviour
    {
        [NonCopied] internal bool started;
        [NonCopied] internal readonly List<Coroutine> coroutines = new List<Coroutine>();

        public static void print(object message) { Debug.Log(message); }

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (gameObject == null || !gameObject.activeInHierarchy)
            {
                Debug.LogError("Coroutine couldn't be started because the the game object '" + name + "' is inactive!");
                return null;
            }
            var co = new Coroutine(this, routine);
            coroutines.Add(co);
            co.Step();
            return co;
        }

        public void StopCoroutine(Coroutine routine) { routine?.Stop(); }

        public void StopCoroutine(IEnumerator routine) { foreach (Coroutine co in coroutines.ToList()) if (co.Runs(routine)) co.Stop(); }

        /// <summary>
        /// Stops every coroutine whose routine comes from that method, however it was started;
        /// Unity's string overload stops only coroutines that StartCoroutine started with a method
        /// name.
        /// </summary>
        public void StopCoroutine(string methodName) { foreach (Coroutine co in coroutines.ToList()) if (co.methodName == methodName) co.Stop(); }

        public void StopAllCoroutines() { foreach (Coroutine co in coroutines.ToList()) co.Stop(); }

        /// <summary>
        /// Runs as an ordinary coroutine, so StopAllCoroutines cancels it here, unlike Unity's
        /// Invoke, which StopAllCoroutines leaves running.
        /// </summary>
        public void Invoke(string methodName, float time) { StartCoroutine(InvokeLater(methodName, time)); }

        IEnumerator InvokeLater(string methodName, float time)
        {
            yield return new WaitForSeconds(time);
            SendMsg(methodName);
        }

    }
}
