// Stand-in for Unity's engine (not Unity's code): Resources.Load, the prefab loader, Instantiate and blank filling.
//
// Prefab file (Resources/<path>.prefab): text, one object per line, the first line is the root; 2 spaces of
// indentation per level give the hierarchy; lines starting with '#' are comments. Tokens are separated by spaces:
// the first is the object's name; `Type` (any other token without '=') adds that component; `field=value` sets a public
// field of the component just before it: int, float, bool, string ("quotes" for spaces), enum member name, `a,b,c` for
// an array of those, and for a GameObject/Component field the name of a descendant of the root (created as a child of
// the current object with that component when absent; `n1,n2` for an array); the lone token `inactive` makes the object
// start inactive. After loading, every null GameObject or engine/NGUI component field of the game's scripts gets a blank
// child named after the field holding that component, and null arrays become empty.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Reflection;
using System.Text;

namespace UnityEngine
{
    public static class Resources
    {
        internal static readonly Dictionary<string, Object> cache = new Dictionary<string, Object>();

        public static Object Load(string path)
        {
            if (cache.TryGetValue(path, out Object o)) return o;
            string last = path.Substring(path.LastIndexOf('/') + 1);
            string file = FindFile(path + ".prefab");
            if (file != null) o = Prefabs.Load(file);
            else if ((file = FindFile(path + ".txt")) != null) o = new TextAsset { name = last, text = File.ReadAllText(file) };
            else
            {
                Engine.buildingAsset = true;
                try { o = new GameObject(last); } finally { Engine.buildingAsset = false; }
            }
            return cache[path] = o;
        }
        public static AsyncOperation UnloadUnusedAssets() { return new AsyncOperation { isDone = true }; }

        static string FindFile(string rel)
        {
            string f = Path.Combine(AppContext.BaseDirectory, "Resources", rel);
            return File.Exists(f) ? f : null;
        }
    }

    internal static class Prefabs
    {
        // NGUI's widgets (compiled with the game) that blank filling treats like engine components.
        static readonly HashSet<string> widgets = new HashSet<string> {
            "UIWidget", "UIPanel", "UIButton", "UIProgressBar", "UIScrollView", "UITweener", "UIEventListener" };
        static readonly Dictionary<string, Type> types = new Dictionary<string, Type>();

        struct Pending { public object target; public GameObject owner; public string key, value; }

        internal static GameObject Load(string file)
        {
            var stack = new List<GameObject>();
            var pending = new List<Pending>();
            GameObject root = null;
            Engine.buildingAsset = true;
            try
            {
                foreach (string raw in File.ReadAllLines(file))
                {
                    string line = raw.TrimEnd();
                    string body = line.TrimStart(' ');
                    if (body.Length == 0 || body[0] == '#') continue;
                    int depth = (line.Length - body.Length) / 2;
                    List<string> tok = Tokens(body);
                    if (root != null && depth == 0) depth = 1;
                    Transform parent = root == null ? null : stack[Math.Min(depth, stack.Count) - 1].transform;
                    var g = new GameObject(tok[0], parent);
                    if (root == null) root = g;
                    if (stack.Count > depth) stack.RemoveRange(depth, stack.Count - depth);
                    stack.Add(g);
                    object target = g;
                    for (int i = 1; i < tok.Count; i++)
                    {
                        string t = tok[i];
                        int eq = t.IndexOf('=');
                        if (t == "inactive") g.selfActive = false;
                        else if (eq > 0) pending.Add(new Pending { target = target, owner = g, key = t.Substring(0, eq), value = t.Substring(eq + 1) });
                        else
                        {
                            Type type = FindType(t);
                            if (type == null) { Debug.LogError(file + ": unknown component " + t); continue; }
                            target = g.GetComponent(type) ?? g.AddComponent(type);
                        }
                    }
                }
                foreach (Pending p in pending) SetMember(p.target, p.key, p.value, root, p.owner);
                FillBlanks(root);
            }
            finally { Engine.buildingAsset = false; }
            return root;
        }

        internal static List<string> Tokens(string s)
        {
            var r = new List<string>();
            var b = new StringBuilder();
            bool quoted = false, any = false;
            foreach (char c in s)
            {
                if (c == '"') { quoted = !quoted; any = true; }
                else if (char.IsWhiteSpace(c) && !quoted) { if (any || b.Length > 0) r.Add(b.ToString()); b.Clear(); any = false; }
                else b.Append(c);
            }
            if (any || b.Length > 0) r.Add(b.ToString());
            return r;
        }

        static Type FindType(string name)
        {
            if (types.TryGetValue(name, out Type t)) return t;
            foreach (Assembly a in AppDomain.CurrentDomain.GetAssemblies())
            {
                Type[] all;
                try { all = a.GetTypes(); } catch (ReflectionTypeLoadException e) { all = e.Types; }
                foreach (Type x in all)
                    if (x != null && x.Name == name && !x.IsNested && typeof(Component).IsAssignableFrom(x)) { t = x; break; }
                if (t != null) break;
            }
            return types[name] = t;
        }

        static void SetMember(object target, string key, string value, GameObject root, GameObject owner)
        {
            FieldInfo f = target.GetType().GetField(key, BindingFlags.Public | BindingFlags.Instance);
            if (f == null) { Debug.LogError("prefab " + root.name + ": no field " + key + " on " + target.GetType().Name); return; }
            try
            {
                f.SetValue(target, Parse(f.FieldType, value, root, owner));
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is OverflowException)
            {
                Debug.LogError("prefab " + root.name + ": bad value " + key + "=" + value);
            }
        }

        static object Parse(Type t, string v, GameObject root, GameObject owner)
        {
            if (t == typeof(string)) return v;
            if (t.IsEnum) return Enum.Parse(t, v, true);
            if (t == typeof(bool)) return v == "1" || bool.Parse(v);
            if (t.IsPrimitive) return Convert.ChangeType(v, t, CultureInfo.InvariantCulture);
            if (t.IsArray)
            {
                Type e = t.GetElementType();
                string[] parts = v.Length == 0 ? new string[0] : v.Split(',');
                Array a = Array.CreateInstance(e, parts.Length);
                for (int i = 0; i < parts.Length; i++) a.SetValue(Parse(e, parts[i].Trim(), root, owner), i);
                return a;
            }
            if (t == typeof(GameObject) || typeof(Component).IsAssignableFrom(t))
            {
                GameObject g = Descendant(root, v) ?? new GameObject(v, owner.transform);
                return Part(g, t);
            }
            throw new FormatException();
        }

        static GameObject Descendant(GameObject g, string name)
        {
            if (g.name == name) return g;
            foreach (Transform c in g.transform.children)
            {
                GameObject r = Descendant(c.go, name);
                if (r != null) return r;
            }
            return null;
        }
        static object Part(GameObject g, Type t)
        {
            if (t == typeof(GameObject)) return g;
            if (t.IsAbstract) return g.GetComponent(t);
            return g.GetComponent(t) ?? g.AddComponent(t);
        }

        static bool IsOutside(Type t)
        {
            if (t.Assembly == typeof(Object).Assembly) return true;
            for (Type b = t; b != null; b = b.BaseType) if (widgets.Contains(b.Name)) return true;
            return false;
        }
        static bool Fillable(Type t)
        {
            return t == typeof(GameObject) || (typeof(Component).IsAssignableFrom(t) && IsOutside(t) && !t.IsAbstract
                && t != typeof(Component) && t != typeof(Behaviour) && t != typeof(MonoBehaviour));
        }
        static bool Plain(Type t)
        {
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t)
                || (t.IsValueType && t.Assembly == typeof(Object).Assembly);
        }

        internal static void FillBlanks(GameObject root)
        {
            var scripts = new List<Component>();
            foreach (Component c in root.GetComponentsInChildren<Component>(true))
                if (c is MonoBehaviour && !IsOutside(c.GetType())) scripts.Add(c);
            foreach (Component c in scripts)
                foreach (FieldInfo f in c.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                {
                    if (f.GetValue(c) != null) continue;
                    Type t = f.FieldType;
                    if (t.IsArray && Plain(t.GetElementType())) f.SetValue(c, Array.CreateInstance(t.GetElementType(), 0));
                    else if (Fillable(t))
                    {
                        GameObject g = Descendant(c.gameObject, f.Name) ?? new GameObject(f.Name, c.transform);
                        f.SetValue(c, Part(g, t));
                    }
                }
        }

        // Instantiate: a fresh copy of the object tree; field values of plain types (and arrays of them) are copied and
        // references into the copied tree point at the copies. The clone is woken (Awake/OnEnable) once it is complete.
        internal static GameObject Clone(GameObject src)
        {
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance);
            var pairs = new List<KeyValuePair<Component, Component>>();
            GameObject copy = CloneTree(src, null, map, pairs);
            copy.name = src.name + "(Clone)";
            foreach (var p in pairs) CopyFields(p.Key, p.Value, map);
            if (copy.activeInHierarchy) Engine.Activate(copy);
            return copy;
        }

        static GameObject CloneTree(GameObject s, Transform parent, Dictionary<object, object> map, List<KeyValuePair<Component, Component>> pairs)
        {
            var g = new GameObject(s.name, parent);
            g.selfActive = s.selfActive;
            g.tag = s.tag;
            g.layer = s.layer;
            g.transform.localPosition = s.transform.localPosition;
            g.transform.localRotation = s.transform.localRotation;
            g.transform.localScale = s.transform.localScale;
            map[s] = g;
            map[s.transform] = g.transform;
            foreach (Component c in s.comps)
            {
                if (c is Transform || c.destroyed) continue;
                var n = (Component)Activator.CreateInstance(c.GetType(), true);
                if (c is Behaviour b) ((Behaviour)n).isEnabled = b.isEnabled;
                Engine.Attach(g, n);
                map[c] = n;
                pairs.Add(new KeyValuePair<Component, Component>(c, n));
            }
            foreach (Transform ch in s.transform.children) CloneTree(ch.go, g.transform, map, pairs);
            return g;
        }

        static void CopyFields(Component s, Component d, Dictionary<object, object> map)
        {
            for (Type t = s.GetType(); t != typeof(MonoBehaviour) && t != typeof(Behaviour) && t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public))
                {
                    Type ft = f.FieldType;
                    object v = f.GetValue(s);
                    if (Plain(ft)) f.SetValue(d, v is Object o && map.TryGetValue(o, out object m) ? m : v);
                    else if (ft.IsArray && Plain(ft.GetElementType()) && v != null)
                    {
                        var a = (Array)((Array)v).Clone();
                        for (int i = 0; i < a.Length; i++)
                            if (a.GetValue(i) is Object o2 && map.TryGetValue(o2, out object m2)) a.SetValue(m2, i);
                        f.SetValue(d, a);
                    }
                }
        }
    }
}
