/*
 * Plays whatever clip this object's AudioSource already holds, at a volume from STATIC_ATTR.sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class sound_reborn : MonoBehaviour {

	private AudioSource audsource;

	private void Awake()
	{
		audsource = GetComponent<AudioSource>();
	}

	public void Playrebornsound()
	{
		audsource.volume = STATIC_ATTR.sound * 0.33f;
        audsource.Play();
	}
}
