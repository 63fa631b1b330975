using UnityEngine;

[System.Serializable]
public class TakeDamageMedium : MonoBehaviour
{
    public bool GUIToggle;    
    private bool pressed;

    public virtual void Update ()
    {
        // A key press lasts one frame, which may hold no physics step: it waits for the next one.
        this.pressed = this.GUIToggle && (this.pressed || Input.GetKeyDown ("e"));
    }

    public virtual void OnTriggerStay (Collider other)
    {
        if (other.tag == "Player")
            this.GUIToggle = true;
        // Each E press by the player inside deals 20 via TakeDamageMedium; the trigger stays, so
        // it repeats.
        if (other.tag == "Player" && this.pressed) {
            this.pressed = false;
            other.BroadcastMessage ("TakeDamageMedium");
        }
    }

    public virtual void OnGUI ()
    {
        if (this.GUIToggle)
            GUI.Label (new Rect (10, 70, 300, 40), "Press E to Take Medium Damage");
    }

    public virtual void OnTriggerExit (Collider other)
    {
        this.GUIToggle = false;
    }
}
