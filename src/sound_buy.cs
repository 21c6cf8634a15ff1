/*
 * Plays a purchase clip on this object's AudioSource and an explosion clip on a separately
 * assigned source, so the two can sound at once; both take their volume from STATIC_ATTR.sound.
 */
using UnityEngine;
using UnityEngine.UI;

public class sound_buy : MonoBehaviour {

	private AudioSource audsource;
	public AudioClip buy_sound, boom_sound;
    public AudioSource boom_source;

	private void Start () {
		audsource = GetComponent<AudioSource> ();
	}

    public void Play_BuySound()
    {
        audsource.clip = buy_sound;
        PlayWithVolume();
    }

    private void PlayWithVolume()
    {
        audsource.volume = STATIC_ATTR.sound * 0.33f;
        audsource.Play();
    }

    public void Play_BOOMSound()
    {
        boom_source.clip = boom_sound;
        boom_source.volume = STATIC_ATTR.sound * 0.33f;
        boom_source.Play();
    }
}
