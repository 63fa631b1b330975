using UnityEngine;

[System.Serializable]
public class RandomClipPlayer : MonoBehaviour
{
    public AudioClip[] sound;
    
    public RandomClipPlayer ()
    {
        sound = new AudioClip[3];

    }

    // Use this for initialization
    public virtual void Start ()
    {
        // First clip plays after 0.01 s, then every 6 s; any of the clips is picked.
        InvokeRepeating ("PlayClipAndChange", 0.01f, 6f);
    }

    public virtual void PlayClipAndChange ()
    {
        this.audio.clip = this.sound [Random.Range (0, this.sound.Length)];
        this.audio.Play ();       
    }
}
