// Stand-in for Unity's engine services as the scripts call them: Time, Application, Debug,
// PlayerPrefs (in memory), Resources (placeholder prefabs and blank assets), Input (set by the
// host), Handheld, audio, renderers, lens flares, cameras and canvases. Nothing is drawn or heard.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public static class Time
    {
        static float scale = 1;
        public static float time { get; private set; }
        public static float deltaTime => Player.FrameSeconds * scale;
        public static float timeScale { get => scale; set => scale = value; }
        internal static void Advance(float seconds) => time += seconds * scale;
        internal static void Reset() { time = 0; scale = 1; }
    }

    public static class Application
    {
        public static void LoadLevel(string name) => Player.RequestLoad(name);
        public static void Quit() => Player.QuitRequested = true;
    }

    public static class Debug
    {
        /// <summary>Where log lines go; the host may point it elsewhere (null keeps them).</summary>
        public static Action<string> Output = line => Console.Error.WriteLine(line);
        public static void Log(object message) => Output?.Invoke(message?.ToString());
        public static void LogError(object message) => Output?.Invoke("Error: " + message);
    }

    public static class PlayerPrefs
    {
        static readonly SortedDictionary<string, int> values = new SortedDictionary<string, int>(StringComparer.Ordinal);
        public static int GetInt(string key) => values.TryGetValue(key, out int v) ? v : 0;
        public static void SetInt(string key, int value) => values[key] = value;
        public static bool HasKey(string key) => values.ContainsKey(key);
        public static void DeleteAll() => values.Clear();
        /// <summary>For the host: every saved value, in key order.</summary>
        public static IEnumerable<KeyValuePair<string, int>> All => values;
    }

    public static class Resources
    {
        static readonly Dictionary<(Type, string), Object> assets = new Dictionary<(Type, string), Object>();

        public static T Load<T>(string path) where T : Object
        {
            if (typeof(T) == typeof(GameObject))
            {
                // Numbered prefabs share one placeholder: "Cars/Car7" is built from "Cars/Car".
                string text = Player.ReadFile("Resources/" + path + ".txt") ?? Player.ReadFile("Resources/" + path.TrimEnd("0123456789".ToCharArray()) + ".txt");
                if (text == null) return null;
                var root = new GameObject(path.Substring(path.LastIndexOf('/') + 1));
                Placeholder.Build(text, root);
                return (T)(Object)root;
            }
            if (!assets.TryGetValue((typeof(T), path), out Object asset))
            {
                asset = (Object)Activator.CreateInstance(typeof(T), true);
                asset.name = path;
                assets[(typeof(T), path)] = asset;
            }
            return (T)asset;
        }

        public static void UnloadUnusedAssets() { }
    }

    public enum KeyCode { None, A, LeftArrow, RightArrow, UpArrow, DownArrow, Space, LeftControl, RightControl, Escape }

    public static class Input
    {
        static readonly HashSet<KeyCode> held = new HashSet<KeyCode>();
        public static Vector3 acceleration { get; set; }
        public static bool GetKey(KeyCode key) => held.Contains(key);
        public static bool GetKeyDown(KeyCode key) => held.Contains(key);
        /// <summary>For the host: the key is down for the next frame only.</summary>
        public static void Press(KeyCode key) => held.Add(key);
        internal static void EndFrame() => held.Clear();
        internal static void Reset() { held.Clear(); acceleration = Vector3.zero; }
    }

    public static class Handheld
    {
        public static int Vibrations { get; private set; }
        public static void Vibrate() => Vibrations++;
    }

    public class AudioClip : Object { }
    public class Sprite : Object { }
    public class Material : Object { }

    public static class AudioListener
    {
        public static float volume { get; set; } = 1;
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool playOnAwake = true, loop;
        public float volume = 1;
        // Blank clips never end, so a played source stays playing.
        public bool isPlaying { get; private set; }
        public void Play() => isPlaying = true;
    }

    public class Renderer : Behaviour
    {
        // A placeholder model has six material slots.
        Material[] slots = Enumerable.Range(0, 6).Select(i => Resources.Load<Material>("default")).ToArray();
        public Material[] materials { get => (Material[])slots.Clone(); set => slots = (Material[])value.Clone(); }

        internal override Component CloneFor(GameObject owner)
        {
            Renderer r = (Renderer)base.CloneFor(owner);
            r.slots = (Material[])slots.Clone();
            return r;
        }
    }

    public class MeshRenderer : Renderer { }
    public class LensFlare : Behaviour { }
    public class Camera : Behaviour { }
    public class Canvas : Behaviour { }

    public class CanvasGroup : Component
    {
        public float alpha = 1;
    }

    public enum TextAnchor { UpperLeft, UpperCenter, UpperRight, MiddleLeft, MiddleCenter, MiddleRight, LowerLeft, LowerCenter, LowerRight }
}
