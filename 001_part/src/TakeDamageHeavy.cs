using UnityEngine;

[System.Serializable]
public class TakeDamageHeavy : MonoBehaviour
{
    public bool GUIToggle;    

    public virtual void OnTriggerStay (Collider other)
    {
        this.GUIToggle = true;
        // Each E press by the player inside deals 30 via TakeDamageHeavy; the trigger stays, so it
        // repeats.
        if ((other as Component).tag == "Player" && Input.GetKeyDown ("e"))
            (other as Component).BroadcastMessage ("TakeDamageHeavy");
    }

    public virtual void OnGUI ()
    {
        bool cond = this.GUIToggle == true;
        if (cond)
            GUI.Label (new Rect (10, 70, 300, 40), "Press E to Take Heavy Damage");
    }

    public virtual void OnTriggerExit (Collider Player)
    {
        this.GUIToggle = false;
    }
}
