// Stand-in for the Unity engine: Object, GameObject, Component, Behaviour and MonoBehaviour.
// Objects live in Host's lists; Host sends the scripts their messages and runs the frames.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        string objectName;

        public virtual string name { get { return objectName; } set { objectName = value; } }

        // As in Unity, a destroyed object compares equal to null.
        public static bool operator ==(Object a, Object b)
        {
            return Alive(a) ? ReferenceEquals(a, b) : !Alive(b);
        }

        public static bool operator !=(Object a, Object b) { return !(a == b); }
        public static implicit operator bool(Object o) { return Alive(o); }
        /// <summary>
        /// Comparison goes by reference alone, so a destroyed object's Equals(null) is false here,
        /// whereas Unity's Equals applies the same destroyed-equals-null rule as ==.
        /// </summary>
        public override bool Equals(object other) { return ReferenceEquals(this, other); }
        public override int GetHashCode() { return base.GetHashCode(); }
        static bool Alive(Object o) { return !(o is null) && !o.destroyed; }

        internal Object CloneRaw() { return (Object)MemberwiseClone(); }

        public static void Destroy(Object obj, float t = 0f) { Host.Destroy(obj, t); }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject go = target as GameObject ?? ((Component)target).gameObject;
            go.transform.root.gameObject.kept = true;
        }

        /// <summary>
        /// Only a GameObject can be cloned: a component passed in fails the cast with
        /// InvalidCastException, whereas Unity clones the component's whole object and returns the
        /// matching component of the copy.
        /// </summary>
        public static Object Instantiate(Object original) { return Host.Clone((GameObject)original); }
        public static T Instantiate<T>(T original) where T : Object { return (T)Instantiate((Object)original); }

        /// <summary>The components of type T on active objects of the scene.</summary>
        public static T[] FindObjectsOfType<T>() where T : Component { return Host.Live<T>().ToArray(); }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        internal bool activeState = true, prefab, kept;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; }

        public GameObject(string name = "New Game Object")
        {
            this.name = name;
            transform = new Transform();
            transform.owner = this;
            components.Add(transform);
            Host.objects.Add(this);
        }

        internal bool InScene { get { return !transform.root.gameObject.prefab; } }
        public bool activeSelf { get { return activeState; } }
        public bool activeInHierarchy
        {
            get { return activeState && (transform.parent is null || transform.parent.gameObject.activeInHierarchy); }
        }
        public bool active { get { return activeState; } set { SetActive(value); } }

        public void SetActive(bool value)
        {
            if (activeState == value) return;
            bool was = activeInHierarchy;
            activeState = value;
            if (was != activeInHierarchy && InScene) Host.ActivationChanged(this, !was);
        }

        public T AddComponent<T>() where T : Component
        {
            T c = (T)Activator.CreateInstance(typeof(T), true);
            c.owner = this;
            components.Add(c);
            MonoBehaviour b = c as MonoBehaviour;
            if (b is null) return c;
            Host.behaviours.Add(b);
            if (!Host.building && InScene && activeInHierarchy) Host.Wake(b);
            return c;
        }

        public T GetComponent<T>() { return components.OfType<T>().FirstOrDefault(); }
        public T[] GetComponents<T>() { return components.OfType<T>().ToArray(); }
        public T GetComponentInChildren<T>() { return GetComponentsInChildren<T>().FirstOrDefault(); }

        public T[] GetComponentsInChildren<T>()
        {
            List<T> found = new List<T>();
            Collect(this, found);
            return found.ToArray();
        }

        static void Collect<T>(GameObject go, List<T> found)
        {
            if (!go.activeInHierarchy) return;
            found.AddRange(go.components.OfType<T>());
            for (int i = 0; i < go.transform.childCount; i++) Collect(go.transform.GetChild(i).gameObject, found);
        }

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; !(t is null); t = t.parent)
            {
                T c = t.gameObject.GetComponent<T>();
                if (c != null) return c;
            }
            return default(T);
        }

        /// <summary>
        /// Any string is compared as it is, while Unity logs an error when the tag is not defined
        /// in the project.
        /// </summary>
        public bool CompareTag(string tag) { return this.tag == tag; }

        /// <summary>
        /// A tag that is not defined gives null here, unlike Unity, which throws a UnityException.
        /// </summary>
        public static GameObject FindGameObjectWithTag(string tag)
        {
            return Host.objects.FirstOrDefault(g => !g.destroyed && g.tag == tag && g.InScene && g.activeInHierarchy);
        }
    }

    public class Component : Object
    {
        internal GameObject owner;
        public GameObject gameObject { get { return owner; } }
        public Transform transform { get { return owner.transform; } }
        public override string name { get { return owner.name; } set { owner.name = value; } }
        public string tag { get { return owner.tag; } set { owner.tag = value; } }
        public T GetComponent<T>() { return owner.GetComponent<T>(); }
        public T[] GetComponents<T>() { return owner.GetComponents<T>(); }
        public T GetComponentInChildren<T>() { return owner.GetComponentInChildren<T>(); }
        public T[] GetComponentsInChildren<T>() { return owner.GetComponentsInChildren<T>(); }
        public T GetComponentInParent<T>() { return owner.GetComponentInParent<T>(); }
        public bool CompareTag(string tag) { return owner.CompareTag(tag); }
    }

    public class Behaviour : Component
    {
        bool enabledState = true;

        public bool enabled
        {
            get { return enabledState; }
            set
            {
                if (enabledState == value) return;
                enabledState = value;
                MonoBehaviour b = this as MonoBehaviour;
                if (!(b is null) && b.awoken && owner.InScene && owner.activeInHierarchy)
                    Host.Call(b, value ? "OnEnable" : "OnDisable");
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        public Coroutine StartCoroutine(IEnumerator routine)
        {
            if (!gameObject.activeInHierarchy)
            {
                // Unity reports this with Debug.LogError, while here it is a plain console line.
                Debug.Log("Coroutine couldn't be started because the game object '" + name + "' is inactive!");
                return null;
            }
            Coroutine c = new Coroutine { owner = this, routine = routine };
            Host.coroutines.Add(c);
            Host.Advance(c);
            return c;
        }

        public void StopAllCoroutines()
        {
            foreach (Coroutine c in Host.coroutines.Where(c => c.owner == (object)this).ToList())
            {
                c.stopped = true;
                Host.coroutines.Remove(c);
            }
        }

        public void Invoke(string methodName, float time)
        {
            Host.invokes.Add(new Host.Timer { owner = this, method = methodName, due = Host.time + time });
        }
    }
}
