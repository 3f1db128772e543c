// Stand-in for the Unity engine's object model: Object, GameObject, Component, Behaviour,
// MonoBehaviour and Transform. It is not the engine, only what the game's scripts call; the player
// loop that drives them is in Engine.cs.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }
        internal bool destroyed;

        // The engine's rule: a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aGone = ReferenceEquals(a, null) || a.destroyed;
            bool bGone = ReferenceEquals(b, null) || b.destroyed;
            return aGone || bGone ? aGone && bGone : ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => this == other as Object;
        public override int GetHashCode() => base.GetHashCode();

        public static GameObject Instantiate(GameObject original)
        {
            var copy = original.Clone(null);
            copy.name = original.name + "(Clone)";
            return copy;
        }

        /// <summary>
        /// Destroy acts at once in this stub and sends no OnDisable or OnDestroy. Unity defers
        /// destruction to the end of the current frame's update loop and sends both.
        /// </summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject go) go.Remove();
            else if (obj is Component c) c.gameObject.components.Remove(c);
            if (!ReferenceEquals(obj, null)) obj.destroyed = true;
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag { get; set; } = "Untagged";
        public bool activeSelf { get; private set; } = true;
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public bool activeInHierarchy =>
            activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        public void SetActive(bool value)
        {
            if (activeSelf == value) return;
            bool was = activeInHierarchy;
            activeSelf = value;
            if (was != activeInHierarchy) Engine.Activate(this, value);
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));

        public Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            c.gameObject = this;
            components.Add(c);
            if (c is MonoBehaviour b && activeInHierarchy && Engine.IsLive(this)) Engine.Wake(b);
            return c;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T[] GetComponents<T>() => components.OfType<T>().ToArray();

        public static GameObject FindGameObjectWithTag(string tag) => FindGameObjectsWithTag(tag).FirstOrDefault();

        /// <summary>
        /// A tag that is not defined gives an empty result in this stub, unlike Unity, which
        /// throws.
        /// </summary>
        public static GameObject[] FindGameObjectsWithTag(string tag) =>
            Engine.objects.Where(o => o.tag == tag && o.activeInHierarchy).ToArray();

        // A copy with its components and children; it wakes once the whole copy stands.
        internal GameObject Clone(Transform parent)
        {
            var copy = new GameObject(name) { tag = tag, activeSelf = false };
            copy.transform.SetParent(parent);
            copy.transform.position = transform.position;
            copy.transform.rotation = transform.rotation;
            // Each component is a memberwise copy whose fields still point at the original's
            // objects. Unity's Instantiate redirects references within the copied hierarchy to the
            // copies.
            foreach (var c in components.Where(c => !(c is Transform)))
                copy.components.Add(c.CloneFor(copy));
            foreach (Transform child in transform)
                child.gameObject.Clone(copy.transform);
            copy.SetActive(activeSelf);
            return copy;
        }

        internal void Remove()
        {
            foreach (Transform child in transform.ToList())
                Destroy(child.gameObject);
            foreach (var c in components) c.destroyed = true;
            transform.SetParent(null);
            Engine.objects.Remove(this);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public T GetComponent<T>() => gameObject.GetComponent<T>();

        internal virtual Component CloneFor(GameObject owner)
        {
            var c = (Component)MemberwiseClone();
            c.gameObject = owner;
            return c;
        }
    }

    public class Behaviour : Component
    {
        bool on = true;

        public bool enabled
        {
            get => on;
            set
            {
                if (on == value) return;
                on = value;
                if (this is MonoBehaviour b && b.awoken && gameObject.activeInHierarchy)
                    Engine.Send(b, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void StartCoroutine(IEnumerator routine) => Engine.StartCoroutine(this, routine, null);

        public void StartCoroutine(string methodName) =>
            Engine.StartCoroutine(this, (IEnumerator)Engine.Send(this, methodName), methodName);

        public void StopCoroutine(string methodName) => Engine.StopCoroutine(this, methodName);
        public void Invoke(string methodName, float time) => Engine.Invoke(this, methodName, time);
        public static void print(object message) => Debug.Log(message);

        internal override Component CloneFor(GameObject owner)
        {
            var b = (MonoBehaviour)base.CloneFor(owner);
            b.awoken = b.started = false;
            return b;
        }
    }

    public class Transform : Component, IEnumerable
    {
        readonly List<Transform> children = new List<Transform>();
        Vector3 angles;
        public Transform parent { get; private set; }
        /// <summary>
        /// Position is stored per object and does not follow the parent, unlike Unity, where a
        /// child's world position moves with its parent.
        /// </summary>
        public Vector3 position { get; set; }

        public void SetParent(Transform newParent)
        {
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
        }

        public Vector3 eulerAngles
        {
            get => angles;
            set => angles = new Vector3(Wrap(value.x), Wrap(value.y), Wrap(value.z));
        }

        public Quaternion rotation
        {
            get => Quaternion.Euler(angles.x, angles.y, angles.z);
            set => eulerAngles = value.eulerAngles;
        }

        static float Wrap(float degrees) => (degrees % 360 + 360) % 360;

        public void Rotate(float x, float y, float z) => eulerAngles = angles + new Vector3(x, y, z);
        public void Rotate(Vector3 eulers) => Rotate(eulers.x, eulers.y, eulers.z);

        // Turns the forward axis (z) towards the target, with no roll.
        public void LookAt(Transform target)
        {
            Vector3 d = target.position - position;
            float flat = (float)Math.Sqrt(d.x * d.x + d.z * d.z);
            if (flat == 0 && d.y == 0) return;
            eulerAngles = new Vector3(-Deg(Math.Atan2(d.y, flat)), Deg(Math.Atan2(d.x, d.z)), 0);
        }

        static float Deg(double radians) => (float)(radians * 180 / Math.PI);

        /// <summary>
        /// Only a direct child's name matches here, while Unity's Find also takes a path of names
        /// joined by slashes.
        /// </summary>
        public Transform Find(string n) => children.FirstOrDefault(c => c.name == n);
        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
        internal List<Transform> ToList() => children.ToList();
    }
}
