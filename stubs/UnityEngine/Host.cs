// Stand-in for the Unity player's part (not Unity's code): the frame loop, scene loading, object
// lifetime, coroutines, gravity and the contacts, keys and output that example/ and tests/ drive.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using UnityEngine.Advertisements;

namespace UnityEngine
{
    public static class Host
    {
        public const float FrameTime = 0.02f;
        // Where the devices print their lines.
        public static TextWriter Output = Console.Out;

        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static string key, pendingScene, activeScene;
        // Scenes loaded since the start.
        public static int loads { get; private set; }

        class Routine { public MonoBehaviour owner; public IEnumerator body; public int frame; public double at; }

        static readonly Dictionary<string, Action> builders = new Dictionary<string, Action>();
        static readonly Dictionary<(Type, string), MethodInfo> messages = new Dictionary<(Type, string), MethodInfo>();
        static readonly List<Component> toWake = new List<Component>();
        static readonly List<Routine> routines = new List<Routine>();
        static readonly List<(Object obj, double at)> toDestroy = new List<(Object, double)>();
        static bool building;
        static double time;
        static int frame;

        internal static void Print(string line) => Output.WriteLine(line);

        public static void Register(string scene, Action build) => builders[scene] = build;

        // A prefab is kept out of the scene: no messages, not found, left by scene loads.
        public static void Prefab(GameObject g) => g.prefab = true;

        public static void Press(string keyName) => key = keyName;

        public static Component[] Components(GameObject g) => g.components.ToArray();

        /// <summary>Destroys everything and forgets time, keys, saved settings and ads, as a new start of the player.</summary>
        public static void Reset()
        {
            foreach (GameObject g in objects.ToArray()) MarkDestroyed(g);
            routines.Clear();
            toDestroy.Clear();
            toWake.Clear();
            key = pendingScene = activeScene = null;
            Time.timeScale = 1;
            Time.deltaTime = FrameTime;
            time = 0;
            frame = 0;
            PlayerPrefs.Forget();
            Advertisement.Forget();
        }

        /// <summary>The active objects of the scene, each parent before its children.</summary>
        public static List<GameObject> SceneObjects()
        {
            List<GameObject> list = new List<GameObject>();
            foreach (GameObject g in objects) {
                if (g.InScene && g.transform.parent == null) Visit(g, list);
            }
            return list;
        }

        static void Visit(GameObject g, List<GameObject> list)
        {
            if (!g.activeSelf) return;
            list.Add(g);
            foreach (Transform child in g.transform.children) Visit(child.gameObject, list);
        }

        /// <summary>Destroys what the scene does not keep, then builds the named scene and wakes it.</summary>
        public static void Load(string scene)
        {
            if (!builders.ContainsKey(scene)) {
                Print("log: scene '" + scene + "' is not in the build");
                return;
            }
            foreach (GameObject g in objects.ToArray()) {
                GameObject root = g.Root();
                if (root.prefab) objects.Remove(g);
                else if (g == root && !g.kept) DestroyNow(g);
            }
            activeScene = scene;
            loads++;
            building = true;
            try {
                builders[scene]();
            }
            finally {
                building = false;
            }
            foreach (Component c in toWake.ToArray()) Wake(c);
            toWake.Clear();
        }

        public static void Frame()
        {
            frame++;
            Time.deltaTime = FrameTime * Time.timeScale;
            time += Time.deltaTime;
            foreach (MonoBehaviour b in Behaviours()) {
                if (!b.started && Live(b)) {
                    b.started = true;
                    Send(b, "Start");
                }
            }
            if (Time.timeScale > 0) {
                // FixedUpdate runs exactly once per frame with that frame's scaled deltaTime in
                // this stub, unlike Unity, which runs it zero or more times per frame on its own
                // fixed step.
                Each("FixedUpdate");
                Gravity();
            }
            Each("Update");
            foreach (Routine r in routines.ToArray()) {
                if (r.owner == null || !r.owner.gameObject.activeInHierarchy) routines.Remove(r);
                else if (frame > r.frame && time + 1e-6 >= r.at && !Step(r)) routines.Remove(r);
            }
            Each("LateUpdate");
            key = null;
            foreach (var d in toDestroy.ToArray()) {
                if (d.at < 0 || time + 1e-6 >= d.at) {
                    toDestroy.Remove(d);
                    DestroyNow(d.obj);
                }
            }
            if (pendingScene != null) {
                string scene = pendingScene;
                pendingScene = null;
                Load(scene);
            }
        }

        /// <summary>A's body lands on B: it rests there with velocity 0, and both get OnCollisionEnter2D.</summary>
        public static void Collide(GameObject a, GameObject b)
        {
            Rigidbody2D body = a.GetComponent<Rigidbody2D>();
            body.velocity = new Vector2(0, 0);
            body.restingOn = b;
            Contact(a, b, "OnCollisionEnter2D");
        }

        /// <summary>Their colliders meet: both get OnTriggerEnter2D with the other's Collider2D.</summary>
        public static void Trigger(GameObject a, GameObject b)
        {
            // Both sides get OnTriggerEnter2D without any check for a trigger collider or a
            // Rigidbody2D, unlike Unity, which sends it only when a trigger collider meets another
            // collider and at least one side has a Rigidbody2D.
            SendAll(a, "OnTriggerEnter2D", b.GetComponent<Collider2D>());
            SendAll(b, "OnTriggerEnter2D", a.GetComponent<Collider2D>());
        }

        static void Contact(GameObject a, GameObject b, string message)
        {
            SendAll(a, message, new Collision2D(b));
            SendAll(b, message, new Collision2D(a));
        }

        // A resting body leaves its support when its velocity turns upward; a free one falls.
        static void Gravity()
        {
            foreach (GameObject g in objects.ToArray()) {
                Rigidbody2D body = g.GetComponent<Rigidbody2D>();
                if (body == null || !g.InScene || !g.activeInHierarchy) continue;
                if (body.restingOn != null && body.velocity.y > 0) {
                    GameObject support = body.restingOn;
                    body.restingOn = null;
                    Contact(g, support, "OnCollisionExit2D");
                }
                if (body.restingOn == null) {
                    // Gravity here is a fixed 9.81 downward times gravityScale, and no collision
                    // is ever detected; a falling body stops only through Collide, unlike Unity's
                    // physics.
                    body.velocity.y -= 9.81f * body.gravityScale * Time.deltaTime;
                    g.transform.position += (Vector3)body.velocity * Time.deltaTime;
                }
            }
        }

        static bool Live(Component c) => c.awake && !c.destroyed && c.owner.InScene && c.owner.activeInHierarchy;

        static List<MonoBehaviour> Behaviours()
        {
            List<MonoBehaviour> list = new List<MonoBehaviour>();
            foreach (GameObject g in objects.ToArray()) {
                foreach (Component c in g.components) {
                    if (c is MonoBehaviour b) list.Add(b);
                }
            }
            return list;
        }

        static void Each(string message)
        {
            foreach (MonoBehaviour b in Behaviours()) {
                if (b.started && Live(b)) Send(b, message);
            }
        }

        static void SendAll(GameObject g, string message, object arg)
        {
            foreach (Component c in g.components.ToArray()) {
                if (c is MonoBehaviour && Live(c)) Send(c, message, arg);
            }
        }

        // Unity calls these methods by name, private ones too; an exception is logged, as Unity does.
        static void Send(Component c, string message, params object[] args)
        {
            if (!messages.TryGetValue((c.GetType(), message), out MethodInfo m)) {
                m = c.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
                messages[(c.GetType(), message)] = m;
            }
            if (m == null) return;
            try {
                m.Invoke(c, BindingFlags.DoNotWrapExceptions, null, m.GetParameters().Length == 0 ? null : args, null);
            }
            catch (Exception e) {
                Report(e);
            }
        }

        public static void Report(Exception e) => Print("exception: " + e.GetType().Name + ": " + e.Message);

        internal static void Wake(Component c)
        {
            if (building) {
                toWake.Add(c);
            }
            else if (!c.awake && c.owner.InScene && c.owner.activeInHierarchy) {
                c.awake = true;
                if (c is MonoBehaviour) Send(c, "Awake");
            }
        }

        internal static void WakeTree(GameObject g)
        {
            foreach (Component c in g.components.ToArray()) Wake(c);
            foreach (Transform child in g.transform.children.ToArray()) WakeTree(child.gameObject);
        }

        internal static void Disable(GameObject g)
        {
            foreach (Component c in g.components.ToArray()) {
                if (c is MonoBehaviour && c.awake) Send(c, "OnDisable");
            }
            foreach (Transform child in g.transform.children.ToArray()) {
                if (child.gameObject.activeSelf) Disable(child.gameObject);
            }
        }

        internal static void StartCoroutine(MonoBehaviour owner, IEnumerator body)
        {
            Routine r = new Routine { owner = owner, body = body };
            if (Step(r)) routines.Add(r);
        }

        // Runs to the next yield: null waits a frame, WaitForSeconds that much scaled time.
        static bool Step(Routine r)
        {
            try {
                if (!r.body.MoveNext()) return false;
            }
            catch (Exception e) {
                Report(e);
                return false;
            }
            r.frame = frame;
            r.at = time + (r.body.Current is WaitForSeconds w ? w.seconds : 0);
            return true;
        }

        internal static GameObject GameObjectOf(Object o) => o as GameObject ?? ((Component)o).gameObject;

        internal static void Destroy(Object obj, float t)
        {
            if (obj != null) toDestroy.Add((obj, t < 0 ? -1 : time + t));
        }

        static void DestroyNow(Object obj)
        {
            if (obj == null) return;
            if (obj is Component c) {
                // Only OnDisable is sent; Unity also calls OnDestroy on a destroyed script, which
                // this stub never does.
                if (c is MonoBehaviour && c.awake && c.owner.activeInHierarchy) Send(c, "OnDisable");
                c.destroyed = true;
                c.owner.components.Remove(c);
                return;
            }
            GameObject g = (GameObject)obj;
            if (g.activeInHierarchy) Disable(g);
            g.transform.parent?.children.Remove(g.transform);
            MarkDestroyed(g);
        }

        static void MarkDestroyed(GameObject g)
        {
            g.destroyed = true;
            foreach (Component c in g.components) c.destroyed = true;
            objects.Remove(g);
            foreach (Transform child in g.transform.children) MarkDestroyed(child.gameObject);
        }

        /// <summary>Copies the object, its children and components; references inside point at the copy's own parts.</summary>
        internal static Object Clone(Object original, Vector3? position = null)
        {
            GameObject source = GameObjectOf(original);
            Dictionary<Object, Object> map = new Dictionary<Object, Object>();
            // The copy goes under the original's parent, unlike Unity's Instantiate without a
            // parent argument, which leaves the new object at the root.
            GameObject copy = CloneTree(source, source.transform.parent, map);
            copy.name = source.name + "(Clone)";
            copy.transform.position = position ?? copy.transform.position;
            foreach (Object part in map.Values) {
                if (!(part is Component c)) continue;
                for (Type t = c.GetType(); t != typeof(Component); t = t.BaseType) {
                    foreach (FieldInfo f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly)) {
                        if (f.GetValue(c) is Object v && map.TryGetValue(v, out Object own)) f.SetValue(c, own);
                    }
                }
            }
            WakeTree(copy);
            return original is GameObject ? copy : map[original];
        }

        static GameObject CloneTree(GameObject source, Transform parent, Dictionary<Object, Object> map)
        {
            GameObject g = new GameObject(source.name) { tag = source.tag, layer = source.layer };
            g.SetActive(source.activeSelf);
            g.transform.SetParent(parent);
            g.transform.localPosition = source.transform.localPosition;
            g.transform.localScale = source.transform.localScale;
            g.transform.eulerAngles = source.transform.eulerAngles;
            map[source] = g;
            map[source.transform] = g.transform;
            foreach (Component c in source.components) {
                if (c is Transform) continue;
                Component k = (Component)c.Copy();
                k.owner = g;
                k.awake = k.started = false;
                if (k is Rigidbody2D body) body.restingOn = null;
                g.components.Add(k);
                map[c] = k;
            }
            foreach (Transform child in source.transform.children.ToArray()) CloneTree(child.gameObject, g.transform, map);
            return g;
        }
    }
}
