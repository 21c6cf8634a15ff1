/*
 * Plays boss-fight event clips through this object's AudioSource, and each call swaps in its clip
 * and sets the volume before playing. A non-boss kill also starts a second clip on a separate
 * source, chosen by STATIC_ATTR.monsterdeath_sound_category, so the two sounds overlap.
 */
using UnityEngine;
using UnityEngine.UI;

public class sound_boss : MonoBehaviour {
	
	public AudioClip notboss_killed, StartBossFight, WinBossNextLvl, LoseBoss;

    public AudioSource notboss_killed_accompaniment;
    public AudioClip monsterkillaccomp_organic, monsterkillaccomp_glass, monsterkillaccomp_robot, monsterkillaccomp_other;

	private AudioSource audsource;

	private void Start () {
		audsource = GetComponent<AudioSource> ();
	}

    public void play_NotBossKilled()
    {
        audsource.clip = notboss_killed;
        PlayWithVolume();
        PlayNotBossKilledAccompaniment();
    }


    public void play_LoseBoss()
    {
        audsource.clip = LoseBoss;
        PlayWithVolume();
    }

    public void play_WinBossNextLvl()
    {
        audsource.clip = WinBossNextLvl;
        PlayWithVolume();
    }

    public void play_StartBossFight()
    {
        audsource.clip = StartBossFight;
        PlayWithVolume();
    }

    /// <summary>
    /// Volume is recomputed from STATIC_ATTR.sound on every play, so a change to that setting takes
    /// effect on the next clip; with sound at 1 the volume is 0.33.
    /// </summary>
    private void PlayWithVolume()
    {
        audsource.volume = STATIC_ATTR.sound * 0.33f;
        audsource.Play();
    }

    private void PlayNotBossKilledAccompaniment()
    {
        // Categories 0 to 3 each pick a clip; any other value keeps whatever clip this source last
        // had, and it still plays.
        switch (STATIC_ATTR.monsterdeath_sound_category)
        {
            case 0:
                notboss_killed_accompaniment.clip = monsterkillaccomp_other;
                break;
            case 1:
                notboss_killed_accompaniment.clip = monsterkillaccomp_glass;
                break;
            case 2:
                notboss_killed_accompaniment.clip = monsterkillaccomp_organic;
                break;
            case 3:
                notboss_killed_accompaniment.clip = monsterkillaccomp_robot;
                break;
        }
        notboss_killed_accompaniment.volume = STATIC_ATTR.sound * 0.33f;
        notboss_killed_accompaniment.Play();
    }
}
