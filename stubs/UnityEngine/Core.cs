// Stand-in for Unity's engine: values, input, resources, the application and the web request the
// scripts use. Only the members they call.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Text.Json;
using System.Threading.Tasks;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1f) { this.r = r; this.g = g; this.b = b; this.a = a; }
        internal static Color white => new Color(1, 1, 1);
    }

    public struct Color32
    {
        public byte r, g, b, a;
        public Color32(byte r, byte g, byte b, byte a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static implicit operator Color(Color32 c) => new Color(c.r / 255f, c.g / 255f, c.b / 255f, c.a / 255f);
        /// <summary>
        /// A channel outside 0..1 is not clamped before the cast here, unlike Unity, which clamps
        /// each channel first.
        /// </summary>
        public static implicit operator Color32(Color c) =>
            new Color32((byte)Math.Round(c.r * 255), (byte)Math.Round(c.g * 255), (byte)Math.Round(c.b * 255), (byte)Math.Round(c.a * 255));
    }

    public enum KeyCode { Tab, Return }

    public sealed class Sprite : Object { }

    public sealed class Canvas : Behaviour
    {
        // A canvas that the scene doesn't write starts hidden, as the scene's popups do.
        public Canvas() { enabled = false; }
    }

    public static class Resources
    {
        // Missing art: a blank sprite named after the path; as in Unity, a path given with a file
        // extension finds nothing. Other loads: the example's prefabs.
        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) != typeof(Sprite)) return Load(path) as T;
            return Path.HasExtension(path) ? null : (T)(Object)new Sprite { name = path };
        }

        public static Object Load(string path) => StandIn.prefabs.TryGetValue(path, out GameObject p) ? p : null;
    }

    public static class Input
    {
        internal static readonly HashSet<KeyCode> pending = new HashSet<KeyCode>();
        internal static readonly HashSet<KeyCode> down = new HashSet<KeyCode>();

        public static bool GetKeyDown(KeyCode key) => down.Contains(key);
        /// <summary>
        /// Always the origin in this stub, unlike Unity, which gives the pointer's current screen
        /// position in pixels.
        /// </summary>
        public static Vector3 mousePosition => new Vector3(0, 0, 0);
    }

    public static class Application
    {
        // Settings: APP_VERSION (default "1.0"), PERSISTENT_DATA_PATH (default a folder in the
        // user's data directory).
        public static string version => Environment.GetEnvironmentVariable("APP_VERSION") ?? "1.0";

        public static string persistentDataPath
        {
            get
            {
                string path = Environment.GetEnvironmentVariable("PERSISTENT_DATA_PATH")
                    ?? Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "Game");
                Directory.CreateDirectory(path);
                return path;
            }
        }

        /// <summary>
        /// Only writes the address to the console, unlike Unity, which opens it in the system's
        /// browser.
        /// </summary>
        public static void OpenURL(string url) => Console.WriteLine("Opening " + url);
        /// <summary>
        /// Only sets a flag that the frame loop reads, unlike Unity, which closes the player.
        /// </summary>
        public static void Quit() => StandIn.QuitRequested = true;
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Held in memory only, so values are lost when the process ends, unlike Unity, which
        /// stores them between runs.
        /// </summary>
        internal static readonly Dictionary<string, string> values = new Dictionary<string, string>();

        public static void SetString(string key, string value) => values[key] = value;
        public static string GetString(string key) => values.TryGetValue(key, out string v) ? v : string.Empty;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteKey(string key) => values.Remove(key);
    }

    public static class JsonUtility
    {
        /// <summary>
        /// Public properties are written and read too here, unlike Unity's JsonUtility, which
        /// handles only serializable fields.
        /// </summary>
        static readonly JsonSerializerOptions options = new JsonSerializerOptions { IncludeFields = true };

        public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);

        public static T FromJson<T>(string json)
        {
            try { return JsonSerializer.Deserialize<T>(json, options); }
            catch (JsonException e) { throw new ArgumentException("JSON parse error: " + e.Message, e); }
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();
        public static int Range(int min, int max) => rng.Next(min, max);
    }

    public sealed class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();
        public void AddField(string fieldName, string value) => fields.Add(new KeyValuePair<string, string>(fieldName, value ?? string.Empty));
    }

    // Posts the form to the game server: the url's scheme and host give way to the GAME_SERVER
    // setting (default http://127.0.0.1:5080), its path is kept.
    public sealed class WWW
    {
        static readonly HttpClient client = new HttpClient { Timeout = TimeSpan.FromSeconds(15) };
        internal readonly Task task;
        string body = string.Empty, failure;

        public WWW(string url, WWWForm form)
        {
            string server = (Environment.GetEnvironmentVariable("GAME_SERVER") ?? "http://127.0.0.1:5080").TrimEnd('/');
            string target = server + new Uri(url).PathAndQuery;
            task = Post(target, form.fields.ToList());
        }

        async Task Post(string url, List<KeyValuePair<string, string>> fields)
        {
            try
            {
                using HttpResponseMessage reply = await client.PostAsync(url, new FormUrlEncodedContent(fields));
                body = await reply.Content.ReadAsStringAsync();
                if (!reply.IsSuccessStatusCode) failure = (int)reply.StatusCode + " " + reply.ReasonPhrase;
            }
            catch (Exception e) when (e is HttpRequestException || e is TaskCanceledException)
            {
                failure = e.Message;
            }
        }

        internal bool isDone => task.IsCompleted;
        public string text { get { task.Wait(); return body; } }
        public string error { get { task.Wait(); return failure; } }
    }
}

// The scripts name these namespaces and use nothing from them.
namespace UnityEngine.Networking { internal static class Unused { } }
namespace UnityEngine.Events { internal static class Unused { } }
namespace UnityEngine.Monetization { internal static class Unused { } }
