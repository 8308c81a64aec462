// Stand-in for the Unity engine API (UnityEngine, UnityEngine.UI, UnityEngine.SceneManagement):
// Unity can't run here. Only the members the scripts, the example and the tests call; no physics,
// rendering or audio. The host drives it through Engine: it builds scenes, steps frames, feeds keys,
// touches and contacts.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    /// <summary>
    /// The host's side: scene building, frame steps, input and contacts.
    /// </summary>
    public static class Engine {
        /// <summary>Builds scene i with new GameObjects; set by the host.</summary>
        public static Action<int> Build;
        public static int Scene = -1;
        public static bool Quit;
        public static float FrameTime = 1f / 60f;
        internal static List<GameObject> objects = new List<GameObject>();
        internal static List<Invocation> invokes = new List<Invocation>();
        internal static Dictionary<GameObject, float> timed = new Dictionary<GameObject, float>();
        static List<GameObject> doomed = new List<GameObject>();
        static int pendingScene = -1;
        static bool building;

        internal class Invocation {
            public MonoBehaviour target;
            public string method;
            public float at, every;
        }

        /// <summary>Unloads every object and builds scene index at once.</summary>
        public static void Load(int index) {
            foreach (var go in objects.Where(o => o.transform.parent == null).ToArray()) Kill(go);
            doomed.Clear();
            Scene = index;
            building = true;
            Build(index);
            building = false;
            foreach (var go in objects.Where(o => o.transform.parent == null).ToArray()) Refresh(go);
        }

        internal static void LoadAtFrameEnd(int index) { pendingScene = index; }

        /// <summary>One frame: time, due invokes and destroys, Start, Update, then destroys and a scene load.</summary>
        public static void Frame() {
            Time.deltaTime = FrameTime * Time.timeScale;
            Time.time += Time.deltaTime;
            foreach (var v in invokes.ToArray()) {
                if (v.at > Time.time || !invokes.Contains(v)) continue;
                if (v.every > 0) v.at += v.every; else invokes.Remove(v);
                Call(v.target, v.method);
            }
            foreach (var d in timed.Where(d => d.Value <= Time.time).ToArray()) {
                timed.Remove(d.Key);
                doomed.Add(d.Key);
            }
            var live = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<MonoBehaviour>()).ToArray();
            foreach (var b in live) if (b.isOn && !b.started) { b.started = true; Call(b, "Start"); }
            foreach (var b in live) if (b.isOn && b.started) Call(b, "Update");
            foreach (var go in doomed.ToArray()) Kill(go);
            doomed.Clear();
            Input.keys.Clear();
            Input.touches.Clear();
            if (pendingScene >= 0) {
                int index = pendingScene;
                pendingScene = -1;
                Load(index);
            }
        }

        public static void PressKey(KeyCode key) { Input.keys.Add(key); }

        /// <summary>A touch at a screen point (pixels from the bottom left) for the next frame.</summary>
        public static void Touch(Vector2 screenPosition, TouchPhase phase) {
            Input.touches.Add(new Touch { position = screenPosition, phase = phase });
        }

        /// <summary>Two triggers touch: OnTriggerEnter2D goes to both.</summary>
        public static void Contact(GameObject a, GameObject b) {
            Send(a, "OnTriggerEnter2D", new Collider2D { gameObject = b });
            Send(b, "OnTriggerEnter2D", new Collider2D { gameObject = a });
        }

        /// <summary>Two colliders touch: OnCollisionEnter2D goes to both.</summary>
        public static void Collide(GameObject a, GameObject b) {
            Send(a, "OnCollisionEnter2D", new Collision2D { gameObject = b });
            Send(b, "OnCollisionEnter2D", new Collision2D { gameObject = a });
        }

        internal static void Send(GameObject go, string method, object argument) {
            if (!go.activeInHierarchy) return;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToArray()) Call(b, method, argument);
        }

        /// <summary>Calls a script's method by name; an exception is logged and play goes on.</summary>
        internal static void Call(MonoBehaviour b, string method, object argument = null) {
            var m = b.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (m == null) return;
            try {
                m.Invoke(b, m.GetParameters().Length == 0 ? null : new[] { argument });
            } catch (TargetInvocationException e) {
                Console.WriteLine("Exception in " + b.GetType().Name + "." + method + ": " + e.InnerException);
            }
        }

        /// <summary>Runs Awake, OnEnable and OnDisable where an object's state has changed.</summary>
        internal static void Refresh(GameObject go) {
            if (building) return;
            bool active = go.activeInHierarchy;
            foreach (var b in go.components.OfType<MonoBehaviour>().ToArray()) {
                if (active && !b.awoken) { b.awoken = true; Call(b, "Awake"); }
                bool on = active && b.enabled;
                if (on != b.isOn) { b.isOn = on; Call(b, on ? "OnEnable" : "OnDisable"); }
            }
            foreach (var t in go.transform.children.ToArray()) Refresh(t.gameObject);
        }

        internal static void Destroy(GameObject go, float t) {
            if (t > 0) timed[go] = Time.time + t; else doomed.Add(go);
        }

        static void Kill(GameObject go) {
            if (go.destroyed) return;
            Mark(go);
            Refresh(go);
            go.transform.parent?.children.Remove(go.transform);
            objects.RemoveAll(o => o.destroyed);
            invokes.RemoveAll(v => v.target.gameObject.destroyed);
            foreach (var d in timed.Keys.Where(o => o.destroyed).ToArray()) timed.Remove(d);
        }

        static void Mark(GameObject go) {
            go.destroyed = true;
            foreach (var t in go.transform.children) Mark(t.gameObject);
        }

        /// <summary>Copies an object with its children and components; references inside the copy point into the copy.</summary>
        internal static GameObject Copy(GameObject source, Dictionary<object, object> map) {
            // The copy keeps the source's name. Unity's Instantiate names it with "(Clone)"
            // appended.
            var go = new GameObject(source.name) { tag = source.tag, activeSelf = source.activeSelf };
            map[source] = go;
            map[source.transform] = go.transform;
            go.transform.localPosition = source.transform.localPosition;
            go.transform.localScale = source.transform.localScale;
            foreach (var c in source.components) {
                var copy = c.Copy();
                copy.gameObject = go;
                go.components.Add(copy);
                map[c] = copy;
            }
            foreach (var child in source.transform.children) {
                var t = Copy(child.gameObject, map).transform;
                t.parentTransform = go.transform;
                go.transform.children.Add(t);
            }
            return go;
        }

        internal static void Remap(Component c, Dictionary<object, object> map) {
            for (var type = c.GetType(); type != typeof(Component); type = type.BaseType)
                foreach (var f in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                    var value = f.GetValue(c);
                    if (value != null && map.TryGetValue(value, out var copy)) f.SetValue(c, copy);
                }
        }
    }

    public class Object {
        public string name;

        /// <summary>
        /// Here only GameObjects can be copied and the rotation is ignored. Unity also clones
        /// components and other Objects and applies the rotation.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object {
            var map = new Dictionary<object, object>();
            var go = Engine.Copy(original as GameObject, map);
            foreach (var c in map.Values.OfType<Component>()) Engine.Remap(c, map);
            go.transform.position = position;
            Engine.Refresh(go);
            return go as T;
        }

        /// <summary>
        /// Takes only GameObjects here. Unity's Destroy can also remove a single component.
        /// </summary>
        public static void Destroy(Object obj, float t = 0f) { Engine.Destroy(obj as GameObject, t); }
    }

    public class GameObject : Object {
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }
        internal bool destroyed;
        internal List<Component> components = new List<Component>();

        public GameObject(string name) {
            this.name = name;
            transform = new Transform { gameObject = this };
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value) {
            activeSelf = value;
            Engine.Refresh(this);
        }

        public T GetComponent<T>() where T : class { return components.OfType<T>().FirstOrDefault(); }

        public T AddComponent<T>() where T : Component, new() {
            var c = new T { gameObject = this };
            components.Add(c);
            Engine.Refresh(this);
            return c;
        }

        /// <summary>
        /// Here a method that no component has is skipped silently. Unity by default logs an error
        /// that the message has no receiver.
        /// </summary>
        public void SendMessage(string methodName, object value = null) { Engine.Send(this, methodName, value); }

        public static GameObject Find(string name) { return Engine.objects.Find(o => o.name == name && o.activeInHierarchy); }

        /// <summary>
        /// A tag never defined just gives null here. Unity throws for an undefined tag.
        /// </summary>
        public static GameObject FindWithTag(string tag) { return Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy); }
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } }

        public T GetComponent<T>() where T : class { return gameObject.GetComponent<T>(); }

        internal Component Copy() {
            var c = (Component)MemberwiseClone();
            if (c is MonoBehaviour b) b.awoken = b.isOn = b.started = false;
            return c;
        }
    }

    public class Transform : Component {
        internal List<Transform> children = new List<Transform>();
        internal Transform parentTransform;
        public Vector3 localPosition;
        public Vector3 localScale = new Vector3(1f, 1f, 1f);

        public Vector3 position {
            // Adds the parents' local offsets only. Unity also applies the parents' rotation and
            // scale.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent {
            get { return parentTransform; }
            set { SetParent(value); }
        }

        /// <summary>Moves under a new parent, keeping the world position.</summary>
        public void SetParent(Transform newParent) {
            var world = position;
            parentTransform?.children.Remove(this);
            parentTransform = newParent;
            newParent?.children.Add(this);
            position = world;
            Engine.Refresh(gameObject);
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }
    }

    public class Behaviour : Component {
        bool isEnabled = true;

        public bool enabled {
            get { return isEnabled; }
            set {
                isEnabled = value;
                if (gameObject != null) Engine.Refresh(gameObject);
            }
        }
    }

    public class MonoBehaviour : Behaviour {
        internal bool awoken, isOn, started;

        public void Invoke(string methodName, float time) { InvokeRepeating(methodName, time, 0f); }

        public void InvokeRepeating(string methodName, float time, float repeatRate) {
            Engine.invokes.Add(new Engine.Invocation { target = this, method = methodName, at = Time.time + time, every = repeatRate });
        }

        public static void print(object message) { Debug.Log(message); }
    }

    public class Camera : Behaviour {
        public float orthographicSize = 5f;

        /// <summary>
        /// Takes the first active object tagged MainCamera, whether or not its Camera is enabled.
        /// Unity returns only an enabled camera.
        /// </summary>
        public static Camera main { get { return GameObject.FindWithTag("MainCamera")?.GetComponent<Camera>(); } }

        /// <summary>Orthographic: the screen spans 2 * orthographicSize in height around the camera.</summary>
        public Vector3 ScreenToWorldPoint(Vector3 p) {
            float halfHeight = orthographicSize, halfWidth = orthographicSize * Screen.width / Screen.height;
            var c = transform.position;
            // Here z comes back unchanged and the camera's own z and rotation are ignored. Unity
            // treats z as a distance in front of the camera.
            return new Vector3(c.x + (p.x / Screen.width * 2f - 1f) * halfWidth, c.y + (p.y / Screen.height * 2f - 1f) * halfHeight, p.z);
        }
    }

    public class Animator : Behaviour { }

    public class SpriteRenderer : Component {
        public int sortingOrder;
    }

    public class Rigidbody2D : Component {
        /// <summary>
        /// Only stored here, so nothing moves the body. In Unity, physics moves it by this velocity
        /// each step.
        /// </summary>
        public Vector2 velocity;
    }

    public class Collider2D : Component { }

    public class Collision2D {
        public GameObject gameObject;
        public Transform transform { get { return gameObject.transform; } }
    }

    public class AudioClip : Object { }

    public class AudioSource {
        public static void PlayClipAtPoint(AudioClip clip, Vector3 position) { Console.WriteLine("  [sound] " + clip?.name); }
    }

    public static class Debug {
        public static void Log(object message) { Console.WriteLine("  [log] " + message); }
    }

    public static class Time {
        /// <summary>
        /// Only Engine.Frame advances these, by Engine.FrameTime times timeScale per frame. Unity
        /// measures the real time between frames.
        /// </summary>
        public static float deltaTime, time, timeScale = 1f;
    }

    public static class Screen {
        /// <summary>
        /// Writable here. In Unity, Screen.width and Screen.height are read-only.
        /// </summary>
        public static int width, height;
    }

    public enum KeyCode { Escape }

    public enum TouchPhase { Began, Moved, Stationary, Ended, Canceled }

    public struct Touch {
        public Vector2 position;
        public TouchPhase phase;
    }

    public static class Input {
        internal static List<KeyCode> keys = new List<KeyCode>();
        internal static List<Touch> touches = new List<Touch>();

        public static bool GetKeyDown(KeyCode key) { return keys.Contains(key); }

        public static int touchCount { get { return touches.Count; } }

        public static Touch GetTouch(int index) { return touches[index]; }
    }

    public static class Application {
        public static void LoadLevel(int index) { Engine.LoadAtFrameEnd(index); }

        /// <summary>
        /// Only sets Engine.Quit, and play goes on. Unity closes the player.
        /// </summary>
        public static void Quit() { Engine.Quit = true; }
    }

    /// <summary>Kept in memory; a key never set reads 0.</summary>
    public static class PlayerPrefs {
        static Dictionary<string, float> values = new Dictionary<string, float>();

        public static int GetInt(string key) { return (int)GetFloat(key); }

        public static void SetInt(string key, int value) { values[key] = value; }

        public static float GetFloat(string key) { return values.TryGetValue(key, out var v) ? v : 0f; }

        public static void SetFloat(string key, float value) { values[key] = value; }

        /// <summary>
        /// Writes nothing here. Unity writes the values to disk.
        /// </summary>
        public static void Save() { }

        public static void DeleteAll() { values.Clear(); }
    }

    public static class Random {
        static System.Random generator = new System.Random();

        public static void InitState(int seed) { generator = new System.Random(seed); }

        /// <summary>max is left out.</summary>
        public static int Range(int min, int max) { return max <= min ? min : generator.Next(min, max); }

        /// <summary>Both ends count, and they may come in either order.</summary>
        public static float Range(float min, float max) { return min + generator.Next(0, 16777217) / 16777216f * (max - min); }
    }

    public static class Mathf {
        public static float Clamp(float value, float min, float max) { return value < min ? min : value > max ? max : value; }

        public static int Max(int a, int b) { return a > b ? a : b; }
    }

    public struct Vector2 {
        public float x, y;

        public Vector2(float x, float y) { this.x = x; this.y = y; }

        public static Vector2 operator -(Vector2 a, Vector2 b) { return new Vector2(a.x - b.x, a.y - b.y); }

        public static Vector2 operator /(Vector2 a, float d) { return new Vector2(a.x / d, a.y / d); }

        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0f); }

        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3 {
        public float x, y, z;

        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }

        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }

        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }

        /// <summary>
        /// t is not clamped here, so t above 1 overshoots b. Unity's Vector3.Lerp clamps t to 0
        /// through 1.
        /// </summary>
        public static Vector3 Lerp(Vector3 a, Vector3 b, float t) {
            return new Vector3(a.x + (b.x - a.x) * t, a.y + (b.y - a.y) * t, a.z + (b.z - a.z) * t);
        }

        /// <summary>
        /// Shows only x and y. Unity's Vector3 also shows z.
        /// </summary>
        public override string ToString() { return "(" + x.ToString("F2") + ", " + y.ToString("F2") + ")"; }
    }

    public struct Quaternion {
        public static Quaternion identity;
    }

    public struct Rect {
        public float x, y, width, height;

        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public class SerializeField : Attribute { }

    public interface ILocalUser {
        bool authenticated { get; }
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform {
        ILocalUser localUser { get; }
    }

    public static class Social {
        public static ISocialPlatform Active;
        public static ILocalUser localUser { get { return Active.localUser; } }
    }
}

namespace UnityEngine.UI {
    public class Text : Component {
        public string text;
    }

    public class RawImage : Component {
        public Rect uvRect;
    }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        public static void LoadScene(int sceneBuildIndex) { Engine.LoadAtFrameEnd(sceneBuildIndex); }
    }
}
