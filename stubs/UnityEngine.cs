// Stand-in for the game engine's scripting core (namespace UnityEngine), which is not on this
// machine: objects and components, frames, coroutines, input, saved preferences and the value
// types, with only the members that src/ uses. Engine, at the end, is the one entry by which a
// host runs frames, queues taps and builds the scenes the game loads.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName = "";

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // As in the engine, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }

        public override bool Equals(object other) { return base.Equals(other); }

        public override int GetHashCode() { return base.GetHashCode(); }

        /// <summary>
        /// Copies the object with its children and components into the scene. Fields of the copy
        /// that point inside the original point at the copy's own parts.
        /// </summary>
        public static T Instantiate<T>(T original) where T : Object
        {
            var copies = new Dictionary<Object, Object>();
            GameObject source = original as GameObject ?? ((Component)(Object)original).gameObject;
            GameObject copy = Copy(source, null, copies);
            copy.name = source.name + "(Clone)";
            copy.kept = false;
            foreach (Component component in copies.Values.OfType<Component>())
            {
                for (Type type = component.GetType(); type != typeof(Object); type = type.BaseType)
                {
                    foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        if (field.GetValue(component) is Object value && copies.TryGetValue(value, out Object inCopy))
                        {
                            field.SetValue(component, inCopy);
                        }
                    }
                }
            }
            copy.Wake();
            return (T)copies[original];
        }

        static GameObject Copy(GameObject source, Transform parent, Dictionary<Object, Object> copies)
        {
            var copy = (GameObject)source.MemberwiseClone();
            copies[source] = copy;
            copy.components = source.components.Select(component =>
            {
                var part = (Component)component.MemberwiseClone();
                copies[component] = part;
                if (part is MonoBehaviour behaviour) behaviour.awoken = behaviour.started = false;
                return part;
            }).ToList();
            Engine.objects.Add(copy);
            copy.transform.children = new List<Transform>();
            copy.transform.parentTransform = null;
            copy.transform.SetParent(parent, false);
            foreach (Transform child in source.transform.children) Copy(child.gameObject, copy.transform, copies);
            return copy;
        }

        /// <summary>
        /// Removes a GameObject, its children and their coroutines from the scene at once; its woken
        /// scripts get OnDestroy.
        /// </summary>
        public static void Destroy(Object obj)
        {
            // Removal happens at once here. Unity delays destruction until after the current
            // Update loop, so there an object is still in the scene until that loop ends.
            if (obj is GameObject gameObject)
            {
                foreach (GameObject part in gameObject.Tree())
                {
                    Engine.objects.Remove(part);
                    foreach (MonoBehaviour behaviour in part.components.OfType<MonoBehaviour>().Where(b => b.awoken && !b.destroyed)) Engine.Send(behaviour, "OnDestroy");
                    part.components.ForEach(component => component.destroyed = true);
                    part.destroyed = true;
                }
                gameObject.transform.SetParent(null, true);
            }
            obj.destroyed = true;
        }

        public static void DontDestroyOnLoad(Object target)
        {
            (target as GameObject ?? ((Component)target).gameObject).kept = true;
        }
    }

    public sealed class GameObject : Object
    {
        internal List<Component> components = new List<Component>();
        internal bool activeSelf = true, kept;

        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            AddComponent<Transform>();
        }

        public Transform transform { get { return (Transform)components[0]; } }

        public bool activeInHierarchy
        {
            get { return activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        internal bool Kept { get { return transform.parent == null ? kept : transform.parent.gameObject.Kept; } }

        internal IEnumerable<GameObject> Tree()
        {
            return new[] { this }.Concat(transform.children.ToList().SelectMany(child => child.gameObject.Tree()));
        }

        /// <summary>
        /// Added to an object in the scene, a script is woken at once; a Transform type replaces
        /// the object's Transform.
        /// </summary>
        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            if (component is Transform)
            {
                components.RemoveAll(c => c is Transform);
                components.Insert(0, component);
            }
            else components.Add(component);
            if (!Engine.loading && activeInHierarchy) Engine.Wake(component);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }

        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }

        public void SetActive(bool value)
        {
            bool wasActive = activeInHierarchy;
            activeSelf = value;
            // Turning an object off sends no OnDisable here, unlike Unity. Turning it on sends
            // OnEnable, and Awake the first time, to it and its children.
            if (!wasActive && !Engine.loading) Wake();
        }

        internal void Wake()
        {
            if (!activeInHierarchy || !Engine.objects.Contains(this)) return;
            components.ToList().ForEach(Engine.Wake);
            transform.children.ToList().ForEach(child => child.gameObject.Wake());
        }

        /// <summary>
        /// Finds an active object of the scene by name.
        /// </summary>
        public static GameObject Find(string name)
        {
            // A name containing a slash is matched whole here, whereas Unity reads it as a path
            // through the hierarchy.
            return Engine.objects.FirstOrDefault(o => o.name == name && o.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform { get { return gameObject.transform; } }

        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
    }

    public class MonoBehaviour : Component
    {
        internal bool awoken, started;

        /// <summary>
        /// Here a coroutine starts even on an inactive object and is dropped at the next Resume.
        /// Unity refuses to start it and logs an error.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.Start(this, routine); }

        public static void print(object message) { Console.WriteLine(message); }
    }

    public class Transform : Component
    {
        internal Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        /// <summary>
        /// Each Transform keeps its own position apart from its parent, so moving a parent moves no
        /// child. In Unity, position is the world position, derived through the parent chain.
        /// </summary>
        public Vector3 position { get; set; }
        public Vector3 eulerAngles { get; set; }
        public Transform parent { get { return parentTransform; } }

        /// <summary>
        /// worldPositionStays is ignored here, since no position depends on the parent.
        /// </summary>
        public void SetParent(Transform parent, bool worldPositionStays)
        {
            parentTransform?.children.Remove(this);
            parentTransform = parent;
            parent?.children.Add(this);
        }

        /// <summary>
        /// Finds a child by name, or a descendant by a path such as "Frame/EnemyImage".
        /// </summary>
        public Transform FindChild(string path)
        {
            Transform found = this;
            foreach (string part in path.Split('/'))
            {
                found = found?.children.FirstOrDefault(child => child.name == part);
            }
            return found;
        }

        /// <summary>
        /// Adds the angles with no wrapping. Unity composes the rotations in local space and
        /// reports eulerAngles within 0 to 360.
        /// </summary>
        public void Rotate(Vector3 eulers) { eulerAngles += eulers; }
    }

    public class RectTransform : Transform { }

    public sealed class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal object wait;
        internal double resumeAt;
        internal int frame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public sealed class WaitForEndOfFrame { }

    public sealed class WaitUntil
    {
        internal readonly Func<bool> predicate;
        public WaitUntil(Func<bool> predicate) { this.predicate = predicate; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }

    public static class Input
    {
        public static bool multiTouchEnabled { get; set; } = true;

        /// <summary>
        /// Only button 0 answers here, and it is true during the one frame that took a queued tap.
        /// Unity reads the real pointer.
        /// </summary>
        public static bool GetMouseButtonDown(int button) { return button == 0 && Engine.tapDown; }
    }

    /// <summary>
    /// Keeps its values in a file in the working directory, so they last from one launch to the
    /// next.
    /// </summary>
    public static class PlayerPrefs
    {
        const string FileName = "PlayerPrefs.txt";
        static Dictionary<string, string> values = Read();

        static Dictionary<string, string> Read()
        {
            if (!File.Exists(FileName)) return new Dictionary<string, string>();
            return File.ReadAllLines(FileName).Select(line => line.Split('\t')).ToDictionary(pair => pair[0], pair => pair[1]);
        }

        internal static void Load() { values = Read(); }

        /// <summary>
        /// Every set rewrites the whole file at once. Unity keeps changes in memory until
        /// PlayerPrefs.Save or quit.
        /// </summary>
        static void Set(string key, string value)
        {
            values[key] = value;
            File.WriteAllLines(FileName, values.Select(pair => pair.Key + "\t" + pair.Value));
        }

        public static int GetInt(string key, int defaultValue) { return values.TryGetValue(key, out string value) ? int.Parse(value) : defaultValue; }

        public static void SetInt(string key, int value) { Set(key, value.ToString()); }

        public static string GetString(string key, string defaultValue) { return values.TryGetValue(key, out string value) ? value : defaultValue; }

        public static void SetString(string key, string value) { Set(key, value); }
    }

    public static class Application
    {
        public static void LoadLevel(string name) { SceneManagement.SceneManager.LoadScene(name); }

        // There is no browser here: the address is printed.
        public static void OpenURL(string url) { Console.WriteLine("[browser] " + url); }
    }

    public static class Random
    {
        static readonly System.Random random = new System.Random();

        /// <summary>
        /// NextDouble is below 1, so max itself is never returned here. Unity's float Range
        /// includes max.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)random.NextDouble() * (max - min); }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public static readonly Vector3 zero = new Vector3(0, 0, 0);
        public Vector3(float x, float y) : this(x, y, 0) { }
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public override string ToString() { return "(" + x + ", " + y + ", " + z + ")"; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public static readonly Color white = new Color(1, 1, 1, 1), black = new Color(0, 0, 0, 1), red = new Color(1, 0, 0, 1);
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color operator +(Color c, Color d) { return new Color(c.r + d.r, c.g + d.g, c.b + d.b, c.a + d.a); }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed values here; Unity reports the real screen's size.
        /// </summary>
        public static int width { get { return 1080; } }
        public static int height { get { return 1920; } }
    }

    public enum TextureFormat { RGB24 }

    /// <summary>
    /// There is no renderer here: the screen is blank, and a texture keeps only its size and
    /// whether it holds a capture.
    /// </summary>
    public class Texture2D : Object
    {
        public readonly int width, height;
        public bool captured;

        public Texture2D(int width, int height, TextureFormat format, bool mipmap) { this.width = width; this.height = height; }

        /// <summary>
        /// No pixels are read in this stub: only the captured flag is set.
        /// </summary>
        public void ReadPixels(Rect source, int destX, int destY) { captured = true; }

        // Uploads the pixels to the graphics card, of which there is none.
        public void Apply() { }
    }

    public class Sprite : Object { }

    public class SpriteRenderer : Component
    {
        public Sprite sprite;
        public Color color = Color.white;
    }

    public class AudioClip : Object { }

    /// <summary>
    /// Sound is a device: the stand-in prints which clip plays.
    /// </summary>
    public class AudioSource : Component
    {
        public AudioClip clip;

        public void Play() { Console.WriteLine("[sound] " + clip.name); }

        public void PlayOneShot(AudioClip oneShot) { Console.WriteLine("[sound] " + oneShot.name); }
    }

    /// <summary>
    /// The engine's loop, at a fixed frame length of simulated game time. A host registers a
    /// builder for each scene, launches the first scene and runs frames.
    /// </summary>
    public static class Engine
    {
        public const float FrameLength = 0.01f;
        public static readonly Dictionary<string, Action> Builders = new Dictionary<string, Action>();
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly List<Coroutine> coroutines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        internal static double time;
        internal static bool tapDown, loading;
        static int frame, taps;
        static string nextScene;

        public static string SceneName { get; private set; }

        public static IEnumerable<GameObject> Active { get { return objects.Where(o => o.activeInHierarchy).ToList(); } }

        /// <summary>
        /// A new launch: nothing of the last one stays but the saved preferences.
        /// </summary>
        public static void Launch(string scene)
        {
            objects.ToList().ForEach(Object.Destroy);
            coroutines.Clear();
            time = frame = taps = 0;
            PlayerPrefs.Load();
            Load(scene);
        }

        /// <summary>
        /// Takes an object the builder made out of the scene: it is never updated or found, only
        /// copied.
        /// </summary>
        public static void Prefab(GameObject prefab)
        {
            foreach (GameObject part in prefab.Tree()) objects.Remove(part);
        }

        public static void Tap() { taps++; }

        public static void Wait(float seconds)
        {
            for (int i = 0; i < Math.Ceiling(seconds / FrameLength - 1e-6); i++) Frame();
        }

        public static void Frame()
        {
            frame++;
            // Game time advances by exactly 0.01 s a frame, with no real clock, so 100 frames make
            // one second.
            time = frame * (double)FrameLength;
            tapDown = taps > 0;
            if (tapDown) taps--;
            var behaviours = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components).OfType<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                if (Alive(behaviour)) Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours.Where(Alive)) Send(behaviour, "Update");
            Resume(false);
            Resume(true);
            tapDown = false;
            if (nextScene != null) Load(nextScene);
        }

        internal static void LoadAtEndOfFrame(string scene) { nextScene = scene; }

        /// <summary>
        /// Every object not kept by DontDestroyOnLoad leaves, then the scene's builder fills it
        /// and its objects wake.
        /// </summary>
        static void Load(string scene)
        {
            nextScene = null;
            objects.Where(o => !o.Kept).ToList().ForEach(Object.Destroy);
            SceneName = scene;
            Console.WriteLine("[scene] " + scene);
            var before = objects.ToList();
            loading = true;
            if (Builders.TryGetValue(scene, out Action build)) build();
            loading = false;
            objects.Except(before).Where(o => o.transform.parent == null).ToList().ForEach(o => o.Wake());
        }

        internal static T Persistent<T>() where T : Component, new()
        {
            var gameObject = new GameObject(typeof(T).Name);
            Object.DontDestroyOnLoad(gameObject);
            return gameObject.AddComponent<T>();
        }

        internal static void Wake(Component component)
        {
            if (!(component is MonoBehaviour behaviour)) return;
            if (!behaviour.awoken)
            {
                behaviour.awoken = true;
                Send(behaviour, "Awake");
            }
            Send(behaviour, "OnEnable");
        }

        static bool Alive(MonoBehaviour behaviour) { return !behaviour.destroyed && behaviour.gameObject.activeInHierarchy; }

        internal static void Send(MonoBehaviour behaviour, string message)
        {
            var key = (behaviour.GetType(), message);
            if (!messages.TryGetValue(key, out MethodInfo method))
            {
                messages[key] = method = key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, null, Type.EmptyTypes, null);
            }
            // With DoNotWrapExceptions, an exception from a script leaves Frame at once and skips
            // the scripts after it. Unity logs the exception and goes on with the other scripts.
            if (method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, null, null) is IEnumerator routine) behaviour.StartCoroutine(routine);
        }

        internal static Coroutine Start(MonoBehaviour owner, IEnumerator routine)
        {
            var coroutine = new Coroutine { owner = owner, routine = routine };
            coroutines.Add(coroutine);
            Step(coroutine);
            return coroutine;
        }

        static void Step(Coroutine coroutine)
        {
            if (!coroutine.routine.MoveNext())
            {
                coroutines.Remove(coroutine);
                return;
            }
            coroutine.wait = coroutine.routine.Current;
            coroutine.frame = frame;
            if (coroutine.wait is WaitForSeconds seconds) coroutine.resumeAt = time + seconds.seconds;
        }

        /// <summary>
        /// Resumes the coroutines whose wait is over; those of a destroyed or inactive object end.
        /// </summary>
        static void Resume(bool endOfFrame)
        {
            foreach (Coroutine coroutine in coroutines.ToList())
            {
                if (!Alive(coroutine.owner))
                {
                    coroutines.Remove(coroutine);
                    continue;
                }
                if (coroutine.wait is WaitForEndOfFrame != endOfFrame || (!endOfFrame && coroutine.frame == frame)) continue;
                if (coroutine.wait is WaitForSeconds && time + 1e-6 < coroutine.resumeAt) continue;
                if (coroutine.wait is WaitUntil until && !until.predicate()) continue;
                Step(coroutine);
            }
        }
    }
}
