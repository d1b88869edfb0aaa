// Stand-in for the Unity engine (UnityEngine), which does not run here: only the members that src/
// calls, plus the few that the host (example/, tests/) needs to build a scene and step it. It draws
// nothing and simulates no physics; the frame step and the scene list live in Engine below.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        public static implicit operator bool(Object o) { return o != null && !o.destroyed; }

        // Copies the object with its components and their field values into the scene, active.
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            // Only a GameObject can be copied here, where Unity also instantiates a component.
            // Components are copied shallowly, so array fields stay shared with the original,
            // where Unity gives the copy its own. Awake waits for the next frame step instead of
            // running at once.
            GameObject prefab = (GameObject)original;
            GameObject copy = new GameObject(prefab.name + "(Clone)") { tag = prefab.tag };
            foreach (Component c in prefab.components)
                if (!(c is Transform))
                    copy.Add((Component)c.MemberwiseClone());
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }

        // Takes effect at the end of the frame.
        public static void Destroy(Object obj) { if (obj) Engine.toDestroy.Add(obj); }

        public static Object[] FindObjectsOfType(Type type)
        {
            Object[] found = Engine.scene.Where(g => g.activeSelf)
                .SelectMany(g => g.components.Prepend<Object>(g)).Where(type.IsInstanceOfType).ToArray();
            Array typed = Array.CreateInstance(type, found.Length);
            Array.Copy(found, typed, found.Length);
            return (Object[])typed;
        }
    }

    public sealed class GameObject : Object
    {
        public string tag = "Untagged";
        public bool activeSelf = true;
        internal readonly List<Component> components = new List<Component>();
        public readonly Transform transform;

        // A prefab lies outside the scene: Find, FindObjectsOfType and the frame step don't see it.
        public GameObject(string name, bool prefab = false)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            if (!prefab)
                Engine.scene.Add(this);
        }

        public GameObject gameObject { get { return this; } }
        public bool active { get { return activeSelf; } }
        public Rigidbody rigidbody { get { return (Rigidbody)GetComponent(typeof(Rigidbody)); } }
        public Renderer renderer { get { return (Renderer)GetComponent(typeof(Renderer)); } }

        /// <summary>
        /// Only sets the flag; unlike Unity, no OnEnable or OnDisable is called.
        /// </summary>
        public void SetActive(bool value) { activeSelf = value; }

        /// <summary>
        /// Awake runs at the next frame step here, while Unity runs it inside AddComponent.
        /// </summary>
        public T AddComponent<T>() where T : Component, new() { return (T)Add(new T()); }

        internal Component Add(Component c)
        {
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public Component GetComponent(Type type) { return components.FirstOrDefault(type.IsInstanceOfType); }

        public static GameObject Find(string name)
        {
            return Engine.scene.FirstOrDefault(g => g.activeSelf && g.name == name);
        }

        public void SendMessage(string methodName, object value = null)
        {
            object[] args = value == null ? new object[0] : new[] { value };
            bool received = false;
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
                received |= Engine.Call(b, methodName, args);
            if (!received)
                Debug.Log("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public Component GetComponent(Type type) { return gameObject.GetComponent(type); }
        public T GetComponent<T>() where T : Component { return (T)GetComponent(typeof(T)); }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public static void print(object message) { Debug.Log(message); }

        public void StartCoroutine(IEnumerator routine) { Engine.Resume(new Engine.Routine { owner = this, steps = routine }); }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity;
        public Vector3 angularVelocity;
        public void MovePosition(Vector3 position) { transform.position = position; }
        public void MoveRotation(Quaternion rotation) { transform.rotation = rotation; }
    }

    public class Renderer : Component
    {
        public bool enabled = true;
        private Material own;
        public Material material { get { return own ?? (own = new Material()); } }
    }

    public class Material : Object
    {
        private readonly Dictionary<string, Vector2> offsets = new Dictionary<string, Vector2>();
        public void SetTextureOffset(string name, Vector2 offset) { offsets[name] = offset; }
        public Vector2 GetTextureOffset(string name) { return offsets.TryGetValue(name, out Vector2 v) ? v : Vector2.zero; }
    }

    // Blank placeholders: there is no art here.
    public class Texture : Object { }
    public class Texture2D : Texture { }

    public class Collision
    {
        public GameObject gameObject;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public static Vector2 up { get { return new Vector2(0, 1); } }
        public float magnitude { get { return MathF.Sqrt(x * x + y * y); } }
        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }
        public static float Distance(Vector2 a, Vector2 b) { return (a - b).magnitude; }

        // Unsigned angle in degrees, 0 to 180.
        public static float Angle(Vector2 from, Vector2 to)
        {
            float lengths = from.magnitude * to.magnitude;
            if (lengths < 1e-15f)
                return 0;
            return MathF.Acos(Math.Clamp((from.x * to.x + from.y * to.y) / lengths, -1f, 1f)) * Mathf.Rad2Deg;
        }

        public override string ToString() { return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ")"; }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 forward { get { return new Vector3(0, 0, 1); } }
        public float magnitude { get { return MathF.Sqrt(Dot(this, this)); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static float Dot(Vector3 a, Vector3 b) { return a.x * b.x + a.y * b.y + a.z * b.z; }
        public static Vector3 Cross(Vector3 a, Vector3 b) { return new Vector3(a.y * b.z - a.z * b.y, a.z * b.x - a.x * b.z, a.x * b.y - a.y * b.x); }
        public override string ToString() { return "(" + x.ToString("0.##") + ", " + y.ToString("0.##") + ", " + z.ToString("0.##") + ")"; }
    }

    public struct Quaternion
    {
        public float x, y, z, w;
        public Quaternion(float x, float y, float z, float w) { this.x = x; this.y = y; this.z = z; this.w = w; }
        public static Quaternion identity { get { return new Quaternion(0, 0, 0, 1); } }

        // The axis must be of unit length.
        public static Quaternion AngleAxis(float angle, Vector3 axis)
        {
            float half = angle * Mathf.Deg2Rad / 2, s = MathF.Sin(half);
            return new Quaternion(axis.x * s, axis.y * s, axis.z * s, MathF.Cos(half));
        }

        // Rotates about z, then x, then y, in degrees.
        public static Quaternion Euler(float x, float y, float z)
        {
            return AngleAxis(y, Vector3.up) * AngleAxis(x, new Vector3(1, 0, 0)) * AngleAxis(z, Vector3.forward);
        }

        // Faces forward with world up; the up argument is not used by this stand-in.
        public static Quaternion LookRotation(Vector3 forward, Vector3 upwards)
        {
            float flat = MathF.Sqrt(forward.x * forward.x + forward.z * forward.z);
            return Euler(-MathF.Atan2(forward.y, flat) * Mathf.Rad2Deg, MathF.Atan2(forward.x, forward.z) * Mathf.Rad2Deg, 0);
        }

        public static Quaternion operator *(Quaternion a, Quaternion b)
        {
            return new Quaternion(a.w * b.x + a.x * b.w + a.y * b.z - a.z * b.y, a.w * b.y + a.y * b.w + a.z * b.x - a.x * b.z,
                a.w * b.z + a.z * b.w + a.x * b.y - a.y * b.x, a.w * b.w - a.x * b.x - a.y * b.y - a.z * b.z);
        }

        public static Vector3 operator *(Quaternion q, Vector3 v)
        {
            Vector3 axis = new Vector3(q.x, q.y, q.z), t = Vector3.Cross(axis, v) * 2;
            return v + t * q.w + Vector3.Cross(axis, t);
        }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
        public Vector2 center { get { return new Vector2(x + width / 2, y + height / 2); } }
        public bool Contains(Vector2 point) { return point.x >= x && point.x < x + width && point.y >= y && point.y < y + height; }
        public override string ToString() { return "(" + x.ToString("0") + "," + y.ToString("0") + " " + width.ToString("0") + "x" + height.ToString("0") + ")"; }
    }

    // Keeps only what GUIUtility sets: a rotation in degrees about a pivot.
    public struct Matrix4x4
    {
        public float angle;
        public Vector2 pivot;
    }

    public static class Mathf
    {
        public const float Deg2Rad = MathF.PI / 180, Rad2Deg = 180 / MathF.PI;
        public static float Max(float a, float b) { return Math.Max(a, b); }
        public static float Min(float a, float b) { return Math.Min(a, b); }
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Clamp01(float f) { return Math.Clamp(f, 0, 1); }
        public static bool Approximately(float a, float b) { return Math.Abs(b - a) < Math.Max(1e-6f * Math.Max(Math.Abs(a), Math.Abs(b)), 1e-44f); }
    }

    public static class Random
    {
        private static readonly System.Random source = new System.Random();
        public static int Range(int min, int max) { return source.Next(min, max); }
    }

    // All scaled by timeScale but fixedDeltaTime, which keeps what is set.
    public static class Time
    {
        public static float timeScale = 1, deltaTime, time, timeSinceLevelLoad, fixedDeltaTime = 0.02f;
    }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch
    {
        public int fingerId;
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input
    {
        private static readonly HashSet<string> down = new HashSet<string>();
        internal static readonly HashSet<string> next = new HashSet<string>();
        public static Touch[] touches = new Touch[0];

        /// <summary>
        /// Keys and buttons share one set of names. A name Unity doesn't know gives false here,
        /// where Unity throws.
        /// </summary>
        public static bool GetKeyDown(string name) { return down.Contains(name); }
        public static bool GetButtonDown(string name) { return down.Contains(name); }

        // Host: the key or button is down in the next frame only.
        public static void Press(string name) { next.Add(name); }

        // Host: a finger's touch, seen from the next frame on; it stays, as Stationary, until it ends.
        public static void SetTouch(int fingerId, Vector2 position, TouchPhase phase)
        {
            touches = touches.Where(t => t.fingerId != fingerId)
                .Append(new Touch { fingerId = fingerId, position = position, phase = phase }).ToArray();
        }

        internal static void BeginFrame()
        {
            down.Clear();
            down.UnionWith(next);
            next.Clear();
        }

        internal static void EndFrame()
        {
            touches = touches.Where(t => t.phase != TouchPhase.Ended && t.phase != TouchPhase.Canceled)
                .Select(t => { t.phase = TouchPhase.Stationary; return t; }).ToArray();
        }
    }

    public enum ScaleMode { StretchToFill, ScaleAndCrop, ScaleToFit }

    public static class GUI
    {
        public static Matrix4x4 matrix;
        // What OnGUI drew in the last frame, for the host to show.
        public static readonly List<string> drawn = new List<string>();
        internal static readonly List<string> clicks = new List<string>();

        // Host: the button with this label returns true in the next frame that draws it.
        public static void Click(string label) { clicks.Add(label); }

        public static bool Button(Rect position, string text)
        {
            drawn.Add("button \"" + text + "\" " + position);
            return clicks.Remove(text);
        }

        public static void Label(Rect position, string text) { drawn.Add("label \"" + text + "\" " + position); }

        public static void DrawTexture(Rect position, Texture image)
        {
            drawn.Add("texture " + position + (matrix.angle != 0 ? " rotated " + matrix.angle.ToString("0.#") : ""));
        }

        public static void DrawTexture(Rect position, Texture image, ScaleMode scaleMode, bool alphaBlend, float imageAspect)
        {
            DrawTexture(position, image);
        }

        internal static void Reset()
        {
            drawn.Clear();
            matrix = default(Matrix4x4);
        }
    }

    public static class GUIUtility
    {
        public static void RotateAroundPivot(float angle, Vector2 pivotPoint)
        {
            // Angles add up and only the last pivot is kept, so turns about different pivots don't
            // combine as Unity's matrix product does.
            GUI.matrix = new Matrix4x4 { angle = GUI.matrix.angle + angle, pivot = pivotPoint };
        }
    }

    public static class Screen
    {
        /// <summary>
        /// Fixed and writable here; in Unity, width and height are read-only and give the real
        /// screen size.
        /// </summary>
        public static int width = 1280, height = 720, sleepTimeout;
        public static bool showCursor = true, lockCursor;
    }

    public static class SleepTimeout
    {
        public const int NeverSleep = -1;
    }

    public static class Application
    {
        public static int targetFrameRate;
        public static int loadedLevel { get; internal set; }
        public static int levelCount { get { return Engine.sceneNames.Length; } }
        public static bool isLoadingLevel { get { return Engine.pendingLevel >= 0; } }

        // Takes effect at the end of the frame: the one running, else the next.
        public static void LoadLevel(int index) { Engine.pendingLevel = index; }

        public static void LoadLevel(string name)
        {
            int index = Array.IndexOf(Engine.sceneNames, name);
            if (index < 0)
                Debug.Log("Scene '" + name + "' couldn't be loaded");
            else
                LoadLevel(index);
        }

        /// <summary>
        /// Only logs: no browser opens, and Quit below only logs too, where Unity quits.
        /// </summary>
        public static void OpenURL(string url) { Debug.Log("OpenURL " + url); }
        public static void Quit() { Debug.Log("Quit"); }
    }

    public static class PlayerPrefs
    {
        /// <summary>
        /// Ints only, kept in memory for this run. Unlike Unity, nothing is written to disk, and
        /// there are no float or string prefs.
        /// </summary>
        private static readonly Dictionary<string, int> values = new Dictionary<string, int>();
        public static int GetInt(string key) { return values.TryGetValue(key, out int v) ? v : 0; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public static class QualitySettings
    {
        /// <summary>
        /// Starts at 1 here; Unity starts at the level set in the project's quality settings.
        /// </summary>
        private static int level = 1;
        public static int GetQualityLevel() { return level; }
        public static void SetQualityLevel(int index) { level = index; }
    }

    public static class AudioListener
    {
        public static bool pause;
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    // Host side: the scene list and the frame step, which does what Unity does between the scripts' calls.
    public static class Engine
    {
        public static string[] sceneNames = new string[0];
        private static Action<int> buildScene;
        // The scene's objects, active or not.
        public static readonly List<GameObject> scene = new List<GameObject>();
        internal static readonly List<Object> toDestroy = new List<Object>();
        internal static int pendingLevel = -1;
        private static readonly List<Routine> routines = new List<Routine>();
        private static readonly Dictionary<(Type, string, int), MethodInfo> methods = new Dictionary<(Type, string, int), MethodInfo>();
        private static int frame;
        private static float fixedTime;

        internal class Routine
        {
            public MonoBehaviour owner;
            public IEnumerator steps;
            public float at;
            public int frame;
        }

        // Starts the game anew at scene first: the engine's state is reset, PlayerPrefs are not.
        public static void Boot(string[] names, Action<int> build, int first = 0)
        {
            sceneNames = names;
            buildScene = build;
            Time.timeScale = 1;
            Time.time = 0;
            Time.fixedDeltaTime = 0.02f;
            AudioListener.pause = false;
            Input.touches = new Touch[0];
            Input.next.Clear();
            GUI.clicks.Clear();
            GUI.Reset();
            Application.LoadLevel(first);
            Load();
        }

        public static void Frame(float seconds = 0.02f)
        {
            frame++;
            Time.deltaTime = seconds * Time.timeScale;
            Time.time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            Input.BeginFrame();

            List<MonoBehaviour> all = scene.SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
            foreach (MonoBehaviour b in all)
                if (!b.awoken && b.gameObject.activeSelf && !b.destroyed)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                }
            foreach (MonoBehaviour b in all)
                if (!b.started && Runs(b))
                {
                    b.started = true;
                    Call(b, "Start");
                }
            // As many fixed steps as fit in the scaled time that has passed; a step is taken as at
            // least 0.1 ms, which bounds the steps of one frame.
            float fixedStep = Math.Max(Time.fixedDeltaTime, 0.0001f);
            // Unlike Unity, Time.deltaTime and Time.time keep the frame's values inside
            // FixedUpdate, and no Time.maximumDeltaTime caps the number of steps.
            for (fixedTime += Time.deltaTime; fixedTime >= fixedStep; fixedTime -= fixedStep)
                Each(all, "FixedUpdate");
            // LateUpdate, OnEnable, OnDisable and OnDestroy are never called here, though Unity
            // calls them.
            Each(all, "Update");
            // A routine ends only when its owner is destroyed; Unity also stops it when the
            // owner's object is deactivated.
            foreach (Routine r in routines.ToList())
                if (r.owner.destroyed)
                    routines.Remove(r);
                else if (r.frame < frame && Time.time >= r.at)
                {
                    routines.Remove(r);
                    Resume(r);
                }
            GUI.Reset();
            // Called once a frame here; Unity calls OnGUI once per GUI event, several times a
            // frame.
            Each(all, "OnGUI");
            Input.EndFrame();

            // Only GameObjects are removed: a component given to Destroy stays, unlike Unity,
            // which removes it.
            foreach (GameObject g in toDestroy.OfType<GameObject>())
                Kill(g);
            toDestroy.Clear();
            if (pendingLevel >= 0)
                Load();
        }

        // Host: the two objects collide.
        public static void Collide(GameObject a, GameObject b)
        {
            Hit(a, b);
            Hit(b, a);
        }

        private static void Hit(GameObject g, GameObject other)
        {
            foreach (MonoBehaviour b in g.components.OfType<MonoBehaviour>().ToList())
                Call(b, "OnCollisionEnter", new Collision { gameObject = other });
        }

        private static bool Runs(MonoBehaviour b) { return b.enabled && b.gameObject.activeSelf && !b.destroyed; }

        private static void Each(List<MonoBehaviour> all, string name)
        {
            foreach (MonoBehaviour b in all)
                if (b.started && Runs(b))
                    Call(b, name);
        }

        // Runs the coroutine to its next yield.
        internal static void Resume(Routine r)
        {
            try
            {
                if (!r.steps.MoveNext())
                    return;
            }
            catch (Exception e)
            {
                Report(e, r.owner, "coroutine");
                return;
            }
            WaitForSeconds wait = r.steps.Current as WaitForSeconds;
            r.at = Time.time + (wait == null ? 0 : wait.seconds);
            r.frame = frame;
            routines.Add(r);
        }

        // Calls the method of that name, as Unity does by name; an exception is logged and play goes on.
        internal static bool Call(MonoBehaviour b, string name, params object[] args)
        {
            var key = (b.GetType(), name, args.Length);
            if (!methods.TryGetValue(key, out MethodInfo m))
                methods[key] = m = b.GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                    .FirstOrDefault(x => x.Name == name && x.GetParameters().Length == args.Length);
            if (m == null)
                return false;
            try
            {
                if (m.Invoke(b, args) is IEnumerator routine)
                    b.StartCoroutine(routine);
            }
            catch (Exception e)
            {
                Report(e is TargetInvocationException ? e.InnerException : e, b, name);
            }
            return true;
        }

        private static void Report(Exception e, MonoBehaviour b, string where)
        {
            Debug.Log(e.GetType().Name + " in " + b.GetType().Name + "." + where + ": " + e.Message);
        }

        private static void Load()
        {
            int index = pendingLevel;
            pendingLevel = -1;
            foreach (GameObject g in scene.ToList())
                Kill(g);
            routines.Clear();
            Application.loadedLevel = index;
            Time.timeSinceLevelLoad = 0;
            Debug.Log("scene " + index + " " + sceneNames[index] + " loaded");
            buildScene(index);
        }

        private static void Kill(GameObject g)
        {
            g.destroyed = true;
            foreach (Component c in g.components)
                c.destroyed = true;
            scene.Remove(g);
        }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }
}

namespace TMPro
{
    public class TextMeshProUGUI : UnityEngine.Behaviour
    {
        public string text;
    }
}
