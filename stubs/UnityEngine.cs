// Stand-in for the engine's scripting API (UnityEngine, old style): a plain scene of objects and
// components, the services the scripts call, and the vector math handed on to System.Numerics.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using N = System.Numerics;

namespace UnityEngine
{
    public class Object
    {
        public string name;

        // The object is gone at the end of the frame.
        public static void Destroy (Object obj)
        {
            Engine.Dead.Add (obj);
        }
    }

    public class GameObject : Object
    {
        public string tag = "Untagged";
        public bool active = true;
        public GameObject parent;
        public List<Component> components = new List<Component> ();

        public GameObject (string name, GameObject parent = null)
        {
            this.name = name;
            this.parent = parent;
            this.AddComponent<Transform> ();
            Engine.Objects.Add (this);
        }

        public Transform transform => this.GetComponent<Transform> ();
        public Animation animation => this.GetComponent<Animation> ();

        public T AddComponent<T> () where T : Component, new ()
        {
            var component = new T { gameObject = this };
            this.components.Add (component);
            Engine.Send (component, "Awake");
            return component;
        }

        public T GetComponent<T> () where T : Component => this.components.OfType<T> ().FirstOrDefault ();

        public Component GetComponent (string type) => this.components.FirstOrDefault (c => c.GetType ().Name == type);

        public static GameObject Find (string name) => Engine.Objects.FirstOrDefault (o => o.active && o.name == name);
    }

    public class Component : Object
    {
        public GameObject gameObject;

        public Transform transform => this.gameObject.transform;
        public string tag => this.gameObject.tag;
        public Light light => this.GetComponent<Light> ();
        public AudioSource audio => this.GetComponent<AudioSource> ();
        public Animation animation => this.GetComponent<Animation> ();

        // In this old API a component's active is its game object's.
        public bool active {
            get => this.gameObject.active;
            set => this.gameObject.active = value;
        }

        public T GetComponent<T> () where T : Component => this.gameObject.GetComponent<T> ();

        public void SendMessage (string method) => Engine.Message (new[] { this.gameObject }, method, "SendMessage");

        // To the object and all its children.
        public void BroadcastMessage (string method) => Engine.Message (Engine.Objects.Where (o => Engine.Under (o, this.gameObject)), method, "BroadcastMessage");
    }

    public class Behaviour : Component
    {
        /// <summary>
        /// enabled is only a flag in this stub: Engine.Frame sends Update and OnGUI to every script
        /// on an active object, even a disabled one, while Unity skips disabled scripts.
        /// </summary>
        public bool enabled = true;
    }

    public class MonoBehaviour : Behaviour
    {
        internal bool started;

        // Runs at once up to the first yield; a WaitForSeconds says when it goes on.
        public void StartCoroutine_Auto (IEnumerator routine)
        {
            Func<float?> step = () => routine.MoveNext () ? (routine.Current as WaitForSeconds)?.seconds ?? 0 : null;
            Engine.Schedule (this, step (), step);
        }

        public void InvokeRepeating (string method, float time, float repeatRate)
        {
            Engine.Schedule (this, time, () => {
                Engine.Send (this, method);
                return repeatRate;
            });
        }
    }

    public class WaitForSeconds
    {
        public float seconds;

        public WaitForSeconds (float seconds)
        {
            this.seconds = seconds;
        }
    }

    public class Transform : Component
    {
        public Vector3 localPosition;
        public Quaternion localRotation = Quaternion.Euler (0, 0, 0);

        Transform parent => this.gameObject.parent?.transform;
        public Quaternion rotation => this.parent == null ? this.localRotation : this.parent.rotation * this.localRotation;
        public Vector3 position => this.parent == null ? this.localPosition : this.parent.position + this.parent.rotation * this.localPosition;
    }

    public class Light : Behaviour
    {
        public float intensity = 1;
    }

    public class Camera : Behaviour
    {
        // The camera on the active object tagged MainCamera.
        public static Camera main => Engine.Objects.FirstOrDefault (o => o.active && o.tag == "MainCamera")?.GetComponent<Camera> ();
    }

    public class Collider : Component
    {
    }

    public class Animation : Behaviour
    {
        public void CrossFade (string animation) => Engine.Log ($"{this.gameObject.name} cross-fades to \"{animation}\"");
    }

    public class AudioSource : Behaviour
    {
        public AudioClip clip;

        public void Play () => this.PlayOneShot (this.clip);

        public void PlayOneShot (AudioClip clip) => Engine.Log ($"{this.gameObject.name} plays {clip?.name}");

        public static void PlayClipAtPoint (AudioClip clip, Vector3 position) => Engine.Log ($"{clip.name} plays at {position}");
    }

    public class AudioClip : Object
    {
    }

    public class Texture2D : Object
    {
    }

    public class GUIStyle
    {
    }

    public struct Vector3
    {
        public float x, y, z;

        public Vector3 (float x, float y, float z)
        {
            this.x = x;
            this.y = y;
            this.z = z;
        }

        Vector3 (N.Vector3 v) : this (v.X, v.Y, v.Z)
        {
        }

        N.Vector3 numerics => new N.Vector3 (this.x, this.y, this.z);

        public static Vector3 Lerp (Vector3 a, Vector3 b, float t) => new Vector3 (N.Vector3.Lerp (a.numerics, b.numerics, Math.Clamp (t, 0, 1)));

        public static Vector3 operator + (Vector3 a, Vector3 b) => new Vector3 (a.numerics + b.numerics);

        public static Vector3 operator * (Quaternion q, Vector3 v) => new Vector3 (N.Vector3.Transform (v.numerics, q.q));

        public override string ToString () => $"({this.x:0.###}, {this.y:0.###}, {this.z:0.###})";
    }

    public struct Quaternion
    {
        internal N.Quaternion q;

        // Degrees; turns around Z, then X, then Y.
        public static Quaternion Euler (float x, float y, float z) => new Quaternion { q = N.Quaternion.CreateFromYawPitchRoll (y * MathF.PI / 180, x * MathF.PI / 180, z * MathF.PI / 180) };

        public static Quaternion Slerp (Quaternion a, Quaternion b, float t) => new Quaternion { q = N.Quaternion.Slerp (a.q, b.q, Math.Clamp (t, 0, 1)) };

        public static Quaternion operator * (Quaternion a, Quaternion b) => new Quaternion { q = a.q * b.q };

        public override string ToString () => $"({this.q.X:0.###}, {this.q.Y:0.###}, {this.q.Z:0.###}, {this.q.W:0.###})";
    }

    public struct Rect
    {
        public float x, y, width, height;

        public Rect (float x, float y, float width, float height)
        {
            this.x = x;
            this.y = y;
            this.width = width;
            this.height = height;
        }

        public override string ToString () => $"({this.x}, {this.y}, {this.width}, {this.height})";
    }

    public struct Color
    {
        public float r, g, b, a;

        public Color (float r, float g, float b, float a)
        {
            this.r = r;
            this.g = g;
            this.b = b;
            this.a = a;
        }
    }

    public enum KeyCode
    {
        E, F, Q, Escape, Return, Mouse0
    }

    public static class Input
    {
        public static HashSet<KeyCode> held = new HashSet<KeyCode> (), down = new HashSet<KeyCode> (), up = new HashSet<KeyCode> ();
        public static Dictionary<string, float> axes = new Dictionary<string, float> ();
        public static (float x, float y)? click;

        public static bool GetKey (KeyCode key) => held.Contains (key);
        public static bool GetKeyDown (KeyCode key) => down.Contains (key);
        public static bool GetKeyDown (string name) => down.Contains (Enum.Parse<KeyCode> (name, true));
        public static bool GetKeyUp (KeyCode key) => up.Contains (key);
        /// <summary>
        /// An axis never set gives 0 here, while Unity throws an ArgumentException for an axis name
        /// it does not know. Values are also used as set, without Unity's smoothing.
        /// </summary>
        public static float GetAxis (string name) => axes.GetValueOrDefault (name);

        // The key goes down in one frame and up in the next; a click is at a screen point.
        public static void Press (KeyCode key, (float x, float y)? at = null)
        {
            down.Add (key);
            held.Add (key);
            // A locked cursor stays at the screen's centre.
            click = at != null && Screen.lockCursor ? (Screen.width / 2, Screen.height / 2) : at;
            Engine.Frame ();
            down.Clear ();
            held.Remove (key);
            up.Add (key);
            click = null;
            Engine.Frame ();
            up.Clear ();
        }
    }

    public static class Time
    {
        public static float time, deltaTime, timeScale = 1;
    }

    public static class Screen
    {
        /// <summary>
        /// A fixed 800 × 600 screen in this stub; Unity reports the real window size.
        /// </summary>
        public static int width = 800, height = 600;
        public static bool lockCursor, showCursor = true;
    }

    public static class Random
    {
        static System.Random random = new System.Random ();

        public static int Range (int min, int max) => random.Next (min, max);

        // Includes max.
        public static float Range (float min, float max) => min + (max - min) * (float) (random.Next () / (double) (int.MaxValue - 1));
    }

    public static class Application
    {
        // The start loads the level at the end of the frame, and ends on the quit.
        public static void LoadLevel (string name)
        {
            Engine.Log ("LoadLevel " + name);
            Engine.Level = name;
        }

        public static void Quit ()
        {
            Engine.Log ("Quit");
            Engine.Quitting = true;
        }
    }

    public static class Debug
    {
        public static void Log (object message) => Engine.Log ("Debug.Log: " + message);
    }

    // Records what a frame draws.
    public static class GUI
    {
        public static Color color;
        public static List<string> Drawn = new List<string> ();

        public static void Label (Rect position, string text) => Drawn.Add ($"Label {position} \"{text}\"");

        public static void DrawTexture (Rect position, Texture2D image) => Drawn.Add ($"DrawTexture {position} {image?.name} alpha {color.a:0.##}");

        public static float HorizontalScrollbar (Rect position, float value, float size, float leftValue, float rightValue)
        {
            // The value comes back unchanged here, while Unity returns the value the user dragged
            // to.
            Drawn.Add ($"HorizontalScrollbar {position} size {size:0.##}");
            return value;
        }

        // True when the click falls inside the button.
        public static bool Button (Rect position, string text, GUIStyle style)
        {
            // The style is ignored in this stub, while Unity draws the button with it.
            Drawn.Add ($"Button {position} \"{text}\"");
            return Input.click is (float x, float y) && x >= position.x && x < position.x + position.width && y >= position.y && y < position.y + position.height;
        }
    }
}
