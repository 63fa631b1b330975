/*
 * Keeps player health as an integer, reloads the scene named "Scene" once it reaches zero or
 * below, and caps it at 100 each frame. Messages such as ChargeHealth and the TakeDamage methods
 * change it by fixed steps. OnGUI overlays a full-screen damage texture chosen by health band.
 */
using UnityEngine;

[System.Serializable]
public class Health : MonoBehaviour
{
    public int howMuchHealth;
    public Texture2D HealthTex;
    public GameObject Player;
    public Texture2D Level1DamageTexture ;
    public Texture2D Level2DamageTexture ;
    public Texture2D Level3DamageTexture ;
    
    public Health ()
    {
        howMuchHealth = 100;

    }

    // Update is called once per frame
    public virtual void Update ()
    {
        if (howMuchHealth < 0)
            this.Die ();
        if (howMuchHealth == 0)
            this.Die ();
        // Capping happens in Update, so a heal from 90 holds 110 until this runs.
        if (howMuchHealth > 100)
            howMuchHealth = 100;
    }

    public virtual void Die ()
    {
        Application.LoadLevel ("Scene");
    }

    public virtual void OnGUI ()
    {
        // Bands are open at both ends, so exactly 62 and 32 and anything from 82 up draw nothing;
        // e.g. 70 draws Level2, 50 Level1, 20 Level3.
        if (howMuchHealth > 62 && howMuchHealth < 82)
            GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), this.Level2DamageTexture);
        if (howMuchHealth > 32 && howMuchHealth < 62)
            GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), this.Level1DamageTexture);
        if (howMuchHealth > 0 && howMuchHealth < 32)
            GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), this.Level3DamageTexture);
    }

    public virtual void ChargeHealth ()
    {
        // No upper bound here; Update clamps the result to 100.
        this.howMuchHealth = this.howMuchHealth + 20;
    }

    public virtual void TakeDamageLight ()
    {
        this.howMuchHealth = this.howMuchHealth - 10;
    }

    public virtual void TakeDamageMedium ()
    {
        this.howMuchHealth = this.howMuchHealth - 20;
    }

    public virtual void TakeDamageHeavy ()
    {
        this.howMuchHealth = this.howMuchHealth - 30;
    }
}
