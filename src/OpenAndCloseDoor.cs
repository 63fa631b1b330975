using UnityEngine;

[System.Serializable]
public class OpenAndCloseDoor : MonoBehaviour
{
    public bool GUIToggle;
    public AudioClip DoorCreak;
    private bool open, close;

    public OpenAndCloseDoor ()
    {
    }

    public virtual void Update ()
    {
        // A key press lasts one frame, which may hold no physics step: it waits for the next one.
        this.open = this.GUIToggle && (this.open || Input.GetKeyDown (KeyCode.E));
        this.close = this.GUIToggle && (this.close || Input.GetKeyDown (KeyCode.Q));
    }

    public virtual void OnTriggerStay (Collider other)
    {
        if (other.gameObject.tag == "Player")
            this.GUIToggle = true;
        // Each press of E by the player cross-fades to the open clip and plays one creak.
        if (other.gameObject.tag == "Player" && this.open) {
            this.open = false;
            this.animation.CrossFade ("Wooden Door 1 Open");
            this.audio.PlayOneShot (this.DoorCreak);
        }
        // Q mirrors E using the close clip.
        if (other.gameObject.tag == "Player" && this.close) {
            this.close = false;
            this.animation.CrossFade ("Wooden Door 1 Close");
            this.audio.PlayOneShot (this.DoorCreak);
        }
    }

    public virtual void OnGUI ()
    {
        if (this.GUIToggle)
            GUI.Label (new Rect (10, 70, 300, 40), "Press E to Open and Q to close");

    }

    public virtual void OnTriggerExit (Collider other)
    {
        this.GUIToggle = false;
    }
}
