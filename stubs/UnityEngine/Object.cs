// Stand-in for the Unity engine: a plain replacement that lets the game's scripts run; not Unity's code.
// Objects, components and the world they live in (see shared/STANDIN.md).
using System;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        internal virtual bool Dead { get { return destroyed; } }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.Dead, bNull = b is null || b.Dead;
            if (aNull || bNull) return aNull && bNull;
            return ReferenceEquals(a, b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public override bool Equals(object other) { return other is Object o ? this == o : other is null && Dead; }
        public override int GetHashCode() { return base.GetHashCode(); }

        public static GameObject Instantiate(GameObject original)
        {
            return Engine.Clone(original, original.transform.position, original.transform.rotation);
        }

        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            return Engine.Clone(original, position, rotation);
        }

        public static void Destroy(GameObject obj) { Engine.destroyQueue.Add(obj); }

        public static void DontDestroyOnLoad(GameObject target) { target.persistent = true; }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeFlag = true;
        internal bool inWorld;
        internal bool persistent;
        /// <summary>
        /// Any string is accepted as a tag here, unlike Unity, which throws when the tag is not
        /// defined in the project.
        /// </summary>
        public string tag { get; set; } = "Untagged";
        public Transform transform { get; }

        public GameObject(string name) : this(name, true) { }

        internal GameObject(string name, bool inWorld)
        {
            this.name = name;
            transform = new Transform();
            Attach(transform);
            if (inWorld) Engine.AddToWorld(this);
        }

        internal void Attach(Component c)
        {
            c.gameObject = this;
            c.id = Engine.NextId();
            components.Add(c);
            if (inWorld) Engine.components.Add(c);
        }

        public bool activeSelf { get { return activeFlag; } }

        public bool activeInHierarchy
        {
            get { return activeFlag && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        /// <summary>
        /// Only the flag changes here; Unity also runs OnEnable or OnDisable on the object's
        /// enabled scripts when its active state changes.
        /// </summary>
        public void SetActive(bool value) { activeFlag = value; }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T found) return found;
            return default(T);
        }

        public T AddComponent<T>() where T : Component { return (T)AddComponent(typeof(T)); }

        internal Component AddComponent(Type type)
        {
            var c = (Component)Activator.CreateInstance(type);
            Attach(c);
            return c;
        }

        public static GameObject Find(string name)
        {
            foreach (GameObject go in Engine.world)
                if (go.name == name && go.activeInHierarchy) return go;
            return null;
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array here, unlike Unity, which throws.
            return Engine.world.FindAll(go => go.tag == tag && go.activeInHierarchy).ToArray();
        }
    }

    public class Component : Object
    {
        internal int id;
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }
        public string tag { get { return gameObject.tag; } set { gameObject.tag = value; } }
        public override string name { get { return gameObject.name; } set { gameObject.name = value; } }
        internal override bool Dead { get { return destroyed || gameObject.destroyed; } }

        public T GetComponent<T>() { return gameObject.GetComponent<T>(); }

        internal Component Copy() { return (Component)MemberwiseClone(); }
    }

    public sealed class Transform : Component
    {
        internal Transform parent;
        internal readonly List<Transform> children = new List<Transform>();
        internal Vector3 local;
        public Quaternion rotation { get; internal set; } = Quaternion.identity;

        // A child keeps its offset from its parent, so moving the parent moves it too.
        public Vector3 position
        {
            // World position is the parent's position plus the offset, ignoring the parent's
            // rotation and scale, unlike Unity, where both change a child's position.
            get { return parent == null ? local : Vector3.Sum(parent.position, local); }
            set { local = parent == null ? value : value - parent.position; }
        }

        public int childCount { get { return children.Count; } }

        public Transform GetChild(int index) { return children[index]; }

        public void SetParent(Transform newParent)
        {
            Vector3 keep = position;
            if (parent != null) parent.children.Remove(this);
            parent = newParent;
            if (newParent != null) newParent.children.Add(this);
            position = keep;
        }
    }

    public class Behaviour : Component
    {
        public bool enabled { get; set; } = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public void Invoke(string methodName, float time) { Engine.AddInvoke(this, methodName, time); }
    }

    [AttributeUsage(AttributeTargets.Field)]
    public sealed class SerializeField : Attribute { }
}
