// Plain stand-in for Unity's AssetBundle, its load requests and AssetBundleManifest (UnityEngine is not
// available here). A bundle is a file holding a plain text description of its one asset, the main asset,
// whose name is the file name without ".assetbundle". The first line says the kind:
//
//   prefab                          a GameObject hierarchy, one object a line: <path> [: <Component>, ...]
//   . : Animator, Character         '.' is the root; components by type name (short or full name, searched
//   body : SkinnedMeshRenderer      in the loaded assemblies); a child path under the root, parents before
//   body/mount_head                 children; a path with no components is a plain child
//   fx : ParticleSystem(loop=true; duration=2)
//                                   (member=value; ...) sets public fields/properties of type int, float,
//                                   bool, string, enum or Vector3 ("1,2,3"); also Shader (by name), Material
//                                   (a new one of that shader name) and arrays/Lists of those but Vector3
//                                   (items split by ','); a RuntimeAnimatorController is given inline,
//                                   its states split by '|': (runtimeAnimatorController=idle 0 1 loop|hit 1 0.5 once)
//   texture 256 128                 a Texture2D of that size
//   material Skybox/Cubemap         a Material of that shader name
//   controller                      a RuntimeAnimatorController: one state a line:
//   state idle 0 1.0 loop           state <name> <trigger value> <length in seconds> <loop|once>
//   manifest                        an AssetBundleManifest: one bundle a line: <bundle path>: <dep>, <dep>
//   role/hero.assetbundle: tex/hero.assetbundle, anim/hero.assetbundle
//
// Any other file is a TextAsset holding the file's bytes. A missing file gives no bundle (null). A prefab
// asset is not in the scene: not found, no messages, not active in hierarchy; its Instantiate'd copies are.
// Async loads finish at the end of the frame they start in.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public sealed partial class AssetBundle : Object
    {
        static readonly HashSet<string> loaded = new HashSet<string>();
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();
        readonly string path;
        Object asset;

        AssetBundle(string path)
        {
            this.path = path;
            name = Path.GetFileName(path);
            loaded.Add(path);
        }

        /// <summary>The bundle's one asset, read from the file on first use.</summary>
        public Object mainAsset { get { return destroyed ? null : asset ?? (asset = Read()); } }

        public static AssetBundle LoadFromFile(string path)
        {
            path = Path.GetFullPath(path);
            if (!File.Exists(path)) { Debug.LogError("Unable to open archive file: " + path); return null; }
            if (loaded.Contains(path)) { Debug.LogError("The AssetBundle '" + path + "' can't be loaded because another AssetBundle with the same files is already loaded."); return null; }
            return new AssetBundle(path);
        }

        public static AssetBundleCreateRequest LoadFromFileAsync(string path)
        {
            var request = new AssetBundleCreateRequest();
            request.CompleteNextFrame(() => request.assetBundle = LoadFromFile(path));
            return request;
        }

        public Object LoadAsset(string name) { return LoadAsset(name, typeof(Object)); }

        public T LoadAsset<T>(string name) where T : Object { return (T)LoadAsset(name, typeof(T)); }

        public Object LoadAsset(string name, Type type)
        {
            bool main = string.Equals(name, Path.GetFileNameWithoutExtension(path), StringComparison.OrdinalIgnoreCase);
            Object a = main ? mainAsset : null;
            return type.IsInstanceOfType(a) ? a : null;
        }

        public AssetBundleRequest LoadAssetAsync(string name)
        {
            var request = new AssetBundleRequest();
            request.CompleteNextFrame(() => request.asset = LoadAsset(name));
            return request;
        }

        /// <summary>Frees the bundle; with true its loaded asset is destroyed too.</summary>
        public void Unload(bool unloadAllLoadedObjects)
        {
            if (unloadAllLoadedObjects && asset != null) DestroyImmediate(asset);
            loaded.Remove(path);
            DestroyNow();
        }

        Object Read()
        {
            byte[] bytes = File.ReadAllBytes(path);
            string[] lines = Encoding.UTF8.GetString(bytes).Split('\n').Select(l => l.Trim()).ToArray();
            string[] head = lines[0].Split(new[] { ' ' }, StringSplitOptions.RemoveEmptyEntries);
            IEnumerable<string> body = lines.Skip(1).Where(l => l.Length > 0);
            string kind = head.Length == 1 || head.Length == 3 && head[0] == "texture" || head.Length == 2 && head[0] == "material" ? head[0] : null;
            Object a;
            switch (kind)
            {
                case "prefab": a = ReadPrefab(body); break;
                case "texture": a = new Texture2D(int.Parse(head[1]), int.Parse(head[2])); break;
                case "material": a = new Material(Shader.Find(head[1])); break;
                case "controller": a = new RuntimeAnimatorController(body); break;
                case "manifest": a = new AssetBundleManifest(body); break;
                default: a = new TextAsset(bytes); break;
            }
            a.name = Path.GetFileNameWithoutExtension(path);
            return a;
        }

        static GameObject ReadPrefab(IEnumerable<string> lines)
        {
            var root = new GameObject("prefab") { isAsset = true };
            GameObject.all.Remove(root);
            foreach (string line in lines)
            {
                int colon = line.IndexOf(':');
                GameObject go = root;
                string at = (colon < 0 ? line : line.Substring(0, colon)).Trim();
                if (at != ".")
                    foreach (string part in at.Split('/'))
                    {
                        Transform child = go.transform.Find(part);
                        if (child == null)
                        {
                            child = new GameObject(part).transform;
                            GameObject.all.Remove(child.gameObject);
                            child.SetParent(go.transform, false);
                        }
                        go = child.gameObject;
                    }
                if (colon >= 0)
                    foreach (string spec in SplitTop(line.Substring(colon + 1)))
                        AddComponent(go, spec.Trim());
            }
            return root;
        }

        /// <summary>Splits at the commas outside parentheses.</summary>
        static IEnumerable<string> SplitTop(string s)
        {
            int depth = 0, start = 0;
            for (int i = 0; i <= s.Length; i++)
            {
                if (i == s.Length || s[i] == ',' && depth == 0)
                {
                    if (s.Substring(start, i - start).Trim().Length > 0) yield return s.Substring(start, i - start);
                    start = i + 1;
                }
                else if (s[i] == '(') depth++;
                else if (s[i] == ')') depth--;
            }
        }

        static void AddComponent(GameObject go, string spec)
        {
            int open = spec.IndexOf('(');
            string typeName = (open < 0 ? spec : spec.Substring(0, open)).Trim();
            Type type = FindComponentType(typeName);
            if (type == null) { Debug.LogError("AssetBundle: no component type " + typeName); return; }
            Component c = go.AddComponent(type);
            if (open < 0) return;
            foreach (string member in spec.Substring(open + 1, spec.LastIndexOf(')') - open - 1).Split(';'))
            {
                int eq = member.IndexOf('=');
                if (eq > 0) SetMember(c, member.Substring(0, eq).Trim(), member.Substring(eq + 1).Trim());
            }
        }

        static Type FindComponentType(string name)
        {
            if (types.TryGetValue(name, out Type found)) return found;
            IEnumerable<Type> all = AppDomain.CurrentDomain.GetAssemblies().SelectMany(a =>
            {
                try { return a.GetTypes(); }
                catch (ReflectionTypeLoadException e) { return e.Types.Where(t => t != null).ToArray(); }
            }).Where(t => typeof(Component).IsAssignableFrom(t)).ToList();
            return types[name] = all.FirstOrDefault(t => t.FullName == name) ?? all.FirstOrDefault(t => t.Name == name);
        }

        static void SetMember(object target, string member, string value)
        {
            FieldInfo f = target.GetType().GetField(member, BindingFlags.Public | BindingFlags.Instance);
            PropertyInfo p = f == null ? target.GetType().GetProperty(member, BindingFlags.Public | BindingFlags.Instance) : null;
            if (f == null && (p == null || !p.CanWrite)) { Debug.LogError("AssetBundle: " + target.GetType().Name + " has no public member " + member); return; }
            object v = ToValue(value, f != null ? f.FieldType : p.PropertyType);
            if (f != null) f.SetValue(target, v); else p.SetValue(target, v);
        }

        static object ToValue(string value, Type type)
        {
            bool list = type.IsGenericType && type.GetGenericTypeDefinition() == typeof(List<>);
            if (type.IsArray || list)
            {
                Type e = list ? type.GetGenericArguments()[0] : type.GetElementType();
                string[] items = value.Split(',').Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
                Array arr = Array.CreateInstance(e, items.Length);
                for (int i = 0; i < items.Length; i++) arr.SetValue(ToValue(items[i], e), i);
                return list ? Activator.CreateInstance(type, arr) : arr;
            }
            if (type == typeof(Vector3))
            {
                float[] v = value.Split(',').Select(s => float.Parse(s, CultureInfo.InvariantCulture)).ToArray();
                return new Vector3(v[0], v[1], v[2]);
            }
            if (type == typeof(Shader)) return Shader.Find(value);
            if (type == typeof(Material)) return new Material(Shader.Find(value));
            if (type == typeof(RuntimeAnimatorController)) return new RuntimeAnimatorController(value.Split('|').Select(st => "state " + st.Trim()));
            if (type.IsEnum) return Enum.Parse(type, value, true);
            return Convert.ChangeType(value, type, CultureInfo.InvariantCulture);
        }
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; internal set; }
    }

    public class AssetBundleRequest : AsyncOperation
    {
        public Object asset { get; internal set; }
    }

    public sealed partial class AssetBundleManifest : Object
    {
        readonly Dictionary<string, string[]> deps = new Dictionary<string, string[]>();

        AssetBundleManifest() { }

        internal AssetBundleManifest(IEnumerable<string> lines)
        {
            foreach (string line in lines)
            {
                int colon = line.IndexOf(':');
                string[] list = colon < 0 ? new string[0] : line.Substring(colon + 1).Split(',').Select(s => s.Trim()).Where(s => s.Length > 0).ToArray();
                deps[(colon < 0 ? line : line.Substring(0, colon)).Trim()] = list;
            }
        }

        /// <summary>The bundle's dependencies and theirs, each once.</summary>
        public string[] GetAllDependencies(string assetBundleName)
        {
            var all = new List<string>();
            Collect(assetBundleName, all);
            all.Remove(assetBundleName);
            return all.ToArray();
        }

        void Collect(string bundle, List<string> into)
        {
            if (!deps.TryGetValue(bundle, out string[] direct)) return;
            foreach (string d in direct)
                if (!into.Contains(d)) { into.Add(d); Collect(d, into); }
        }
    }
}
