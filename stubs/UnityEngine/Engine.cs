// Stand-in for Unity's engine (not Unity's code): the frame loop, life cycle, coroutines, Invoke, Destroy and scene
// loading. The public members of Engine are the host's controls; they are not Unity API.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal string methodName;
        internal object wait;
        internal int frame;
        internal float until;
        internal bool done;
    }

    internal sealed class InvokeEntry
    {
        public MonoBehaviour owner;
        public string method;
        public float at;
        public int frame;
    }

    public static class Engine
    {
        public const float StepSeconds = 1f / 30f;
        // Called with the scene's name whenever a scene is loaded; builds the scene's objects.
        public static Action<string> SceneBuilder;
        public static bool QuitRequested;
        // Errors logged (Debug.LogError and exceptions thrown by scripts), for tests.
        public static readonly List<string> Errors = new List<string>();
        static int frame;

        internal static readonly List<GameObject> roots = new List<GameObject>();
        static readonly List<MonoBehaviour> behaviours = new List<MonoBehaviour>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        internal static readonly List<InvokeEntry> invokes = new List<InvokeEntry>();
        static readonly List<Object> pendingDestroy = new List<Object>();
        static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        static string pendingScene;
        static AsyncOperation pendingOp;
        internal static bool buildingAsset;

        // ---- host controls ----
        public static void Step()
        {
            frame++;
            Time.deltaTime = StepSeconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.realtimeSinceStartup += StepSeconds;
            Input.down = Input.next;
            Input.next = new HashSet<KeyCode>();

            for (int pass = 0; pass < 10; pass++)
            {
                bool any = false;
                foreach (MonoBehaviour mb in behaviours.ToArray())
                    if (!mb.started && mb.live && !mb.destroyed) { mb.started = true; any = true; Call(mb, "Start"); }
                if (!any) break;
            }
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && mb.live && !mb.destroyed) Call(mb, "Update");
            TickInvokes();
            TickCoroutines();
            foreach (MonoBehaviour mb in behaviours.ToArray())
                if (mb.started && mb.live && !mb.destroyed) Call(mb, "LateUpdate");
            EndOfFrame();
        }

        // Runs frames for that many seconds (at the fixed step, whatever the time scale).
        public static void Run(float seconds)
        {
            int n = Math.Max(1, (int)Math.Round(seconds / StepSeconds));
            for (int i = 0; i < n && !QuitRequested; i++) Step();
        }

        // Destroys everything (without callbacks) and clears time, registries and caches.
        public static void Reset()
        {
            foreach (GameObject g in roots.ToArray()) MarkDestroyed(g);
            roots.Clear(); behaviours.Clear(); coroutines.Clear(); invokes.Clear(); pendingDestroy.Clear(); Errors.Clear();
            pendingScene = null; pendingOp = null; QuitRequested = false; frame = 0;
            Time.time = Time.deltaTime = Time.realtimeSinceStartup = 0; Time.timeScale = 1;
            Application.loadedLevelName = "";
            Input.down.Clear(); Input.next.Clear();
            Random.seed = 0;
            Resources.cache.Clear();
            PlayerPrefs.data = null;
        }

        // The key goes down during the next frame.
        public static void PressKey(KeyCode key) { Input.next.Add(key); }

        // Loads a scene now: destroys the objects not kept by DontDestroyOnLoad and calls SceneBuilder.
        public static void LoadScene(string name)
        {
            foreach (GameObject g in roots.ToArray()) if (!g.dontDestroy) DestroyNow(g);
            Application.loadedLevelName = name;
            try { SceneBuilder?.Invoke(name); }
            catch (Exception e) { Debug.LogException(e); }
        }
        internal static void LoadSceneAtEndOfFrame(string name, AsyncOperation op) { pendingScene = name; pendingOp = op; }

        // Gives null widget/GameObject fields of the scripts under root a blank child (as a prefab load does).
        public static void FillBlanks(GameObject root) { Prefabs.FillBlanks(root); }

        // A line's tokens, split at white space; "quotes" keep spaces (a prefab line, a host command).
        public static List<string> Tokens(string line) { return Prefabs.Tokens(line); }

        // The first active object whose name, path, or path suffix ("a(Clone)/b") is the query.
        public static GameObject FindActive(string query) { return Find(query, true); }
        public static GameObject Find(string query, bool activeOnly)
        {
            foreach (GameObject g in roots)
            {
                GameObject r = FindIn(g, g.name, query, activeOnly);
                if (r != null) return r;
            }
            return null;
        }
        static GameObject FindIn(GameObject g, string path, string q, bool activeOnly)
        {
            if (activeOnly && !g.selfActive) return null;
            if (g.name == q || path == q || path.EndsWith("/" + q, StringComparison.Ordinal)) return g;
            foreach (Transform c in g.transform.children)
            {
                GameObject r = FindIn(c.go, path + "/" + c.go.name, q, activeOnly);
                if (r != null) return r;
            }
            return null;
        }
        public static string PathOf(GameObject g)
        {
            string p = g.name;
            for (Transform t = g.transform.parentT; t != null; t = t.parentT) p = t.go.name + "/" + p;
            return p;
        }

        // ---- life cycle ----
        internal static void Attach(GameObject g, Component c)
        {
            c.go = g;
            g.comps.Add(c);
            if (c is MonoBehaviour mb && !g.isAsset) behaviours.Add(mb);
        }

        internal static void Wake(MonoBehaviour mb)
        {
            if (!mb.awoken) { mb.awoken = true; Call(mb, "Awake"); }
            if (mb.isEnabled && !mb.live && !mb.destroyed && mb.go.activeInHierarchy) { mb.live = true; Call(mb, "OnEnable"); }
        }
        internal static void Disable(MonoBehaviour mb) { if (mb.live) { mb.live = false; Call(mb, "OnDisable"); } }

        internal static void Activate(GameObject g)
        {
            var list = new List<Component>();
            Subtree(g, list, true);
            foreach (Component c in list)
                if (c is MonoBehaviour mb && !mb.destroyed && mb.go.activeInHierarchy) Wake(mb);
        }
        internal static void Deactivate(GameObject g)
        {
            var list = new List<Component>();
            Subtree(g, list, true);
            foreach (Component c in list) if (c is MonoBehaviour mb) Disable(mb);
        }
        static void Subtree(GameObject g, List<Component> list, bool activeOnly)
        {
            list.AddRange(g.comps);
            foreach (Transform t in g.transform.children)
                if (!activeOnly || t.go.selfActive) Subtree(t.go, list, activeOnly);
        }

        internal static void Destroy(Object o) { if (!(o is null)) pendingDestroy.Add(o); }
        // A GameObject with its children, or one component.
        static void DestroyNow(Object o)
        {
            if (o.destroyed) return;
            if (o is GameObject g)
            {
                if (!g.isAsset && g.activeInHierarchy) Deactivate(g);
                MarkDestroyed(g);
                Transform p = g.transform.parentT;
                if (p != null) p.children.Remove(g.transform); else roots.Remove(g);
            }
            else
            {
                var c = (Component)o;
                if (c is MonoBehaviour mb) Disable(mb);
                c.destroyed = true;
                c.go.comps.Remove(c);
            }
        }
        static void MarkDestroyed(GameObject g)
        {
            var list = new List<Component>();
            Subtree(g, list, false);
            foreach (Component c in list)
            {
                c.destroyed = true;
                c.go.destroyed = true;
                if (c is MonoBehaviour mb) mb.live = false;
            }
        }

        static void EndOfFrame()
        {
            while (pendingDestroy.Count > 0)
            {
                Object o = pendingDestroy[0];
                pendingDestroy.RemoveAt(0);
                DestroyNow(o);
            }
            if (pendingScene != null)
            {
                string s = pendingScene;
                AsyncOperation op = pendingOp;
                pendingScene = null; pendingOp = null;
                LoadScene(s);
                op.isDone = true;
            }
            behaviours.RemoveAll(b => b.destroyed);
            coroutines.RemoveAll(c => c.done);
        }

        // The components of the active objects.
        internal static List<Component> ActiveComponents()
        {
            var all = new List<Component>();
            foreach (GameObject g in roots) if (g.selfActive) Subtree(g, all, true);
            return all;
        }

        // ---- reflection: messages found by name on the runtime type, public or private ----
        internal static MethodInfo FindMethod(Type type, string name, int argc)
        {
            var key = (type, name, argc);
            if (methods.TryGetValue(key, out MethodInfo found)) return found;
            for (Type t = type; t != null && t != typeof(MonoBehaviour) && t != typeof(object); t = t.BaseType)
            {
                foreach (MethodInfo m in t.GetMethods(BindingFlags.DeclaredOnly | BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic))
                {
                    int n = m.GetParameters().Length;
                    if (m.Name == name && (argc < 0 ? n <= 1 : n == argc)) { found = m; break; }
                }
                if (found != null) break;
            }
            methods[key] = found;
            return found;
        }
        internal static void Invoke(object target, MethodInfo m, object[] args)
        {
            try { m.Invoke(target, args); }
            catch (TargetInvocationException e) { Debug.LogException(e.InnerException); }
            catch (ArgumentException e) { Debug.LogException(e); }
        }
        internal static void Call(MonoBehaviour mb, string name)
        {
            MethodInfo m = FindMethod(mb.GetType(), name, 0);
            if (m != null) Invoke(mb, m, null);
        }

        // ---- coroutines and Invoke ----
        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator e, string name)
        {
            var c = new Coroutine { owner = owner, routine = e, methodName = name };
            if (e == null || !owner.go.activeInHierarchy)
            {
                Debug.LogError("Coroutine '" + name + "' couldn't be started because the game object '" + owner.name + "' is inactive");
                c.done = true;
                return c;
            }
            coroutines.Add(c);
            Advance(c);
            return c;
        }
        internal static void StopCoroutine(MonoBehaviour owner, string name)
        {
            foreach (Coroutine c in coroutines)
                if ((object)c.owner == owner && c.methodName == name) c.done = true;
        }
        static void Advance(Coroutine c)
        {
            bool more;
            try { more = c.routine.MoveNext(); }
            catch (Exception e) { Debug.LogException(e); more = false; }
            if (!more || c.done) { c.done = true; return; }
            c.wait = c.routine.Current;
            c.frame = frame;
            if (c.wait is WaitForSeconds w) c.until = Time.time + w.seconds;
        }
        // WaitForSeconds: its time; WWW: its answer, then the next frame; anything else: the next frame.
        static bool Ready(Coroutine c)
        {
            if (c.wait is WaitForSeconds) return Time.time + 1e-4f >= c.until;
            if (c.wait is WWW www) www.Wait();
            return frame > c.frame;
        }
        static void TickCoroutines()
        {
            foreach (Coroutine c in coroutines.ToArray())
            {
                if (c.done) continue;
                if (c.owner.destroyed || !c.owner.go.activeInHierarchy) { c.done = true; continue; }
                if (Ready(c)) Advance(c);
            }
        }

        internal static void AddInvoke(MonoBehaviour owner, string method, float delay)
        {
            invokes.Add(new InvokeEntry { owner = owner, method = method, at = Time.time + delay, frame = frame });
        }
        static void TickInvokes()
        {
            foreach (InvokeEntry i in invokes.ToArray())
            {
                if (i.owner.destroyed) { invokes.Remove(i); continue; }
                if (frame <= i.frame || Time.time + 1e-4f < i.at) continue;
                invokes.Remove(i);
                MethodInfo m = FindMethod(i.owner.GetType(), i.method, 0);
                if (m == null) Debug.LogError("Trying to Invoke method: " + i.method + " couldn't be called.");
                else Invoke(i.owner, m, null);
            }
        }
    }
}
