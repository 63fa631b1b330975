/*
 * Drives the scenes from Program.Build through Program.Run's commands and direct Engine.Frame
 * calls, then checks the engine log, the last frame's GUI.Drawn entries and component fields.
 * Engine, input and time state are static and carry over between runs, so each case calls Open
 * first, which also sends the engine's output to that case's own list. For the same reason the
 * cases run one after another.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior (DisableTestParallelization = true)]

// Each job through the start's scenes and commands, then the rules that the jobs rest on.
public class JobTests
{
    /// <summary>
    /// xUnit makes a new instance for each case, so every case starts with an empty log.
    /// </summary>
    List<string> log = new List<string> ();

    void Open (string scene)
    {
        Engine.Loader = Program.Build;
        Engine.Out = this.log.Add;
        Engine.Quitting = false;
        Time.timeScale = 1;
        // Time is zeroed before Load, which starts the physics steps from Time.time, so each
        // case's timings begin at 0.
        Time.time = 0;
        Input.axes.Clear ();
        Engine.Load (scene);
    }

    static void Run (params string[] lines)
    {
        foreach (var line in lines)
            Program.Run (line);
    }

    static T Get<T> (string name) where T : Component => GameObject.Find (name).GetComponent<T> ();

    /// <summary>
    /// Counts lines that contain the text anywhere, so 'Thunder' matches either thunder clip.
    /// </summary>
    int Logged (string text) => this.log.Count (l => l.Contains (text));

    /// <summary>
    /// GUI.Drawn is cleared in every frame before OnGUI, so only the last frame's drawing is seen.
    /// </summary>
    static bool Drawn (string text) => GUI.Drawn.Any (d => d.Contains (text));

    // Runs frames while the condition holds, for at most the seconds given; returns the time taken.
    static float Until (System.Func<bool> done, float seconds)
    {
        // Gives 0 if the condition already holds. At timeScale 1 each frame adds 1/60 s, so the
        // result can overshoot the limit by one frame.
        var start = Time.time;
        while (!done () && Time.time - start < seconds)
            Engine.Frame ();
        return Time.time - start;
    }

    [Fact]
    public void IntroFadesOutThenLoadsTheScene ()
    {
        Open ("Intro");
        Run ("wait 2.9");
        Assert.False (Drawn ("Fade"));
        // CameraFade adds deltaTime/FadeTime to Alpha. With FadeTime 2, an alpha near 0.5 at 4.0 s
        // means the fade began about 3 s in.
        Run ("wait 1.1");
        Assert.InRange (Get<CameraFade> ("Main Camera").Alpha, 0.4f, 0.6f);
        Assert.True (Drawn ("Fade alpha"));
        // Load runs at the end of the frame that asked for it, so by 5.1 s the Player of the new
        // scene exists.
        Run ("wait 1.1");
        Assert.Equal (1, Logged ("LoadLevel Scene"));
        Assert.NotNull (GameObject.Find ("Player"));
    }

    [Fact]
    public void FlashlightDrainsAndTurnsOffAndOnWithF ()
    {
        Open ("Scene");
        var flashlight = Get<Flashlight> ("Player");
        Run ("wait 1");
        Assert.InRange (flashlight.BatteryLife, 1.979f, 1.981f);
        Assert.Equal (flashlight.BatteryLife, flashlight.LightSource.intensity);
        Assert.True (Drawn ("Battery") && Drawn ("size 99"));
        // Each press takes two frames, so two presses turn the light off and back on.
        Run ("press F");
        Assert.False (flashlight.LightSource.active);
        Run ("press F");
        Assert.True (flashlight.LightSource.active);
        // Once the charge is negative, F turns it off but not on again.
        flashlight.BatteryLife = -0.01f;
        Run ("press F", "press F");
        Assert.False (flashlight.LightOn || flashlight.LightSource.active);
    }

    [Fact]
    public void BatteryRefillsTheFlashlight ()
    {
        Open ("Scene");
        Get<Flashlight> ("Player").BatteryLife = 0.5f;
        // The wait lets the queued contact reach the trigger in a physics step. After E, the
        // charge is back at its maximum of 2 and the pickup is gone.
        Run ("enter Battery", "wait 0.1");
        Assert.True (Drawn ("Нажмите Е"));
        Run ("press E");
        Assert.InRange (Get<Flashlight> ("Player").BatteryLife, 1.99f, 2);
        Assert.Null (GameObject.Find ("Battery"));
    }

    [Theory]
    [InlineData (63, "Level2Damage")]
    [InlineData (61, "Level1Damage")]
    [InlineData (31, "Level3Damage")]
    [InlineData (62, null)]
    [InlineData (32, null)]
    public void HealthOverlayFollowsTheBands (int health, string texture)
    {
        Open ("Scene");
        Get<Health> ("Player").howMuchHealth = health;
        Run ("wait 0.02");
        // Each drawn line is split on spaces. In 'DrawTexture (x, y, w, h) name alpha a' the Rect
        // fills words 1 to 4, so word 5 is the texture's name. Null means no Damage texture was
        // drawn.
        Assert.Equal (texture, GUI.Drawn.Select (d => d.Split (' ') [5]).FirstOrDefault (t => t.EndsWith ("Damage")));
    }

    [Fact]
    public void DamageZonesTakeTenTwentyThirtyAndHealthPackAddsTwenty ()
    {
        Open ("Scene");
        var health = Get<Health> ("Player");
        // The first press goes down in a frame that holds no physics step.
        foreach (var (zone, left) in new[] { ("Medium Damage", 80), ("Light Damage", 70), ("Heavy Damage", 40) }) {
            // Health goes 100 → 80 → 70 → 40: medium takes 20, light 10, heavy 30. Leaving each
            // zone keeps only one in contact.
            Run ("enter " + zone, "wait 0.1");
            Assert.True (Drawn ("Damage\""));
            Run ("press E", "exit " + zone, "wait 0.1");
            Assert.Equal (left, health.howMuchHealth);
        }
        Run ("enter Health Pack", "wait 0.1", "press E", "wait 0.02");
        Assert.Equal (60, health.howMuchHealth);
        Assert.Null (GameObject.Find ("Health Pack"));
    }

    [Fact]
    public void HealthClampsToHundredAndReloadsTheSceneAtZero ()
    {
        Open ("Scene");
        // A pack at full health leaves 100. From 30, heavy damage reaches 0, which logs one
        // reload, and the Player found afterwards is the rebuilt one.
        Run ("enter Health Pack", "wait 0.1", "press E");
        Assert.Equal (100, Get<Health> ("Player").howMuchHealth);
        Get<Health> ("Player").howMuchHealth = 30;
        Run ("enter Heavy Damage", "wait 0.1", "press E", "wait 0.02");
        Assert.Equal (1, Logged ("LoadLevel Scene"));
        Assert.Equal (100, Get<Health> ("Player").howMuchHealth);
    }

    [Fact]
    public void PickupsAndZonesIgnoreOtherColliders ()
    {
        Open ("Scene");
        // These contacts come from a collider that is not the Player's, so nothing is picked up or
        // taken.
        var other = new GameObject ("Rat").AddComponent<Collider> ();
        Engine.Touch (GameObject.Find ("Battery"), other, true);
        Engine.Touch (GameObject.Find ("Heavy Damage"), other, true);
        Get<Flashlight> ("Player").BatteryLife = 1;
        Run ("wait 0.1", "press E", "wait 0.1");
        Assert.NotNull (GameObject.Find ("Battery"));
        Assert.InRange (Get<Flashlight> ("Player").BatteryLife, 0.99f, 1);
        Assert.Equal (100, Get<Health> ("Player").howMuchHealth);
    }

    [Fact]
    public void DoorOpensAndClosesWithACreak ()
    {
        Open ("Scene");
        Run ("enter Door", "wait 0.1");
        // E held for half a second opens it once.
        Input.held.Add (KeyCode.E);
        // E stays held while it is down for one frame only, unlike press, which lets go in the
        // next frame.
        Input.down.Add (KeyCode.E);
        Engine.Frame ();
        Input.down.Clear ();
        Run ("wait 0.5");
        Input.held.Clear ();
        Assert.True (Drawn ("Press E to Open and Q to close"));
        Assert.Equal (1, Logged ("Door cross-fades to \"Wooden Door 1 Open\""));
        Run ("press Q", "wait 0.02");
        Assert.Equal (1, Logged ("Door cross-fades to \"Wooden Door 1 Close\""));
        // One creak for opening and one for closing.
        Assert.Equal (2, Logged ("Door plays Door Creak"));
        Run ("exit Door", "wait 0.1");
        Assert.False (Drawn ("Press E"));
    }

    [Fact]
    public void PauseMenuStopsTheGameAndQuits ()
    {
        Open ("Scene");
        Run ("press Return");
        Assert.False (Engine.Quitting);
        // Escape pauses the game: both MouseLook sensitivities drop to 0, time stops and the
        // cursor is freed. A second Escape restores 15 and 10.
        Run ("press Escape");
        Assert.Equal (0, Get<MouseLook> ("Player").sensitivityX);
        Assert.Equal (0, Get<MouseLook> ("Main Camera").sensitivityY);
        Assert.True (Time.timeScale == 0 && !Screen.lockCursor && Screen.showCursor && Drawn ("Button"));
        Run ("press Escape");
        Assert.Equal (15, Get<MouseLook> ("Player").sensitivityX);
        Assert.Equal (10, Get<MouseLook> ("Main Camera").sensitivityY);
        Assert.True (Time.timeScale == 1 && Screen.lockCursor && !Screen.showCursor && !Drawn ("Button"));
        // The cursor is unlocked while paused, so the click keeps its point (310, 320), which
        // lands on a button that quits.
        Run ("press Escape", "click 310 320");
        Assert.True (Engine.Quitting);
        Open ("Scene");
        Run ("press Escape", "press Return");
        Assert.True (Engine.Quitting);
        Assert.Equal (1, Logged ("Debug.Log: Piska"));
    }

    [Fact]
    public void RainComesAndGoes ()
    {
        Open ("Scene");
        Run ("wait 0.02");
        // The objects are fetched while active, because Find cannot see them once the rain turns
        // them off.
        var rain = new[] { "Rain Particles", "Rain Audio", "Sun" }.Select (GameObject.Find).ToArray ();
        Assert.InRange (Until (() => !rain [2].active, 300), 29.9f, 299.1f);
        Assert.All (rain, o => Assert.False (o.active));
        Assert.InRange (Until (() => rain [2].active, 200), 34.9f, 199.1f);
        Assert.All (rain, o => Assert.True (o.active));
    }

    [Fact]
    public void LightningFlashesFadeAndThunderPlays ()
    {
        Open ("Scene");
        // An inactive Weather gets no frames or timers, so only Lightning drives the Sun.
        GameObject.Find ("Weather").active = false;
        var sun = Get<Light> ("Sun");
        Assert.InRange (Until (() => sun.enabled, 26), 4.9f, 25.1f);
        Assert.Equal (1.5f, sun.intensity);
        Assert.Equal (1, Logged ("Thunder"));
        Assert.Contains ("plays at", this.log.Last ());
        Until (() => !sun.enabled, 1);
        Assert.InRange (sun.intensity, -0.01f, 0.2f);
        // Each strike flashes once or twice (MaxLightningFlashes), and both happen.
        var strikes = new List<int> ();
        for (var i = 0; i < 30; i++) {
            var flashes = 1;
            // A new flash within 1 s of going dark counts as part of the same strike; otherwise
            // the next strike is awaited for up to 25 s.
            while (Until (() => sun.enabled, 1) < 1) {
                flashes++;
                Until (() => !sun.enabled, 1);
            }
            strikes.Add (flashes);
            Until (() => sun.enabled, 25);
            Until (() => !sun.enabled, 1);
        }
        Assert.All (strikes, n => Assert.InRange (n, 1, 2));
        Assert.Contains (2, strikes);
        Assert.Contains (1, strikes);
    }

    [Fact]
    public void AmbiencePlaysARandomClipEverySixSeconds ()
    {
        Open ("Scene");
        Run ("wait 0.1");
        Assert.Equal (1, Logged ("Ambience plays"));
        Run ("wait 6");
        Assert.Equal (2, Logged ("Ambience plays"));
    }

    [Fact]
    public void ScreamPlaysOnlyOnce ()
    {
        Open ("Scene");
        // Leaving and entering again does not play it a second time.
        Run ("enter Scream", "wait 0.1", "exit Scream", "enter Scream", "wait 0.1");
        Assert.Equal (1, Logged ("Scream plays Scream"));
    }

    [Fact]
    public void KnifeSlashesOnClick ()
    {
        Open ("Scene");
        Run ("press Mouse0");
        Assert.Equal (1, Logged ("FPSArms cross-fades to \"Knive Slash\""));
    }

    [Fact]
    public void WeaponSwaysWithTheMouseAndEasesBack ()
    {
        Open ("Scene");
        var arms = Get<Transform> ("FPSArms");
        // A steady Mouse X moves the arms to x = -0.03 and tilts them; once the axis is back at 0
        // they return. Quaternions are compared as text, to three decimals.
        Run ("axis Mouse X 5", "wait 5");
        Assert.Equal (-0.03f, arms.localPosition.x, 3);
        Assert.NotEqual (Quaternion.Euler (0, 0, 0).ToString (), arms.localRotation.ToString ());
        Run ("axis Mouse X 0", "wait 10");
        Assert.Equal (0, arms.localPosition.x, 3);
        Assert.Equal (Quaternion.Euler (0, 0, 0).ToString (), arms.localRotation.ToString ());
    }

    [Fact]
    public void WeaponTiltsWithTheAxes ()
    {
        Open ("Scene");
        Run ("axis Horizontal 1", "axis Vertical -1", "wait 10");
        Assert.Equal (Quaternion.Euler (-15, 0, 15).ToString (), Get<Transform> ("Weapon").localRotation.ToString ());
    }
}
