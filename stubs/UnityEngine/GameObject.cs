// Plain stand-in for Unity's GameObject (UnityEngine is not available here): components, hierarchy
// activity, layers, lookups by name and SendMessage, with MonoBehaviour messages called as Unity calls them.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public enum SendMessageOptions { RequireReceiver = 0, DontRequireReceiver = 1 }

    public sealed partial class GameObject : Object
    {
        internal static readonly List<GameObject> all = new List<GameObject>();
        [NonCopied] internal readonly List<Component> components = new List<Component>();
        [NonCopied] Transform m_Transform;
        bool m_ActiveSelf = true;
        [NonCopied] internal bool destroying;
        /// <summary>Set on an asset bundle's prefab root: the asset is not in the scene, only its Instantiate'd copies are.</summary>
        [NonCopied] internal bool isAsset;
        int m_Layer;

        public GameObject() : this("New Game Object") { }

        public GameObject(string name) : this(name, new Type[0]) { }

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            m_Transform = new Transform();
            Attach(m_Transform);
            all.Add(this);
            foreach (Type t in components) AddComponent(t);
        }

        public Transform transform { get { return m_Transform; } }
        public GameObject gameObject { get { return this; } }
        public string tag { get; set; } = "Untagged";

        public int layer
        {
            get { return m_Layer; }
            set { if (value < 0 || value > 31) throw new ArgumentException("A game object can only be in one layer. The layer needs to be in the range [0...31]"); m_Layer = value; }
        }

        public bool activeSelf { get { return m_ActiveSelf; } }

        public bool activeInHierarchy
        {
            get { return !destroyed && !isAsset && m_ActiveSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Every object answers the same default handle in this stub, while Unity gives the scene
        /// the object actually belongs to.
        /// </summary>
        public Scene scene { get { return default(Scene); } }

        public void SetActive(bool value)
        {
            if (m_ActiveSelf == value) return;
            List<Behaviour> before = transform.GetComponentsInChildren<Behaviour>(true).Where(b => b.enabledCalled).ToList();
            m_ActiveSelf = value;
            if (value)
            {
                foreach (Transform t in transform.SelfAndDescendants().ToList())
                    if (t.gameObject.activeInHierarchy) t.gameObject.WakeAll();
            }
            else
            {
                foreach (Behaviour b in before)
                {
                    if (!b.isActiveAndEnabled) { (b as MonoBehaviour)?.StopAllCoroutines(); b.SendMsg("OnDisable"); }
                }
            }
        }

        /// <summary>Awake then OnEnable for each behaviour that has not had them since it became active.</summary>
        internal void WakeAll()
        {
            foreach (Component c in components.ToList()) (c as Behaviour)?.Wake();
        }

        void Attach(Component c)
        {
            c.m_GameObject = this;
            components.Add(c);
        }

        public Component AddComponent(Type componentType)
        {
            if (componentType == typeof(Transform)) return transform;
            Component c = (Component)Activator.CreateInstance(componentType, true);
            Attach(c);
            if (activeInHierarchy) (c as Behaviour)?.Wake();
            return c;
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        public Component GetComponent(Type type) { return components.FirstOrDefault(c => !c.destroyed && type.IsInstanceOfType(c)); }

        public T GetComponent<T>() { return (T)(object)GetComponent(typeof(T)); }

        public Component GetComponent(string type) { return components.FirstOrDefault(c => !c.destroyed && c.GetType().Name == type); }

        public Component[] GetComponents(Type type) { return components.Where(c => !c.destroyed && type.IsInstanceOfType(c)).ToArray(); }

        public T[] GetComponents<T>() { return components.Where(c => !c.destroyed && c is T).Cast<T>().ToArray(); }

        public void GetComponents<T>(List<T> results) { results.Clear(); results.AddRange(GetComponents<T>()); }

        public T GetComponentInChildren<T>() { return transform.GetComponentInChildren<T>(); }

        public T GetComponentInChildren<T>(bool includeInactive) { return transform.GetComponentInChildren<T>(includeInactive); }

        public Component GetComponentInChildren(Type type) { return transform.GetComponentInChildren(type); }

        public T[] GetComponentsInChildren<T>() { return transform.GetComponentsInChildren<T>(); }

        public T[] GetComponentsInChildren<T>(bool includeInactive) { return transform.GetComponentsInChildren<T>(includeInactive); }

        public Component[] GetComponentsInChildren(Type type, bool includeInactive = false) { return transform.GetComponentsInChildren(type, includeInactive); }

        public void SendMessage(string methodName) { SendMessage(methodName, null, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, object value) { SendMessage(methodName, value, SendMessageOptions.RequireReceiver); }

        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }

        public void SendMessage(string methodName, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                if (!b.destroyed && b.SendMsg(methodName, value)) received = true;
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver!");
        }

        /// <summary>Finds an active object by name, or by a path such as "a/b" from a root.</summary>
        public static GameObject Find(string name)
        {
            string first = name.TrimStart('/').Split('/')[0];
            string rest = name.Contains("/") ? name.TrimStart('/').Substring(first.Length).TrimStart('/') : null;
            foreach (GameObject go in all.ToList())
            {
                if (!go.activeInHierarchy) continue;
                if (rest == null && go.name == name) return go;
                if (rest != null && go.transform.parent == null && go.name == first)
                {
                    Transform t = go.transform.Find(rest);
                    if (t != null && t.gameObject.activeInHierarchy) return t.gameObject;
                }
            }
            return null;
        }



        /// <summary>
        /// A tag that is not defined in the project gives an empty array in this stub, whereas
        /// Unity throws for an undefined tag.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) { return all.Where(g => g.activeInHierarchy && g.tag == tag).ToArray(); }

        internal override void DestroyNow()
        {
            if (destroyed || destroying) return;
            destroying = true;
            foreach (Transform child in transform.Children().ToList()) child.gameObject.DestroyNow();
            foreach (Component c in components.ToList()) c.DestroyNow();
            destroyed = true;
            if (transform.parent != null) transform.parent.RemoveChild(transform);
            all.Remove(this);
        }

        /// <summary>Instantiate: copies the hierarchy and its components, pointing references inside it at the copies.</summary>
        internal override Object Clone()
        {
            var map = new Dictionary<Object, Object>();
            GameObject copy = CloneShape(this, map);
            foreach (KeyValuePair<Object, Object> pair in map.ToList())
                if (pair.Key is Component && !(pair.Key is Transform)) CopyFields(pair.Key, pair.Value, map);
            foreach (Transform t in copy.transform.SelfAndDescendants().ToList())
                if (t.gameObject.activeInHierarchy) t.gameObject.WakeAll();
            return copy;
        }

        static GameObject CloneShape(GameObject src, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(src.name);
            copy.m_ActiveSelf = false;
            copy.m_Layer = src.m_Layer;
            copy.tag = src.tag;
            copy.hideFlags = src.hideFlags;
            map[src] = copy;
            map[src.transform] = copy.transform;
            copy.transform.localPosition = src.transform.localPosition;
            copy.transform.localRotation = src.transform.localRotation;
            copy.transform.localScale = src.transform.localScale;
            foreach (Component c in src.components)
            {
                if (c is Transform || c.destroyed) continue;
                Component cc = (Component)Activator.CreateInstance(c.GetType(), true);
                copy.Attach(cc);
                map[c] = cc;
            }
            foreach (Transform child in src.transform.Children())
                CloneShape(child.gameObject, map).transform.SetParent(copy.transform, false);
            copy.m_ActiveSelf = src.m_ActiveSelf;
            return copy;
        }
    }

    /// <summary>Only the scene handle's name, for callers that ask which scene an object is in.</summary>
    public struct Scene
    {
        /// <summary>
        /// Every scene answers "Main" in this stub, while Unity gives the name of the loaded scene.
        /// </summary>
        public string name { get { return "Main"; } }
    }
}
