// Stand-in for the Unity engine, written from the scripts' calls: objects, their parts and their scripts.
using System;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine {
    public class Object {
        public string name;
        internal virtual bool Dead => false;

        // As in Unity, an object of a scene that was unloaded compares equal to null.
        static bool Alive(Object o) => !ReferenceEquals(o, null) && !o.Dead;
        public static implicit operator bool(Object o) => Alive(o);
        public static bool operator ==(Object a, Object b) => Alive(a) || Alive(b) ? ReferenceEquals(a, b) : true;
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object o) => ReferenceEquals(this, o);
        public override int GetHashCode() => System.Runtime.CompilerServices.RuntimeHelpers.GetHashCode(this);

        public static GameObject Instantiate(GameObject original) => Host.Clone(original, original.transform.position, original.transform.rotation);
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation) => Host.Clone(original, position, rotation);
        public static T FindObjectOfType<T>() where T : Component => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Component => Host.Live().SelectMany(o => o.components.OfType<T>()).ToArray();
    }

    public class GameObject : Object {
        public string tag = "Untagged";
        public int layer;
        public Transform transform;
        internal readonly List<Component> components = new List<Component>();
        internal bool active = true, destroyed;
        internal override bool Dead => destroyed;

        public GameObject(string name = "GameObject") {
            this.name = name;
            Attach(new Transform());
            Host.objects.Add(this);
        }

        public GameObject gameObject => this;
        public bool activeSelf => active;
        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value) {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy) Host.Activate(this);
            if (was && !activeInHierarchy) Host.Forget(this);
        }

        public T AddComponent<T>() where T : Component, new() => (T)Attach(new T());

        internal Component Attach(Component c) {
            c.gameObject = this;
            if (c is Transform t) {
                components.Remove(transform);
                components.Insert(0, transform = t);
            } else components.Add(c);
            return c;
        }

        internal IEnumerable<GameObject> Tree() => new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();
        public T[] GetComponentsInChildren<T>() => Tree().Where(o => o.activeInHierarchy).SelectMany(o => o.components.OfType<T>()).ToArray();
        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();
        public static GameObject[] FindGameObjectsWithTag(string tag) => Host.Live().Where(o => o.tag == tag).ToArray();
    }

    public class Component : Object {
        public GameObject gameObject { get; internal set; }
        internal bool awoken, started;
        internal override bool Dead => ReferenceEquals(gameObject, null) || gameObject.destroyed;

        public Transform transform => gameObject.transform;
        public string tag { get => gameObject.tag; set => gameObject.tag = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
    }

    public class Behaviour : Component {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour {
        /// <summary>
        /// Writes straight to the console, where Unity sends print to Debug.Log.
        /// </summary>
        public static void print(object message) => Console.WriteLine(message);
    }
}
