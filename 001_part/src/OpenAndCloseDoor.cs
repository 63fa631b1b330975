using UnityEngine;

[System.Serializable]
public class OpenAndCloseDoor : MonoBehaviour
{
    public bool GUIToggle;
    public AudioClip DoorCreak;

    public OpenAndCloseDoor ()
    {
    }

    public virtual void OnTriggerStay (Collider Player)
    {
        // The prompt shows for any collider in the trigger, not only the player.
        this.GUIToggle = true;
        // Keys are read while held, so every trigger step with E down recalls the crossfade and
        // plays another creak.
        if (Player.gameObject.tag == "Player" && Input.GetKey (KeyCode.E)) {
            (this as Component).animation.CrossFade ("Wooden Door 1 Open");
            (this as Component).audio.PlayOneShot (this.DoorCreak);
        }
        // Q mirrors E using the close clip, with the same held-key behaviour.
        if (Player.gameObject.tag == "Player" && Input.GetKey (KeyCode.Q)) {
            (this as Component).animation.CrossFade ("Wooden Door 1 Close");
            (this as Component).audio.PlayOneShot (this.DoorCreak);
        }
    }

    public virtual void OnGUI ()
    {
        bool cond = this.GUIToggle == true;
        if (cond)
            GUI.Label (new Rect (10, 70, 300, 40), "Press E to Open and Q to close");

    }

    public virtual void OnTriggerExit (Collider Player)
    {
        this.GUIToggle = false;
    }
}
