// Stand-in for the Unity engine: its run-time. A frame runs Start, a physics step with 2D triggers, Update and
// the due invokes, then removes destroyed objects and loads a pending scene. Not Unity.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine.SceneManagement;

namespace UnityEngine
{
    public static class Engine
    {
        internal class Repeat
        {
            public MonoBehaviour target;
            public string method;
            public double next;
            public float rate;
        }

        // The running scene's objects, in the order they were made.
        public static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<Repeat> repeats = new List<Repeat>();
        internal static double time;
        static HashSet<(Collider2D, Collider2D)> touching = new HashSet<(Collider2D, Collider2D)>();

        static List<T> Live<T>()
        {
            return objects.Where(o => o.activeSelf && !o.destroyed).SelectMany(o => o.components.OfType<T>()).ToList();
        }

        public static void Frame(float step, bool click)
        {
            Time.deltaTime = step * Time.timeScale;
            time += Time.deltaTime;
            Input.click = click;
            foreach (var behaviour in Live<MonoBehaviour>().Where(b => !b.started))
            {
                behaviour.started = true;
                Call(behaviour, "Start");
            }
            foreach (var body in Live<Rigidbody2D>())
            {
                // A body moves only by its velocity here; in Unity a dynamic Rigidbody2D also
                // falls under gravity unless its gravity scale is zero.
                body.transform.position.x += body.velocity.x * Time.deltaTime;
                body.transform.position.y += body.velocity.y * Time.deltaTime;
            }
            var colliders = Live<Collider2D>();
            var now = new HashSet<(Collider2D, Collider2D)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider2D a = colliders[i], b = colliders[j];
                    Vector3 p = a.transform.position, q = b.transform.position;
                    // Any two overlapping boxes report trigger entry here, whether or not either
                    // has a Rigidbody2D or is marked as a trigger; Unity sends OnTriggerEnter2D
                    // only when one collider is a trigger and one side has a Rigidbody2D.
                    if (System.Math.Abs(p.x - q.x) * 2 < a.size.x + b.size.x && System.Math.Abs(p.y - q.y) * 2 < a.size.y + b.size.y
                        && now.Add((a, b)) && !touching.Contains((a, b)))
                    {
                        Send(a.gameObject, "OnTriggerEnter2D", b);
                        Send(b.gameObject, "OnTriggerEnter2D", a);
                    }
                }
            touching = now;
            foreach (var behaviour in Live<MonoBehaviour>().Where(b => b.started))
                Call(behaviour, "Update");
            foreach (var repeat in repeats.ToList())
                while (repeats.Contains(repeat) && repeat.next <= time)
                {
                    repeat.next += repeat.rate;
                    Call(repeat.target, repeat.method);
                }
            Input.click = false;
            EndFrame();
        }

        // Destroyed objects go with their invokes, and a pending scene load takes place.
        public static void EndFrame()
        {
            repeats.RemoveAll(r => r.target.gameObject.destroyed);
            objects.RemoveAll(o => o.destroyed);
            SceneManager.Apply();
        }

        // Calls the method of that name, public or not, with the argument where it takes one.
        internal static bool Call(object target, string name, object arg = null)
        {
            var method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            method?.Invoke(target, method.GetParameters().Length == 0 ? null : new[] { arg });
            return method != null;
        }

        internal static bool Send(GameObject target, string name, object arg)
        {
            var found = false;
            foreach (var behaviour in target.components.OfType<MonoBehaviour>().ToList())
                found |= Call(behaviour, name, arg);
            return found;
        }
    }
}
