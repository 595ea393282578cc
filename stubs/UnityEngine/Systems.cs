/*
 * Stand-in for the Unity engine's services: time, input, screen, application, saved preferences,
 * logging, asset bundles and resources, audio, animation, cameras and colliders, and the editor
 * attributes. Sounds and opened URLs are printed, not played or opened.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Time
    {
        public static float timeScale = 1;
        public static float deltaTime { get; private set; }
        public static float unscaledDeltaTime { get; private set; }
        public static float time { get; private set; }

        internal static void Advance(float step)
        {
            unscaledDeltaTime = step;
            deltaTime = step * timeScale;
            time += deltaTime;
        }
        internal static void Reset()
        {
            timeScale = 1;
            time = deltaTime = unscaledDeltaTime = 0;
        }
    }

    public enum KeyCode { Mouse0 = 323 }
    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public TouchPhase phase;
        public Vector2 position;
    }

    /// <summary>A tap presses and releases the mouse button within one frame; touches are the host's to set.</summary>
    public static class Input
    {
        public static bool multiTouchEnabled = true;
        public static readonly List<Touch> touches = new List<Touch>();
        static bool pressed;
        public static bool GetKeyDown(KeyCode key) => pressed && key == KeyCode.Mouse0;
        public static bool GetKeyUp(KeyCode key) => pressed && key == KeyCode.Mouse0;
        public static int touchCount => touches.Count;
        public static Touch GetTouch(int index) => touches[index];
        internal static void Press() => pressed = true;
        internal static void EndFrame() => pressed = false;
        internal static void Reset()
        {
            pressed = false;
            touches.Clear();
        }
    }

    public static class Screen
    {
        public static int width => 640;
        public static int height => 1136;
    }

    public enum NetworkReachability { NotReachable, ReachableViaCarrierDataNetwork, ReachableViaLocalAreaNetwork }

    public static class Application
    {
        public static string dataPath = "/data/app/game.apk";
        public static NetworkReachability internetReachability { get; set; } = NetworkReachability.ReachableViaLocalAreaNetwork;
        public static void OpenURL(string url) => Debug.Log("[open url] " + url);
    }

    /// <summary>Saved preferences, kept in a file so that they outlive the program.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, string> values = new Dictionary<string, string>();
        static string file;

        internal static void Open(string path)
        {
            file = path ?? Path.Combine(AppContext.BaseDirectory, "PlayerPrefs.txt");
            values.Clear();
            if (!File.Exists(file)) return;
            foreach (string line in File.ReadAllLines(file))
            {
                int split = line.IndexOf('=');
                if (split > 0) values[line.Substring(0, split)] = line.Substring(split + 1);
            }
        }
        static void Save()
        {
            if (file == null) Open(null);
            File.WriteAllLines(file, values.Select(kv => kv.Key + "=" + kv.Value));
        }
        static string Get(string key)
        {
            if (file == null) Open(null);
            return values.TryGetValue(key, out string value) ? value : null;
        }

        public static string GetString(string key, string defaultValue = "")
        {
            string v = Get(key);
            return v != null && v.StartsWith("s:") ? v.Substring(2) : defaultValue;
        }
        public static int GetInt(string key, int defaultValue = 0)
        {
            string v = Get(key);
            return v != null && v.StartsWith("i:") ? int.Parse(v.Substring(2)) : defaultValue;
        }
        public static void SetString(string key, string value)
        {
            Get(key);
            values[key] = "s:" + value;
            Save();
        }
        public static void SetInt(string key, int value)
        {
            Get(key);
            values[key] = "i:" + value;
            Save();
        }
        public static void DeleteAll()
        {
            Get("");
            values.Clear();
            Save();
        }
    }

    public static class Debug
    {
        public static void Log(object message) => Console.WriteLine(message);
        public static void LogException(Exception exception)
        {
            Host.errors.Add(exception);
            Console.Error.WriteLine(exception);
        }
    }

    public class AssetBundle : Object
    {
        /// <summary>The paths of the bundles loaded and not unloaded: they stay loaded across scene loads, until the program ends.</summary>
        internal static readonly HashSet<string> loaded = new HashSet<string>();
        readonly string path;
        readonly Object[] assets;
        internal AssetBundle(string path, Object[] assets) { this.path = path; this.assets = assets; }

        /// <summary>The bundle the host registered at that path; null where there is none, as for a missing file, and
        /// while it is loaded already, as Unity refuses to load the same files twice.</summary>
        public static AssetBundle LoadFromFile(string path)
        {
            if (!Host.bundles.TryGetValue(path, out AssetBundle b)) return null;
            if (loaded.Add(path)) return b;
            Debug.Log("The AssetBundle '" + path + "' can't be loaded because another AssetBundle with the same files is already loaded.");
            return null;
        }
        public void Unload(bool unloadAllLoadedObjects) => loaded.Remove(path);
        public static AssetBundleCreateRequest LoadFromFileAsync(string path) =>
            new AssetBundleCreateRequest { assetBundle = LoadFromFile(path) };
        public Object[] LoadAllAssets() => (Object[])assets.Clone();
        public Object LoadAsset(string name) => assets.FirstOrDefault(a => a.name == name);
        public Object LoadAsset(string name, Type type) => assets.FirstOrDefault(a => a.name == name && type.IsInstanceOfType(a));
    }

    public class AssetBundleCreateRequest : AsyncOperation
    {
        public AssetBundle assetBundle { get; internal set; }
    }

    public class TextAsset : Object
    {
        public string text { get; private set; }
        public TextAsset(string text) { this.text = text; }
    }

    public static class Resources
    {
        /// <summary>Reads Resources/path.txt beside the program, which the build copies there.</summary>
        public static T Load<T>(string path) where T : Object
        {
            string file = Path.Combine(AppContext.BaseDirectory, "Resources", path + ".txt");
            if (typeof(T) != typeof(TextAsset) || !File.Exists(file)) return null;
            return (T)(Object)new TextAsset(File.ReadAllText(file)) { name = Path.GetFileName(path) };
        }
    }

    public class AudioClip : Object
    {
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream) =>
            new AudioClip { name = name };
    }

    public class Sprite : Object
    {
        public static Sprite Create(string name) => new Sprite { name = name };
    }

    public class Font : Object { }

    /// <summary>Prints every clip it plays, with whether it is muted, so the game can be heard in the output.</summary>
    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool loop;
        public bool mute;
        public float volume = 1;

        public void Play() => Hear(clip);
        public void PlayOneShot(AudioClip oneShot) => Hear(oneShot);
        void Hear(AudioClip played)
        {
            if (played != null) Debug.Log("[sound] " + played.name + (mute || volume == 0 ? " (muted)" : ""));
        }
    }

    public class AnimationState
    {
        public string name;
        public float time;
    }

    public class Animation : Behaviour
    {
        readonly Dictionary<string, AnimationState> states = new Dictionary<string, AnimationState>();
        public string playing { get; private set; }
        public AnimationState this[string name] =>
            states.TryGetValue(name, out AnimationState s) ? s : states[name] = new AnimationState { name = name };
        public bool Play(string animation)
        {
            playing = this[animation].name;
            return true;
        }
        public void Stop() => playing = null;
    }

    public enum CameraClearFlags { Skybox = 1, SolidColor = 2, Depth = 3, Nothing = 4 }

    public class Camera : Behaviour
    {
        public Rect rect = new Rect(0, 0, 1, 1);
        public float orthographicSize = 5;
        public Color backgroundColor;
        public int cullingMask = -1;
        public float depth;
        public float farClipPlane = 1000;
        public bool useOcclusionCulling = true;
        public bool allowHDR = true;
        public CameraClearFlags clearFlags = CameraClearFlags.Skybox;
    }

    public class Collider2D : Behaviour { }
    public class BoxCollider2D : Collider2D { }

    [AttributeUsage(AttributeTargets.Field)]
    public class SerializeField : Attribute { }
    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
    [AttributeUsage(AttributeTargets.Field)]
    public class SpaceAttribute : Attribute
    {
        public SpaceAttribute(float height) { }
    }
    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public class RequireComponent : Attribute
    {
        public RequireComponent(Type type) { }
    }

    /// <summary>Instantiate: a clone of the hierarchy with new components, serialised fields copied and inner references pointing at the clones.</summary>
    static class Cloner
    {
        internal static Object Clone(Object original)
        {
            GameObject source = original is Component c ? c.gameObject : (GameObject)original;
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            GameObject root = CloneObject(source, null, map);
            root.name = source.name + "(Clone)";
            foreach (KeyValuePair<Object, Object> pair in map.ToArray())
                if (pair.Key is Component from) CopyFields(from, (Component)pair.Value, map);
            List<GameObject> before = Host.LiveIn(root);
            root.isAsset = false;
            Host.ActivationChanged(before, Host.LiveIn(root));
            return map[original];
        }

        static GameObject CloneObject(GameObject source, GameObject parent, Dictionary<Object, Object> map)
        {
            GameObject copy = new GameObject(source.name) { layer = source.layer };
            copy.isAsset = parent == null;
            if (!source.activeSelf) copy.SetActive(false);
            if (parent != null) copy.transform.SetParent(parent.transform, false);
            map[source] = copy;
            map[source.transform] = copy.transform;
            foreach (Component from in source.components.Skip(1))
                map[from] = copy.AddComponent(from.GetType());
            foreach (Transform child in source.transform.children) CloneObject(child.gameObject, copy, map);
            return copy;
        }

        static IEnumerable<FieldInfo> SerialisedFields(Type type)
        {
            for (Type t = type; t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if ((f.IsPublic || f.IsDefined(typeof(SerializeField))) && !f.IsNotSerialized && !f.IsInitOnly && Serialised(f.FieldType))
                        yield return f;
        }

        static void CopyFields(Component from, Component to, Dictionary<Object, Object> map)
        {
            foreach (FieldInfo f in SerialisedFields(from.GetType())) f.SetValue(to, Remap(f.GetValue(from), map));
        }

        /// <summary>A new component's serialised strings, lists and arrays are empty rather than null, as Unity's serialiser makes them.</summary>
        internal static void SerialisedDefaults(Component c)
        {
            foreach (FieldInfo f in SerialisedFields(c.GetType()))
            {
                if (f.GetValue(c) != null) continue;
                if (f.FieldType == typeof(string)) f.SetValue(c, "");
                else if (f.FieldType.IsArray) f.SetValue(c, Array.CreateInstance(f.FieldType.GetElementType(), 0));
                else if (f.FieldType.IsGenericType) f.SetValue(c, Activator.CreateInstance(f.FieldType));
            }
        }

        static bool Serialised(Type t)
        {
            if (t.IsArray) return Serialised(t.GetElementType());
            if (t.IsGenericType && t.GetGenericTypeDefinition() == typeof(List<>)) return Serialised(t.GetGenericArguments()[0]);
            return t.IsPrimitive || t.IsEnum || t == typeof(string) || typeof(Object).IsAssignableFrom(t) || t.IsValueType && t.Namespace == "UnityEngine";
        }

        static object Remap(object value, Dictionary<Object, Object> map)
        {
            if (value is Object o) return map.TryGetValue(o, out Object clone) ? clone : o;
            if (value is Array array)
            {
                Array copy = Array.CreateInstance(array.GetType().GetElementType(), array.Length);
                for (int i = 0; i < array.Length; i++) copy.SetValue(Remap(array.GetValue(i), map), i);
                return copy;
            }
            if (value is IList list)
            {
                IList copy = (IList)Activator.CreateInstance(list.GetType());
                foreach (object item in list) copy.Add(Remap(item, map));
                return copy;
            }
            return value;
        }
    }
}
