using UnityEngine;

[System.Serializable]
public class CameraFade : MonoBehaviour
{
    public Texture2D FadeTexture;
    public float FadeTime;
    public bool Fading;
    public float Alpha;

    public CameraFade ()
    {
        FadeTime = 2;
    }

    // Sent by the starter; the screen then darkens over FadeTime seconds.
    public virtual void fadeOut ()
    {
        this.Fading = true;
    }

    // Update is called once per frame
    public virtual void Update ()
    {
        if (this.Fading && this.Alpha < 1)
            this.Alpha = this.Alpha + Time.deltaTime / this.FadeTime;
        if (this.Alpha > 1)
            this.Alpha = 1;
    }

    public virtual void OnGUI ()
    {
        if (this.Fading) {
            GUI.color = new Color (0, 0, 0, this.Alpha);
            GUI.DrawTexture (new Rect (0, 0, Screen.width, Screen.height), this.FadeTexture);
        }
    }
}
