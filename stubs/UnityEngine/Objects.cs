// Stand-in for the Unity engine (not Unity): objects, components and transforms, with only the
// members that the scripts in src/ and the host example call.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>An object counts as false once destroyed, as in Unity.</summary>
        public static implicit operator bool(Object o) => o is not null && !o.destroyed;

        /// <summary>Destroys a game object (the scripts destroy no other kind) at the end of the frame.</summary>
        public static void Destroy(Object o) => Engine.doomed.Add((GameObject)o);

        public static void DontDestroyOnLoad(Object o) => ((GameObject)o).kept = true;
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool kept;
        public string tag = "Untagged";
        public readonly Transform transform;
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy => activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public Animation animation => GetComponent<Animation>();

        public T AddComponent<T>() where T : Component, new()
        {
            var c = new T();
            c.gameObject = this;
            components.Add(c);
            return c;
        }

        public T GetComponent<T>() where T : Component => components.OfType<T>().FirstOrDefault();

        /// <summary>Sends OnEnable or OnDisable at once to the awoken behaviours that this turns on or off.</summary>
        public void SetActive(bool value)
        {
            activeSelf = value;
            foreach (var o in Engine.Tree(this))
                foreach (var b in o.components.OfType<Behaviour>()) b.Refresh();
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public Renderer renderer => GetComponent<Renderer>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Animation animation => GetComponent<Animation>();
        public Camera camera => GetComponent<Camera>();
        public Rigidbody2D rigidbody2D => GetComponent<Rigidbody2D>();
    }

    public class Behaviour : Component
    {
        bool on = true;
        internal bool awoken, started, live;

        public bool enabled
        {
            get => on;
            set { on = value; Refresh(); }
        }

        /// <summary>Sends OnEnable or OnDisable when an awoken behaviour turns on or off.</summary>
        internal void Refresh()
        {
            bool now = awoken && on && gameObject.activeInHierarchy && !destroyed;
            if (now == live) return;
            live = now;
            Engine.Send(this, now ? "OnEnable" : "OnDisable");
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public void Invoke(string methodName, float time) => Engine.invokes.Add((this, methodName, Engine.time + time));
    }

    /// <summary>Position only: the world position is the parent's plus the local one; no rotation or scale.</summary>
    public class Transform : Component
    {
        Transform up;
        public Vector3 localPosition;
        public Vector3 eulerAngles;

        /// <summary>Setting the parent keeps the world position.</summary>
        public Transform parent
        {
            get => up;
            set { var p = position; up = value; position = p; }
        }

        public Vector3 position
        {
            get => up == null ? localPosition : up.position + localPosition;
            set => localPosition = up == null ? value : value - up.position;
        }

        public void Translate(Vector3 v) => localPosition += v;
        public void Translate(float x, float y, float z) => Translate(new Vector3(x, y, z));
    }
}
