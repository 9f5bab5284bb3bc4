// Stand-in for Unity's engine (not Unity's code): Time, Debug, Application, Input, Screen, PlayerPrefs, SystemInfo,
// WWW, LayerMask, yield instructions and attributes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine
{
    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float time { get; internal set; }
        public static float realtimeSinceStartup { get; internal set; }
        public static float timeScale { get; set; } = 1;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.Error.WriteLine(message); }
        public static void Log(object message, Object context) { Log(message); }
        public static void LogError(object message)
        {
            Engine.Errors.Add(message + "");
            Console.Error.WriteLine("Error: " + message);
        }
        public static void LogError(object message, Object context) { LogError(message); }
        public static void LogException(Exception e) { LogError(e.ToString()); }
        public static void Break() { }
    }

    public enum RuntimePlatform { OSXEditor = 0, OSXPlayer = 1, WindowsPlayer = 2, WindowsEditor = 7, IPhonePlayer = 8, Android = 11, LinuxPlayer = 13 }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        public static AsyncOperation LoadLevelAsync(string levelName)
        {
            var op = new AsyncOperation();
            Engine.LoadSceneAtEndOfFrame(levelName, op);
            return op;
        }
        public static void Quit() { Engine.QuitRequested = true; }
        public static bool isEditor { get { return false; } }
        public static RuntimePlatform platform
        {
            get
            {
                if (OperatingSystem.IsWindows()) return RuntimePlatform.WindowsPlayer;
                return OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer;
            }
        }
    }

    public enum KeyCode
    {
        None = 0, Backspace = 8, Tab = 9, Return = 13, Escape = 27, Space = 32,
        A = 97, B, C, D, E, F, G, H, I, J, K, L, M, N, O, P, Q, R, S, T, U, V, W, X, Y, Z,
    }

    public enum TouchPhase { Began = 0, Moved = 1, Stationary = 2, Ended = 3, Canceled = 4 }

    public struct Touch
    {
        public Vector2 deltaPosition { get; set; }
        public TouchPhase phase { get; set; }
    }

    // Keys come from the host (Engine.PressKey); mouse and touch answer "nothing pressed".
    public static class Input
    {
        internal static HashSet<KeyCode> down = new HashSet<KeyCode>(), next = new HashSet<KeyCode>();
        public static bool GetKeyDown(KeyCode key) { return down.Contains(key); }
        public static bool GetMouseButtonDown(int button) { return false; }
        public static bool GetMouseButtonUp(int button) { return false; }
        public static float GetAxis(string axisName) { return 0; }
        public static int touchCount { get { return 0; } }
        public static Touch GetTouch(int index) { return new Touch(); }
    }

    public static class Screen
    {
        public static int width { get; set; } = 1280;
        public static int height { get; set; } = 720;
        public static int sleepTimeout { get; set; } = SleepTimeout.SystemSetting;
    }

    public sealed class SleepTimeout
    {
        public const int NeverSleep = -1;
        public const int SystemSetting = -2;
    }

    // Player data in a text file: its path is $UNITY_PREFS, else ".unity-playerprefs" in the home (or temp) folder.
    public static class PlayerPrefs
    {
        internal static Dictionary<string, object> data;
        static string loadedPath;

        static string FilePath
        {
            get
            {
                string p = Environment.GetEnvironmentVariable("UNITY_PREFS");
                if (!string.IsNullOrEmpty(p)) return p;
                string home = Environment.GetFolderPath(Environment.SpecialFolder.UserProfile);
                return Path.Combine(string.IsNullOrEmpty(home) ? Path.GetTempPath() : home, ".unity-playerprefs");
            }
        }
        static Dictionary<string, object> D
        {
            get
            {
                string p = FilePath;
                if (data != null && p == loadedPath) return data;
                data = new Dictionary<string, object>();
                loadedPath = p;
                if (File.Exists(p))
                    foreach (string line in File.ReadAllLines(p))
                    {
                        string[] f = line.Split('\t');
                        if (f.Length != 3) continue;
                        string key = Unescape(f[1]), v = Unescape(f[2]);
                        var inv = System.Globalization.CultureInfo.InvariantCulture;
                        if (f[0] == "i" && int.TryParse(v, System.Globalization.NumberStyles.Integer, inv, out int i)) data[key] = i;
                        else if (f[0] == "f" && float.TryParse(v, System.Globalization.NumberStyles.Float, inv, out float fl)) data[key] = fl;
                        else if (f[0] == "s") data[key] = v;
                    }
                return data;
            }
        }
        static string Escape(string s) { return s.Replace("\\", "\\\\").Replace("\t", "\\t").Replace("\n", "\\n").Replace("\r", "\\r"); }
        static string Unescape(string s)
        {
            var b = new StringBuilder();
            for (int i = 0; i < s.Length; i++)
            {
                if (s[i] != '\\' || i + 1 == s.Length) { b.Append(s[i]); continue; }
                char c = s[++i];
                b.Append(c == 't' ? '\t' : c == 'n' ? '\n' : c == 'r' ? '\r' : c);
            }
            return b.ToString();
        }
        static void Set(string key, object v) { D[key] = v; Save(); }

        public static int GetInt(string key) { return GetInt(key, 0); }
        public static int GetInt(string key, int defaultValue) { return D.TryGetValue(key, out object v) && v is int i ? i : defaultValue; }
        public static void SetInt(string key, int value) { Set(key, value); }
        public static string GetString(string key) { return GetString(key, ""); }
        public static string GetString(string key, string defaultValue) { return D.TryGetValue(key, out object v) && v is string s ? s : defaultValue; }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static void DeleteKey(string key) { if (D.Remove(key)) Save(); }
        public static void Save()
        {
            var b = new StringBuilder();
            var inv = System.Globalization.CultureInfo.InvariantCulture;
            foreach (var kv in D)
            {
                string t = kv.Value is int ? "i" : kv.Value is float ? "f" : "s";
                b.Append(t).Append('\t').Append(Escape(kv.Key)).Append('\t').Append(Escape(Convert.ToString(kv.Value, inv))).Append('\n');
            }
            string dir = Path.GetDirectoryName(Path.GetFullPath(loadedPath));
            Directory.CreateDirectory(dir);
            File.WriteAllText(loadedPath, b.ToString());
        }
    }

    public static class SystemInfo
    {
        static string id;
        // Stable per machine: a hash of the machine id (or host name); $UNITY_DEVICE_ID overrides it.
        public static string deviceUniqueIdentifier
        {
            get
            {
                string env = Environment.GetEnvironmentVariable("UNITY_DEVICE_ID");
                if (!string.IsNullOrEmpty(env)) return env;
                if (id != null) return id;
                string seed = Environment.MachineName;
                try { if (File.Exists("/etc/machine-id")) seed = File.ReadAllText("/etc/machine-id").Trim(); } catch (IOException) { }
                byte[] h = System.Security.Cryptography.SHA1.HashData(Encoding.UTF8.GetBytes(seed));
                return id = Convert.ToHexString(h).ToLowerInvariant();
            }
        }
    }

    public struct LayerMask
    {
        static readonly List<string> names = new List<string> { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI", "", "" };
        public int value;
        public static implicit operator int(LayerMask m) { return m.value; }
        public static int NameToLayer(string layerName)
        {
            int i = names.IndexOf(layerName);
            if (i >= 0) return i;
            if (names.Count >= 32) return -1;
            names.Add(layerName);
            return names.Count - 1;
        }
    }

    public class YieldInstruction { }
    public sealed class WaitForSeconds : YieldInstruction
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public class AsyncOperation : YieldInstruction
    {
        public bool isDone { get; internal set; }
        public float progress { get; internal set; }
    }

    // A real HTTP request (POST when there is a body) through HttpClient; the proxy is $http_proxy when set.
    public class WWW : IDisposable
    {
        static HttpClient client;
        static string clientProxy;
        readonly Task task;
        string txt = "", err;
        byte[] data = new byte[0];

        public WWW(string url, byte[] postData, Hashtable headers)
        {
            task = Send(url, postData, headers);
        }
        public bool isDone { get { return task.IsCompleted; } }
        public string text { get { Wait(); return txt; } }
        public string error { get { Wait(); return err; } }
        public void Dispose() { }
        internal void Wait() { task.Wait(); }

        static HttpClient Client()
        {
            string proxy = Environment.GetEnvironmentVariable("http_proxy") ?? Environment.GetEnvironmentVariable("HTTP_PROXY") ?? "";
            if (client == null || proxy != clientProxy)
            {
                var h = new HttpClientHandler();
                if (proxy != "") { h.Proxy = new WebProxy(proxy); h.UseProxy = true; }
                client = new HttpClient(h) { Timeout = TimeSpan.FromSeconds(15) };
                clientProxy = proxy;
            }
            return client;
        }

        async Task Send(string u, byte[] body, Hashtable headers)
        {
            try
            {
                var req = new HttpRequestMessage(body == null ? HttpMethod.Get : HttpMethod.Post, u);
                if (body != null) req.Content = new ByteArrayContent(body);
                if (headers != null)
                    foreach (DictionaryEntry e in headers)
                    {
                        string k = e.Key + "", v = e.Value + "";
                        if (!req.Headers.TryAddWithoutValidation(k, v) && req.Content != null)
                            req.Content.Headers.TryAddWithoutValidation(k, v);
                    }
                HttpResponseMessage resp = await Client().SendAsync(req).ConfigureAwait(false);
                data = await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false);
                txt = Encoding.UTF8.GetString(data);
                if (!resp.IsSuccessStatusCode) err = (int)resp.StatusCode + " " + resp.ReasonPhrase;
            }
            catch (Exception e)
            {
                err = e.Message;
                txt = "";
            }
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; } = "";
        public override string ToString() { return text; }
    }

    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
}
