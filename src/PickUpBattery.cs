using UnityEngine;

[System.Serializable]
public class PickUpBattery : MonoBehaviour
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
        // Only the player pressing E refills the battery, and the pickup is destroyed straight
        // after.
        if (other.tag == "Player" && this.pressed) {
            other.BroadcastMessage ("ChargeBattery");
            Destroy (this.gameObject);
        }
    }

    public virtual void OnGUI ()
    {
        if (this.GUIToggle)
            GUI.Label (new Rect (10, 70, 300, 40), "Нажмите Е чтобы взять батарейки");
    }

    public virtual void OnTriggerExit (Collider other)
    {
        this.GUIToggle = false;
    }
}
