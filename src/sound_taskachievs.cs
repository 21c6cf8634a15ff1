/*
 * Plays either the task clip or the achievement clip on one shared AudioSource, so starting one
 * cuts off the other if it is still playing. The volume comes from STATIC_ATTR.sound at each play.
 */
using UnityEngine;
using UnityEngine.UI;

public class sound_taskachievs : MonoBehaviour {

	private AudioSource audsource;
	public AudioClip taskcomplete_sound;
	public AudioClip achievementcomplete_sound;
	private float backup_sound, backup_music;

	private void Start () {
        audsource = GetComponent<AudioSource> ();
	}

	public void Play_TaskCompleteSound() {
		audsource.clip = taskcomplete_sound;
        PlayWithVolume();
	}

	public void Play_AchievemenCompleteSound() {
		audsource.clip = achievementcomplete_sound;
        PlayWithVolume();
	}

    private void PlayWithVolume()
    {
        audsource.volume = STATIC_ATTR.sound * 0.33f;
        audsource.Play();
    }
}
