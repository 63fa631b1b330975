using UnityEngine;

[System.Serializable]
public class PickUpHealth : MonoBehaviour
{
    public bool GUIToggle;    

    public virtual void OnTriggerStay (Collider other)
    {
        // The prompt shows for any collider in the trigger, not only the player.
        this.GUIToggle = true;
        // Only the player pressing E heals, and the pack is destroyed straight after broadcasting.
        if ((other as Component).tag == "Player" && Input.GetKeyDown ("e")) {
            (other as Component).BroadcastMessage ("ChargeHealth");
            Destroy ((this as Component).gameObject);
        }
    }

    public virtual void OnGUI ()
    {
        bool cond = this.GUIToggle == true;
        if (cond)
            GUI.Label (new Rect (10, 70, 300, 40), "Press E to pick up Health Pack");
    }

    public virtual void OnTriggerExit (Collider Player)
    {
        this.GUIToggle = false;
    }
}
