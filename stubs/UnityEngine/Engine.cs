// Stand-in for the Unity engine, not Unity: the frame loop that plays the scene.
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        internal static readonly List<GameObject> objects = new List<GameObject>();
        internal static readonly List<(Object obj, float at)> destroyAt = new List<(Object, float)>();
        internal static int frame;

        // Each frame: Start before a behaviour's first Update, Update, coroutines, bodies moving by
        // their velocity, then the objects whose Destroy time has come are removed.
        public static void Step(int frames = 1)
        {
            for (int i = 0; i < frames; i++)
            {
                frame++;
                Time.time += Time.deltaTime;
                foreach (var behaviour in Running().Where(b => !b.started))
                {
                    behaviour.started = true;
                    Call(behaviour, "Start");
                }
                foreach (var behaviour in Running().Where(b => b.started)) Call(behaviour, "Update");
                foreach (var behaviour in Running())
                    foreach (var coroutine in behaviour.coroutines.ToList())
                        if (behaviour.coroutines.Contains(coroutine) && coroutine.frame < frame && Time.time >= coroutine.until)
                            behaviour.Resume(coroutine);
                // Bodies move after Update here, with no gravity or collisions; Unity runs its
                // physics step before Update.
                foreach (var body in objects.Select(g => g.GetComponent<Rigidbody>()).Where(b => b != null))
                    body.position += body.velocity * Time.deltaTime;
                foreach (var due in destroyAt.Where(d => d.at <= Time.time).ToList())
                {
                    destroyAt.Remove(due);
                    due.obj.destroyed = true;
                    if (due.obj is GameObject gameObject) objects.Remove(gameObject);
                    if (due.obj is Component component) component.gameObject.components.Remove(component);
                }
            }
        }

        static List<MonoBehaviour> Running() => objects.Where(g => g.activeSelf)
            .SelectMany(g => g.components.OfType<MonoBehaviour>()).Where(b => b.enabled).ToList();

        internal static object Call(object target, string name, params object[] args)
        {
            var method = target.GetType().GetMethod(name, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            return method?.Invoke(target, method.GetParameters().Length == 0 ? null : args);
        }
    }
}
