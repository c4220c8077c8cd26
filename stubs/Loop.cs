// The stand-in's own frame loop, not Unity's API: it runs the scene that the objects of UnityEngine.cs make.
// A frame is a fixed 1/60 s: Start where it is due, Update on every live behaviour, the coroutines whose
// wait has passed, physics (rigidbodies move, colliders that begin to overlap get their messages), then
// the objects destroyed in the frame are gone.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Loop
    {
        public const int framesPerSecond = 60;
        static int frames;
        public static double time { get { return (double)frames / framesPerSecond; } }

        internal static List<GameObject> objects = new List<GameObject>();
        static List<(MonoBehaviour owner, IEnumerator routine, double wake)> waiting = new List<(MonoBehaviour, IEnumerator, double)>();
        static HashSet<(Collider, Collider)> touching = new HashSet<(Collider, Collider)>();

        // Empties the scene and sets the clock back to 0, for a new scene.
        public static void Clear()
        {
            objects.Clear();
            waiting.Clear();
            touching.Clear();
            frames = 0;
        }

        // Runs one frame with the named key (as Input names it) down in it, or none.
        public static void Frame(string key = null)
        {
            frames++;
            Input.key = key;
            List<MonoBehaviour> behaviours = All<MonoBehaviour>().ToList();
            foreach (MonoBehaviour behaviour in behaviours.Where(b => !b.started))
            {
                behaviour.started = true;
                Send(behaviour, "Start");
            }
            foreach (MonoBehaviour behaviour in behaviours)
                Send(behaviour, "Update");
            foreach (var wait in waiting.Where(w => w.wake <= time + 1e-6).ToList())
            {
                waiting.Remove(wait);
                Resume(wait.owner, wait.routine);
            }
            foreach (Rigidbody body in All<Rigidbody>())
                body.transform.position = body.transform.position + body.velocity * (1f / framesPerSecond);
            List<Collider> colliders = All<Collider>().ToList();
            HashSet<(Collider, Collider)> now = new HashSet<(Collider, Collider)>();
            for (int i = 0; i < colliders.Count; i++)
                for (int j = i + 1; j < colliders.Count; j++)
                {
                    Collider a = colliders[i], b = colliders[j];
                    if (a.gameObject == b.gameObject || (a.transform.position - b.transform.position).magnitude >= a.radius + b.radius)
                        continue;
                    now.Add((a, b));
                    if (touching.Contains((a, b)))
                        continue;
                    bool trigger = a.isTrigger || b.isTrigger;
                    SendAll(a.gameObject, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? b : new Collision());
                    SendAll(b.gameObject, trigger ? "OnTriggerEnter" : "OnCollisionEnter", trigger ? a : new Collision());
                }
            touching = now;
            objects.RemoveAll(o => o.destroyed);
            waiting.RemoveAll(w => w.owner.gameObject.destroyed);
            Input.key = null;
        }

        internal static IEnumerable<T> All<T>()
        {
            return objects.SelectMany(o => o.components).OfType<T>();
        }

        // Runs a coroutine to its next yield; it waits there for the WaitForSeconds it yielded.
        internal static void Resume(MonoBehaviour owner, IEnumerator routine)
        {
            if (routine.MoveNext())
                waiting.Add((owner, routine, time + ((routine.Current as WaitForSeconds)?.seconds ?? 0)));
        }

        // Sends a message by name, as Unity does: the behaviours that have a method of that name get it.
        static void SendAll(GameObject target, string message, object argument)
        {
            foreach (MonoBehaviour behaviour in target.components.OfType<MonoBehaviour>().ToList())
                Send(behaviour, message, argument);
        }

        // An exception thrown in a message is logged and the frame goes on, as in Unity.
        static void Send(MonoBehaviour behaviour, string message, params object[] arguments)
        {
            MethodInfo method = behaviour.GetType().GetMethod(message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            try
            {
                method?.Invoke(behaviour, BindingFlags.DoNotWrapExceptions, null, arguments, null);
            }
            catch (System.Exception error)
            {
                System.Console.Error.WriteLine(error.GetType().Name + " in " + behaviour.GetType().Name + "." + message + ": " + error.Message);
            }
        }
    }
}
