// Stand-in for the Unity engine (not Unity itself): vectors, colours, maths, time, random, resources,
// sound and scenes, with only the members that src/ and player/ call.
using System;
using System.IO;
using System.Linq;

namespace UnityEngine
{
    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 operator +(Vector2 a, Vector2 b) => new Vector2(a.x + b.x, a.y + b.y);
        public static Vector2 operator -(Vector2 a, Vector2 b) => new Vector2(a.x - b.x, a.y - b.y);
        public static Vector2 operator *(Vector2 a, float d) => new Vector2(a.x * d, a.y * d);
        public static Vector2 operator /(Vector2 a, float d) => new Vector2(a.x / d, a.y / d);
        public static implicit operator Vector3(Vector2 v) => new Vector3(v.x, v.y, 0);
        public static implicit operator Vector2(Vector3 v) => new Vector2(v.x, v.y);
        public override string ToString() => $"({x}, {y})";
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 one => new Vector3(1, 1, 1);
    }

    public struct Vector4
    {
        public float x, y, z, w;
        public Vector4(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static implicit operator Color(Vector4 v) => new Color(v.x, v.y, v.z, v.w);
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white => new Color(1, 1, 1, 1);
    }

    public static class Mathf
    {
        public static float Lerp(float a, float b, float t) => a + (b - a) * Math.Clamp(t, 0f, 1f);
        public static int FloorToInt(float f) => (int)Math.Floor(f);
        public static int Max(int a, int b) => Math.Max(a, b);
    }

    public static class Time
    {
        public static float deltaTime;
    }

    public static class Random
    {
        static System.Random rng = new System.Random();
        public static void InitState(int seed) => rng = new System.Random(seed);
        /// <summary>The top is left out; where it is not above the bottom, the bottom comes back.</summary>
        public static int Range(int min, int max) => max <= min ? min : rng.Next(min, max);
        /// <summary>Both ends may come back.</summary>
        public static float Range(float min, float max) => min + (max - min) * (rng.Next(0, 1000001) / 1000000f);
    }

    public static class Application
    {
        /// <summary>
        /// The current working directory here. In Unity, it is a per-platform folder for the app's
        /// saved data.
        /// </summary>
        public static string persistentDataPath = ".";
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public class Sprite : Object { }

    public class AudioClip : Object
    {
        /// <summary>
        /// Length, channels and frequency are ignored, so this clip holds no samples, unlike
        /// Unity's.
        /// </summary>
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name };
    }

    /// <summary>Stand-in: no sound is made; the clip last played is kept.</summary>
    public class AudioSource : Behaviour
    {
        public float volume = 1;
        public AudioClip clip;
        public void PlayOneShot(AudioClip c) => clip = c;
    }

    /// <summary>Reads Resources/ beside the running program.</summary>
    public static class Resources
    {
        static string Root => Path.Combine(AppContext.BaseDirectory, "Resources");

        public static Object Load(string path)
        {
            // Only .json and .txt files are found, and each is read as text. Unity also loads
            // other text assets, such as .xml or .bytes, and assets of every other type.
            foreach (var ext in new[] { ".json", ".txt" })
            {
                var file = Path.Combine(Root, path + ext);
                if (File.Exists(file)) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
            }
            return null;
        }

        public static T Load<T>(string path) where T : Object => Load(path) as T;

        /// <summary>One named Sprite per file of the folder.</summary>
        public static T[] LoadAll<T>(string folder) where T : Object
        {
            var dir = Path.Combine(Root, folder);
            if (typeof(T) != typeof(Sprite) || !Directory.Exists(dir)) return new T[0];
            // Each file gives one Sprite with only a name, and any other T gives an empty array.
            // Unity loads real sprite images, several from a sliced texture.
            return Directory.GetFiles(dir).OrderBy(f => f, StringComparer.Ordinal)
                .Select(f => (T)(Object)new Sprite { name = Path.GetFileNameWithoutExtension(f) }).ToArray();
        }
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene is destroyed at the end of the frame and built again by Engine.SceneBuilder.</summary>
        public static void LoadScene(int index) => Engine.pendingScene = index;
    }
}

namespace UnityEngine.Events
{
    public delegate void UnityAction();
    public delegate void UnityAction<T0>(T0 arg0);

    public abstract class UnityEventBase
    {
        internal abstract UnityEventBase CloneWith(Func<object, object> remap);

        protected static D Retarget<D>(D d, Func<object, object> remap) where D : Delegate
        {
            var target = remap(d.Target);
            return ReferenceEquals(target, d.Target) ? d : (D)Delegate.CreateDelegate(typeof(D), target, d.Method);
        }
    }

    public class UnityEvent : UnityEventBase
    {
        System.Collections.Generic.List<UnityAction> calls = new System.Collections.Generic.List<UnityAction>();
        public void AddListener(UnityAction call) => calls.Add(call);
        public void RemoveAllListeners() => calls.Clear();
        public void Invoke()
        {
            foreach (var c in calls.ToArray()) c();
        }
        internal override UnityEventBase CloneWith(Func<object, object> remap) =>
            new UnityEvent { calls = calls.Select(c => Retarget(c, remap)).ToList() };
    }

    public class UnityEvent<T0> : UnityEventBase
    {
        System.Collections.Generic.List<UnityAction<T0>> calls = new System.Collections.Generic.List<UnityAction<T0>>();
        public void AddListener(UnityAction<T0> call) => calls.Add(call);
        public void RemoveAllListeners() => calls.Clear();
        public void Invoke(T0 arg)
        {
            foreach (var c in calls.ToArray()) c(arg);
        }
        internal override UnityEventBase CloneWith(Func<object, object> remap) =>
            new UnityEvent<T0> { calls = calls.Select(c => Retarget(c, remap)).ToList() };
    }
}
