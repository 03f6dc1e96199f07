// Stand-in for the Unity engine, written from the scripts' calls: what Unity does as the host of the scripts
// (scenes, the life of scripts, frames, input, saving, physics, visibility). Host holds the few calls that only
// the host's part makes: register a scene, make a prefab, press a button, run a frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine {
    public static class Host {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> methods = new Dictionary<(Type, string), MethodInfo>();
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();
        static string pending;
        static bool building;

        // The name of the scene loaded last.
        public static string scene { get; private set; }

        public static void Register(string name, Action build) => builders[name] = build;

        // Takes an object of the scene being built out of it: it has no life of its own, only its clones live.
        public static GameObject Prefab(GameObject original) {
            foreach (var o in original.Tree()) objects.Remove(o);
            return original;
        }

        public static void Press(string button) { Input.held.Add(button); Input.down.Add(button); }
        public static void Release(string button) { Input.held.Remove(button); Input.up.Add(button); }

        // Runs one frame of the given length.
        public static void Frame(float seconds) {
            Time.deltaTime = seconds * Time.timeScale;
            if (pending != null) Build();
            var live = objects.ToArray();
            Start(live);
            foreach (var b in Scripts(live))
                if (b.started) Send(b, "Update");
            // What the frame activated starts before its first contact or sight.
            Start(objects.ToArray());
            Physics();
            Visibility();
            Input.down.Clear();
            Input.up.Clear();
        }

        static void Start(GameObject[] live) {
            foreach (var b in Scripts(live))
                if (!b.started) { b.started = true; Send(b, "Start"); }
        }

        static IEnumerable<MonoBehaviour> Scripts(GameObject[] live) =>
            live.SelectMany(o => o.components.ToArray().OfType<MonoBehaviour>().Where(b => o.activeInHierarchy && b.enabled));

        internal static IEnumerable<GameObject> Live() => objects.Where(o => o.activeInHierarchy);

        internal static void Load(string name) => pending = name;

        static void Build() {
            foreach (var o in objects) o.destroyed = true;
            objects.Clear();
            touching.Clear();
            Physics2D.ignored.Clear();
            scene = pending;
            pending = null;
            building = true;
            if (builders.TryGetValue(scene, out var build)) build();
            building = false;
            foreach (var o in objects.ToArray())
                if (o.activeInHierarchy && !o.transform.awoken) Wake(o);
        }

        internal static void Activate(GameObject o) {
            if (building) return;
            Wake(o);
            foreach (var c in o.transform.children.ToArray())
                if (c.gameObject.activeInHierarchy) Activate(c.gameObject);
        }

        static void Wake(GameObject o) {
            foreach (var c in o.components.ToArray()) {
                if (!c.awoken && o.activeInHierarchy) { c.awoken = true; Send(c, "Awake"); }
                if (o.activeInHierarchy && c is Behaviour b && b.enabled) Send(c, "OnEnable");
            }
        }

        // A deactivated object forgets that it was seen, and the collisions it was told to ignore.
        internal static void Forget(GameObject o) {
            var parts = o.Tree().SelectMany(x => x.components).ToHashSet();
            foreach (var r in parts.OfType<Renderer>()) r.seen = false;
            Physics2D.ignored.RemoveWhere(pair => parts.Contains(pair.Item1) || parts.Contains(pair.Item2));
        }

        // Instantiate: each component a new instance with the original's public fields; references into the
        // original's hierarchy point into the clone.
        internal static GameObject Clone(GameObject original, Vector3 position, Quaternion rotation) {
            // Only public instance fields are copied, whereas Unity's Instantiate also copies
            // private fields marked SerializeField.
            var map = new Dictionary<Object, Object>();
            var clone = Copy(original, null, map);
            foreach (var (from, to) in map)
                if (from is Component)
                    foreach (var f in from.GetType().GetFields(BindingFlags.Public | BindingFlags.Instance))
                        f.SetValue(to, Remap(f.GetValue(from), map));
            clone.transform.position = position;
            clone.transform.rotation = rotation;
            if (clone.activeInHierarchy) Activate(clone);
            return clone;
        }

        static GameObject Copy(GameObject original, Transform parent, Dictionary<Object, Object> map) {
            var o = new GameObject(original.name) { tag = original.tag, layer = original.layer, active = original.active };
            map[original] = o;
            foreach (var c in original.components)
                map[c] = o.Attach((Component)Activator.CreateInstance(c.GetType(), true));
            o.transform.parent = parent;
            o.transform.angle = original.transform.angle;
            foreach (var child in original.transform.children) Copy(child.gameObject, o.transform, map);
            return o;
        }

        static object Remap(object value, Dictionary<Object, Object> map) {
            if (value is Object o && map.TryGetValue(o, out var mapped)) return mapped;
            if (value is Array a) {
                var copy = (Array)a.Clone();
                for (int i = 0; i < a.Length; i++) copy.SetValue(Remap(a.GetValue(i), map), i);
                return copy;
            }
            return value;
        }

        // Calls a script's message by name, private ones too; as in Unity, an exception is logged and the frame goes on.
        internal static void Send(Component c, string message, object argument = null) {
            var key = (c.GetType(), message);
            if (!methods.TryGetValue(key, out var m))
                methods[key] = m = c is MonoBehaviour ? key.Item1.GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic) : null;
            if (m == null) return;
            try {
                m.Invoke(c, m.GetParameters().Length == 0 ? null : new[] { argument });
            } catch (TargetInvocationException e) {
                var error = e.InnerException;
                Console.Error.WriteLine($"{key.Item1.Name}.{message}: {error.GetType().Name}: {error.Message} {error.StackTrace?.Split('\n')[0].Trim()}");
            }
        }

        static void SendAll(GameObject o, string message, object argument = null) {
            foreach (var c in o.components.ToArray()) Send(c, message, argument);
        }

        static void Physics() {
            float dt = Time.deltaTime;
            var live = Live().ToArray();
            foreach (var body in live.Select(o => o.GetComponent<Rigidbody2D>()).Where(b => b != null)) {
                body.velocity.y -= 9.81f * body.gravityScale * dt;
                body.transform.position += (Vector3)(body.velocity * dt);
            }
            var colliders = live.SelectMany(o => o.components.OfType<Collider2D>()).Where(c => c.enabled).ToArray();
            // A falling body stops on top of a solid collider that has no body.
            foreach (var a in colliders) {
                var body = a.GetComponent<Rigidbody2D>();
                if (body == null || a.isTrigger || body.velocity.y > 0) continue;
                foreach (var g in colliders) {
                    Bounds ab = a.bounds, gb = g.bounds;
                    if (g.isTrigger || g.GetComponent<Rigidbody2D>() != null || Physics2D.ignored.Contains((a, g))
                        || !ab.Overlaps(gb) || ab.min.y < gb.min.y) continue;
                    body.transform.position += new Vector3(0, gb.max.y - ab.min.y);
                    body.velocity.y = 0;
                }
            }
            // No OnTriggerExit2D, OnCollisionStay2D or OnCollisionExit2D is ever sent here; in
            // Unity, pairs that part or keep touching get them.
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Length; i++)
                for (int j = i + 1; j < colliders.Length; j++) {
                    Collider2D a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || !a.gameObject.activeInHierarchy || !b.gameObject.activeInHierarchy || !a.enabled || !b.enabled
                        || a.GetComponent<Rigidbody2D>() == null && b.GetComponent<Rigidbody2D>() == null || !a.bounds.Overlaps(b.bounds)) continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    if (!trigger && Physics2D.ignored.Contains((a, b))) continue;
                    now.Add((a, b));
                    bool begins = !touching.Contains((a, b));
                    if (trigger) {
                        if (begins) { SendAll(a.gameObject, "OnTriggerEnter2D", b); SendAll(b.gameObject, "OnTriggerEnter2D", a); }
                        SendAll(a.gameObject, "OnTriggerStay2D", b);
                        SendAll(b.gameObject, "OnTriggerStay2D", a);
                    } else if (begins) {
                        SendAll(a.gameObject, "OnCollisionEnter2D", new Collision2D(b, a));
                        SendAll(b.gameObject, "OnCollisionEnter2D", new Collision2D(a, b));
                    }
                }
            touching = now;
        }

        // The camera sees the box of +/- orthographicSize x aspect by +/- orthographicSize around it.
        static void Visibility() {
            // Only the one camera returned by FindObjectOfType decides visibility, whereas Unity
            // counts a renderer as visible to any camera.
            var cam = Object.FindObjectOfType<Camera>();
            if (cam == null) return;
            var view = new Bounds(cam.transform.position, new Vector3(2 * cam.orthographicSize * cam.aspect, 2 * cam.orthographicSize));
            foreach (var r in Live().Select(o => o.GetComponent<Renderer>()).Where(r => r != null).ToArray()) {
                if (!r.enabled || !r.gameObject.activeInHierarchy) continue;
                bool inView = r.bounds.Overlaps(view);
                if (inView == r.seen) continue;
                r.seen = inView;
                SendAll(r.gameObject, inView ? "OnBecameVisible" : "OnBecameInvisible");
            }
        }
    }

    public static class Time {
        public static float deltaTime;
        public static float timeScale = 1;
    }

    public static class Input {
        internal static readonly HashSet<string> held = new HashSet<string>(), down = new HashSet<string>(), up = new HashSet<string>();
        /// <summary>
        /// Returns only 0 or 1; Unity's GetAxisRaw also gives -1 for negative input.
        /// </summary>
        public static float GetAxisRaw(string axisName) => held.Contains(axisName) ? 1 : 0;
        public static bool GetButtonDown(string buttonName) => down.Contains(buttonName);
        public static bool GetButtonUp(string buttonName) => up.Contains(buttonName);
        public static bool anyKeyDown => down.Count > 0;
        public static bool GetMouseButtonDown(int button) => down.Contains("mouse " + button);
        public static bool GetMouseButtonUp(int button) => up.Contains("mouse " + button);
    }

    // Kept in memory for the process.
    public static class PlayerPrefs {
        static readonly Dictionary<string, object> prefs = new Dictionary<string, object>();
        public static int GetInt(string key) => prefs.TryGetValue(key, out var v) && v is int i ? i : 0;
        public static void SetInt(string key, int value) => prefs[key] = value;
        public static string GetString(string key) => prefs.TryGetValue(key, out var v) && v is string s ? s : "";
        public static void SetString(string key, string value) => prefs[key] = value;
    }

    public static class Application {
        public static void LoadLevelAsync(string name) => Host.Load(name);
    }
}

namespace UnityEngine.SceneManagement {
    public static class SceneManager {
        public static void LoadScene(string sceneName) => Host.Load(sceneName);
        /// <summary>
        /// Unity's LoadSceneAsync returns an AsyncOperation; here it returns nothing, and the scene
        /// is built at the start of the next Host.Frame.
        /// </summary>
        public static void LoadSceneAsync(string sceneName) => Host.Load(sceneName);
    }
}
