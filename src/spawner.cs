/*
 * Runs the monster fight. Each frame, a tap while the monster has hp applies tap damage. When hp
 * reaches 0, the kill is counted and coins spawn. After ten kills or a boss kill, a two-second
 * level-end pause runs before the level goes up. Every fifth level is a boss with a 30-second
 * timer; when it runs out, the level drops back, or the boss is rebuilt if always_continue_flag is
 * set. hp_level records the level the current monster was built for, so any change to
 * STATIC_ATTR.level, made here or elsewhere, makes Update reset the kill count and build a new
 * monster.
 */
using UnityEngine;
using System;

public class spawner : MonoBehaviour {

	public static double monster_hp;
	public static int monsters_killed;
	public static float[] values_for_color = { 0f, 0.33f, 0.66f, 1f };
	public static Vector3 powerups_coins_position;

	public Transform trans;
	public coin coin_prefab;
	public GameObject powerups_offer;
	public sound_boss boss_sound;
	public monster_growl growl;

	// chosen: the boss fight's seconds, a level end's seconds, one chest in so many monsters
	const float boss_time = 30, level_end_time = 2;
	const int chest_one_in = 20;

	private int hp_level;
	/// <summary>
	/// The value of monsters_killed when this monster appeared; killed() counts from it.
	/// </summary>
	private int killed_before;
	private float level_end_timer;
	private GameObject nextlevelanimation;
	/// <summary>
	/// Start of the current one-second window for the crits-per-second record, and the crits
	/// counted in it.
	/// </summary>
	private float crits_second_start;
	private int crits_in_second;

	void Awake () {
		trans = transform;
		// Builds the first monster in Awake, so monster_hp is set before any Update.
		// nextlevelanimation is not needed until a kill.
		new_monster();
	}

	void Start () {
		nextlevelanimation = GameObject.FindGameObjectWithTag("MainCamera").GetComponent<STATIC_ATTR>().nextlevelanimtion_gameobject;
	}

	void Update () {
		if (Input.GetMouseButtonDown(0) && monster_hp > 0)
			tap_hit();
		// While the pause runs, Update returns here, so neither the boss timer nor killed() runs.
		// Taps do nothing, because monster_hp is already 0. The level rises only if nothing else
		// changed it during the pause.
		if (level_end_timer > 0) {
			level_end_timer -= Time.deltaTime;
			if (level_end_timer > 0)
				return;
			STATIC_ATTR.bosskiled_levelcomplete_flag = 0;
			nextlevelanimation.SetActive(false);
			if (hp_level == STATIC_ATTR.level)
				STATIC_ATTR.level++;
		}
		// boss_fight runs only while the boss still has hp, so a killed boss stops its timer.
		if (hp_level == STATIC_ATTR.level) {
			if (monster_hp <= 0)
				killed();
			else if (STATIC_ATTR.level % 5 == 0)
				boss_fight();
		}
		// Also catches the boss_fight step down in the same frame: level 10 failing becomes 9, and
		// a fresh level-9 monster is built at once.
		if (hp_level != STATIC_ATTR.level) {
			monsters_killed = 0;
			new_monster();
		}
	}

	void tap_hit () {
		// Base tap damage, doubled by the buff, plus the tap-gun bonus, times the vorpal
		// multiplier. For example, 100 doubled is 200, plus 50 is 250, times 1 is 250.
		double hit = (STATIC_ATTR.click_damage * (STATIC_ATTR.buff_activated_flag == 1 ? 2 : 1) + STATIC_ATTR.tapgun_bonus_total) * STATIC_ATTR.vorpal_sword_multiplier;
		// The chance is a percentage on 0 to 100. While smash is active, smash_multiplier replaces
		// the mercenary crit chance.
		bool critical = UnityEngine.Random.Range(0f, 100f) < (STATIC_ATTR.active_skills[2] == 1 ? STATIC_ATTR.smash_multiplier : Mercenaries.crit_chance);
		if (critical)
			hit *= 2 * Mercenaries.crit_damage_mltpr;
		if (STATIC_ATTR.active_skills[7] == 1) {
			// A draw of 0 to 9999. Below fury_x3_value multiplies by 2, below fury_x4_value by 3,
			// otherwise by 4. With thresholds of 3000 and 7000, a draw of 5000 gives ×3. After a
			// reset both are 0, so every draw gives ×4.
			int draw = UnityEngine.Random.Range(0, 10000);
			hit *= draw < STATIC_ATTR.fury_x3_value ? 2 : draw < STATIC_ATTR.fury_x4_value ? 3 : 4;
		}
		if (STATIC_ATTR.level % 5 == 0)
			hit *= Mercenaries.boss_damage_mltpr;
		// hp is clamped at 0, so Update's <= 0 test sees an exact kill.
		monster_hp = Math.Max(0, monster_hp - hit);

		STATIC_ATTR.achvmnt_TapsTotal++;
		if (hit > STATIC_ATTR.achvmnt_TapDamageMaxAtOnce)
			STATIC_ATTR.achvmnt_TapDamageMaxAtOnce = hit;
		if (critical) {
			STATIC_ATTR.achvmnt_CriticalHitsCount++;
			// A fixed window, not a sliding one: it opens at the first crit after the previous
			// window has lasted a second, and the record keeps the most crits counted in any one
			// window.
			if (Time.time - crits_second_start >= 1) {
				crits_second_start = Time.time;
				crits_in_second = 0;
			}
			crits_in_second++;
			if (crits_in_second > STATIC_ATTR.achvmnt_CriticalHitsInSecond)
				STATIC_ATTR.achvmnt_CriticalHitsInSecond = crits_in_second;
		}
		growl.playmonstergrowlsound();
	}

	void boss_fight () {
		STATIC_ATTR.heart_timer_current -= Time.deltaTime;
		// Five hearts, each worth 6 of the 30 seconds, rounded up: 24.1 s gives 5, 24 s gives 4,
		// and 0.01 s gives 1.
		STATIC_ATTR.hearts_current = (int)Math.Ceiling(STATIC_ATTR.heart_timer_current / (boss_time / 5));
		if (STATIC_ATTR.heart_timer_current > 0)
			return;
		boss_sound.play_LoseBoss();
		// Rebuilding keeps the same boss level with full hp and a new 30-second timer. Lowering
		// the level instead makes Update build a normal monster one level down.
		if (STATIC_ATTR.always_continue_flag == 1)
			new_monster();
		else
			STATIC_ATTR.level--;
	}

	void killed () {
		bool boss = STATIC_ATTR.level % 5 == 0;
		// pplz counts its own kills, skills do not: count this one once
		monsters_killed = killed_before + 1;
		STATIC_ATTR.total_monsters_killed++;
		if (boss) {
			boss_sound.play_WinBossNextLvl();
			STATIC_ATTR.achvmnt_BossesDefeated++;
		} else {
			boss_sound.play_NotBossKilled();
		}
		if (STATIC_ATTR.chest_monster_flag == 1)
			STATIC_ATTR.achvmnt_chestsOpen++;
		float coins_mltpr = (boss || STATIC_ATTR.chest_monster_flag == 1) ? Mercenaries.coins_FromBossesAndChestsmltpr : 1f;
		// A boss pays the full level reward and a normal monster a tenth. Bosses and chests add
		// their own multiplier, then cash magnet applies, and the amount is split over 5 coins.
		// For example, a reward of 1000 on a normal monster gives 100, which is 5 coins of 20.
		spawn_coins(trans.position, count_x1_reward_for_ads() / (boss ? 1 : 10) * coins_mltpr * STATIC_ATTR.cash_magnet_multiplier, 5);
		STATIC_ATTR.chest_monster_flag = 0;
		// The level ends on a boss kill or on the tenth kill. Otherwise the next monster appears
		// at once.
		if (boss || monsters_killed >= 10) {
			STATIC_ATTR.check_or_change_counter = boss ? 12 : 13;
			STATIC_ATTR.heart_timer_current = 0;
			STATIC_ATTR.hearts_current = 5;
			STATIC_ATTR.bosskiled_levelcomplete_flag = 1;
			nextlevelanimation.SetActive(true);
			level_end_timer = level_end_time;
		} else {
			new_monster();
		}
	}

	void new_monster () {
		bool boss = STATIC_ATTR.level % 5 == 0;
		hp_level = STATIC_ATTR.level;
		killed_before = monsters_killed;
		// A normal level shows the kills left: after 3 kills, 10 - 3 = 7.
		STATIC_ATTR.check_or_change_counter = boss ? 11 : 10 - monsters_killed;
		// ceil(10 × 1.15^(level - 1)), times 10 for a boss. Level 1 gives 10; level 5 gives
		// ceil(17.49) = 18, times 10 = 180.
		monster_hp = Math.Ceiling(10 * Math.Pow(1.15, hp_level - 1)) * (boss ? 10 : 1);
		// The int Random.Range excludes its maximum, so 0 comes up once in 20 draws on average.
		// Bosses are never chests.
		STATIC_ATTR.chest_monster_flag = !boss && UnityEngine.Random.Range(0, chest_one_in) == 0 ? 1 : 0;
		STATIC_ATTR.monstergrowl_sound_category = UnityEngine.Random.Range(0, 3);
		STATIC_ATTR.monsterdeath_sound_category = UnityEngine.Random.Range(0, 4);
		// Only a boss gets the countdown; on other levels it stays 0 and is never read.
		STATIC_ATTR.heart_timer_current = boss ? boss_time : 0;
		STATIC_ATTR.hearts_current = 5;
		if (boss)
			boss_sound.play_StartBossFight();
	}

	void spawn_coins (Vector3 position, double money, int count) {
		for (int i = 0; i < count; i++)
			coin_prefab.Spawn(position, Quaternion.identity).money_on_coin = Math.Ceiling(money / count);
	}

	public static double count_x1_reward_for_ads () {
		// The level's reward, times the mercenary coin bonus and the sunstone multiplier, rounded
		// up. This is the base both kills and power-ups scale from.
		return Math.Ceiling(AllPossibleStaticShit.new_get_rewardonlevel_value(STATIC_ATTR.level) * Mercenaries.coins_FromAllmltpr * STATIC_ATTR.sunstone_coin_drop_mltpr);
	}

	public void instant_spawn_coins () {
		// Ten times the single reward, spread over 10 coins at the power-up position.
		spawn_coins(powerups_coins_position, count_x1_reward_for_ads() * 10, 10);
	}

	public void achievement_spawn_gems (int n) {
		STATIC_ATTR.gems += n;
	}

	public void offer_to_watch_video (int i) {
		powerups_offer.SetActive(true);
		powerups_offer.transform.GetChild(i).gameObject.SetActive(true);
	}
}
