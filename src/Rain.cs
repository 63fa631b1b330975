/*
 * Runs an endless weather cycle as a coroutine. Rain particles, rain audio and the Sun's Lightning
 * component switch on for a random span, then off for another.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

[System.Serializable]
public class Rain : MonoBehaviour
{
    public GameObject RainAudioHandler;
    public GameObject RainParticles;
    public GameObject Sun;
    public int RespawnRangeMin;
    public int RespawnRangeMax;
    public int RainActiveTimeMin;
    public int RainActiveTimeMax;
    
    public Rain ()
    {
        RespawnRangeMin = 35;
        RespawnRangeMax = 200;
        RainActiveTimeMin = 30;
        RainActiveTimeMax = 300;
    }

    // Use this for initialization
    public virtual void Start ()
    {
        StartCoroutine_Auto (RainLifeTime ());
    }

    public virtual IEnumerator RainLifeTime ()
    {
        RainParticles.active = true;
        RainAudioHandler.active = true;
        Sun.GetComponent ("Lightning").active = true;
        // Integer Random.Range excludes the maximum, so by default rain lasts 30 to 299 seconds.
        yield return new WaitForSeconds (Random.Range (RainActiveTimeMin, RainActiveTimeMax));
        RainParticles.active = false;
        RainAudioHandler.active = false;
        Sun.GetComponent ("Lightning").active = false;
        // The gap before the next rain is 35 to 199 seconds by default.
        yield return new WaitForSeconds (Random.Range (RespawnRangeMin, RespawnRangeMax));
        // Start launches a fresh coroutine and this one ends, so one cycle runs at a time.
        Start ();
    }
}
