// Stand-in for the Unity engine's object model (Object, GameObject, Component, Behaviour,
// MonoBehaviour): only what the game's scripts call. Host runs their messages as a scene would.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public string name;
        internal bool destroyed;

        /// <summary>Removes a GameObject with its children, or one component, at once.</summary>
        public static void Destroy(Object obj)
        {
            // Unity only marks the object and removes it after the current frame's update loop;
            // this stub removes it at once.
            if (obj is GameObject gameObject)
            {
                gameObject.DestroyTree();
            }
            else if (obj is Component component)
            {
                component.destroyed = true;
                component.gameObject.components.Remove(component);
            }
        }

        public static Object FindObjectOfType(Type type)
        {
            return GameObject.scene.Where(o => o.activeInHierarchy).SelectMany(o => o.components).FirstOrDefault(type.IsInstanceOfType);
        }

        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj.destroyed;
        }
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> scene = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public Transform transform { get; }

        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            scene.Add(this);
        }

        public bool activeSelf => active;

        internal bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);

        /// <summary>Activating runs Awake once and OnEnable for the object and its active children;
        /// deactivating stops their coroutines.</summary>
        public void SetActive(bool value)
        {
            bool was = activeInHierarchy;
            active = value;
            if (!was && activeInHierarchy)
            {
                Activated();
            }
            else if (was && !activeInHierarchy)
            {
                // When an object becomes inactive, Unity also calls OnDisable on each enabled
                // script; this stub does not and only drops coroutines.
                foreach (MonoBehaviour behaviour in Tree().SelectMany(o => o.components).OfType<MonoBehaviour>())
                {
                    behaviour.routines.Clear();
                }
            }
        }

        void Activated()
        {
            foreach (Component component in components.ToList())
            {
                component.Wake();
            }
            foreach (Transform child in transform.children.ToList().Where(c => c.gameObject.active))
            {
                child.gameObject.Activated();
            }
        }

        internal IEnumerable<GameObject> Tree()
        {
            return new[] { this }.Concat(transform.children.SelectMany(c => c.gameObject.Tree()));
        }

        internal void DestroyTree()
        {
            foreach (GameObject gameObject in Tree().ToList())
            {
                gameObject.destroyed = true;
                gameObject.components.ForEach(c => c.destroyed = true);
                scene.Remove(gameObject);
            }
            transform.parent?.children.Remove(transform);
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (activeInHierarchy)
            {
                component.Wake();
            }
            return component;
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        /// <summary>Calls the method on every script of this object, as the host does for triggers.</summary>
        public void SendMessage(string methodName, object value)
        {
            // By default Unity logs an error when no script has the method; here a missing method
            // is skipped silently.
            foreach (Component component in components.ToList())
            {
                component.Send(methodName, value);
            }
        }

        public static GameObject Find(string name)
        {
            // Unity's Find also accepts a path with slashes; here only the plain name matches.
            return scene.FirstOrDefault(o => o.activeInHierarchy && o.name == name);
        }

        public static GameObject FindWithTag(string tag)
        {
            return scene.FirstOrDefault(o => o.activeInHierarchy && o.tag == tag);
        }
    }

    public class Component : Object
    {
        bool awake;
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        public bool CompareTag(string tag)
        {
            return gameObject.CompareTag(tag);
        }

        internal void Wake()
        {
            if (!awake)
            {
                awake = true;
                Send("Awake");
            }
            if (this is Behaviour behaviour && behaviour.enabled)
            {
                Send("OnEnable");
            }
        }

        internal object Send(string method, params object[] args)
        {
            MethodInfo info = GetType().GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)
                .FirstOrDefault(m => m.Name == method && m.GetParameters().Length == args.Length);
            return destroyed ? null : info?.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class Behaviour : Component
    {
        bool on = true;

        /// <summary>Enabling a script on an active object runs its OnEnable; Start waits for the next frame.</summary>
        public bool enabled
        {
            get => on;
            set
            {
                bool was = on;
                on = value;
                // Unity calls OnDisable when a script is disabled; this setter calls nothing on
                // that change.
                if (!was && on && gameObject.activeInHierarchy)
                {
                    Send("OnEnable");
                }
            }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
        internal readonly List<(IEnumerator routine, double at)> routines = new List<(IEnumerator, double)>();
        internal readonly List<(string method, double at)> invokes = new List<(string, double)>();

        /// <summary>Runs the named coroutine up to its first yield; Host resumes it on scaled time.</summary>
        public void StartCoroutine(string methodName)
        {
            Resume((IEnumerator)Send(methodName));
        }

        internal void Resume(IEnumerator routine)
        {
            if (routine.MoveNext())
            {
                // A yield other than WaitForSeconds is due at once. A coroutine started in Start
                // or Update therefore resumes later in the same frame, where Unity would wait for
                // the next frame.
                routines.Add((routine, Time.clock + ((routine.Current as WaitForSeconds)?.seconds ?? 0f)));
            }
        }

        public void Invoke(string methodName, float time)
        {
            invokes.Add((methodName, Time.clock + time));
        }

        public static void print(object message)
        {
            Debug.Log(message);
        }
    }
}
