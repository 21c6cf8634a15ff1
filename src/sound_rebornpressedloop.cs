/*
 * Starts and stops this object's AudioSource with its preset clip, and reads the volume from
 * STATIC_ATTR.sound at each start.
 */
using UnityEngine;
using UnityEngine.UI;

public class sound_rebornpressedloop : MonoBehaviour {

	private AudioSource audsource;

	private void Awake()
	{
		audsource = GetComponent<AudioSource>();
	}
    
	public void PlayLoop()
	{
		audsource.volume = STATIC_ATTR.sound * 0.33f;
        audsource.Play();
	}

    public void StopLoop()
    {
        audsource.Stop();
    }
}
