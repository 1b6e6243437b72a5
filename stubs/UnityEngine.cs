// Stand-in for the Unity engine (UnityEngine): a plain host that runs the game's scripts as Unity
// would (objects, components, lifecycle, frame loop, Invoke, coroutines, 2D contacts, scene loads),
// with no rendering. Engine is the host's handle on the frame loop; nothing in src/ calls it.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        string _name;
        internal bool destroyed;

        public virtual string name { get { return _name; } set { _name = value; } }

        public static bool operator ==(Object a, Object b)
        {
            bool aNull = (object)a == null || a.destroyed, bNull = (object)b == null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return o != null; }
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static void Destroy(Object obj) { Destroy(obj, 0); }
        /// <summary>
        /// When due, the object is cast to GameObject, so only whole GameObjects can be destroyed
        /// here, whereas Unity also destroys a single component.
        /// </summary>
        public static void Destroy(Object obj, float t)
        {
            if ((object)obj != null) Engine.destroys.Add((obj, Engine.time + t));
        }
        /// <summary>
        /// Only a GameObject is accepted, where Unity also accepts a component and keeps that
        /// component's object; a load checks each object's root, so only a kept root survives.
        /// </summary>
        public static void DontDestroyOnLoad(Object obj)
        {
            ((GameObject)obj).keep = true;
        }
        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var source = (GameObject)original;
            var map = new Dictionary<Object, Object>();
            GameObject clone = source.CloneInto(map, null);
            foreach (Object o in map.Values) (o as Component)?.Remap(map);
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            clone.activeSelf = source.activeSelf;
            Engine.Wake(clone);
            return clone;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool keep, isPrefab;
        public string tag = "Untagged";
        public bool activeSelf { get; internal set; } = true;
        public Transform transform { get; }
        public GameObject gameObject { get { return this; } }
        public bool activeInHierarchy { get { return !isPrefab && !destroyed && activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); } }

        public GameObject(string name) : this(name, false) { }
        internal GameObject(string name, bool prefab)
        {
            this.name = name;
            isPrefab = prefab;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            if (!prefab) Engine.objects.Add(this);
        }

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            activeSelf = value;
            Engine.Wake(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T { gameObject = this };
            components.Add(c);
            Engine.Wake(this);
            return c;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T t) return t;
            return default(T);
        }

        /// <summary>
        /// Only the whole name is matched, whereas Unity also accepts a path of names separated by
        /// '/'.
        /// </summary>
        public static GameObject Find(string name) { return Engine.objects.FirstOrDefault(o => o.activeInHierarchy && o.name == name); }
        /// <summary>
        /// Any tag is accepted and an unknown one gives null, unlike Unity, which throws for a tag
        /// not defined in the project.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) { return FindGameObjectsWithTag(tag).FirstOrDefault(); }
        public static GameObject[] FindGameObjectsWithTag(string tag) { return Engine.objects.Where(o => o.activeInHierarchy && o.tag == tag).ToArray(); }

        /// <summary>
        /// A message with no receiver passes silently, where Unity by default logs an error.
        /// </summary>
        public void SendMessage(string methodName, object value)
        {
            foreach (MonoBehaviour b in components.OfType<MonoBehaviour>().ToList())
            {
                MethodInfo m = Engine.FindMethod(b.GetType(), methodName);
                if (m != null) Engine.Call(m, b, m.GetParameters().Length == 1 ? new[] { value } : null);
            }
        }

        internal GameObject CloneInto(Dictionary<Object, Object> map, Transform parent)
        {
            var clone = new GameObject(parent == null ? name + "(Clone)" : name) { tag = tag, activeSelf = parent != null && activeSelf };
            map[this] = clone;
            map[transform] = clone.transform;
            clone.transform.parent = parent;
            clone.transform.localPosition = transform.localPosition;
            clone.transform.localScale = transform.localScale;
            clone.transform.rotation = transform.rotation;
            foreach (Component c in components.Where(c => c != transform))
            {
                Component copy = c.CopyFor(clone);
                map[c] = copy;
                clone.components.Add(copy);
            }
            foreach (Transform child in transform.children.ToList()) child.gameObject.CloneInto(map, clone.transform);
            return clone;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal Component CopyFor(GameObject owner)
        {
            // Every field is copied, including private and unserialised ones, and lists and arrays
            // are shared with the original, whereas Unity copies only serialised fields, each into
            // its own new value.
            var copy = (Component)MemberwiseClone();
            copy.gameObject = owner;
            copy.OnCloned();
            return copy;
        }
        // A clone's own mutable state; the engine's bookkeeping starts afresh.
        internal protected virtual void OnCloned() { }

        internal void Remap(Dictionary<Object, Object> map)
        {
            // Only fields that hold an Object directly are pointed at the clone; references inside
            // arrays or lists still lead to the original hierarchy, unlike Unity.
            for (Type t = GetType(); t != typeof(Component); t = t.BaseType)
                foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    if (f.GetValue(this) is Object o && map.TryGetValue(o, out Object clone)) f.SetValue(this, clone);
        }
    }

    public class Behaviour : Component
    {
        bool _enabled = true;
        public bool enabled
        {
            get { return _enabled; }
            set { _enabled = value; Engine.Wake(gameObject); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, isOn, started;

        internal protected override void OnCloned() { awoken = isOn = started = false; }

        public void Invoke(string methodName, float time) { Engine.invokes.Add((this, methodName, Engine.time + time)); }

        /// <summary>
        /// Nothing is returned, unlike Unity's Coroutine handle, and only destroying the owner
        /// stops the routine, whereas Unity also stops it when the object is deactivated; any
        /// yielded value other than WaitForSeconds waits one frame.
        /// </summary>
        public void StartCoroutine(IEnumerator routine) { Engine.Resume(new Engine.Routine { owner = this, body = routine }); }
    }

    public class Transform : Component
    {
        Vector3 local;
        Transform _parent;
        internal readonly List<Transform> children = new List<Transform>();
        public Vector3 localScale = Vector3.one;
        public Quaternion rotation = Quaternion.identity;

        public Vector3 localPosition { get { return local; } set { local = value; } }
        /// <summary>The parent's scale mirrors and stretches the local offset, as a negative x scale turns a character.</summary>
        public Vector3 position
        {
            // A parent's rotation is never applied, so a child's offset is only scaled, whereas
            // Unity also rotates it.
            get { return _parent == null ? local : _parent.position + Scaled(local, _parent.lossyScale, false); }
            set { local = _parent == null ? value : Scaled(value - _parent.position, _parent.lossyScale, true); }
        }
        Vector3 lossyScale { get { return _parent == null ? localScale : Scaled(localScale, _parent.lossyScale, false); } }
        static Vector3 Scaled(Vector3 v, Vector3 s, bool inverse)
        {
            return inverse ? new Vector3(v.x / s.x, v.y / s.y, v.z / s.z) : new Vector3(v.x * s.x, v.y * s.y, v.z * s.z);
        }
        public Transform parent
        {
            get { return _parent; }
            set
            {
                Vector3 world = position;
                _parent?.children.Remove(this);
                _parent = value;
                _parent?.children.Add(this);
                position = world;
            }
        }
        /// <summary>
        /// This moves along world axes, whereas Unity's Translate moves along the object's own axes
        /// by default.
        /// </summary>
        public void Translate(Vector3 translation) { position += translation; }
    }

    public class Collider : Component { public bool enabled = true; }
    public class Collider2D : Behaviour { public bool isTrigger; }
    public class CircleCollider2D : Collider2D { public float radius = 0.5f; }
    public class Collision2D { public GameObject gameObject; }

    public class Rigidbody2D : Component
    {
        public bool isKinematic;
        public Vector2 velocity;
        /// <summary>
        /// Force × 0.02 is added to the velocity whatever the body's mass, whereas Unity divides by
        /// mass; unlike Unity, gravity and drag are never applied.
        /// </summary>
        public void AddForce(Vector2 force) { velocity += force * 0.02f; }
    }

    public class AudioClip : Object
    {
        public float length;
        public static AudioClip Create(string name, int lengthSamples, int channels, int frequency, bool stream)
        {
            return new AudioClip { name = name, length = (float)lengthSamples / frequency };
        }
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;
        public bool mute;
        public AudioClip lastPlayed;
        public void PlayOneShot(AudioClip clip) { lastPlayed = clip; }
    }

    public struct Vector2
    {
        public float x, y;
        public Vector2(float x, float y) { this.x = x; this.y = y; }
        public static Vector2 zero { get { return new Vector2(0, 0); } }
        public static Vector2 right { get { return new Vector2(1, 0); } }
        public static Vector2 operator *(Vector2 a, float d) { return new Vector2(a.x * d, a.y * d); }
        public static Vector2 operator +(Vector2 a, Vector2 b) { return new Vector2(a.x + b.x, a.y + b.y); }
        public static Vector2 operator -(Vector2 a) { return new Vector2(-a.x, -a.y); }
        public static implicit operator Vector3(Vector2 v) { return new Vector3(v.x, v.y, 0); }
        public static implicit operator Vector2(Vector3 v) { return new Vector2(v.x, v.y); }
    }

    public struct Vector3
    {
        public float x, y, z;
        public Vector3(float x, float y, float z) { this.x = x; this.y = y; this.z = z; }
        public static Vector3 zero { get { return new Vector3(0, 0, 0); } }
        public static Vector3 one { get { return new Vector3(1, 1, 1); } }
        public static Vector3 operator +(Vector3 a, Vector3 b) { return new Vector3(a.x + b.x, a.y + b.y, a.z + b.z); }
        public static Vector3 operator -(Vector3 a, Vector3 b) { return new Vector3(a.x - b.x, a.y - b.y, a.z - b.z); }
        public static Vector3 operator *(Vector3 a, float d) { return new Vector3(a.x * d, a.y * d, a.z * d); }
        public float magnitude { get { return (float)Math.Sqrt(x * x + y * y + z * z); } }
        public static float Distance(Vector3 a, Vector3 b) { return (a - b).magnitude; }
        public static Vector3 MoveTowards(Vector3 current, Vector3 target, float maxDistanceDelta)
        {
            Vector3 d = target - current;
            float m = d.magnitude;
            return m <= maxDistanceDelta || m == 0 ? target : current + d * (maxDistanceDelta / m);
        }
        public override string ToString() { return string.Format(System.Globalization.CultureInfo.InvariantCulture, "({0:F2}, {1:F2}, {2:F2})", x, y, z); }
    }

    public struct Quaternion
    {
        internal Vector3 euler;
        public static Quaternion identity { get { return new Quaternion(); } }
        public static Quaternion Euler(float x, float y, float z) { return new Quaternion { euler = new Vector3(x, y, z) }; }
    }

    public struct Color
    {
        public float r, g, b, a;
        public Color(float r, float g, float b, float a) { this.r = r; this.g = g; this.b = b; this.a = a; }
    }

    public static class Mathf
    {
        public const float PI = (float)Math.PI;
        public static float Abs(float f) { return Math.Abs(f); }
        public static float Clamp(float value, float min, float max) { return Math.Clamp(value, min, max); }
        public static float Cos(float f) { return (float)Math.Cos(f); }
        public static float Tan(float f) { return (float)Math.Tan(f); }
        public static float Pow(float f, float p) { return (float)Math.Pow(f, p); }
    }

    public static class Random
    {
        static readonly System.Random rng = new System.Random();
        public static int Range(int min, int max) { return rng.Next(min, max); }
        /// <summary>
        /// Only one of 1,000,001 evenly spaced values between min and max, both included, can be
        /// returned.
        /// </summary>
        public static float Range(float min, float max) { return min + (float)(rng.Next(0, 1000001) / 1000000.0) * (max - min); }
    }

    public static class Time
    {
        public static float deltaTime { get; internal set; }
        public static float unscaledDeltaTime { get; internal set; }
        public static float timeScale = 1;
        public static float timeSinceLevelLoad { get; internal set; }
    }

    public static class Application
    {
        public static string loadedLevelName { get; internal set; } = "";
        public static string persistentDataPath = System.IO.Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.LocalApplicationData), "zed-game");
        public static void LoadLevel(string name) { Engine.pendingLevel = name; }
        public static void OpenURL(string url) { Console.WriteLine("[open] " + url); }
    }

    public static class Debug
    {
        public static void Log(object message) { Console.WriteLine(message); }
    }

    public class WaitForSeconds
    {
        internal readonly float seconds;
        public WaitForSeconds(float seconds) { this.seconds = seconds; }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute { public HeaderAttribute(string header) { } }

    /// <summary>The host's side of the engine: the world, its clock and its frame loop.</summary>
    public static class Engine
    {
        internal class Routine { public MonoBehaviour owner; public IEnumerator body; public double resumeAt; public long frame; }

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, double due)> destroys = new List<(Object, double)>();
        internal static readonly List<(MonoBehaviour owner, string method, double due)> invokes = new List<(MonoBehaviour, string, double)>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly HashSet<(CircleCollider2D, CircleCollider2D)> touching = new HashSet<(CircleCollider2D, CircleCollider2D)>();
        internal static double time;
        static long frame;
        internal static string pendingLevel;
        /// <summary>Builds the named scene; set by the host.</summary>
        public static Action<string> sceneBuilder;

        /// <summary>A GameObject outside the scene, as a prefab asset is: only its clones live.</summary>
        public static GameObject Prefab(string name) { return new GameObject(name, true); }

        /// <summary>Runs frames of 1/60 s for the given game time.</summary>
        public static void Run(float seconds)
        {
            for (int i = (int)Math.Round(seconds * 60); i > 0; i--) Step(1f / 60);
        }

        /// <summary>One frame.</summary>
        public static void Step(float seconds)
        {
            frame++;
            Time.unscaledDeltaTime = seconds;
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            Time.timeSinceLevelLoad += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours().Where(b => b.isOn && !b.started))
            {
                b.started = true;
                Call(b, "Start");
            }
            Physics();
            foreach (MonoBehaviour b in Behaviours().Where(b => b.isOn && b.started)) Call(b, "Update");
            foreach (var inv in invokes.Where(i => i.due <= time).ToList())
            {
                invokes.Remove(inv);
                if (!inv.owner.destroyed) Call(FindMethod(inv.owner.GetType(), inv.method), inv.owner, null);
            }
            foreach (Routine r in routines.Where(r => r.resumeAt <= time && r.frame < frame).ToList())
            {
                routines.Remove(r);
                Resume(r);
            }
            foreach (var d in destroys.Where(d => d.due <= time).ToList())
            {
                destroys.Remove(d);
                Kill(d.obj);
            }
            if (pendingLevel != null) LoadNow();
        }

        static void LoadNow()
        {
            string level = pendingLevel;
            pendingLevel = null;
            foreach (GameObject o in objects.Where(o => !Root(o).keep).ToList()) Kill(o);
            Application.loadedLevelName = level;
            Time.timeSinceLevelLoad = 0;
            sceneBuilder(level);
        }

        static GameObject Root(GameObject o) { return o.transform.parent == null ? o : Root(o.transform.parent.gameObject); }

        public static void Quit() { Broadcast("OnApplicationQuit"); }
        public static void Pause(bool paused) { Broadcast("OnApplicationPause", paused); }

        /// <summary>An empty world and clock, for the next test.</summary>
        public static void Reset()
        {
            foreach (GameObject o in objects.ToList()) Kill(o);
            destroys.Clear();
            invokes.Clear();
            routines.Clear();
            touching.Clear();
            time = 0;
            Time.timeScale = 1;
            Time.timeSinceLevelLoad = 0;
            pendingLevel = null;
            Application.loadedLevelName = "";
            Advertisements.Advertisement.initialized = false;
        }

        static void Broadcast(string method, params object[] args)
        {
            foreach (MonoBehaviour b in Behaviours()) Call(FindMethod(b.GetType(), method), b, args.Length == 0 ? null : args);
        }

        static List<MonoBehaviour> Behaviours() { return objects.SelectMany(o => o.components.OfType<MonoBehaviour>()).ToList(); }

        /// <summary>Brings the object's and its children's behaviours in line with their active state: Awake, OnEnable, OnDisable.</summary>
        internal static void Wake(GameObject go)
        {
            if (go.destroyed) return;
            bool active = go.activeInHierarchy;
            foreach (MonoBehaviour b in go.components.OfType<MonoBehaviour>().ToList())
            {
                if (active && !b.awoken) { b.awoken = true; Call(b, "Awake"); }
                bool on = active && b.enabled && !b.destroyed;
                if (on != b.isOn) { b.isOn = on; Call(b, on ? "OnEnable" : "OnDisable"); }
            }
            foreach (Transform child in go.transform.children.ToList()) Wake(child.gameObject);
        }

        static void Kill(Object obj)
        {
            var go = (GameObject)obj;
            if (go.destroyed) return;
            foreach (Transform child in go.transform.children.ToList()) Kill(child.gameObject);
            go.activeSelf = false;
            // Behaviours get OnDisable here, but OnDestroy is never called, unlike Unity.
            Wake(go);
            foreach (Component c in go.components) c.destroyed = true;
            go.destroyed = true;
            objects.Remove(go);
        }

        internal static void Resume(Routine r)
        {
            if (r.owner.destroyed || !r.body.MoveNext()) return;
            r.resumeAt = time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
            r.frame = frame;
            routines.Add(r);
        }

        static void Physics()
        {
            foreach (Rigidbody2D rb in objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<Rigidbody2D>()).ToList())
                rb.transform.position += (Vector3)rb.velocity * Time.deltaTime;
            var colliders = objects.Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<CircleCollider2D>()).Where(c => c.enabled).ToList();
            var now = new HashSet<(CircleCollider2D, CircleCollider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    CircleCollider2D a = colliders[i], b = colliders[j];
                    // Only circle colliders meet, with no Rigidbody2D needed, and only Enter
                    // messages are sent, whereas Unity requires a Rigidbody2D and also sends Stay
                    // and Exit messages.
                    if (a.gameObject == b.gameObject || Vector3.Distance(a.transform.position, b.transform.position) >= a.radius + b.radius) continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b))) continue;
                    if (a.isTrigger || b.isTrigger)
                    {
                        Send(a.gameObject, "OnTriggerEnter2D", b);
                        Send(b.gameObject, "OnTriggerEnter2D", a);
                    }
                    else
                    {
                        Send(a.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = b.gameObject });
                        Send(b.gameObject, "OnCollisionEnter2D", new Collision2D { gameObject = a.gameObject });
                    }
                }
            touching.Clear();
            touching.UnionWith(now);
        }

        static void Send(GameObject go, string method, object arg)
        {
            if (!go.destroyed) go.SendMessage(method, arg);
        }

        static void Call(MonoBehaviour b, string method) { Call(FindMethod(b.GetType(), method), b, null); }

        /// <summary>Calls a script's method; as in Unity, an exception is logged and the frame goes on.</summary>
        internal static void Call(MethodInfo m, MonoBehaviour b, object[] args)
        {
            try { m?.Invoke(b, args); }
            catch (TargetInvocationException e) { Console.Error.WriteLine(e.InnerException); }
        }

        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        internal static MethodInfo FindMethod(Type type, string name)
        {
            if (methods.TryGetValue((type, name), out MethodInfo found)) return found;
            MethodInfo m = null;
            for (Type t = type; m == null && t != null && t != typeof(MonoBehaviour); t = t.BaseType)
                m = t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly).FirstOrDefault(x => x.Name == name);
            return methods[(type, name)] = m;
        }
    }
}
