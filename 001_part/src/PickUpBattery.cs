using UnityEngine;

[System.Serializable]
public class PickUpBattery : MonoBehaviour
{
    public bool GUIToggle;

    public virtual void OnTriggerStay (Collider other)
    {
        // The prompt shows for any collider in the trigger, not only the player.
        this.GUIToggle = true;
        // Only the player pressing E refills the battery, and the pickup is destroyed straight
        // after.
        if ((other as Component).tag == "Player" && Input.GetKeyDown ("e")) {
            (other as Component).BroadcastMessage ("ChargeBattery");
            Destroy ((this as Component).gameObject);
        }
    }

    public virtual void OnGUI ()
    {
        bool cond = this.GUIToggle == true;
        if (cond)
            GUI.Label (new Rect (10, 70, 300, 40), "Нажмите Е чтобы взять батарейки");
    }

    public virtual void OnTriggerExit (Collider Player)
    {
        this.GUIToggle = false;
    }
}
