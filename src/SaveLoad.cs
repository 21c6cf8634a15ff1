/*
 * Saves the game's progress and settings to PlayerPrefs, reads them back, and decides whether the
 * daily reward plates show. SaveGame and LoadGame use the same keys in the same order. Doubles are
 * stored as round-trip strings, int arrays of one or two dimensions as comma lists, and plain ints
 * directly. LoadGame writes into STATIC_ATTR, Mercenaries and the pplz_plate objects already in
 * the scene, so it must run after those plates exist. Both of its exits end in daily_reward, which
 * compares the stored reward date with today and yesterday.
 */
using UnityEngine;
using System;
using System.Linq;
using System.Globalization;

public static class SaveLoad {

	/// <summary>
	/// Every key is written before the single PlayerPrefs.Save at the end, so all of them are
	/// written out together. Each key name here must match its read in LoadGame.
	/// </summary>
	public static void SaveGame() {
		set_double("money", STATIC_ATTR.money);
		set_double("gems", STATIC_ATTR.gems);
		set_double("sunstones", STATIC_ATTR.sunstones);
		set_double("maximum_money", STATIC_ATTR.maximum_money);
		set_double("total_coins_collected", STATIC_ATTR.total_coins_collected);
		set_double("total_money_in_current_world", STATIC_ATTR.total_money_in_current_world);
		set_double("total_monsters_killed", STATIC_ATTR.total_monsters_killed);
		PlayerPrefs.SetInt("level", STATIC_ATTR.level);
		PlayerPrefs.SetInt("max_level", STATIC_ATTR.max_level);

		set_ints("mercs_count", Mercenaries.mercs_count);
		set_ints("mercs_incarnation", Mercenaries.mercs_incarnation);
		set_ints("mercs_passiveskillsboughtflags", Mercenaries.mercs_passiveskillsboughtflags);
		// The true argument includes inactive plates, so a plate in a closed tab is still saved.
		// The key carries pplz_plate_index, so two plates with the same index would write to one
		// key.
		foreach (pplz_plate p in UnityEngine.Object.FindObjectsOfType<pplz_plate>(true))
			PlayerPrefs.SetInt("pplz_plate_count" + p.pplz_plate_index, p.count);

		PlayerPrefs.SetInt("click_damage_level", STATIC_ATTR.click_damage_level);
		set_double("click_damage", STATIC_ATTR.click_damage);
		PlayerPrefs.SetInt("rain_of_blades_level", STATIC_ATTR.rain_of_blades_level);
		set_double("rain_of_blades_multiplier", STATIC_ATTR.rain_of_blades_multiplier);
		PlayerPrefs.SetInt("wrath_of_sky_level", STATIC_ATTR.wrath_of_sky_level);
		set_double("wrath_of_sky_multiplier", STATIC_ATTR.wrath_of_sky_multiplier);
		PlayerPrefs.SetInt("rain_of_gold_level", STATIC_ATTR.rain_of_gold_level);
		set_double("rain_of_gold_multiplier", STATIC_ATTR.rain_of_gold_multiplier);
		PlayerPrefs.SetInt("vorpal_sword_level", STATIC_ATTR.vorpal_sword_level);
		PlayerPrefs.SetInt("smash_level", STATIC_ATTR.smash_level);
		PlayerPrefs.SetInt("call_to_arms_level", STATIC_ATTR.call_to_arms_level);
		PlayerPrefs.SetInt("cash_magnet_level", STATIC_ATTR.cash_magnet_level);
		PlayerPrefs.SetInt("timetravel_level", STATIC_ATTR.timetravel_level);
		PlayerPrefs.SetInt("fury_level", STATIC_ATTR.fury_level);
		PlayerPrefs.SetInt("banner_of_light_level", STATIC_ATTR.banner_of_light_level);
		set_ints("tapgun_bonuses_bought_flags", STATIC_ATTR.tapgun_bonuses_bought_flags);
		PlayerPrefs.SetInt("tapgun_pplzdamage_bonus_percent", STATIC_ATTR.tapgun_pplzdamage_bonus_percent);

		set_ints("nextGemRewardClaimIndex", STATIC_ATTR.nextGemRewardClaimIndex);
		PlayerPrefs.SetInt("achvmnt_maxlevel", STATIC_ATTR.achvmnt_maxlevel);
		set_double("achvmnt_sunstonesTotalCollected", STATIC_ATTR.achvmnt_sunstonesTotalCollected);
		PlayerPrefs.SetInt("achvmnt_chestsOpen", STATIC_ATTR.achvmnt_chestsOpen);
		set_double("achvmnt_TapDamageMaxAtOnce", STATIC_ATTR.achvmnt_TapDamageMaxAtOnce);
		PlayerPrefs.SetInt("achvmnt_BossesDefeated", STATIC_ATTR.achvmnt_BossesDefeated);
		set_double("achvmnt_PplDPSMax", STATIC_ATTR.achvmnt_PplDPSMax);
		PlayerPrefs.SetInt("achvmnt_BonusesCatched", STATIC_ATTR.achvmnt_BonusesCatched);
		set_double("achvmnt_TapsTotal", STATIC_ATTR.achvmnt_TapsTotal);
		set_double("achvmnt_SoldiersUpgradesCount", STATIC_ATTR.achvmnt_SoldiersUpgradesCount);
		PlayerPrefs.SetInt("achvmnt_ResetWorldCount", STATIC_ATTR.achvmnt_ResetWorldCount);
		set_double("achvmnt_SpendTimeInGame", STATIC_ATTR.achvmnt_SpendTimeInGame);
		PlayerPrefs.SetInt("achvmnt_CriticalHitsCount", STATIC_ATTR.achvmnt_CriticalHitsCount);
		PlayerPrefs.SetInt("achvmnt_CriticalHitsInSecond", STATIC_ATTR.achvmnt_CriticalHitsInSecond);
		PlayerPrefs.SetInt("achvmnt_BoomsUsed", STATIC_ATTR.achvmnt_BoomsUsed);
		PlayerPrefs.SetInt("achvmnt_FreeBoostUsed", STATIC_ATTR.achvmnt_FreeBoostUsed);
		PlayerPrefs.SetInt("achvmnt_TasksComplete", STATIC_ATTR.achvmnt_TasksComplete);

		PlayerPrefs.SetInt("sound", STATIC_ATTR.sound);
		PlayerPrefs.SetInt("music", STATIC_ATTR.music);
		PlayerPrefs.SetInt("fps_limit", STATIC_ATTR.fps_limit);
		PlayerPrefs.SetInt("show_warnings_flag", STATIC_ATTR.show_warnings_flag);
		PlayerPrefs.SetInt("always_continue_flag", STATIC_ATTR.always_continue_flag);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// The "money" key stands for a whole save. Without it nothing is read and the values in memory
	/// stay as they are. With it, every other key is read as present, and a key holding no number
	/// makes get_double or get_ints throw.
	/// </summary>
	public static void LoadGame() {
		if (!PlayerPrefs.HasKey("money")) {
			daily_reward();
			return;
		}

		STATIC_ATTR.money = get_double("money");
		STATIC_ATTR.gems = (long)get_double("gems");
		STATIC_ATTR.sunstones = get_double("sunstones");
		STATIC_ATTR.maximum_money = get_double("maximum_money");
		STATIC_ATTR.total_coins_collected = get_double("total_coins_collected");
		STATIC_ATTR.total_money_in_current_world = get_double("total_money_in_current_world");
		STATIC_ATTR.total_monsters_killed = (long)get_double("total_monsters_killed");
		STATIC_ATTR.level = PlayerPrefs.GetInt("level");
		STATIC_ATTR.max_level = PlayerPrefs.GetInt("max_level");

		// get_ints copies into the existing arrays instead of replacing them, so any code already
		// holding Mercenaries.mercs_count or the others sees the loaded values.
		get_ints("mercs_count", Mercenaries.mercs_count);
		get_ints("mercs_incarnation", Mercenaries.mercs_incarnation);
		get_ints("mercs_passiveskillsboughtflags", Mercenaries.mercs_passiveskillsboughtflags);
		// Each plate gets its count before loadcount runs, so the plate refreshes from the loaded
		// value.
		foreach (pplz_plate p in UnityEngine.Object.FindObjectsOfType<pplz_plate>(true)) {
			p.count = PlayerPrefs.GetInt("pplz_plate_count" + p.pplz_plate_index);
			p.loadcount();
		}

		STATIC_ATTR.click_damage_level = PlayerPrefs.GetInt("click_damage_level");
		STATIC_ATTR.click_damage = get_double("click_damage");
		STATIC_ATTR.rain_of_blades_level = PlayerPrefs.GetInt("rain_of_blades_level");
		STATIC_ATTR.rain_of_blades_multiplier = (float)get_double("rain_of_blades_multiplier");
		STATIC_ATTR.wrath_of_sky_level = PlayerPrefs.GetInt("wrath_of_sky_level");
		STATIC_ATTR.wrath_of_sky_multiplier = (float)get_double("wrath_of_sky_multiplier");
		STATIC_ATTR.rain_of_gold_level = PlayerPrefs.GetInt("rain_of_gold_level");
		STATIC_ATTR.rain_of_gold_multiplier = (float)get_double("rain_of_gold_multiplier");
		STATIC_ATTR.vorpal_sword_level = PlayerPrefs.GetInt("vorpal_sword_level");
		STATIC_ATTR.smash_level = PlayerPrefs.GetInt("smash_level");
		STATIC_ATTR.call_to_arms_level = PlayerPrefs.GetInt("call_to_arms_level");
		STATIC_ATTR.cash_magnet_level = PlayerPrefs.GetInt("cash_magnet_level");
		STATIC_ATTR.timetravel_level = PlayerPrefs.GetInt("timetravel_level");
		STATIC_ATTR.fury_level = PlayerPrefs.GetInt("fury_level");
		STATIC_ATTR.banner_of_light_level = PlayerPrefs.GetInt("banner_of_light_level");
		get_ints("tapgun_bonuses_bought_flags", STATIC_ATTR.tapgun_bonuses_bought_flags);
		STATIC_ATTR.tapgun_pplzdamage_bonus_percent = PlayerPrefs.GetInt("tapgun_pplzdamage_bonus_percent");

		get_ints("nextGemRewardClaimIndex", STATIC_ATTR.nextGemRewardClaimIndex);
		STATIC_ATTR.achvmnt_maxlevel = PlayerPrefs.GetInt("achvmnt_maxlevel");
		STATIC_ATTR.achvmnt_sunstonesTotalCollected = get_double("achvmnt_sunstonesTotalCollected");
		STATIC_ATTR.achvmnt_chestsOpen = PlayerPrefs.GetInt("achvmnt_chestsOpen");
		STATIC_ATTR.achvmnt_TapDamageMaxAtOnce = get_double("achvmnt_TapDamageMaxAtOnce");
		STATIC_ATTR.achvmnt_BossesDefeated = PlayerPrefs.GetInt("achvmnt_BossesDefeated");
		STATIC_ATTR.achvmnt_PplDPSMax = get_double("achvmnt_PplDPSMax");
		STATIC_ATTR.achvmnt_BonusesCatched = PlayerPrefs.GetInt("achvmnt_BonusesCatched");
		STATIC_ATTR.achvmnt_TapsTotal = (long)get_double("achvmnt_TapsTotal");
		STATIC_ATTR.achvmnt_SoldiersUpgradesCount = (long)get_double("achvmnt_SoldiersUpgradesCount");
		STATIC_ATTR.achvmnt_ResetWorldCount = PlayerPrefs.GetInt("achvmnt_ResetWorldCount");
		STATIC_ATTR.achvmnt_SpendTimeInGame = get_double("achvmnt_SpendTimeInGame");
		STATIC_ATTR.achvmnt_CriticalHitsCount = PlayerPrefs.GetInt("achvmnt_CriticalHitsCount");
		STATIC_ATTR.achvmnt_CriticalHitsInSecond = PlayerPrefs.GetInt("achvmnt_CriticalHitsInSecond");
		STATIC_ATTR.achvmnt_BoomsUsed = PlayerPrefs.GetInt("achvmnt_BoomsUsed");
		STATIC_ATTR.achvmnt_FreeBoostUsed = PlayerPrefs.GetInt("achvmnt_FreeBoostUsed");
		STATIC_ATTR.achvmnt_TasksComplete = PlayerPrefs.GetInt("achvmnt_TasksComplete");

		STATIC_ATTR.sound = PlayerPrefs.GetInt("sound");
		STATIC_ATTR.music = PlayerPrefs.GetInt("music");
		STATIC_ATTR.fps_limit = PlayerPrefs.GetInt("fps_limit");
		STATIC_ATTR.show_warnings_flag = PlayerPrefs.GetInt("show_warnings_flag");
		STATIC_ATTR.always_continue_flag = PlayerPrefs.GetInt("always_continue_flag");
		daily_reward();
	}

	// none if taken today, the day after yesterday's, else day 1
	static void daily_reward() {
		string taken = PlayerPrefs.GetString("dailyreward_date");
		// Worked example: if day 5 was claimed yesterday, today's day is 5 % 5 + 1 = 1, and day 3
		// gives 4, so the days cycle from 1 to 5. A date older than yesterday, or no date at all,
		// restarts at 1. The value 0 means the reward is hidden.
		dailyreward_plate.bonus_day_number = taken == day_string(0) ? 0 : taken == day_string(1) ? PlayerPrefs.GetInt("dailyreward_day") % 5 + 1 : 1;
		// Inactive plates are included. Each one is shown only for a nonzero day, and UpdateNow
		// refreshes it even when it is hidden.
		foreach (dailyreward_plate p in UnityEngine.Object.FindObjectsOfType<dailyreward_plate>(true)) {
			p.gameObject.SetActive(dailyreward_plate.bonus_day_number != 0);
			p.UpdateNow();
		}
	}

	/// <summary>
	/// Stores today's date and the day just claimed, then writes them out at once. On the next
	/// check the plates stay hidden for the rest of today, and tomorrow they offer day % 5 + 1.
	/// </summary>
	public static void daily_reward_taken(int day) {
		PlayerPrefs.SetString("dailyreward_date", day_string(0));
		PlayerPrefs.SetInt("dailyreward_day", day);
		PlayerPrefs.Save();
	}

	/// <summary>
	/// Uses the local calendar date in a fixed yyyy-MM-dd form with the invariant culture, so the
	/// stored string compares equal under any device culture. A days_ago of 1 gives yesterday.
	/// </summary>
	static string day_string(int days_ago) {
		return DateTime.Today.AddDays(-days_ago).ToString("yyyy-MM-dd", CultureInfo.InvariantCulture);
	}

	static void set_double(string key, double value) {
		// The "R" format gives a string that parses back to the same double. The invariant culture
		// keeps '.' as the decimal mark, so a save written under one culture loads under another.
		PlayerPrefs.SetString(key, value.ToString("R", CultureInfo.InvariantCulture));
	}

	static double get_double(string key) {
		// Must use the same invariant culture as set_double, or a culture with a comma decimal
		// mark would misread a value like "1.5".
		return double.Parse(PlayerPrefs.GetString(key), CultureInfo.InvariantCulture);
	}

	/// <summary>
	/// Cast&lt;int&gt; walks an array of any rank in row-major order, so a [4,3] array saves as 12
	/// numbers, first row first. get_ints fills the array back in that same order.
	/// </summary>
	static void set_ints(string key, Array values) {
		PlayerPrefs.SetString(key, string.Join(",", values.Cast<int>()));
	}

	static void get_ints(string key, Array values) {
		// Each comma-separated piece parses to one int. BlockCopy then fills saved.Length * 4
		// bytes from the start of values. A shorter list leaves the rest of the array as it was,
		// and a longer one throws.
		int[] saved = Array.ConvertAll(PlayerPrefs.GetString(key).Split(','), int.Parse);
		Buffer.BlockCopy(saved, 0, values, 0, saved.Length * sizeof(int));	// fills int[] and int[,] alike, in place
	}
}
