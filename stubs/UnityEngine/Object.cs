// Stand-in for the Unity engine (not the engine): objects, components and script messages, in Unity's names.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static void Destroy(Object obj)
        {
            // Removal is immediate; Unity destroys after the current Update loop.
            if (obj is GameObject gameObject) Host.objects.Remove(gameObject);
            if (obj is Component component) component.gameObject.components.Remove(component);
        }

        public static Object Instantiate(Object original, Vector3 position, Quaternion rotation)
        {
            var from = (GameObject)original;
            // The copy keeps the original's name, where Unity appends "(Clone)"; members copied by
            // MemberwiseClone still point at what the original's pointed at, where Unity remaps
            // references inside the copied object.
            var copy = new GameObject(from.name) { tag = from.tag };
            copy.components.Clear();
            foreach (var component in from.components)
            {
                var clone = (Component)component.MemberwiseClone();
                if (clone is MonoBehaviour script) script.started = false;
                copy.Add(clone);
            }
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            return copy;
        }
    }

    public sealed class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();
        public string tag = "Untagged";

        public GameObject(string name)
        {
            this.name = name;
            AddComponent<Transform>();
            Host.objects.Add(this);
        }

        public Transform transform => GetComponent<Transform>();
        public Renderer renderer => GetComponent<Renderer>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Animation animation => GetComponent<Animation>();

        public T GetComponent<T>() where T : Component => (T)components.FirstOrDefault(c => c is T);
        public Component GetComponent(string type) => components.FirstOrDefault(c => c.GetType().Name == type);
        public T AddComponent<T>() where T : Component, new() => (T)Add(new T());
        public Component AddComponent(string type) => Add((Component)Activator.CreateInstance(Host.Type(type)));

        internal Component Add(Component component)
        {
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public void SendMessage(string methodName, object value = null)
        {
            // A method name with no receiver is passed over silently; Unity's default logs an
            // error.
            foreach (var script in components.OfType<MonoBehaviour>().ToList()) script.Call(methodName, value);
        }

        public static GameObject Find(string name) => Host.objects.FirstOrDefault(o => o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;
        public Transform transform => gameObject.transform;
        public Renderer renderer => gameObject.renderer;
        public Rigidbody rigidbody => gameObject.rigidbody;
        public AudioSource audio => gameObject.audio;
        public Animation animation => gameObject.animation;
        public T GetComponent<T>() where T : Component => gameObject.GetComponent<T>();
        public Component GetComponent(string type) => gameObject.GetComponent(type);
    }

    public class Behaviour : Component { }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        public void Invoke(string methodName, float time) => Host.invokes.Add((Time.time + time, this, methodName));

        internal void Call(string methodName, object value = null)
        {
            var method = GetType().GetMethod(methodName, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method != null)
                method.Invoke(this, BindingFlags.DoNotWrapExceptions, null, method.GetParameters().Length == 0 ? null : new[] { value }, null);
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        Vector3 angles;

        // Kept in 0..360, as the engine reports them.
        public Vector3 eulerAngles
        {
            get => angles;
            set => angles = new Vector3((value.x % 360 + 360) % 360, (value.y % 360 + 360) % 360, (value.z % 360 + 360) % 360);
        }

        public Quaternion rotation { get => new Quaternion { eulerAngles = angles }; set => eulerAngles = value.eulerAngles; }

        public Vector3 forward
        {
            get
            {
                double x = angles.x * Math.PI / 180, y = angles.y * Math.PI / 180;
                return new Vector3((float)(Math.Sin(y) * Math.Cos(x)), (float)-Math.Sin(x), (float)(Math.Cos(y) * Math.Cos(x)));
            }
        }
    }
}
