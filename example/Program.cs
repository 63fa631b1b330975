// The start: does the engine's part of loading the scripts. It builds the two scenes in code and
// runs the commands typed one a line on standard input (see README).
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public static class Program
{
    public static void Main ()
    {
        // Engine.Load calls Loader to build the scene, so Loader must be set before the first
        // Load; every later level load from the scripts also goes through Build.
        Engine.Loader = Build;
        Engine.Load ("Intro");
        string line;
        // The loop ends when a script calls Application.Quit, which sets Engine.Quitting, or when
        // standard input runs out.
        while (!Engine.Quitting && (line = Console.ReadLine ()) != null) {
            // Bad numbers, unknown key names and a missing trigger are reported here, and the loop
            // goes on to the next line.
            try {
                Run (line);
            } catch (Exception e) when (e is FormatException || e is ArgumentException) {
                Console.WriteLine ("error: " + e.Message);
            }
        }
    }

    public static void Run (string line)
    {
        // Splitting into at most two parts keeps spaces in the argument: 'enter Health Pack' gives
        // 'enter' and 'Health Pack'. An empty line leaves the command empty, so it falls to the
        // default case.
        var words = line.Trim ().Split (' ', 2);
        var arg = words.Length > 1 ? words [1] : "";
        switch (words [0]) {
        case "press":
            // The key name is matched ignoring case, so 'press f' presses F; a press takes two
            // frames, down then up.
            Input.Press (Enum.Parse<KeyCode> (arg, true));
            break;
        case "click":
            // 'click 310 320' gives the screen point (310, 320) that the GUI buttons test against.
            var at = arg.Split (' ').Select (float.Parse).ToArray ();
            Input.Press (KeyCode.Mouse0, (at [0], at [1]));
            break;
        case "axis":
            // The last space splits off the value, so axis names may hold spaces: 'axis Mouse X 5'
            // sets 'Mouse X' to 5, and it stays until set again.
            var cut = arg.LastIndexOf (' ');
            Input.axes [arg.Substring (0, cut)] = float.Parse (arg.Substring (cut + 1));
            break;
        case "enter":
        case "exit":
            // Find sees only active objects, so a destroyed or inactive trigger is an error. The
            // contact, with the Player's collider, is queued and reaches the scripts in the next
            // physics step.
            var trigger = GameObject.Find (arg) ?? throw new ArgumentException ("no active object " + arg);
            Engine.Touch (trigger, GameObject.Find ("Player").GetComponent<Collider> (), words [0] == "enter");
            break;
        case "wait":
            // Frames are 1/60 s each, rounded: 'wait 0.1' runs 6 frames, and 'wait 0.02' gives
            // 1.2, which rounds to 1. Game time moves by timeScale/60 a frame, so while paused,
            // frames run but Time.time stays put.
            for (var frames = Math.Round (float.Parse (arg) * 60); frames > 0; frames--)
                Engine.Frame ();
            break;
        case "show":
            Console.WriteLine ($"time {Time.time:0.00} timeScale {Time.timeScale} cursor locked {Screen.lockCursor} shown {Screen.showCursor}");
            foreach (var drawn in GUI.Drawn)
                Console.WriteLine ("GUI " + drawn);
            foreach (var o in Engine.Objects) {
                var light = o.GetComponent<Light> ();
                Console.WriteLine ($"{o.name} active {o.active}{(light == null ? "" : $" light {light.enabled} {light.intensity:0.###}")} at {o.transform.localPosition} {o.transform.localRotation}");
            }
            break;
        default:
            Console.WriteLine ("error: unknown command " + line);
            break;
        }
    }

    // The scenes as the game lays them out; textures and clips are blank placeholders with names.
    public static void Build (string scene)
    {
        if (scene == "Intro") {
            var intro = new GameObject ("Main Camera") { tag = "MainCamera" };
            intro.AddComponent<Camera> ();
            intro.AddComponent<CameraFade> ().FadeTexture = new Texture2D { name = "Fade" };
            new GameObject ("Starter").AddComponent<starter> ().nextScene = "Scene";
            return;
        }
        // Engine.Load has already cleared the old objects, so an unknown name leaves an empty
        // scene.
        if (scene != "Scene") {
            Console.WriteLine ($"error: level '{scene}' is not in the build");
            return;
        }
        // Run's enter and exit take the collider of the object named Player. With sensitivityY 0
        // the body turns only with Mouse X, and the camera below, with sensitivityX 0, only with
        // Mouse Y.
        var player = new GameObject ("Player") { tag = "Player" };
        player.AddComponent<Collider> ();
        player.AddComponent<MouseLook> ().sensitivityY = 0;
        var health = player.AddComponent<Health> ();
        health.HealthTex = new Texture2D { name = "Health" };
        health.Level1DamageTexture = new Texture2D { name = "Level1Damage" };
        health.Level2DamageTexture = new Texture2D { name = "Level2Damage" };
        health.Level3DamageTexture = new Texture2D { name = "Level3Damage" };
        // The camera is the player's child, so it turns with the body; the flashlight and weapon
        // hang under it.
        var view = new GameObject ("Main Camera", player) { tag = "MainCamera" };
        view.AddComponent<Camera> ();
        view.AddComponent<MouseLook> ().sensitivityX = 0;
        var flashlight = player.AddComponent<Flashlight> ();
        flashlight.LightSource = new GameObject ("Flashlight", view).AddComponent<Light> ();
        flashlight.BatteryLife = flashlight.MaxBatteryLife = 2;
        flashlight.LightDrainSpeed = 0.02f;
        flashlight.BatteryTex = new Texture2D { name = "Battery" };
        // Weapon and FPSArms nest under the camera, so a BroadcastMessage from the camera or
        // player reaches them.
        var weapon = new GameObject ("Weapon", view);
        weapon.AddComponent<Settings> ();
        var arms = new GameObject ("FPSArms", weapon);
        arms.AddComponent<Animation> ();
        arms.AddComponent<WeaponSway> ();
        arms.AddComponent<KnifeAnimation> ().FPSArms = arms;
        new GameObject ("Pause Menu").AddComponent<PauseMenu> ().Style = new GUIStyle ();
        Trigger<PickUpBattery> ("Battery");
        Trigger<PickUpHealth> ("Health Pack");
        Trigger<TakeDamageLight> ("Light Damage");
        Trigger<TakeDamageMedium> ("Medium Damage");
        Trigger<TakeDamageHeavy> ("Heavy Damage");
        // The Animation and AudioSource sit on the trigger's own object, where its script's
        // animation and audio shortcuts look them up.
        var door = Trigger<OpenAndCloseDoor> ("Door");
        door.gameObject.AddComponent<Animation> ();
        door.gameObject.AddComponent<AudioSource> ();
        door.DoorCreak = new AudioClip { name = "Door Creak" };
        Trigger<PlaySound> ("Scream").gameObject.AddComponent<AudioSource> ().clip = new AudioClip { name = "Scream" };
        var ambience = new GameObject ("Ambience");
        ambience.AddComponent<AudioSource> ();
        ambience.AddComponent<RandomClipPlayer> ().sound = new[] { new AudioClip { name = "Wind" }, new AudioClip { name = "Creak" }, new AudioClip { name = "Whisper" } };
        var rain = new GameObject ("Weather").AddComponent<Rain> ();
        rain.RainParticles = new GameObject ("Rain Particles");
        rain.RainAudioHandler = new GameObject ("Rain Audio");
        rain.Sun = new GameObject ("Sun");
        rain.Sun.AddComponent<Light> ().enabled = false;
        rain.Sun.AddComponent<Lightning> ().LightningSounds = new List<AudioClip> { new AudioClip { name = "Thunder 1" }, new AudioClip { name = "Thunder 2" } };
    }

    // A trigger with its script.
    static T Trigger<T> (string name) where T : MonoBehaviour, new ()
    {
        var trigger = new GameObject (name);
        trigger.AddComponent<Collider> ();
        return trigger.AddComponent<T> ();
    }
}
