/*
 * Three seconds after the scene starts it sends fadeOut to the main camera, then two seconds later
 * loads the scene named in nextScene.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class starter : MonoBehaviour
{
    public string nextScene;

    public starter ()
    {
    }

    // Use this for initialization
    public virtual IEnumerator Start ()
    {
        yield return new WaitForSeconds (3);
        Camera.main.SendMessage ("fadeOut");
        yield return new WaitForSeconds (2);
        Application.LoadLevel (this.nextScene);
    }

    // Update is called once per frame
    public virtual void Update ()
    {
    }
}
