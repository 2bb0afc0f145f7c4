// Host side of the Unity stand-in, no Unity API: what the Unity player does to run the game's
// scenes. A scene is registered in build order; a load takes effect at the next frame.
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static readonly List<GameObject> Objects = new List<GameObject>();
        internal static readonly List<(string name, Action build)> scenes = new List<(string, Action)>();
        internal static readonly List<(MonoBehaviour target, string method, float due)> invokes = new List<(MonoBehaviour, string, float)>();
        internal static string pending;
        internal static float time;

        public static void AddScene(string name, Action build)
        {
            scenes.Add((name, build));
        }

        // One frame: a pending load, Awake, Start, Update, then the Invokes that have come due.
        public static void Tick(float seconds)
        {
            if (pending != null)
            {
                Objects.Clear();
                invokes.Clear();
                Application.loadedLevel = scenes.FindIndex(s => s.name == pending);
                Application.loadedLevelName = pending;
                pending = null;
                // An unregistered name leaves the scene empty here; Unity keeps the current scene
                // and logs an error.
                if (Application.loadedLevel >= 0)
                {
                    scenes[Application.loadedLevel].build();
                }
            }
            Time.deltaTime = seconds * Time.timeScale;
            time += Time.deltaTime;
            for (List<MonoBehaviour> due; (due = Running().Where(m => !m.awoken).ToList()).Count > 0;)
            {
                foreach (MonoBehaviour m in due)
                {
                    m.awoken = true;
                    Call(m, "Awake");
                }
            }
            foreach (MonoBehaviour m in Running().Where(m => m.enabled && !m.started))
            {
                m.started = true;
                Call(m, "Start");
            }
            // Lazy: a script hidden or disabled earlier in this frame is skipped.
            foreach (MonoBehaviour m in Running().Where(m => m.enabled && m.started && m.gameObject.activeInHierarchy))
            {
                Call(m, "Update");
            }
            foreach (var invoke in invokes.Where(i => i.due <= time).OrderBy(i => i.due).ToList())
            {
                invokes.Remove(invoke);
                Call(invoke.target, invoke.method);
            }
        }

        // The scripts of the shown objects, in scene order.
        public static List<MonoBehaviour> Running()
        {
            // Scene order here; Unity promises no order between objects.
            return Objects.Where(g => g.activeInHierarchy).SelectMany(g => g.components.OfType<MonoBehaviour>()).ToList();
        }

        // Calls a script's method, private too, as Unity does by name; an exception is logged and the frame goes on.
        internal static void Call(object target, string method, params object[] args)
        {
            try
            {
                target.GetType().GetMethod(method, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic)?.Invoke(target, args);
            }
            catch (TargetInvocationException e)
            {
                Console.WriteLine(e.InnerException);
            }
        }
    }
}
