// Stand-in for Unity's engine (not Unity's code): Time, Debug, Application, Input, Screen, PlayerPrefs, SystemInfo,
// WWW, LayerMask, TextAsset, WaitForSeconds, AsyncOperation and ExecuteInEditMode.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Globalization;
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
        public static void LogError(object message)
        {
            Engine.Errors.Add(message + "");
            Console.Error.WriteLine("Error: " + message);
        }
        public static void LogException(Exception e) { LogError(e.ToString()); }
        public static void Break() { }
    }

    public enum RuntimePlatform { OSXPlayer = 1, WindowsPlayer = 2, LinuxPlayer = 13 }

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
            get { return OperatingSystem.IsWindows() ? RuntimePlatform.WindowsPlayer : OperatingSystem.IsMacOS() ? RuntimePlatform.OSXPlayer : RuntimePlatform.LinuxPlayer; }
        }
    }

    // The keys the game reads.
    public enum KeyCode { Escape = 27, O = 111 }

    public enum TouchPhase { Began = 0, Moved = 1, Ended = 3 }

    public struct Touch
    {
        public Vector2 deltaPosition { get; }
        public TouchPhase phase { get; }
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
        public static int width { get; } = 1280;
        public static int height { get; } = 720;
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
                        if (f[0] == "i" && int.TryParse(v, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i)) data[key] = i;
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
        public static string GetString(string key) { return D.TryGetValue(key, out object v) && v is string s ? s : ""; }
        public static void SetString(string key, string value) { Set(key, value ?? ""); }
        public static void DeleteKey(string key) { if (D.Remove(key)) Save(); }
        static void Save()
        {
            var b = new StringBuilder();
            foreach (var kv in D)
                b.Append(kv.Value is int ? "i\t" : "s\t").Append(Escape(kv.Key)).Append('\t')
                    .Append(Escape(Convert.ToString(kv.Value, CultureInfo.InvariantCulture))).Append('\n');
            Directory.CreateDirectory(Path.GetDirectoryName(Path.GetFullPath(loadedPath)));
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
        // Unity's built-in layers; other names answer -1.
        static readonly string[] names = { "Default", "TransparentFX", "Ignore Raycast", "", "Water", "UI" };
        public static int NameToLayer(string layerName) { return Array.IndexOf(names, layerName); }
    }

    public sealed class WaitForSeconds
    {
        internal float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }
    public class AsyncOperation
    {
        public bool isDone { get; internal set; }
    }

    // A real HTTP POST through HttpClient; the proxy is $http_proxy when set.
    public class WWW
    {
        static HttpClient client;
        static string clientProxy;
        readonly Task task;
        string txt = "", err;

        public WWW(string url, byte[] postData, Hashtable headers)
        {
            task = Send(url, postData, headers);
        }
        public string text { get { Wait(); return txt; } }
        public string error { get { Wait(); return err; } }
        internal void Wait() { task.Wait(); }

        static HttpClient Client()
        {
            string proxy = Environment.GetEnvironmentVariable("http_proxy") ?? "";
            if (client == null || proxy != clientProxy)
            {
                var h = new HttpClientHandler();
                if (proxy != "") h.Proxy = new WebProxy(proxy);
                client = new HttpClient(h) { Timeout = TimeSpan.FromSeconds(15) };
                clientProxy = proxy;
            }
            return client;
        }

        async Task Send(string u, byte[] body, Hashtable headers)
        {
            try
            {
                var req = new HttpRequestMessage(HttpMethod.Post, u) { Content = new ByteArrayContent(body) };
                foreach (DictionaryEntry e in headers)
                {
                    string k = e.Key + "", v = e.Value + "";
                    if (!req.Headers.TryAddWithoutValidation(k, v)) req.Content.Headers.TryAddWithoutValidation(k, v);
                }
                HttpResponseMessage resp = await Client().SendAsync(req).ConfigureAwait(false);
                txt = Encoding.UTF8.GetString(await resp.Content.ReadAsByteArrayAsync().ConfigureAwait(false));
                if (!resp.IsSuccessStatusCode) err = (int)resp.StatusCode + " " + resp.ReasonPhrase;
            }
            catch (Exception e)
            {
                err = e.Message;
            }
        }
    }

    public class TextAsset : Object
    {
        public string text { get; internal set; } = "";
    }

    [AttributeUsage(AttributeTargets.Class)] public sealed class ExecuteInEditMode : Attribute { }
}
