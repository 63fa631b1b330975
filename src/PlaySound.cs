using UnityEngine;

[System.Serializable]
public class PlaySound : MonoBehaviour
{
    public bool played;

    public PlaySound ()
    {
    }

    // Use this for initialization
    public virtual void Start ()
    {
    }

    // Update is called once per frame
    public virtual void Update ()
    {
    }

    	
    public virtual void OnTriggerEnter ()
    {
        // Plays only on the first entry by any collider; the flag never resets, so it sounds once
        // per instance.
        if (!this.played) {         
            this.audio.Play ();
            this.played = true;
        }
    }
}
