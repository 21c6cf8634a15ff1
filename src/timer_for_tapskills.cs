/*
 * Tracks ten skill timers, indexed in the order of use_skill's level list. use_skill starts the
 * active period (status 2). Update counts it down and switches to cooldown (status 1), then back
 * to ready (0). Skills 6, 7 and 8 count their cooldown in taps rather than seconds.
 */
using UnityEngine;

public class timer_for_tapskills : MonoBehaviour {

	public class Timer {
		public int timer_status;
		public float left;
	}

	public Timer[] Timers = new Timer[10];
	/// <summary>
	/// Time travel's active period is 0, so it ends on the next Update and its cooldown starts at
	/// once.
	/// </summary>
	public static float[] Timers_duration = { 30, 30, 30, 30, 1, 30, 0, 30, 30, 30 };
	// time travel (6), fury (7) and banner of light (8) cool down in taps
	public static float[] Timers_cd_duration = { 600, 600, 900, 1200, 600, 1800, 10000, 500, 1000, 1800 };
	public sound_skillused skillused_sound;

	// nothing in the game grants a skill duration or cooldown bonus
	public static float skill_duration_bonus_time(int index) { return 0; }
	public static float skill_cd_bonus_time(int index) { return 0; }

	public static void count_timetravel_cd() {
		Timers_cd_duration[6] = tap_skills_plate.taps_for_timetravel_cd_on_level(STATIC_ATTR.timetravel_level);
	}

	void Awake () {
		for (int i = 0; i < Timers.Length; i++)
			Timers[i] = new Timer();
	}

	void Update () {
		bool tap = Input.GetMouseButtonDown(0);
		for (int i = 0; i < Timers.Length; i++) {
			Timer t = Timers[i];
			// Only cooldowns of 6, 7 and 8 count taps, one per frame with a press. Active periods
			// always count seconds.
			if (t.timer_status == 1 && (i == 6 || i == 7 || i == 8)) {
				if (tap)
					t.left--;
			} else if (t.timer_status != 0) {
				t.left -= Time.deltaTime;
			}
			if (t.timer_status == 0 || t.left > 0)
				continue;
			if (t.timer_status == 2) {
				t.timer_status = 1;
				// Ending an active period starts the cooldown, so a skill always passes through
				// status 1 before it is ready again.
				t.left = Timers_cd_duration[i] - skill_cd_bonus_time(i);
			} else {
				t.timer_status = 0;
			}
		}
	}

	public void use_skill(int index) {
		int[] levels = { STATIC_ATTR.rain_of_blades_level, STATIC_ATTR.vorpal_sword_level, STATIC_ATTR.smash_level, STATIC_ATTR.call_to_arms_level,
						 STATIC_ATTR.wrath_of_sky_level, STATIC_ATTR.cash_magnet_level, STATIC_ATTR.timetravel_level, STATIC_ATTR.fury_level,
						 STATIC_ATTR.banner_of_light_level, STATIC_ATTR.rain_of_gold_level };
		// A skill that is not bought, or whose timer is not ready, only plays the click sound.
		if (levels[index] == 0 || Timers[index].timer_status != 0) {
			STATIC_ATTR.SoundButtons.play_AnyButtonClick();
			return;
		}
		if (index == 6) {
			// Recomputes its tap cooldown from the current level, then ends every cooldown in
			// progress. Active skills keep running.
			count_timetravel_cd();
			for (int i = 0; i < Timers.Length; i++)
				if (Timers[i].timer_status == 1)
					Timers[i].timer_status = 0;
		}
		Timers[index].timer_status = 2;
		Timers[index].left = Timers_duration[index] + skill_duration_bonus_time(index);
		skillused_sound.Play_SkillUsedSound();
	}
}
