using UnityEngine;

[System.Serializable]
public class PickUpHealth : MonoBehaviour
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
        // Only the player pressing E heals, and the pack is destroyed straight after broadcasting.
        if (other.tag == "Player" && this.pressed) {
            other.BroadcastMessage ("ChargeHealth");
            Destroy (this.gameObject);
        }
    }

    public virtual void OnGUI ()
    {
        if (this.GUIToggle)
            GUI.Label (new Rect (10, 70, 300, 40), "Press E to pick up Health Pack");
    }

    public virtual void OnTriggerExit (Collider other)
    {
        this.GUIToggle = false;
    }
}
