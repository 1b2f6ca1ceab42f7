// Stands in for the Unity engine: its objects and components, with only what the game calls.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        public virtual string name { get; set; }

        public static implicit operator bool(Object o) => !ReferenceEquals(o, null);
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public readonly List<Component> components = new List<Component>();

        /// <summary>A new object belongs to the scene being built.</summary>
        public GameObject(string name)
        {
            this.name = name;
            Engine.objects.Add(this);
            AddComponent<Transform>();
        }

        public static GameObject Find(string name) => Engine.objects.Find(o => o.name == name);

        public T AddComponent<T>() where T : Component, new()
        {
            var component = new T { gameObject = this };
            components.Add(component);
            return component;
        }

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public Component GetComponent(string type) => components.Find(c => c.GetType().Name == type);

        public Transform transform => GetComponent<Transform>();
        public AudioSource audio => GetComponent<AudioSource>();
        public Rigidbody rigidbody => GetComponent<Rigidbody>();

        public void SendMessage(string method, object value)
        {
            foreach (var component in components.ToArray()) component.Call(method, value);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public override string name { get => gameObject.name; set => gameObject.name = value; }
        public string tag => gameObject.tag;
        public Transform transform => gameObject.transform;
        public AudioSource audio => gameObject.audio;
        public Rigidbody rigidbody => gameObject.rigidbody;

        public T GetComponent<T>() => gameObject.GetComponent<T>();

        public Component GetComponent(string type) => gameObject.GetComponent(type);

        /// <summary>Calls the script's message method of that name (Awake, Update, OnGUI...), if it has one.</summary>
        internal void Call(string method, params object[] args)
        {
            var found = GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (found != null && found.GetParameters().Length == args.Length) found.Invoke(this, BindingFlags.DoNotWrapExceptions, null, args, null);
        }
    }

    public class Behaviour : Component
    {
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;
    }

    public class Transform : Component
    {
        public Quaternion rotation = Quaternion.identity;
    }

    public class AudioSource : Behaviour
    {
        public float pitch = 1;

        /// <summary>Nothing is heard: the host is told.</summary>
        public void Play() => Engine.report("sound " + name);

        public void Stop()
        {
        }
    }

    public static class AudioListener
    {
        public static float volume = 1;
    }

    public class Rigidbody : Component
    {
        public Vector3 centerOfMass;
        public Vector3 velocity;
        public float drag;
    }

    public class Collider : Component
    {
    }

    /// <summary>No physics runs: the host sets rpm as the wheel would turn.</summary>
    public class WheelCollider : Collider
    {
        public float rpm;
        public float motorTorque;
        public float brakeTorque;
        public float steerAngle;
    }

    public class Collision
    {
    }

    public class Camera : Behaviour
    {
    }

    /// <summary>Sits at the screen's origin, so its screen rect is its pixel inset, from the bottom left.</summary>
    public class GUITexture : Behaviour
    {
        public Rect pixelInset;

        public Rect GetScreenRect() => pixelInset;

        /// <summary>A hidden texture is not on the screen, so nothing hits it.</summary>
        public bool HitTest(Vector2 screenPosition) => enabled && pixelInset.Contains(screenPosition);
    }

    /// <summary>Art is a blank placeholder with a name and a size.</summary>
    public class Texture : Object
    {
        public int width;
        public int height;
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }
    }

    public class Font : Object
    {
    }

    public class ExecuteInEditMode : System.Attribute
    {
    }
}
