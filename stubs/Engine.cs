// Stand-in for the engine's frame loop: runs the scripts' messages, coroutines and invokes on the
// objects of the loaded scene, and prints what the engine does with the game time.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace UnityEngine
{
    public static class Engine
    {
        public static List<GameObject> Objects = new List<GameObject> ();
        // The start builds the named scene; what the engine does goes to Out.
        public static Action<string> Loader, Out = Console.WriteLine;
        public static string Level;
        public static bool Quitting;
        static float stepped;
        internal static List<Object> Dead = new List<Object> ();
        static List<(MonoBehaviour by, float at, Func<float?> next)> timers = new List<(MonoBehaviour, float, Func<float?>)> ();
        static List<(GameObject trigger, Collider other)> touching = new List<(GameObject, Collider)> (), entering = new List<(GameObject, Collider)> (), leaving = new List<(GameObject, Collider)> ();

        public static void Log (string text) => Out ($"[{Time.time:0.00}] {text}");

        // Clears the scene, with its coroutines and invokes, and has the start build the named one.
        public static void Load (string name)
        {
            Objects.Clear ();
            timers.Clear ();
            touching.Clear ();
            entering.Clear ();
            leaving.Clear ();
            Dead.Clear ();
            Level = null;
            stepped = Time.time;
            Loader (name);
        }

        // The other collider enters or leaves the trigger in the next physics step.
        public static void Touch (GameObject trigger, Collider other, bool enter) => (enter ? entering : leaving).Add ((trigger, other));

        // One frame of 1/60 s on the active objects: physics steps, then Update, timers and OnGUI.
        public static void Frame ()
        {
            Time.deltaTime = Time.timeScale / 60;
            Time.time += Time.deltaTime;
            // Physics steps are 0.02 s of game time, so a frame holds none, one or more.
            for (; stepped + 0.02f <= Time.time; stepped += 0.02f) {
                touching.AddRange (entering);
                Contact (entering, "OnTriggerEnter");
                Contact (touching, "OnTriggerStay");
                Contact (leaving, "OnTriggerExit");
                touching.RemoveAll (leaving.Contains);
                entering.Clear ();
                leaving.Clear ();
            }
            var scripts = Objects.Where (o => o.active).SelectMany (o => o.components).OfType<MonoBehaviour> ().ToArray ();
            foreach (var script in scripts.Where (s => !s.started)) {
                script.started = true;
                Send (script, "Start");
            }
            foreach (var script in scripts)
                Send (script, "Update");
            foreach (var timer in timers.ToArray ())
                if (timer.by.gameObject.active && Time.time >= timer.at) {
                    timers.Remove (timer);
                    Schedule (timer.by, timer.next (), timer.next);
                }
            GUI.Drawn.Clear ();
            GUI.color = new Color (1, 1, 1, 1);
            foreach (var script in scripts)
                Send (script, "OnGUI");
            Objects.RemoveAll (o => Dead.Any (d => Under (o, d as GameObject)));
            timers.RemoveAll (t => !Objects.Contains (t.by.gameObject));
            touching.RemoveAll (c => !Objects.Contains (c.trigger));
            Dead.Clear ();
            if (Level != null)
                Load (Level);
        }

        static void Contact (List<(GameObject trigger, Collider other)> contacts, string message)
        {
            foreach (var (trigger, other) in contacts.ToArray ())
                if (trigger.active)
                    Send (trigger.components, message, other);
        }

        // A null delay ends it.
        internal static void Schedule (MonoBehaviour by, float? delay, Func<float?> next)
        {
            if (delay != null)
                timers.Add ((by, Time.time + delay.Value, next));
        }

        internal static bool Under (GameObject o, GameObject root) => o != null && (o == root || Under (o.parent, root));

        internal static void Message (IEnumerable<GameObject> objects, string message, string how)
        {
            if (!Send (objects.SelectMany (o => o.components), message))
                Log ($"{how} {message} has no receiver!");
        }

        static bool Send (IEnumerable<Component> components, string message, object arg = null)
        {
            var found = false;
            foreach (var component in components.ToArray ())
                found |= Send (component, message, arg);
            return found;
        }

        // Calls the message by name, public or not, with or without the argument.
        internal static bool Send (Component component, string message, object arg = null)
        {
            var method = component.GetType ().GetMethod (message, BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic);
            if (method == null)
                return false;
            var result = method.Invoke (component, method.GetParameters ().Length == 0 ? null : new[] { arg });
            if (result is IEnumerator routine)
                ((MonoBehaviour) component).StartCoroutine_Auto (routine);
            return true;
        }
    }
}
