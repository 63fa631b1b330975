/*
 * Drives this object's light as lightning: at a random time a strike fires one or more flashes,
 * each fading linearly over one random length, with short random gaps between flashes; Update
 * steps through this using the light's enabled flag as its state.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public partial class Lightning : MonoBehaviour
{
	public float MinLightningTimeDistance = 5f;
	public float MaxLightningTimeDistance = 25f;
	public float MinLightningFlashLength = 0.2f;
	public float MaxLightningFlashLength = 0.8f;
	public int MaxLightningFlashes = 2;
	public float MinFlashTimeDistance = 0.3f;
	public float MaxFlashTimeDistance = 0.6f;
	public float FlashStartIntensity = 1.5f;
	public List<AudioClip> LightningSounds;

	private float NextLightningTime;
	private float NextLightningLength;
	private int NextLightningFlashes;
	private float CurrentFlashLength;
	private float FlashCooldown;
	private float FlashIntensityStep;

	private void Start () 
	{
	
	}

	private void Awake ()
	{
		GenerateLightning();
	}

	public void GenerateLightning ()
	{
		NextLightningTime = UnityEngine.Random.Range(MinLightningTimeDistance, MaxLightningTimeDistance) + Time.time;
		NextLightningLength = UnityEngine.Random.Range(MinLightningFlashLength, MaxLightningFlashLength);
		// Integer Range excludes its upper bound, so the count runs from 1 to MaxLightningFlashes.
		NextLightningFlashes = UnityEngine.Random.Range(1, MaxLightningFlashes + 1);
	}

	// Update is called once per frame
	private void Update () 
	{
		if(light.enabled == true)
		{
			CurrentFlashLength += Time.deltaTime;
			if(CurrentFlashLength >= NextLightningLength)
			{
				CurrentFlashLength = 0;
				light.enabled = false;
				NextLightningFlashes--;
				// Later flashes in the strike reuse the same NextLightningLength, and a new strike
				// is scheduled only after the last flash.
				if(NextLightningFlashes == 0)
				{
					GenerateLightning();
				}
				else
				{
					FlashCooldown = UnityEngine.Random.Range(MinFlashTimeDistance, MaxFlashTimeDistance);
				}
			}
			else
			{
				light.intensity -= FlashIntensityStep * Time.deltaTime;
			}
		}
		else
		{
			// A pending gap between flashes is handled before the wait for the next strike time.
			if(FlashCooldown > 0)
			{
				FlashCooldown -= Time.deltaTime;
				if(FlashCooldown <= 0)
				{
					StartLightning();
				}
			}
			else if(Time.time >= NextLightningTime)
			{
				StartLightning();
			}
		}
	}

	private void StartLightning()
	{
		// The step makes intensity reach zero as the flash ends, e.g. 1.5 over 0.5 seconds fades
		// by 3 per second.
		FlashIntensityStep = FlashStartIntensity / NextLightningLength;
		light.intensity = FlashStartIntensity;
		light.enabled = true;
		if(LightningSounds != null && LightningSounds.Count > 0)
			AudioSource.PlayClipAtPoint(LightningSounds[UnityEngine.Random.Range(0, LightningSounds.Count)], Camera.main.transform.position);
	}
}
