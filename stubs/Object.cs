// Stand-in for Unity's core object model (Object, GameObject, Component, Behaviour, MonoBehaviour,
// Transform, RectTransform): only the members the game's scripts and the example call.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        string objectName;
        public virtual string name { get => objectName; set => objectName = value; }

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();

        /// <summary>Components of type T on the loaded objects that are active, in creation order.</summary>
        public static T[] FindObjectsOfType<T>() where T : Object =>
            GameObject.loaded.Where(g => g.activeInHierarchy).SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public sealed class GameObject : Object
    {
        internal static readonly List<GameObject> loaded = new List<GameObject>();
        internal readonly List<Component> components = new List<Component>();
        bool active = true;
        public string tag = "Untagged";
        public int layer;
        public Transform transform { get; }

        /// <summary>A Transform type among the components (RectTransform) replaces the plain Transform.</summary>
        public GameObject(string name, params Type[] components)
        {
            this.name = name;
            Type transformType = components.FirstOrDefault(typeof(Transform).IsAssignableFrom) ?? typeof(Transform);
            transform = (Transform)AddComponent(transformType);
            foreach (Type type in components.Where(c => c != transformType))
                AddComponent(type);
            loaded.Add(this);
        }

        public bool activeInHierarchy => active && (transform.parent == null || transform.parent.gameObject.activeInHierarchy);
        public void SetActive(bool value) { active = value; }

        public Component AddComponent(Type type)
        {
            foreach (RequireComponent required in type.GetCustomAttributes(typeof(RequireComponent), true))
                if (!components.Any(required.type.IsInstanceOfType))
                    AddComponent(required.type);
            var component = (Component)Activator.CreateInstance(type, true);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T AddComponent<T>() where T : Component => (T)AddComponent(typeof(T));
        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();
        public T GetComponentInChildren<T>() => GetComponentsInChildren<T>().FirstOrDefault();

        public T[] GetComponentsInChildren<T>() =>
            transform.SelfAndDescendants().Where(t => t.gameObject.activeInHierarchy)
                .SelectMany(t => t.gameObject.components.OfType<T>()).ToArray();

        public T GetComponentInParent<T>()
        {
            for (Transform t = transform; t != null; t = t.parent)
                if (t.gameObject.GetComponent<T>() is T found)
                    return found;
            return default;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public string tag => gameObject.tag;
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T GetComponentInChildren<T>() => gameObject.GetComponentInChildren<T>();
        public T[] GetComponentsInChildren<T>() => gameObject.GetComponentsInChildren<T>();
        public T GetComponentInParent<T>() => gameObject.GetComponentInParent<T>();
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool awoken, started;

        /// <summary>Runs the body at once up to its first yield, then resumes it from the player loop.</summary>
        public Coroutine StartCoroutine(IEnumerator routine) => PlayerLoop.Run(new Coroutine(this, routine));

        /// <summary>Works from inside the coroutine too: it ends at its next yield.</summary>
        public void StopCoroutine(Coroutine routine)
        {
            if (routine != null) { routine.stopped = true; }
        }
    }

    /// <summary>
    /// World position is the parent's world position plus the local position; rotation adds the
    /// parents' Euler angles; scale is local only.
    /// </summary>
    public class Transform : Component
    {
        internal readonly List<Transform> children = new List<Transform>();
        public Transform parent { get; private set; }
        public Vector3 localPosition { get; set; }
        public Quaternion localRotation { get; set; }
        public Vector3 localScale { get; set; } = Vector3.one;

        public Vector3 position
        {
            // Ignores the parent's rotation and scale, which Unity applies to the local position.
            get => parent == null ? localPosition : parent.position + localPosition;
            set => localPosition = parent == null ? value : value - parent.position;
        }

        public Quaternion rotation
        {
            get => parent == null ? localRotation : Quaternion.Euler(parent.rotation.eulerAngles + localRotation.eulerAngles);
            set => localRotation = parent == null ? value : Quaternion.Euler(value.eulerAngles - parent.rotation.eulerAngles);
        }

        /// <summary>Keeps the world position and rotation.</summary>
        public void SetParent(Transform newParent)
        {
            Vector3 worldPosition = position;
            Quaternion worldRotation = rotation;
            parent?.children.Remove(this);
            parent = newParent;
            newParent?.children.Add(this);
            position = worldPosition;
            rotation = worldRotation;
        }

        /// <summary>
        /// Only offsets the point; Unity also rotates and scales it by this transform.
        /// </summary>
        public Vector3 TransformPoint(Vector3 point) => position + point;

        public void Rotate(Vector3 eulers) { localRotation = Quaternion.Euler(localRotation.eulerAngles + eulers); }

        internal IEnumerable<Transform> SelfAndDescendants() =>
            children.SelectMany(c => c.SelfAndDescendants()).Prepend(this);
    }

    public class RectTransform : Transform
    {
        public Vector2 sizeDelta { get; set; }
    }
}
