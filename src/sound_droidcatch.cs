/*
 * Plays one assigned clip on this object's AudioSource, and each call sets the clip again and
 * reads the volume from STATIC_ATTR.sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class sound_droidcatch : MonoBehaviour {

	private AudioSource audsource;
	public AudioClip droidcatch_sound;

	private void Start () {
		audsource = GetComponent<AudioSource> ();
	}

	public void Play_DroidCatchSound() {
		audsource.clip = droidcatch_sound;
        PlayWithVolume();
	}

    private void PlayWithVolume()
    {
        audsource.volume = STATIC_ATTR.sound * 0.33f;
        audsource.Play();
    }
}
