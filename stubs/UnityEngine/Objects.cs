// A plain stand-in for the Unity engine: objects, components and the members src/ calls on them.
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        // Only components are destroyed in src/: the component leaves its object.
        public static void Destroy(Object obj)
        {
            // Removal happens at once here, while Unity waits until the end of the frame.
            Component component = (Component)obj;
            component.gameObject.components.Remove(component);
        }
    }

    public class GameObject : Object
    {
        internal readonly List<Component> components = new List<Component>();

        public GameObject()
        {
            AddComponent<Transform>();
            FrameLoop.objects.Add(this);
        }

        public bool activeSelf { get; private set; } = true;
        public GameObject gameObject => this;
        public Transform transform => GetComponent<Transform>();

        public void SetActive(bool value) => activeSelf = value;

        public T GetComponent<T>() => components.OfType<T>().FirstOrDefault();

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            return component;
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;
        public T GetComponent<T>() => gameObject.GetComponent<T>();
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
        public Vector3 position;
        public Vector3 localScale = new Vector3(1, 1, 1);
    }

    public class Animator : Component
    {
        private readonly Dictionary<string, bool> bools = new Dictionary<string, bool>();
        public void SetBool(string name, bool value) => bools[name] = value;
        public bool GetBool(string name) => bools.TryGetValue(name, out bool value) && value;
    }

    // Holds its velocity; there is no physics.
    public class Rigidbody : Component
    {
        public Vector3 velocity;
    }

    public class AudioSource : Component
    {
        public Audio.AudioMixerGroup outputAudioMixerGroup;
    }

    public class Camera : Component
    {
    }

    public class SerializeField : System.Attribute
    {
    }
}

namespace UnityEngine.Audio
{
    public class AudioMixerGroup
    {
        public AudioMixer audioMixer;
    }

    // Keeps the named values; nothing is heard.
    public class AudioMixer
    {
        private readonly Dictionary<string, float> values = new Dictionary<string, float>();

        public bool SetFloat(string name, float value)
        {
            values[name] = value;
            // Any name is stored and true is returned, while Unity returns false for a name the
            // mixer does not expose.
            return true;
        }

        public bool GetFloat(string name, out float value) => values.TryGetValue(name, out value);
    }
}

namespace UnityEngine.UI
{
    public class Image : Component
    {
    }

    public class Text : Component
    {
        public string text;
    }

    public class Slider : Component
    {
        /// <summary>
        /// This value is not clamped here, while Unity's Slider keeps it within its minimum and
        /// maximum.
        /// </summary>
        public float value;
    }
}
