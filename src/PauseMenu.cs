/*
 * Flips a pause flag on each release of Escape and applies it every frame. While paused it zeroes
 * mouse-look sensitivity, stops time and frees the cursor. Otherwise it restores sensitivities 15
 * and 10, normal time and a locked cursor. While paused, Return or the on-screen button quits.
 */
using UnityEngine;

[System.Serializable]
public class PauseMenu : MonoBehaviour
{
    public bool Paused = false;
    public GUIStyle Style;

    // Use this for initialization
    public virtual void Start()
    {
    
    }
    
    // Update is called once per frame
    public virtual void Update()
    {
        if (Input.GetKeyUp(KeyCode.Escape))
            if (!Paused)
                Paused = true;
            else if (Paused)
                Paused = false;

        if (Paused)
        {
            // Each frame these lookups need "Player" and "Main Camera" to exist with a MouseLook
            // component.
            GameObject.Find("Player").GetComponent<MouseLook>().sensitivityX = 0;
            GameObject.Find("Main Camera").GetComponent<MouseLook>().sensitivityY = 0;
            // Update still runs at timeScale 0, so Escape can still unpause.
            Time.timeScale = 0;
            Screen.lockCursor = false;
            Screen.showCursor = true;
        }
        else
        {
            GameObject.Find("Player").GetComponent<MouseLook>().sensitivityX = 15;
            GameObject.Find("Main Camera").GetComponent<MouseLook>().sensitivityY = 10;
            Time.timeScale = 1;
            Screen.lockCursor = true;
            Screen.showCursor = false;
        }

        // GetKey fires on any frame Return is held, not only the press.
        if (Paused == true && Input.GetKey(KeyCode.Return))
        {
            Debug.Log("Piska");
            Application.Quit();
        }
    }	
    
    public virtual void OnGUI()
    {
        if (Paused && GUI.Button(new Rect(Screen.width/2-100,Screen.height/2,20,70), "Выйти (нажмите Enter)", Style))
        {
            Application.Quit();
        }
    }
}
