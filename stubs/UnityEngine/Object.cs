// Stand-in for the Unity engine's objects: Object, GameObject, Component, Transform, Behaviour and
// MonoBehaviour, with only the members the game's scripts and the example call. Engine.cs runs them.
using System.Collections;
using System.Collections.Generic;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        // A null or destroyed object tests false.
        public static implicit operator bool(Object o)
        {
            return o != null && !o.destroyed;
        }

        public static Object Instantiate(Object original)
        {
            // Only a GameObject can be copied here, and its children are left behind; Unity also
            // clones from a component and copies whole hierarchies. Components are copied by
            // MemberwiseClone, so their reference fields stay shared, where Unity gives the clone
            // its own copies of serialized data.
            GameObject source = (GameObject)original;
            GameObject copy = new GameObject(source.name + "(Clone)");
            copy.tag = source.tag;
            copy.layer = source.layer;
            copy.transform.localPosition = source.transform.localPosition;
            copy.transform.rotation = source.transform.rotation;
            foreach (Component c in source.components)
            {
                if (c is Transform) continue;
                Component clone = (Component)c.copy();
                clone.gameObject = copy;
                if (clone is MonoBehaviour) ((MonoBehaviour)clone).started = false;
                copy.components.Add(clone);
            }
            copy.SetActive(source.activeSelf);
            return copy;
        }

        internal object copy()
        {
            return MemberwiseClone();
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public int layer;
        public bool activeSelf = true;
        internal List<Component> components = new List<Component>();

        public GameObject() : this("New Game Object") { }

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Engine.objects.Add(this);
        }

        public Transform transform { get { return (Transform)components[0]; } }
        public AudioSource audio { get { return GetComponent<AudioSource>(); } }

        public bool activeInHierarchy
        {
            get { return activeSelf && !destroyed && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes: no OnEnable or OnDisable is called, unlike Unity.
            activeSelf = value;
        }

        public T GetComponent<T>()
        {
            foreach (Component c in components)
                if (c is T) return (T)(object)c;
            return default(T);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T c = new T();
            c.gameObject = this;
            components.Add(c);
            c.added();
            return c;
        }

        // Calls the method on every script of this object that has it, as Unity's SendMessage.
        public void SendMessage(string methodName, object value = null)
        {
            foreach (Component c in components.ToArray())
                if (c is MonoBehaviour) Engine.call((MonoBehaviour)c, methodName, value);
        }

        public static GameObject Find(string name)
        {
            return Engine.objects.Find(o => o.name == name && o.activeInHierarchy);
        }

        public static GameObject[] FindGameObjectsWithTag(string tag)
        {
            // A tag that is not defined gives an empty array here, where Unity throws.
            return Engine.objects.FindAll(o => o.tag == tag && o.activeInHierarchy).ToArray();
        }

        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Engine.objects.Find(o => o.tag == tag && o.activeInHierarchy);
        }

        public static GameObject FindWithTag(string tag)
        {
            return FindGameObjectWithTag(tag);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform { get { return gameObject.transform; } }
        public Rigidbody2D rigidbody2D { get { return gameObject.GetComponent<Rigidbody2D>(); } }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        internal virtual void added() { }
    }

    // Positions are kept local to the parent; position is the world one.
    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion rotation;
        Transform parentTransform;
        public List<Transform> children = new List<Transform>();

        public Vector3 position
        {
            // Adds the parent's position alone; Unity also applies the parent's rotation and
            // scale.
            get { return parentTransform == null ? localPosition : parentTransform.position + localPosition; }
            set { localPosition = parentTransform == null ? value : value - parentTransform.position; }
        }

        public Transform parent
        {
            get { return parentTransform; }
            set
            {
                Vector3 world = position;
                if (parentTransform != null) parentTransform.children.Remove(this);
                parentTransform = value;
                if (value != null) value.children.Add(this);
                position = world;
            }
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void StartCoroutine(IEnumerator routine)
        {
            Engine.startCoroutine(this, routine);
        }

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            Engine.invokeRepeating(this, methodName, time, repeatRate);
        }

        public static void print(object message)
        {
            System.Console.WriteLine(message);
        }
    }
}
