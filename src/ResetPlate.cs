/*
 * Resets the game world in exchange for sunstones. show_reset_warning and close_reset_warning
 * toggle the confirmation object. confirm_reset adds sunstones earned from the best level reached,
 * then returns the level, money, mercenary arrays, every tap skill and the tap-gun bonuses to
 * their starting values, plays a sound, hides the warning and saves. Gems, sunstones and the
 * achievement counters are left as they are.
 */
using UnityEngine;
using System;

public class ResetPlate : MonoBehaviour {

	public GameObject reset_warning;
	public sound_reborn reborn_sound;

	/// <summary>
	/// Set to 1 only while confirm_reset runs. Because that method runs straight through, other
	/// code sees 1 only if it is called from inside it, such as during the save.
	/// </summary>
	public static int reset_in_progress_flag = 0;

	public void show_reset_warning() {
		reset_warning.SetActive(true);
	}

	public void close_reset_warning() {
		reset_warning.SetActive(false);
	}

	public void confirm_reset() {
		reset_in_progress_flag = 1;

		double got = STATIC_ATTR.you_will_get_sunstones();
		STATIC_ATTR.sunstones += got;
		STATIC_ATTR.achvmnt_sunstonesTotalCollected += got;
		STATIC_ATTR.achvmnt_ResetWorldCount++;

		STATIC_ATTR.level = 1;
		STATIC_ATTR.max_level = 1;
		STATIC_ATTR.money = 0.0;
		STATIC_ATTR.maximum_money = 0;
		STATIC_ATTR.total_money_in_current_world = 0;

		Array.Clear(Mercenaries.mercs_count, 0, Mercenaries.mercs_count.Length);
		Array.Clear(Mercenaries.mercs_incarnation, 0, Mercenaries.mercs_incarnation.Length);
		Array.Clear(Mercenaries.mercs_passiveskillsboughtflags, 0, Mercenaries.mercs_passiveskillsboughtflags.Length);

		STATIC_ATTR.click_damage_level = 1;
		// The damage is recomputed for level 1, the same value STATIC_ATTR starts with, rather
		// than left at the old value.
		STATIC_ATTR.click_damage = AllPossibleStaticShit.get_tapdamage_value(1);
		STATIC_ATTR.rain_of_blades_level = 0;
		STATIC_ATTR.rain_of_blades_multiplier = 10;
		STATIC_ATTR.vorpal_sword_level = 0;
		STATIC_ATTR.vorpal_sword_multiplier = 1;
		STATIC_ATTR.smash_level = 0;
		STATIC_ATTR.smash_multiplier = 0;
		STATIC_ATTR.call_to_arms_level = 0;
		STATIC_ATTR.call_to_arms_multiplier = 0;
		STATIC_ATTR.wrath_of_sky_level = 0;
		STATIC_ATTR.wrath_of_sky_multiplier = 1000;
		STATIC_ATTR.cash_magnet_level = 0;
		STATIC_ATTR.cash_magnet_multiplier = 1;
		STATIC_ATTR.timetravel_level = 0;
		STATIC_ATTR.fury_level = 0;
		STATIC_ATTR.fury_x3_value = 0;
		STATIC_ATTR.fury_x4_value = 0;
		STATIC_ATTR.banner_of_light_level = 0;
		STATIC_ATTR.banner_of_light_multiplier = 1;
		STATIC_ATTR.rain_of_gold_level = 0;
		STATIC_ATTR.rain_of_gold_multiplier = 0.001f;

		Array.Clear(STATIC_ATTR.tapgun_bonuses_bought_flags, 0, STATIC_ATTR.tapgun_bonuses_bought_flags.Length);
		STATIC_ATTR.tapgun_pplzdamage_bonus_percent = 0;
		content_sword_showhide.count = 0;
		content_finger_showhide.count = 0;
		plates_event_agregator.PplzDamageOffNow();

		reborn_sound.Playrebornsound();
		reset_warning.SetActive(false);
		// The save comes after every reset step, so the stored game is already the fresh world.
		SaveLoad.SaveGame();

		reset_in_progress_flag = 0;
	}
}
