/*
 * Plays a random growl clip while the monster is alive and the level is not complete, and stops
 * playback once the monster's hp drops to zero or below. The clip set is one of three arrays,
 * chosen by a shared sound category.
 */
using UnityEngine;

public class monster_growl : MonoBehaviour {
	

	public AudioClip[] growl_clips1;
	public AudioClip[] growl_clips2;
	public AudioClip[] growl_clips3;
	/// <summary>
	/// Category values other than 0, 1 or 2 fall back to the first set.
	/// </summary>
	private AudioClip[] growl_clips
	{
		get
		{
			switch(STATIC_ATTR.monstergrowl_sound_category)
			{
			case 0:
				return growl_clips1;
			case 1:
				return growl_clips2;
			case 2:
				return growl_clips3;
			default:
				return growl_clips1;
			}
		}
	}

	private AudioSource audsource;

	private long lasttimemonstergrowl = 0;

	void Start () 
	{
		audsource = GetComponent<AudioSource>();
	}

	void Update()
	{
		if(spawner.monster_hp <=0.0d && audsource.isPlaying)
		{
			audsource.Stop();
		}
	}

	public void playmonstergrowlsound()
	{
		if(spawner.monster_hp>0.0d && STATIC_ATTR.bosskiled_levelcomplete_flag == 0)
		{
			// ToOADate counts days, so after multiplying by 10,000,000 one unit is about 8.64 ms.
			// A gap of more than 150 units, about 1.3 s, is needed between growls.
			if(
				System.Math.Abs((System.DateTime.Now.ToOADate()*10000000 - lasttimemonstergrowl))>150)
			{
				lasttimemonstergrowl = (long)( System.DateTime.Now.ToOADate()*10000000 );

				audsource.clip = growl_clips[Random.Range(0,growl_clips.Length)];
				// sound is an index from 0 to 3, so volume goes from 0 up to 0.99.
				audsource.volume = STATIC_ATTR.sound*0.33f;
				audsource.Play();
			}
		}
	}
	

}
