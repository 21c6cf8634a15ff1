/*
 * Holds game-wide state in static fields that the spawner, skill timers, reset plate and tasks
 * read and write. The component's Awake caches sound components from its children, the spawner
 * found by tag, and the play-screen border positions. Update keeps running maxima such as best
 * money, level and mercenary DPS, and recomputes two derived values every frame: the tap-gun bonus
 * and the sunstone coin multiplier. Static helpers compute the sunstone reward for a level and
 * format large numbers with letter suffixes.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class STATIC_ATTR : MonoBehaviour {

	public MercUpgradeInfo mercupgradeinfo;
	public GameObject nextlevelanimtion_gameobject;
	public Transform left_border, right_border, top_border;

	public static doubleX money = 0.0;
	public static longX gems = 0L;
	public static double sunstones = 0;
	public static double maximum_money = 0;
	public static double total_coins_collected = 0;
	public static double total_money_in_current_world = 0;
	public static long total_monsters_killed = 0;

	public static int level = 1;
	public static int max_level = 1;

	public static int click_damage_level = 1;
	/// <summary>
	/// Starts from the level-1 tap damage, the same value ResetPlate restores.
	/// </summary>
	public static double click_damage = AllPossibleStaticShit.get_tapdamage_value(1);
	public static double tapgun_bonus_total = 0;
	public static int tapgun_pplzdamage_bonus_percent = 0;
	public static int[] tapgun_bonuses_bought_flags = new int[10];

	/// <summary>
	/// Indexed by skill number; a value of 1 means the skill is active. The spawner reads index 2
	/// (smash, which replaces the crit chance) and index 7 (fury).
	/// </summary>
	public static int[] active_skills = new int[10];
	public static int rain_of_blades_level = 0;
	public static float rain_of_blades_multiplier = 10;
	public static double rainofblades_dps = 0;
	public static int vorpal_sword_level = 0;
	public static float vorpal_sword_multiplier = 1;
	public static int smash_level = 0;
	public static float smash_multiplier = 0;
	public static int call_to_arms_level = 0;
	public static float call_to_arms_multiplier = 0;
	public static int wrath_of_sky_level = 0;
	public static float wrath_of_sky_multiplier = 1000;
	public static int cash_magnet_level = 0;
	public static float cash_magnet_multiplier = 1;
	public static int timetravel_level = 0;
	public static int fury_level = 0;
	public static float fury_x3_value = 0;
	public static float fury_x4_value = 0;
	public static int banner_of_light_level = 0;
	public static float banner_of_light_multiplier = 1;
	public static int rain_of_gold_level = 0;
	public static float rain_of_gold_multiplier = 0.001f;
	public static int rain_of_gold_flag = 0;
	public static double sunstone_coin_drop_mltpr = 1;

	public static int soldiertypes_amount = 0;
	public static int bosskiled_levelcomplete_flag = 0;
	public static int chest_monster_flag = 0;
	public static int buff_activated_flag = 0;
	/// <summary>
	/// Set by the spawner: 10 minus the kills on a normal level, 11 for a new boss, and 12 or 13
	/// when a boss or a normal level ends.
	/// </summary>
	public static int check_or_change_counter = 10;
	public static int hearts_current = 0;
	public static float heart_timer_current = 0;
	public static int monstergrowl_sound_category = 0;
	public static int monsterdeath_sound_category = 0;

	public static int achievment_ready_to_claim_flag = 0;
	public static int[] nextGemRewardClaimIndex = new int[18];
	public static int achvmnt_maxlevel = 1;
	public static double achvmnt_sunstonesTotalCollected = 0;
	public static int achvmnt_chestsOpen = 0;
	public static double achvmnt_TapDamageMaxAtOnce = 0;
	public static int achvmnt_BossesDefeated = 0;
	public static double achvmnt_PplDPSMax = 0;
	public static int achvmnt_BonusesCatched = 0;
	public static long achvmnt_TapsTotal = 0;
	public static long achvmnt_SoldiersUpgradesCount = 0;
	public static int achvmnt_ResetWorldCount = 0;
	public static double achvmnt_SpendTimeInGame = 0;
	public static int achvmnt_CriticalHitsCount = 0;
	public static int achvmnt_CriticalHitsInSecond = 0;
	public static int achvmnt_BoomsUsed = 0;
	public static int achvmnt_FreeBoostUsed = 0;
	public static int achvmnt_TasksComplete = 0;

	public static int sound = 2;
	public static int music = 2;
	public static int fps_limit = 2;
	public static int show_warnings_flag = 1;
	public static int always_continue_flag = 0;

	public static sound_buttons SoundButtons, ThunderSound;
	public static sound_buy BuySound;
	public static sound_taskachievs TasksAchieves;
	public static sound_droidcatch DroidCatchSound;
	public static sound_rebornpressedloop RebornPressedLoop;
	public static spawner spwnr;

	public static Vector2 money_text_position;
	public static Vector3 left_border_position, right_border_position, top_border_position;
	public static float total_width;
	public static float origin_width = 5.6f;	// the design width between the play-screen borders

	void Awake () {
		// Children flagged it_is_thunder go to ThunderSound and all others to SoundButtons. If
		// there are several of one kind, the last one found wins.
		foreach (sound_buttons s in GetComponentsInChildren<sound_buttons>()) {
			if (s.it_is_thunder) ThunderSound = s;
			else SoundButtons = s;
		}
		// Indexing [0] throws if no child has the component, so each of these four sounds must
		// exist under this object.
		BuySound = GetComponentsInChildren<sound_buy>()[0];
		TasksAchieves = GetComponentsInChildren<sound_taskachievs>()[0];
		DroidCatchSound = GetComponentsInChildren<sound_droidcatch>()[0];
		RebornPressedLoop = GetComponentsInChildren<sound_rebornpressedloop>()[0];
		// If no object has the tag, FindGameObjectWithTag returns null and GetComponent throws.
		spwnr = GameObject.FindGameObjectWithTag("spawnertag").GetComponent<spawner>();

		left_border_position = left_border.position;
		right_border_position = right_border.position;
		top_border_position = top_border.position;
		// The width between the borders actually placed in the scene, to set beside the design
		// width origin_width.
		total_width = right_border_position.x - left_border_position.x;
	}

	void Update () {
		// Keeps the highest money seen, until ResetPlate sets it back to 0.
		if (money > maximum_money) maximum_money = money;
		achvmnt_SpendTimeInGame += Time.deltaTime;
		if (pplz.CURRENT_DPS > achvmnt_PplDPSMax) achvmnt_PplDPSMax = pplz.CURRENT_DPS;
		// max_level follows level upward only. ResetPlate sets both back to 1, but
		// achvmnt_maxlevel is never lowered, so it keeps the best across resets.
		if (level > max_level) max_level = level;
		if (max_level > achvmnt_maxlevel) achvmnt_maxlevel = max_level;
		// A percentage of total mercenary damage, recomputed every frame. For example, 20 percent
		// of 5000 gives 1000, which tap_hit adds to each tap.
		tapgun_bonus_total = Mercenaries.allmercs_damage * tapgun_pplzdamage_bonus_percent / 100;
		// Each sunstone adds 0.1% to coin drops, so 500 sunstones give 1.5.
		sunstone_coin_drop_mltpr = 1 + sunstones * 0.001;
	}

	public static double you_will_get_sunstones_on_level(int lvl) {
		// ceil(lvl² / 10). The cast to double avoids integer division and int overflow. Level 7
		// gives ceil(4.9) = 5; level 1 gives 1.
		return Math.Ceiling(lvl * (double)lvl / 10);
	}

	public static double you_will_get_sunstones() {
		return you_will_get_sunstones_on_level(max_level);
	}

	public static Color color_to_float(float r, float g, float b) {
		return new Color(r / 255f, g / 255f, b / 255f);
	}

	public static void doubleToString2(double dmg, ref Text text) {
		text.text = double_to_string(dmg);
	}

	/// <summary>
	/// Bands are checked from the largest down with a strict &gt;, so exactly 1e6 falls into the k
	/// band and shows as 1000k. 1,234,567 gives 1.23M. Values of 1000 or less, and negatives, keep
	/// the default ToString form.
	/// </summary>
	public static string double_to_string(double dmg)
	{
		string str = dmg.ToString();
		double numpw = 0;

		if(dmg > 1e27)
		{
			// Scientific form above 1e27: 3.456e30 has a floor log10 of 30, so it shows as
			// 3.46e+30.
			numpw = Math.Floor(Math.Log10(dmg));
			str = Math.Round(dmg/Math.Pow(10, numpw), 2) + "e+" + numpw;
		}
		else if(dmg > 1E24)
			str = Math.Round(( (dmg/1E24) ), 2) + "Y";
		else if(dmg > 1E21)
			str = Math.Round(( (dmg/1E21) ), 2) + "Z";
		else if(dmg > 1E18)
			str = Math.Round(( (dmg/1E18) ), 2) + "E";
		else if(dmg > 1E15)
			str = Math.Round(( (dmg/1E15) ), 2) + "P";
		else if(dmg > 1E12)
			str = Math.Round(( (dmg/1E12) ), 2) + "T";
		else if(dmg > 1E9)
			str = Math.Round(( (dmg/1E9) ), 2) + "G";
		else if(dmg > 1E6)
			str = Math.Round(( (dmg/1E6) ), 2) + "M";
		else if(dmg > 1e3)
			str = Math.Round(( (dmg/1E3) ), 2) + "k";

		return str;
	}
}
