/*
 * Drains a battery value while the light is on, sets the light's intensity from that value every
 * frame, and toggles the light with the F key. ChargeBattery refills the battery to
 * MaxBatteryLife. OnGUI shows the remaining charge as a 0 to 100 bar.
 */
using UnityEngine;

[System.Serializable]
public class Flashlight : MonoBehaviour
{
    public Light LightSource;
    public bool LightOn;
    public float LightDrainSpeed;
    public float BatteryLife;
    public float MaxBatteryLife  ;
    public Texture2D BatteryTex;
    
    public Flashlight ()
    {
        LightOn = true;

    }

    // Update is called once per frame
    public virtual void Update ()
    {
      
       // Drain stops only once the value is already below zero, so the last step can take it
       // slightly negative.
       if (this.LightOn && !(BatteryLife < 0))
            this.BatteryLife = this.BatteryLife - this.LightDrainSpeed * Time.deltaTime;
        // Intensity equals the raw battery value, so 0.5 gives 0.5, and this runs even while the
        // light is off.
        LightSource.light.intensity = this.BatteryLife;
        if (Input.GetKeyUp (KeyCode.F)) {
            if (this.LightOn)
                this.LightOn = false;
            else if (!this.LightOn && !(this.BatteryLife < 0))
                this.LightOn = true;
            // Lighten copies the new LightOn state into the light's active flag.
            this.Lighten ();

        }

    }

    public virtual void ChargeBattery ()
    {
        this.BatteryLife = this.MaxBatteryLife;
    }

    public virtual void Lighten ()
    {
        if (this.LightOn)
            LightSource.light.active = true;
        else
            LightSource.light.active = false;
    }

    // Draws the battery icon and the remaining charge as a percentage bar.
    public virtual void OnGUI ()
    {
        // Share of full charge, e.g. 30 of 60 gives 50.
        float BatteryText = 100 * BatteryLife / MaxBatteryLife;
        GUI.DrawTexture (new Rect (10, 40, 20, 20), BatteryTex);
        GUI.HorizontalScrollbar (new Rect (40, 40, 500, 20), 0, BatteryText, 0, 100);
    }
}
