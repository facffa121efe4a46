/*
 * Stand-in for the engine's object model (UnityEngine.Object, GameObject, Component, Behaviour,
 * MonoBehaviour): objects that join the loaded scene, components, and coroutines.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        internal bool _destroyed;
        private string _name;

        public virtual string name
        {
            get { return _name; }
            set { _name = value; }
        }

        // A destroyed object compares equal to null, as in the engine.
        public static implicit operator bool(Object obj)
        {
            return !ReferenceEquals(obj, null) && !obj._destroyed;
        }

        public static bool operator ==(Object x, Object y)
        {
            if (!x || !y)
            {
                return !x && !y;
            }
            return ReferenceEquals(x, y);
        }

        public static bool operator !=(Object x, Object y)
        {
            return !(x == y);
        }

        public override bool Equals(object other)
        {
            return ReferenceEquals(this, other);
        }

        public override int GetHashCode()
        {
            return base.GetHashCode();
        }

        public static void DontDestroyOnLoad(Object target)
        {
            GameObject gameObject = target as GameObject ?? (target as Component).gameObject;
            gameObject.transform.root.gameObject._kept = true;
        }

        // Clones the object and its transform values under the parent; prefabs here are blank.
        public static T Instantiate<T>(T original, Transform parent, bool worldPositionStays) where T : Object
        {
            GameObject source = original as GameObject;
            GameObject clone = new GameObject(source.name + "(Clone)");
            clone.transform.localPosition = source.transform.localPosition;
            clone.transform.localScale = source.transform.localScale;
            clone.transform.rotation = source.transform.rotation;
            clone.transform.SetParent(parent);
            return clone as T;
        }

        internal virtual void OnDestroyed()
        {
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> _components = new List<Component>();
        internal bool _kept;
        private bool _activeSelf = true;

        public GameObject(string name) : this(name, true)
        {
        }

        internal GameObject(string name, bool inScene)
        {
            this.name = name;
            // Every object gets a RectTransform here, where Unity gives a plain Transform to
            // objects that are not UI.
            Add(new RectTransform());
            if (inScene)
            {
                EngineLoop.Objects.Add(this);
            }
        }

        public Transform transform
        {
            get { return (Transform)_components[0]; }
        }

        public bool activeSelf
        {
            get { return _activeSelf; }
        }

        public bool activeInHierarchy
        {
            get { return _activeSelf && (transform.parent == null || transform.parent.gameObject.activeInHierarchy); }
        }

        public void SetActive(bool value)
        {
            // Only the flag changes; Unity also calls OnEnable or OnDisable on the object's
            // components.
            _activeSelf = value;
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        // Components named by [RequireComponent] are added first when missing.
        public Component AddComponent(Type type)
        {
            foreach (RequireComponent require in type.GetCustomAttributes(typeof(RequireComponent), true))
            {
                if (GetComponent(require.m_Type0) == null)
                {
                    AddComponent(require.m_Type0);
                }
            }
            return Add((Component)Activator.CreateInstance(type));
        }

        private Component Add(Component component)
        {
            component.gameObject = this;
            _components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return (T)(object)GetComponent(typeof(T));
        }

        public Component GetComponent(Type type)
        {
            return _components.FirstOrDefault(c => type.IsInstanceOfType(c));
        }

        public T[] GetComponents<T>()
        {
            return _components.OfType<T>().ToArray();
        }

        // Active objects of the loaded scene, by name.
        public static GameObject Find(string name)
        {
            // Matches the whole name only, so a path with slashes finds nothing here, unlike
            // Unity.
            return EngineLoop.Objects.FirstOrDefault(o => o && o.activeInHierarchy && o.name == name);
        }

        internal override void OnDestroyed()
        {
            _destroyed = true;
            foreach (Component component in _components)
            {
                component._destroyed = true;
                component.OnDestroyed();
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }

        public Transform transform
        {
            get { return gameObject.transform; }
        }

        public override string name
        {
            get { return gameObject.name; }
            set { gameObject.name = value; }
        }

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }

        // This object first, then its parents.
        public T GetComponentInParent<T>()
        {
            // Inactive objects are searched too; Unity's call without includeInactive skips
            // components on inactive objects.
            for (Transform t = transform; t != null; t = t.parent)
            {
                Component found = t.gameObject.GetComponent(typeof(T));
                if (found != null)
                {
                    return (T)(object)found;
                }
            }
            return default(T);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;

        public bool isActiveAndEnabled
        {
            get { return this && enabled && gameObject.activeInHierarchy; }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        // Runs the routine to its first yield now; each yield resumes in a later frame.
        public Coroutine StartCoroutine(IEnumerator routine)
        {
            Coroutine coroutine = new Coroutine(this, routine);
            if (routine.MoveNext())
            {
                EngineLoop.Coroutines.Add(coroutine);
            }
            return coroutine;
        }

        public void StopCoroutine(IEnumerator routine)
        {
            EngineLoop.Coroutines.RemoveAll(c => c.Routine == routine);
        }
    }

    public sealed class Coroutine
    {
        internal readonly MonoBehaviour Owner;
        internal readonly IEnumerator Routine;
        internal readonly int StartFrame = EngineLoop.FrameCount;

        internal Coroutine(MonoBehaviour owner, IEnumerator routine)
        {
            Owner = owner;
            Routine = routine;
        }
    }

    public class WaitForEndOfFrame
    {
    }

    [AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
    public sealed class RequireComponent : Attribute
    {
        public Type m_Type0;

        public RequireComponent(Type requiredComponent)
        {
            m_Type0 = requiredComponent;
        }
    }
}
