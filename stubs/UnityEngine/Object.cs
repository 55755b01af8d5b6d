// Stand-in for the Unity engine: its objects and components, written from the game's calls. Not Unity.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public class Object
    {
        // Copies a prefab into the running scene; fields that point at the prefab or its parts point at the copy's.
        public static GameObject Instantiate(GameObject original, Vector3 position, Quaternion rotation)
        {
            var copy = new GameObject(original.name) { tag = original.tag };
            copy.SetActive(original.activeSelf);
            copy.transform.position = position;
            copy.transform.rotation = rotation;
            var map = new Dictionary<object, object>(ReferenceEqualityComparer.Instance) { [original] = copy, [original.transform] = copy.transform };
            foreach (var c in original.components)
                map[c] = copy.AddComponent(c.GetType());
            foreach (var c in original.components)
                for (var t = c.GetType(); t != typeof(MonoBehaviour) && t != typeof(Component); t = t.BaseType)
                    foreach (var f in t.GetFields(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
                    {
                        var v = f.GetValue(c);
                        f.SetValue(map[c], v != null && map.TryGetValue(v, out var m) ? m : v);
                    }
            return copy;
        }

        // Removes the object at the frame's end.
        public static void Destroy(Object obj)
        {
            ((GameObject)obj).destroyed = true;
        }
    }

    public class GameObject : Object
    {
        public string name;
        public string tag = "Untagged";
        public Transform transform;
        public bool activeSelf { get; private set; } = true;
        internal bool destroyed;
        internal readonly List<Component> components = new List<Component>();

        // A prefab is no part of the scene: it neither updates nor touches.
        public GameObject(string name, bool prefab = false)
        {
            this.name = name;
            transform = new Transform { gameObject = this };
            if (!prefab)
                Engine.objects.Add(this);
        }

        public T AddComponent<T>() where T : Component
        {
            return (T)AddComponent(typeof(T));
        }

        public Component AddComponent(Type type)
        {
            // No Awake or OnEnable runs here, whereas Unity calls them on a script as soon as it
            // is added.
            var component = (Component)Activator.CreateInstance(type);
            component.gameObject = this;
            components.Add(component);
            return component;
        }

        public T GetComponent<T>()
        {
            return components.OfType<T>().FirstOrDefault();
        }

        public bool CompareTag(string tag)
        {
            return this.tag == tag;
        }

        public void SetActive(bool value)
        {
            activeSelf = value;
        }

        public void SendMessage(string methodName, object value = null)
        {
            if (!Engine.Send(this, methodName, value))
                Console.WriteLine("SendMessage " + methodName + " has no receiver!");
        }
    }

    public class Component : Object
    {
        public GameObject gameObject { get; internal set; }
        public Transform transform => gameObject.transform;

        public T GetComponent<T>()
        {
            return gameObject.GetComponent<T>();
        }
    }

    public class Transform : Component
    {
        public Vector3 position;
        public Quaternion rotation;
    }

    public class MonoBehaviour : Component
    {
        internal bool started;

        public void InvokeRepeating(string methodName, float time, float repeatRate)
        {
            // This stub accepts any repeat rate; Unity rejects rates of 0.00001 seconds or less
            // with an exception.
            Engine.repeats.Add(new Engine.Repeat { target = this, method = methodName, next = Engine.time + time, rate = repeatRate });
        }

        public void CancelInvoke(string methodName)
        {
            Engine.repeats.RemoveAll(r => r.target == this && r.method == methodName);
        }
    }

    public class Rigidbody2D : Component
    {
        public Vector2 velocity;
    }

    // A box of this size around the object's position.
    public class Collider2D : Component
    {
        /// <summary>
        /// Here the base Collider2D carries a box size; in Unity the base Collider2D has no size
        /// field, and BoxCollider2D holds one.
        /// </summary>
        public Vector2 size = new Vector2(1, 1);
    }

    public class Animator : Component
    {
        public string state;

        public void Play(string stateName)
        {
            state = stateName;
        }
    }
}
