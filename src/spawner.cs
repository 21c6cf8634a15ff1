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

	private int hp_level;
	private int killed_before;

	void Awake () {
		trans = transform;
		new_monster();
	}

	void Update () {
		if (monster_hp <= 0) {
			// pplz counts its own kills, skills do not: count this one once
			monsters_killed = killed_before + 1;
			STATIC_ATTR.total_monsters_killed++;
			boss_sound.play_NotBossKilled();
			float coins_mltpr = (STATIC_ATTR.level % 5 == 0 || STATIC_ATTR.chest_monster_flag == 1) ? Mercenaries.coins_FromBossesAndChestsmltpr : 1f;
			spawn_coins(trans.position, count_x1_reward_for_ads() * coins_mltpr * STATIC_ATTR.cash_magnet_multiplier, 5);
			if (monsters_killed >= 10) {
				STATIC_ATTR.level++;
				monsters_killed = 0;
			}
			new_monster();
		}
		if (hp_level != STATIC_ATTR.level) {
			monsters_killed = 0;
			new_monster();
		}
	}

	void new_monster () {
		hp_level = STATIC_ATTR.level;
		killed_before = monsters_killed;
		STATIC_ATTR.check_or_change_counter = 10 - monsters_killed;
		monster_hp = Math.Ceiling(10 * Math.Pow(1.15, hp_level - 1));
	}

	void spawn_coins (Vector3 position, double money, int count) {
		for (int i = 0; i < count; i++)
			coin_prefab.Spawn(position, Quaternion.identity).money_on_coin = Math.Ceiling(money / count);
	}

	public static double count_x1_reward_for_ads () {
		return Math.Ceiling(AllPossibleStaticShit.new_get_rewardonlevel_value(STATIC_ATTR.level) * Mercenaries.coins_FromAllmltpr * STATIC_ATTR.sunstone_coin_drop_mltpr);
	}

	public void instant_spawn_coins () {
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
