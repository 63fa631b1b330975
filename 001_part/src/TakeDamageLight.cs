using UnityEngine;

[System.Serializable]
public class TakeDamageLight : MonoBehaviour
{
    public bool GUIToggle;    

    public virtual void OnTriggerStay (Collider other)
    {
        this.GUIToggle = true;
        // Each E press by the player inside deals 10 via TakeDamageLight; the trigger stays, so it
        // repeats.
        if ((other as Component).tag == "Player" && Input.GetKeyDown ("e"))
            (other as Component).BroadcastMessage ("TakeDamageLight");
    }

    public virtual void OnGUI ()
    {
        bool cond = this.GUIToggle == true;
        if (cond)
            GUI.Label (new Rect (10, 70, 300, 40), "Press E to Take Light Damage");
    }

    public virtual void OnTriggerExit (Collider Player)
    {
        this.GUIToggle = false;
    }
}
