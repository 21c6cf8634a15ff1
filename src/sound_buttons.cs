/*
 * Plays a click clip on this object's AudioSource. When it_is_thunder is set, it cycles thunder
 * clips across the AudioSources on this object and its children, so repeated thunder can overlap.
 */
using UnityEngine;
using UnityEngine.UI;

public class sound_buttons : MonoBehaviour {
	
	public AudioClip AnyButtonClick, Thunder;
	public bool it_is_thunder;
	private AudioSource audsource;
	private AudioSource [] thunder_audisource;
	private int last_used_thunder_audsource_index;

    private void Start () {
		audsource = GetComponent<AudioSource> ();
		if (it_is_thunder) {
			// GetComponentsInChildren also returns this object's own AudioSource, so it is part of
			// the rotation.
			thunder_audisource = transform.GetComponentsInChildren<AudioSource> ();
		}
	}

    private void PlayWithVolume()
    {
        audsource.volume = STATIC_ATTR.sound * 0.33f;
        audsource.Play();
    }

	public void play_AnyButtonClick() {
		audsource.clip = AnyButtonClick;
        PlayWithVolume();
	}

	public void play_Thunder() {
		// Round-robin: with three sources, successive calls use indices 0, 1 and 2, then wrap back
		// to 0.
		thunder_audisource [last_used_thunder_audsource_index].clip = Thunder;
		thunder_audisource [last_used_thunder_audsource_index].volume = STATIC_ATTR.sound * 0.17f;
        thunder_audisource[last_used_thunder_audsource_index].Play();
		last_used_thunder_audsource_index++;
		if (last_used_thunder_audsource_index == thunder_audisource.Length) {
			last_used_thunder_audsource_index = 0;
		}
	}
}
