// Stand-in for the Unity engine, which is not to be had here: a plain scene graph, components,
// messages, frames, physics, input, resources and scenes with only the members this game calls.
// The host program drives it through Engine (frames, input, prefabs, scene builders).
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    /// <summary>
    /// Imitates, in plain C#, the parts of Unity that this game calls: objects with components and
    /// a transform tree, messages found by reflection, coroutines, a gravity step that only lands
    /// bodies on top faces, settings kept in memory, resources and scenes. Engine drives the
    /// frames, and each one runs Start, FixedUpdate, the physics step, Update and coroutines, then
    /// destroys the objects marked for it and loads any scene that was asked for. Engine.Sync calls
    /// Awake, OnEnable and OnDisable when a component is added, an object is instantiated,
    /// activated or reparented, or a behaviour is enabled. Sync does nothing while a scene is being
    /// built, so LoadScene runs it on every root once the builder returns.
    /// </summary>
    public class SerializeField : Attribute { }
    public class PropertyAttribute : Attribute { }
    public enum HideFlags { None = 0, HideAndDontSave = 61 }
    public enum SendMessageOptions { RequireReceiver, DontRequireReceiver }

    public class Coroutine
    {
        internal MonoBehaviour owner;
        internal IEnumerator routine;
        internal double wakeAt;
        internal int frame;
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    public class Object
    {
        public string name;
        public HideFlags hideFlags;
        internal bool destroyed;

        internal virtual bool Alive { get { return !destroyed; } }
        internal Object CloneRaw() { return (Object)MemberwiseClone(); }

        /// <summary>A destroyed object compares equal to null, as in Unity.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool liveA = (object)a != null && a.Alive, liveB = (object)b != null && b.Alive;
            return liveA && liveB ? ReferenceEquals(a, b) : liveA == liveB;
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other == null && !Alive; }
        public override int GetHashCode() { return base.GetHashCode(); }
        public override string ToString() { return name; }

        /// <summary>
        /// The original is cast to GameObject, so passing a component throws InvalidCastException
        /// in this stub. Unity's Instantiate would clone that component's GameObject and return the
        /// matching component of the copy.
        /// </summary>
        public static T Instantiate<T>(T original, Transform parent = null) where T : Object
        {
            var copy = Engine.Copy((GameObject)(Object)original, parent);
            Engine.Sync(copy);
            return (T)(Object)copy;
        }
        /// <summary>
        /// Only a whole GameObject can be marked for destruction here. Unity's Destroy takes any
        /// Object, such as a single component, and also takes an optional delay.
        /// </summary>
        public static void Destroy(GameObject obj) { if ((object)obj != null) Engine.doomed.Add(obj); }
        public static void DontDestroyOnLoad(Object obj) { (obj as GameObject ?? ((Component)obj).gameObject).kept = true; }
        public static T FindObjectOfType<T>() where T : Object { return FindObjectsOfType<T>().FirstOrDefault(); }
        public static T[] FindObjectsOfType<T>() where T : Object
        {
            return Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
        }
    }

    public struct Scene
    {
        public string name { get; internal set; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool asset, kept;
        internal string sceneName;
        public string tag = "Untagged";
        public int layer;

        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            sceneName = Engine.sceneName;
            transform = new Transform { gameObject = this };
            this.components.Add(transform);
            Engine.objects.Add(this);
            foreach (var type in components)
            {
                AddComponent(type);
            }
        }

        public Transform transform { get; private set; }
        public GameObject gameObject { get { return this; } }
        public bool activeSelf { get; internal set; } = true;
        public bool activeInHierarchy
        {
            get { return activeSelf && !asset && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }
        public Scene scene { get { return new Scene { name = kept ? "DontDestroyOnLoad" : sceneName }; } }

        public void SetActive(bool value)
        {
            activeSelf = value;
            Engine.Sync(this);
        }

        public bool CompareTag(string tag) { return this.tag == tag; }
        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }
        public Component AddComponent(Type type)
        {
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            Engine.Sync(this);
            return component;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return GetComponentsInChildren<T>(includeInactive).FirstOrDefault(); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false)
        {
            return Walk(includeInactive).SelectMany(g => g.components.OfType<T>()).ToArray();
        }
        public T GetComponentInParent<T>()
        {
            for (var t = transform; t != null; t = t.parent)
            {
                var found = t.gameObject.GetComponent<T>();
                if (found != null)
                {
                    return found;
                }
            }
            return default(T);
        }

        /// <summary>This object and its descendants, depth first; inactive ones only when asked.</summary>
        internal IEnumerable<GameObject> Walk(bool includeInactive)
        {
            if (!includeInactive && !activeInHierarchy)
            {
                yield break;
            }
            yield return this;
            foreach (var child in transform.children.ToList())
            {
                foreach (var g in child.gameObject.Walk(includeInactive))
                {
                    yield return g;
                }
            }
        }

        public void SendMessage(string methodName, SendMessageOptions options) { SendMessage(methodName, null, options); }
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            Engine.Deliver(new[] { this }, methodName, value, options);
        }
        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            Engine.Deliver(Walk(false).ToList(), methodName, value, options);
        }

        public static GameObject Find(string name)
        {
            var path = name.TrimStart('/').Split(new[] { '/' }, 2);
            foreach (var g in Engine.objects.Where(g => g.activeInHierarchy && g.name == path[0]).ToList())
            {
                var found = path.Length == 1 ? g.transform : g.transform.Find(path[1]);
                if (found != null && found.gameObject.activeInHierarchy && (path.Length == 1 || g.transform.parent == null))
                {
                    return found.gameObject;
                }
            }
            return null;
        }
        /// <summary>
        /// A tag that no object carries, or that was never defined, gives null in this stub. Unity
        /// throws for a tag that is not defined in the project.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.FirstOrDefault(g => g.activeInHierarchy && g.tag == tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        internal override bool Alive { get { return !destroyed && !gameObject.destroyed; } }

        public bool CompareTag(string tag) { return gameObject.CompareTag(tag); }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }
        public T GetComponentInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentInChildren<T>(includeInactive); }
        public T[] GetComponentsInChildren<T>(bool includeInactive = false) { return gameObject.GetComponentsInChildren<T>(includeInactive); }
        public T GetComponentInParent<T>() { return gameObject.GetComponentInParent<T>(); }
        public void SendMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            gameObject.SendMessage(methodName, value, options);
        }
        public void BroadcastMessage(string methodName, object value = null, SendMessageOptions options = SendMessageOptions.RequireReceiver)
        {
            gameObject.BroadcastMessage(methodName, value, options);
        }
    }

    /// <summary>World position is the parent's position plus localPosition; no rotation or scale in it.</summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localPosition;
        public Vector3 localScale = Vector3.one;
        public Transform parent { get; private set; }
        public int childCount { get { return children.Count; } }

        public Vector3 position
        {
            get { return parent == null ? localPosition : parent.position + localPosition; }
            set { localPosition = parent == null ? value : value - parent.position; }
        }

        public Transform GetChild(int index) { return children[index]; }

        /// <summary>Keeps the world position, as Unity does.</summary>
        public void SetParent(Transform newParent)
        {
            var world = position;
            Attach(newParent);
            position = world;
            Engine.Sync(gameObject);
        }

        internal void Attach(Transform newParent)
        {
            if (parent != null)
            {
                parent.children.Remove(this);
            }
            parent = newParent;
            if (newParent != null)
            {
                newParent.children.Add(this);
            }
        }

        public Transform Find(string path)
        {
            var t = this;
            foreach (var part in path.Split('/'))
            {
                t = t.children.FirstOrDefault(c => c.gameObject.name == part);
                if (t == null)
                {
                    return null;
                }
            }
            return t;
        }
    }

    public class Behaviour : Component
    {
        private bool isEnabled = true;
        internal bool awoken, started, live;

        public bool enabled
        {
            get { return isEnabled; }
            set { isEnabled = value; Engine.Sync(gameObject); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        /// <summary>
        /// The routine runs up to its first yield even when the object is inactive, and the next
        /// Step drops it. Unity refuses to start a coroutine on an inactive object and logs an
        /// error instead.
        /// </summary>
        public Coroutine StartCoroutine(IEnumerator routine) { return Engine.StartCoroutine(this, routine); }
        public void Invoke(string methodName, float time) { StartCoroutine(Engine.InvokeLater(this, methodName, time)); }
    }

    /// <summary>
    /// The host's side of the engine: scenes, prefabs, input and frames of 0.02 s. Each frame runs
    /// Start for new behaviours, FixedUpdate, the physics step, Update, coroutines, then destroys
    /// what was marked and loads a scene that was asked for.
    /// </summary>
    public static class Engine
    {
        public const float FrameTime = 0.02f;
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<GameObject> doomed = new List<GameObject>();
        internal static readonly Dictionary<string, GameObject> prefabs = new Dictionary<string, GameObject>();
        static readonly Dictionary<string, Action> scenes = new Dictionary<string, Action>();
        static readonly List<Coroutine> routines = new List<Coroutine>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static string sceneName, nextScene;
        static bool loading;
        internal static double now;
        internal static int frame;

        public static void AddScene(string name, Action build) { scenes[name] = build; }

        /// <summary>An object kept out of the scene until instantiated, found by Resources.Load under the path.</summary>
        public static GameObject Prefab(string name, string resourcesPath, params Type[] components)
        {
            var prefab = new GameObject(name) { asset = true };
            foreach (var type in components)
            {
                prefab.AddComponent(type);
            }
            if (resourcesPath != null)
            {
                prefabs[resourcesPath] = prefab;
            }
            return prefab;
        }

        public static void Hold(bool held)
        {
            Input.anyKeyDown = held && !Input.anyKey;
            Input.anyKey = held;
        }

        /// <summary>Destroys the scene's objects but those kept, builds the scene, then wakes it.</summary>
        public static void LoadScene(string name)
        {
            foreach (var g in objects.Where(g => !g.asset && !g.kept && g.transform.parent == null).ToList())
            {
                Kill(g);
            }
            sceneName = name;
            loading = true;
            scenes[name]();
            loading = false;
            foreach (var g in objects.Where(g => g.transform.parent == null).ToList())
            {
                Sync(g);
            }
        }

        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds / FrameTime); i > 0; i--)
            {
                Step();
            }
        }

        public static void Step()
        {
            frame++;
            now += FrameTime;
            RunStarts();
            ForLive("FixedUpdate");
            Physics.Step(FrameTime);
            RunStarts();
            ForLive("Update");
            foreach (var co in routines.ToList())
            {
                if (co.owner == null || !co.owner.gameObject.activeInHierarchy)
                {
                    routines.Remove(co);
                }
                else if (co.frame < frame && now >= co.wakeAt - 1e-6)
                {
                    routines.Remove(co);
                    Advance(co);
                }
            }
            Input.anyKeyDown = false;
            foreach (var o in doomed.ToList())
            {
                Kill(o);
            }
            doomed.Clear();
            if (nextScene != null)
            {
                var name = nextScene;
                nextScene = null;
                LoadScene(name);
            }
        }

        static List<MonoBehaviour> Live()
        {
            return objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.live).ToList();
        }

        static void ForLive(string message)
        {
            foreach (var b in Live())
            {
                if (b.live && b.started)
                {
                    Call(b, message);
                }
            }
        }

        static void RunStarts()
        {
            for (bool again = true; again;)
            {
                again = false;
                foreach (var b in Live().Where(b => !b.started))
                {
                    if (b.live && !b.started)
                    {
                        b.started = again = true;
                        Call(b, "Start");
                    }
                }
            }
        }

        /// <summary>Brings the behaviours under root in line with their state: Awake, OnEnable, OnDisable.</summary>
        internal static void Sync(GameObject root)
        {
            if (loading)
            {
                return;
            }
            foreach (var b in root.Walk(true).SelectMany(g => g.components.OfType<Behaviour>()).ToList())
            {
                bool active = b.gameObject.activeInHierarchy;
                if (active && !b.awoken)
                {
                    b.awoken = true;
                    Call(b, "Awake");
                    active = b.gameObject.activeInHierarchy;
                }
                bool on = active && b.enabled && !b.destroyed;
                if (on != b.live)
                {
                    b.live = on;
                    Call(b, on ? "OnEnable" : "OnDisable");
                }
            }
        }

        internal static GameObject Copy(GameObject original, Transform parent)
        {
            var copy = new GameObject(parent == null || original.transform.parent == null ? original.name + "(Clone)" : original.name)
            {
                tag = original.tag,
                layer = original.layer,
                activeSelf = original.activeSelf,
            };
            copy.transform.localPosition = original.transform.localPosition;
            copy.transform.localScale = original.transform.localScale;
            copy.transform.Attach(parent);
            foreach (var c in original.components.Where(c => !(c is Transform)))
            {
                var clone = (Component)c.CloneRaw();
                clone.gameObject = copy;
                if (clone is Behaviour b)
                {
                    b.awoken = b.started = b.live = false;
                }
                copy.components.Add(clone);
            }
            foreach (var child in original.transform.children)
            {
                Copy(child.gameObject, copy.transform);
            }
            return copy;
        }

        static void Kill(GameObject go)
        {
            if (go.destroyed)
            {
                return;
            }
            foreach (var b in go.Walk(true).SelectMany(g => g.components.OfType<Behaviour>()).ToList())
            {
                if (b.live)
                {
                    b.live = false;
                    Call(b, "OnDisable");
                }
                if (b.awoken)
                {
                    Call(b, "OnDestroy");
                }
            }
            foreach (var g in go.Walk(true).ToList())
            {
                g.destroyed = true;
                objects.Remove(g);
            }
            go.transform.Attach(null);
        }

        static MethodInfo FindMethod(Type type, string name)
        {
            if (!methods.TryGetValue((type, name), out var found))
            {
                for (var t = type; found == null && t != null; t = t.BaseType)
                {
                    found = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)
                        .FirstOrDefault(m => m.Name == name && m.GetParameters().Length <= 1);
                }
                methods[(type, name)] = found;
            }
            return found;
        }

        static bool Call(Component target, string name, object value = null)
        {
            var method = FindMethod(target.GetType(), name);
            if (method != null)
            {
                var args = method.GetParameters().Length == 0 ? null : new[] { value };
                method.Invoke(target, BindingFlags.DoNotWrapExceptions, null, args, null);
            }
            return method != null;
        }

        /// <summary>Calls the method on every behaviour of the active objects that has it.</summary>
        internal static void Deliver(ICollection<GameObject> targets, string name, object value, SendMessageOptions options)
        {
            bool received = false;
            foreach (var b in targets.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList())
            {
                received |= Call(b, name, value);
            }
            if (!received && options == SendMessageOptions.RequireReceiver && targets.Count > 0)
            {
                Debug.LogError("SendMessage " + name + " has no receiver!");
            }
        }

        internal static Coroutine StartCoroutine(MonoBehaviour owner, IEnumerator routine)
        {
            var co = new Coroutine { owner = owner, routine = routine };
            Advance(co);
            return co;
        }

        static void Advance(Coroutine co)
        {
            if (co.routine.MoveNext())
            {
                // Any yielded value other than WaitForSeconds, such as a nested IEnumerator or a
                // Coroutine, only makes the routine resume on the next frame. Unity would wait for
                // a yielded coroutine to finish.
                var wait = co.routine.Current as WaitForSeconds;
                co.wakeAt = wait == null ? 0 : now + wait.seconds;
                co.frame = frame;
                routines.Add(co);
            }
        }

        internal static IEnumerator InvokeLater(MonoBehaviour target, string name, float time)
        {
            yield return new WaitForSeconds(time);
            Call(target, name);
        }
    }

    public static class Time
    {
        /// <summary>
        /// This is always the fixed 0.02 s step. Unity gives the real duration of the last frame,
        /// and gives the fixed step only inside FixedUpdate.
        /// </summary>
        public static float deltaTime { get { return Engine.FrameTime; } }
    }

    public static class Input
    {
        public static bool anyKey { get; internal set; }
        public static bool anyKeyDown { get; internal set; }
        public static int touchCount { get; internal set; }
    }

    public static class Application
    {
        public static bool isPlaying { get { return true; } }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
        public static void LogWarning(object message) { Console.WriteLine("Warning: " + message); }
        public static void LogError(object message) { Console.WriteLine("Error: " + message); }
    }

    /// <summary>Settings kept in memory for the run of the program.</summary>
    public static class PlayerPrefs
    {
        static readonly Dictionary<string, object> values = new Dictionary<string, object>();

        public static int GetInt(string key, int defaultValue = 0) { return values.TryGetValue(key, out var v) ? (int)v : defaultValue; }
        public static void SetInt(string key, int value) { values[key] = value; }
        public static string GetString(string key, string defaultValue = "") { return values.TryGetValue(key, out var v) ? (string)v : defaultValue; }
        public static void SetString(string key, string value) { values[key] = value; }
        public static void DeleteAll() { values.Clear(); }
    }

    public class TextAsset : Object
    {
        public string text;
    }

    public static class Resources
    {
        /// <summary>A prefab the host registered under the path, else a text file under the output's Resources folder.</summary>
        public static T Load<T>(string path) where T : Object
        {
            if (Engine.prefabs.TryGetValue(path, out var prefab))
            {
                return prefab as T;
            }
            var folder = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path));
            var file = Directory.Exists(folder) ? Directory.GetFiles(folder, Path.GetFileName(path) + ".*").FirstOrDefault() : null;
            return file == null ? null : new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) } as T;
        }
    }

    public static class Physics
    {
        public static Vector3 gravity = new Vector3(0, -9.81f, 0);

        /// <summary>
        /// Moves each body under gravity; a body falling onto another collider's top face within its
        /// x extent stops there, rests while supported, and gets OnCollisionEnter.
        /// </summary>
        internal static void Step(float dt)
        {
            var colliders = Engine.objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<Collider>()).ToList();
            foreach (var body in colliders.Select(c => c.GetComponent<Rigidbody>()).Where(b => b != null).ToList())
            {
                var half = body.GetComponent<Collider>().size * 0.5f;
                var from = body.transform.position;
                if (body.velocity.y <= 0 && Over(from.x, half.x, body.support))
                {
                    body.velocity = Vector3.zero;
                    continue;
                }
                body.support = null;
                var to = from + body.velocity * dt + gravity * (dt * dt / 2);
                body.velocity += gravity * dt;
                Collider hit = null;
                float top = float.MinValue, at = 0;
                foreach (var c in colliders.Where(c => c.gameObject != body.gameObject))
                {
                    float face = c.transform.position.y + c.size.y / 2, before = from.y - half.y, after = to.y - half.y;
                    float part = before == after ? 0 : (before - face) / (before - after);
                    if (before >= face && after < face && face > top && Over(from.x + (to.x - from.x) * part, half.x, c))
                    {
                        hit = c;
                        top = face;
                        at = part;
                    }
                }
                if (hit == null)
                {
                    body.transform.position = to;
                    continue;
                }
                var point = from + (to - from) * at;
                point.y = top + half.y;
                body.transform.position = point;
                body.velocity = Vector3.zero;
                body.support = hit;
                point.y = top;
                var collision = new Collision { collider = hit, contacts = new[] { new ContactPoint { point = point } } };
                // Only the falling body receives OnCollisionEnter. Unity also sends it to the
                // object of the collider that was hit, and it also sends OnCollisionStay and
                // OnCollisionExit, which never happen here.
                body.gameObject.SendMessage("OnCollisionEnter", collision, SendMessageOptions.DontRequireReceiver);
            }
        }

        static bool Over(float x, float halfWidth, Collider c)
        {
            return c != null && c.gameObject.activeInHierarchy && Math.Abs(x - c.transform.position.x) <= c.size.x / 2 + halfWidth;
        }
    }

    public class Rigidbody : Component
    {
        public Vector3 velocity, angularVelocity;
        public float mass = 1;
        internal Collider support;
    }

    /// <summary>A box of the given size around its object's position.</summary>
    public class Collider : Component
    {
        /// <summary>
        /// Unity's Collider base class has no size; the box size belongs to BoxCollider. In this
        /// stub every collider is treated as an axis-aligned box of this size.
        /// </summary>
        public Vector3 size = Vector3.one;
    }

    public struct ContactPoint
    {
        public Vector3 point;
    }

    public class Collision
    {
        public Collider collider;
        public ContactPoint[] contacts;
        public GameObject gameObject { get { return collider.gameObject; } }
        public Transform transform { get { return collider.transform; } }
    }

    public class Material : Object
    {
        public Color color = Color.white;
    }

    public class MeshRenderer : Component
    {
        private Material own;
        private MeshRenderer owner;

        /// <summary>Each renderer gets its own copy of the material on first use, as in Unity.</summary>
        public Material material
        {
            get
            {
                if (owner != this)
                {
                    own = new Material { color = own == null ? Color.white : own.color };
                    owner = this;
                }
                return own;
            }
        }
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1;
        public bool isPlaying { get; private set; }
        /// <summary>
        /// Play only sets the flag: nothing is heard, and isPlaying stays true until Stop is
        /// called. Unity sets it back to false when a non-looping clip ends.
        /// </summary>
        public void Play() { isPlaying = true; }
        public void Stop() { isPlaying = false; }
    }

    public class Canvas : Behaviour { }

    public class Texture2D : Object
    {
        public int width, height;
        public Texture2D(int width, int height) { this.width = width; this.height = height; }
    }

    public class Sprite : Object
    {
        /// <summary>
        /// The texture, rect and pivot are ignored, so the returned sprite is empty. Unity builds
        /// the sprite from that area of the texture.
        /// </summary>
        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot) { return new Sprite(); }
    }

    public struct Rect
    {
        public float x, y, width, height;
        public Rect(float x, float y, float width, float height) { this.x = x; this.y = y; this.width = width; this.height = height; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 one { get { return new Vector2(1, 1); } }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z = 0) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 up { get { return new Vector3(0, 1, 0); } }
        public static Vector3 down { get { return new Vector3(0, -1, 0); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public static Vector3 operator /(Vector3 a, float d) { return new Vector3(a.x / d, a.y / d, a.z / d); }
        /// <summary>
        /// The comparison here is exact, component by component. Unity's Vector3 == treats vectors
        /// that differ by less than a small tolerance as equal, so results computed in different
        /// orders can match in Unity but not here.
        /// </summary>
        public static bool operator ==(Vector3 a, Vector3 b) { return a.x == b.x && a.y == b.y && a.z == b.z; }
        public static bool operator !=(Vector3 a, Vector3 b) { return !(a == b); }
        public override bool Equals(object other) { return other is Vector3 v && this == v; }
        public override int GetHashCode() { return (x, y, z).GetHashCode(); }
        public override string ToString() { return string.Format("({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a = 1) { this.r = r; this.g = g; this.b = b; this.a = a; }
        public static Color white { get { return new Color(1, 1, 1); } }
        public static Color Lerp(Color x, Color y, float t)
        {
            t = Mathf.Clamp01(t);
            return new Color(x.r + (y.r - x.r) * t, x.g + (y.g - x.g) * t, x.b + (y.b - x.b) * t, x.a + (y.a - x.a) * t);
        }
    }

    public static class Mathf
    {
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Min(float a, float b) { return Math.Min(a, b); }
        public static float Clamp01(float f) { return Math.Clamp(f, 0f, 1f); }
    }

    public static class Random
    {
        static System.Random random = new System.Random();

        public static void InitState(int seed) { random = new System.Random(seed); }
        /// <summary>An int from min up to max, max left out (min when the range is empty).</summary>
        public static int Range(int min, int max) { return max <= min ? min : random.Next(min, max); }
    }
}

namespace UnityEngine.UI
{
    public class Text : Behaviour
    {
        public string text;
    }

    public class Image : Behaviour
    {
        public Sprite sprite;
    }

    public class Button : Behaviour
    {
        /// <summary>
        /// Only the interactable flag is kept. Unity's Button also has an onClick event, which this
        /// stub lacks.
        /// </summary>
        public bool interactable = true;
    }
}

namespace UnityEngine.SceneManagement
{
    public static class SceneManager
    {
        /// <summary>The scene is loaded at the end of the frame.</summary>
        public static void LoadScene(string sceneName) { Engine.nextScene = sceneName; }
    }
}
