/*
 * Stand-in for the Unity engine (UnityEngine), not the engine: only the members the module's scripts
 * call, so that they run as a console program. GameObjects live in one list; AddComponent runs
 * Awake at once, and MonoBehaviour.RunFrame plays the host's first frame by running each Start once.
 * Coroutines run to their end when started, and WWW posts its form before it returns.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Net.Http;
using System.Reflection;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        /// <summary>
        /// Does nothing, since this stub has no scenes to unload, whereas Unity keeps the object
        /// alive across scene loads.
        /// </summary>
        public static void DontDestroyOnLoad(Object target)
        {
        }

        /// <summary>
        /// Removes a GameObject from the live list at once and ignores components; Unity also
        /// destroys components, and does so at the end of the frame.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go)
                GameObject.live.Remove(go);
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> live = new List<GameObject>();
        internal readonly List<MonoBehaviour> components = new List<MonoBehaviour>();

        public GameObject(string name)
        {
            this.name = name;
            live.Add(this);
        }

        public T AddComponent<T>() where T : MonoBehaviour, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            component.Call("Awake", null);
            return component;
        }

        /// <summary>
        /// Matches the exact name over every live object; Unity's Find skips inactive objects and
        /// reads a slash as a hierarchy path.
        /// </summary>
        public static GameObject Find(string name)
        {
            return live.Find(go => go.name == name);
        }

        public void SendMessage(string methodName, object value = null,
            SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            bool received = false;
            foreach (var component in components.ToArray())
                received |= component.Call(methodName, value);
            if (!received && options == SendMessageOptions.RequireReceiver)
                Debug.LogError("SendMessage " + methodName + " has no receiver on " + name);
        }
    }

    public class MonoBehaviour : Object
    {
        bool started;

        public GameObject gameObject { get; internal set; }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        /// <summary>
        /// The host's first frame: runs Start on every behaviour that has not started yet.
        /// </summary>
        public static void RunFrame()
        {
            foreach (var go in GameObject.live.ToArray())
            foreach (var component in go.components.ToArray())
            {
                if (component.started)
                    continue;
                component.started = true;
                component.Call("Start", null);
            }
        }

        internal bool Call(string methodName, object value)
        {
            var flags = BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic;
            var args = value == null ? new object[0] : new[] { value };
            var method = GetType().GetMethod(methodName, flags, null,
                value == null ? Type.EmptyTypes : new[] { value.GetType() }, null);
            if (method == null)
                return false;
            method.Invoke(this, args);
            return true;
        }

        public void SendMessage(string methodName, object value = null,
            SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            gameObject.SendMessage(methodName, value, options);
        }

        /// <summary>
        /// Only yielded IEnumerator values are followed; any other yielded value is skipped, where
        /// Unity would wait on it.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            while (routine.MoveNext())
            {
                if (routine.Current is IEnumerator nested)
                    StartCoroutine(nested);
            }
            return new Coroutine();
        }
    }

    public sealed class Coroutine
    {
    }

    public enum SendMessageOptions
    {
        RequireReceiver,
        DontRequireReceiver
    }

    public static class Debug
    {
        public static void Log(object message)
        {
            Console.WriteLine(message);
        }

        public static void LogWarning(object message)
        {
            Console.WriteLine("Warning: " + message);
        }

        public static void LogError(object message)
        {
            Console.WriteLine("Error: " + message);
        }
    }

    public enum NetworkReachability
    {
        NotReachable,
        ReachableViaCarrierDataNetwork,
        ReachableViaLocalAreaNetwork
    }

    public static class Application
    {
        /// <summary>
        /// An editor run unless the environment variable UNITY_EDITOR is 0 (a device run).
        /// </summary>
        public static bool isEditor
        {
            get { return Environment.GetEnvironmentVariable("UNITY_EDITOR") != "0"; }
        }

        /// <summary>
        /// Settable here, unlike Unity's read-only property, and reports a local network until set.
        /// </summary>
        public static NetworkReachability internetReachability { get; set; } =
            NetworkReachability.ReachableViaLocalAreaNetwork;

        public static void OpenURL(string url)
        {
            Console.WriteLine("OpenURL: " + url);
        }

        public static void Quit()
        {
            Console.WriteLine("Application.Quit");
        }
    }

    public static class SystemInfo
    {
        public static string deviceName
        {
            get { return Environment.MachineName; }
        }

        public static string deviceUniqueIdentifier
        {
            get { return Convert.ToHexString(MD5.HashData(Encoding.UTF8.GetBytes(deviceName))).ToLower(); }
        }
    }

    public static class Random
    {
        public static int Range(int min, int max)
        {
            return System.Random.Shared.Next(min, max);
        }
    }

    /// <summary>
    /// Kept in memory for the run.
    /// </summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();

        static T Get<T>(string key, T defaultValue)
        {
            return prefs.TryGetValue(key, out var value) && value is T typed ? typed : defaultValue;
        }

        public static string GetString(string key, string defaultValue) { return Get(key, defaultValue); }
        public static int GetInt(string key, int defaultValue) { return Get(key, defaultValue); }
        public static float GetFloat(string key, float defaultValue) { return Get(key, defaultValue); }
        public static void SetString(string key, string value) { prefs[key] = value; }
        public static void SetInt(string key, int value) { prefs[key] = value; }
        public static void SetFloat(string key, float value) { prefs[key] = value; }
    }

    public class TextAsset : Object
    {
        public TextAsset(string text)
        {
            this.text = text;
        }

        public string text { get; }
    }

    public static class Resources
    {
        /// <summary>
        /// Reads Resources/&lt;path&gt;.json beside the program as a text asset; null when absent.
        /// </summary>
        public static T Load<T>(string path) where T : Object
        {
            var file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".json");
            // Only .json files are found and each is returned as a TextAsset, so asking for any
            // other type gives null; Unity loads any asset kind from Resources folders.
            return File.Exists(file) ? new TextAsset(File.ReadAllText(file)) as T : null;
        }
    }

    public class WWWForm
    {
        internal readonly List<KeyValuePair<string, string>> fields = new List<KeyValuePair<string, string>>();

        public void AddField(string fieldName, string value)
        {
            fields.Add(new KeyValuePair<string, string>(fieldName, value));
        }

        public void AddField(string fieldName, int i)
        {
            AddField(fieldName, i.ToString());
        }
    }

    public class WWW
    {
        static readonly HttpClient client = new HttpClient(new HttpClientHandler { UseProxy = false });

        public WWW(string url, WWWForm form)
        {
            try
            {
                var response = client.PostAsync(url, new FormUrlEncodedContent(form.fields)).Result;
                text = response.Content.ReadAsStringAsync().Result;
                if (!response.IsSuccessStatusCode)
                    error = (int) response.StatusCode + " " + response.ReasonPhrase;
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
        }

        public string text { get; } = "";
        public string error { get; }
    }
}
