// Stand-in for the Unity engine: objects, components and the hierarchy, written from how the scripts use them.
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

        internal virtual bool Dead => destroyed;

        // A destroyed object compares equal to null, as in Unity.
        public static bool operator ==(Object a, Object b) => IsNull(a) ? IsNull(b) : !IsNull(b) && ReferenceEquals(a, b);
        public static bool operator !=(Object a, Object b) => !(a == b);
        static bool IsNull(Object o) => o is null || o.Dead;
        public override bool Equals(object o) => base.Equals(o);
        public override int GetHashCode() => base.GetHashCode();

        public static T FindObjectOfType<T>() where T : Object => FindObjectsOfType<T>().FirstOrDefault();
        public static T[] FindObjectsOfType<T>() where T : Object => Engine.Live().SelectMany(g => g.components).OfType<T>().ToArray();

        public static void Destroy(Object o) => Engine.pending.Add(o);

        // The scripts destroy GameObjects: the object goes with its children.
        public static void DestroyImmediate(Object o)
        {
            // Only GameObjects are handled: a Component passed here throws an InvalidCastException
            // in this stub, unlike Unity, which destroys just that component.
            var g = (GameObject)o;
            foreach (var part in Engine.Walk(g, false).ToList())
                part.destroyed = true;
            if (g.transform.parent is null)
                Engine.roots.Remove(g);
            else
                g.transform.parent.children.Remove(g.transform);
        }

        // Copies the prefab and its children under parent; references inside the prefab point at their copies.
        public static GameObject Instantiate(GameObject prefab, Transform parent)
        {
            var copies = new Dictionary<Object, Object>();
            var copy = Clone(prefab, parent, copies);
            foreach (var (from, to) in copies)
            {
                if (from is not Component || from is Transform)
                    continue;
                for (var type = from.GetType(); type != typeof(Component); type = type.BaseType)
                {
                    foreach (var field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var value = field.GetValue(from);
                        field.SetValue(to, value is Object o && copies.TryGetValue(o, out var mapped) ? mapped : value);
                    }
                }
            }
            return copy;
        }

        static GameObject Clone(GameObject original, Transform parent, Dictionary<Object, Object> copies)
        {
            var copy = new GameObject(original.name, parent) { active = original.active };
            copy.transform.position = original.transform.position;
            copies[original] = copy;
            copies[original.transform] = copy.transform;
            foreach (var component in original.components.Where(c => c is not Transform))
            {
                var twin = (Component)Activator.CreateInstance(component.GetType());
                twin.gameObject = copy;
                copy.components.Add(twin);
                copies[component] = twin;
            }
            foreach (Transform child in original.transform)
                Clone(child.gameObject, copy.transform, copies);
            return copy;
        }
    }

    public class GameObject : Object
    {
        internal bool active = true;
        internal List<Component> components = new List<Component>();

        public Transform transform { get; }

        /// <summary>
        /// The second parameter is a parent Transform in this stub; Unity's GameObject constructor
        /// takes component types after the name instead, and parenting there is done through the
        /// transform.
        /// </summary>
        public GameObject(string name, Transform parent = null)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            transform.parent = parent;
        }

        internal bool ActiveInHierarchy => active && (transform.parent is null || transform.parent.gameObject.ActiveInHierarchy);

        public void SetActive(bool value) => active = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            // Serialized defaults, as Unity's serializer gives them.
            foreach (var field in typeof(T).GetFields(BindingFlags.Instance | BindingFlags.Public))
            {
                var type = field.FieldType;
                if (field.GetValue(component) is not null)
                    continue;
                if (type == typeof(string))
                    field.SetValue(component, "");
                else if (type.IsArray)
                    field.SetValue(component, Array.CreateInstance(type.GetElementType(), 0));
                else if (type.IsGenericType && (type.GetGenericTypeDefinition() == typeof(List<>) || type.GetGenericTypeDefinition() == typeof(Events.UnityEvent<>)))
                    field.SetValue(component, Activator.CreateInstance(type));
            }
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        internal override bool Dead => gameObject.destroyed;

        public T GetComponent<T>() => gameObject.GetComponent<T>();
        public T[] GetComponentsInChildren<T>() => Engine.Walk(gameObject, false).SelectMany(g => g.components).OfType<T>().ToArray();
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
        internal bool started;
    }

    public class MonoBehaviour : Behaviour { }

    public class Transform : Component, IEnumerable
    {
        public Vector3 position;
        Transform parentTransform;
        internal List<Transform> children = new List<Transform>();

        public Transform parent
        {
            get => parentTransform;
            set
            {
                if (parentTransform is null)
                    Engine.roots.Remove(gameObject);
                else
                    parentTransform.children.Remove(this);
                parentTransform = value;
                if (value is null)
                    Engine.roots.Add(gameObject);
                else
                    value.children.Add(this);
            }
        }

        public void Translate(float x, float y, float z) => position = new Vector3(position.x + x, position.y + y, position.z + z);

        public IEnumerator GetEnumerator() => children.ToList().GetEnumerator();
    }

    [AttributeUsage(AttributeTargets.Field)]
    public class HeaderAttribute : Attribute
    {
        public HeaderAttribute(string header) { }
    }
}
