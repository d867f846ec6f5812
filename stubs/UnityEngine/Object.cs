// Stand-in for the Unity engine (not Unity's code): Object, GameObject, Component, MonoBehaviour and
// Transform, with only the members the game's scripts call and what the host needs to run them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        internal bool destroyed;

        public virtual string name { get => objectName; set => objectName = value; }

        static bool Alive(Object o) => !(o is null) && !o.destroyed;

        // A destroyed Object equals null, as in Unity.
        public static bool operator ==(Object a, Object b) => Alive(a) && Alive(b) ? ReferenceEquals(a, b) : !Alive(a) && !Alive(b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => other is Object o ? this == o : other == null && !Alive(this);
        public override int GetHashCode() => base.GetHashCode();

        internal Object Copy() => (Object)MemberwiseClone();

        public static T Instantiate<T>(T original) where T : Object => (T)Host.Clone(original);

        /// <summary>
        /// The rotation argument is ignored in this stub, while Unity applies it to the clone.
        /// </summary>
        public static T Instantiate<T>(T original, Vector3 position, Quaternion rotation) where T : Object => (T)Host.Clone(original, position);

        public static void Destroy(Object obj) => Host.Destroy(obj, -1);
        public static void Destroy(Object obj, float t) => Host.Destroy(obj, t);
        public static void DontDestroyOnLoad(Object target) => Host.GameObjectOf(target).Root().kept = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool prefab, kept;
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }
        public GameObject gameObject => this;

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { owner = this };
            components.Add(transform);
            Host.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        internal GameObject Root() => transform.parent == null ? this : transform.parent.gameObject.Root();

        internal bool InScene => !destroyed && !Root().prefab;

        public T GetComponent<T>()
        {
            foreach (Component c in components) {
                if (c is T t) return t;
            }
            return default;
        }

        // Host's part: the editor adds components to a scene's objects.
        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T { owner = this };
            components.Add(c);
            Host.Wake(c);
            return c;
        }

        public void SetActive(bool value)
        {
            if (value == activeSelf) return;
            if (!value && activeInHierarchy) Host.Disable(this);
            activeSelf = value;
            if (value && activeInHierarchy) Host.WakeTree(this);
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject g in Host.objects) {
                if (g.InScene && g.activeInHierarchy && g.name == name) return g;
            }
            return null;
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        internal bool awake, started;

        public GameObject gameObject => owner;
        public Transform transform => owner.transform;
        public string tag => owner.tag;
        public override string name { get => owner.name; set => owner.name = value; }
        public T GetComponent<T>() => owner.GetComponent<T>();
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine) => Host.StartCoroutine(this, routine);
        public static void print(object message) => Debug.Log(message);
    }

    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 localPosition;
        public Vector3 eulerAngles;
        public Transform parent { get; private set; }
        public Vector3 localScale { get; set; } = new Vector3(1, 1, 1);

        public Vector3 position {
            // World position is the parent's position plus the local offset; the parent's scale
            // and rotation are ignored here, while Unity applies both.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        // Keeps the world position, as Unity's SetParent does by default.
        public void SetParent(Transform newParent)
        {
            Vector3 world = position;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = world;
        }

        /// <summary>
        /// Adds the angles straight to eulerAngles, while Unity composes a rotation about the local
        /// axes, so the two give different angles once more than one axis turns.
        /// </summary>
        public void Rotate(Vector3 eulers) => eulerAngles += eulers;
    }
}
