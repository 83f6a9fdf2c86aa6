// Stand-in for the Unity engine, which is not rebuilt here: its object model, and the script
// messages (Awake, OnEnable, OnDisable, Start, Update) that the engine sends to behaviours.
using System;
using System.Collections.Generic;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        internal bool destroyed;
        public string name { get; set; }

        /// <summary>A destroyed object compares equal to null, as in the engine.</summary>
        public static bool operator ==(Object a, Object b)
        {
            bool aNull = a is null || a.destroyed, bNull = b is null || b.destroyed;
            return aNull || bNull ? aNull && bNull : ReferenceEquals(a, b);
        }
        public static bool operator !=(Object a, Object b) => !(a == b);
        public override bool Equals(object other) => base.Equals(other);
        public override int GetHashCode() => base.GetHashCode();

        /// <summary>Takes a component, or an object with all its components, out of the game.</summary>
        public static void Destroy(Object obj)
        {
            if (obj is GameObject gameObject)
            {
                gameObject.components.ForEach(component => component.destroyed = true);
                EngineHost.objects.Remove(gameObject);
            }
            else if (obj is Component component) { component.gameObject.components.Remove(component); }
            obj.destroyed = true;
        }

        /// <summary>
        /// Copies the object and its components: their serialized fields are copied, [Serializable]
        /// class values deeply; a reference to the original or one of its components points to the
        /// copy's own, other references stay shared. The copy keeps the original's active state.
        /// </summary>
        public static GameObject Instantiate(GameObject original)
        {
            GameObject copy = new GameObject(original.name + "(Clone)") { activeSelf = false };
            copy.transform.SetPositionAndRotation(original.transform.position, original.transform.rotation);
            var copies = new Dictionary<Object, Object> { [original] = copy, [original.transform] = copy.transform };
            foreach (Component component in original.components)
            {
                if (component is Transform) { continue; }
                Component own = (Component)Activator.CreateInstance(component.GetType());
                own.gameObject = copy;
                copy.components.Add(own);
                copies[component] = own;
                if (own is Behaviour behaviour) { behaviour.enabled = ((Behaviour)component).enabled; }
            }
            foreach (Component component in original.components)
            {
                if (component is not Transform) { Copy_Fields(component, copies[component], copies); }
            }
            copy.SetActive(original.activeSelf);
            return copy;
        }

        /// <summary>The fields the engine serializes: public or [SerializeField], not readonly.</summary>
        static void Copy_Fields(object from, object to, Dictionary<Object, Object> copies)
        {
            for (Type type = from.GetType(); type != typeof(object) && type.Assembly != typeof(Object).Assembly; type = type.BaseType)
            {
                foreach (FieldInfo field in type.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                {
                    if ((field.IsPublic || field.IsDefined(typeof(SerializeField))) && !field.IsInitOnly && !field.IsDefined(typeof(NonSerializedAttribute)))
                    {
                        field.SetValue(to, Copy_Value(field.GetValue(from), copies));
                    }
                }
            }
        }

        static object Copy_Value(object value, Dictionary<Object, Object> copies)
        {
            if (value is Object reference) { return copies.TryGetValue(reference, out Object own) ? own : reference; }
            Type type = value?.GetType();
            if (type == null || !type.IsClass || !type.IsDefined(typeof(SerializableAttribute)) || type.Assembly == typeof(object).Assembly) { return value; }
            object copy = Activator.CreateInstance(type);
            Copy_Fields(value, copy, copies);
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public Transform transform { get; }
        public bool activeSelf { get; internal set; } = true;

        public GameObject() : this("New Game Object") { }
        public GameObject(string name)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            components.Add(transform);
            EngineHost.objects.Add(this);
        }

        /// <summary>On an active object the component wakes at once; else when the object is activated.</summary>
        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (activeSelf && component is Behaviour behaviour) { behaviour.Wake(); }
            return component;
        }
        public T GetComponent<T>() where T : Component => components.Find(component => component is T) as T;

        public void SetActive(bool value)
        {
            if (activeSelf == value) { return; }
            activeSelf = value;
            foreach (Component component in components.ToArray())
            {
                // A script that changes the object's state again stops the rest, as in the engine.
                if (activeSelf != value || component is not Behaviour behaviour) { continue; }
                if (value) { behaviour.Wake(); }
                else if (behaviour.awoken && behaviour.enabled) { behaviour.Send("OnDisable"); }
            }
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
    }

    public class Behaviour : Component
    {
        internal bool awoken, started;
        bool isEnabled = true;
        public bool enabled
        {
            get => isEnabled;
            set
            {
                if (isEnabled == value) { return; }
                isEnabled = value;
                if (awoken && gameObject.activeSelf) { Send(value ? "OnEnable" : "OnDisable"); }
            }
        }
        internal bool isActiveAndEnabled => !destroyed && awoken && enabled && gameObject.activeSelf;

        internal void Wake()
        {
            if (!awoken) { Send("Awake"); awoken = true; }
            if (enabled && gameObject.activeSelf && !destroyed) { Send("OnEnable"); }
        }

        /// <summary>Calls the script's method of that name, if it has one; what it throws is logged.</summary>
        internal void Send(string message)
        {
            try { GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic, Type.EmptyTypes)?.Invoke(this, null); }
            catch (TargetInvocationException e) { Debug.LogError(e.InnerException); }
        }
    }

    public class MonoBehaviour : Behaviour
    {
        public static void print(object message) => Debug.Log(message);
    }

    public class ScriptableObject : Object
    {
        public static T CreateInstance<T>() where T : ScriptableObject, new() => new T();
    }

    /// <summary>Keeps the world position and rotation; moving a parent does not move its children.</summary>
    public class Transform : Component
    {
        public Transform parent { get; private set; }
        public Vector3 position { get; set; }
        public Quaternion rotation { get; set; }
        public Vector3 eulerAngles => rotation.eulerAngles;

        public void SetParent(Transform newParent) => parent = newParent;
        public void SetPositionAndRotation(Vector3 newPosition, Quaternion newRotation)
        {
            position = newPosition;
            rotation = newRotation;
        }
    }
}
