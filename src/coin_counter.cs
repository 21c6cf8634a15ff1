/*
 * Plays coin_gain on this object's AudioSource. Calls that come too soon after the last play are
 * dropped, and the volume is lower once the level-complete flag is set.
 */
using UnityEngine;

public class coin_counter : MonoBehaviour {

	AudioSource audio_source; //AudioSource_of_coin_counter
	public AudioClip coin_gain; //clips_of_AudioSource_of_coin_counter
	long lastcoingaintime;

	// Use this for initialization
	void Awake () {
	
		audio_source = GetComponent<AudioSource> ();
	}
	
	public void Play_coingainsound()
	{		
		// ToOADate counts days, so times 1e7 gives units of 8.64 ms, and calls within about 130 ms
		// of the last play are skipped.
		if (System.Math.Abs(System.DateTime.Now.ToOADate () * 1e7 - lastcoingaintime) > 15)
		{
			lastcoingaintime = (long)(System.DateTime.Now.ToOADate () * 1e7);
			audio_source.clip = coin_gain;
			if (STATIC_ATTR.bosskiled_levelcomplete_flag == 0) {
				audio_source.volume = STATIC_ATTR.sound * 0.33f;
			} else {
				audio_source.volume = STATIC_ATTR.sound * 0.15f;
			}
			audio_source.Play ();
		}
	}
}
