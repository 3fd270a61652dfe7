// Stand-in for the Unity engine's objects and components: only the members the game's scripts
// call, plus what the example needs to build its scenes.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        /// <summary>
        /// Only a null reference converts to false here. Unity also gives false for a destroyed
        /// object, but nothing here destroys objects.
        /// </summary>
        public static implicit operator bool(Object o)
        {
            return !ReferenceEquals(o, null);
        }
    }

    public class GameObject : Object
    {
        readonly List<Component> components = new List<Component>();

        public Transform transform { get; }
        public bool activeSelf { get; private set; } = true;

        public GameObject(string name)
        {
            this.name = name;
            transform = AddComponent<Transform>();
            World.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component, new()
        {
            T component = new T { gameObject = this };
            components.Add(component);
            if (component is MonoBehaviour behaviour)
                World.fresh.Add(behaviour);
            return component;
        }

        public T GetComponent<T>() where T : Component
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public static GameObject Find(string name)
        {
            return World.objects.FirstOrDefault(o => o.activeSelf && o.name == name);
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform { get { return gameObject.transform; } }

        public T GetComponent<T>() where T : Component
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation = Quaternion.identity;
        public Vector3 localScale = new Vector3(1, 1, 1);

        public Vector3 forward { get { return rotation * Vector3.forward; } }

        public void Rotate(Vector3 eulers)
        {
            rotation = rotation * Quaternion.Euler(eulers.x, eulers.y, eulers.z);
        }

        public void Rotate(Vector3 axis, float angle)
        {
            rotation = rotation * Quaternion.AngleAxis(angle, axis);
        }
    }

    public class MonoBehaviour : Component
    {
        public void StartCoroutine(IEnumerator routine)
        {
            World.Step(new World.Routine { body = routine });
        }
    }

    public class Texture2D : Object
    {
    }

    public class Material
    {
        public Color color = new Color(1, 1, 1, 1);
        readonly Dictionary<string, Texture2D> textures = new Dictionary<string, Texture2D>();

        public void SetTexture(string name, Texture2D value)
        {
            textures[name] = value;
        }

        public Texture2D GetTexture(string name)
        {
            textures.TryGetValue(name, out Texture2D value);
            return value;
        }
    }

    public class Renderer : Component
    {
        public Material material { get; } = new Material();
    }

    public class Collider : Component
    {
        public bool enabled = true;
    }

    public class BoxCollider : Collider
    {
    }

    public class MeshCollider : Collider
    {
    }

    public class AudioSource : Component
    {
        public bool isPlaying { get; private set; }

        /// <summary>
        /// No clip is played; Play only marks the source as playing and prints the object's name.
        /// </summary>
        public void Play()
        {
            isPlaying = true;
            Console.WriteLine("play " + gameObject.name);
        }

        public void Stop()
        {
            if (isPlaying)
                Console.WriteLine("stop " + gameObject.name);
            isPlaying = false;
        }
    }
}
