/*
 * Keeps every mercenary figure in static arrays indexed by merc 0 to 16. count_all derives, from
 * counts, incarnations and bought skill flags, the damage, the next-level damage, the prices and
 * the global multipliers. Awake fills the base tables and then counts; Update recounts every frame
 * and shows a merc's body only while at least one of that merc is owned. Purchases change the
 * arrays and then recount.
 */
using UnityEngine;
using System;

public class Mercenaries : MonoBehaviour {

	public static string[] mercs_names = { "Rookie", "Brawler", "Archer", "Knight", "Hunter", "Monk", "Ninja", "Pirate", "Wizard", "Ranger",
										   "Balloonist", "Samurai", "Gunner", "Viking", "Druid", "Robot", "Dragon Rider" };
	public static int[] mercs_count = new int[17];
	public static int[] mercs_incarnation = new int[17];
	public static int[,] mercs_passiveskillsboughtflags = new int[17, 8];
	/// <summary>
	/// The base columns are incarnations 0 to 4: price 50 * 6^i * 1000^f and damage 5 * 5^i *
	/// 100^f. For example, merc 1 at incarnation 0 costs 300 and deals 25.
	/// </summary>
	public static double[,] mercs_baseprices = new double[17, 5];
	public static double[,] mercs_basedamage = new double[17, 5];
	public static double[,] mercs_prices = new double[17, 4];
	public static double[] mercs_damage = new double[17];
	public static double[] mercs_nextdamage = new double[17];
	public static double[,] mercs_passiveskillsprices = new double[17, 8];
	public static double allmercs_damage;
	public static float crit_chance;
	public static float coins_FromAllmltpr = 1;
	public static float coins_FromBossesAndChestsmltpr = 1;
	public static float crit_damage_mltpr = 1;
	public static float boss_damage_mltpr = 1;

	public Sprite[] mercs_skillicons;
	private pplz pplz_controller;

	void Awake () {
		// Runs before the first count_all, which reads the MercsSkillsBase tables for every bought
		// skill.
		MercsSkillsBase.fill_mercs_skillvalues();
		for (int i = 0; i < 17; i++) {
			for (int f = 0; f < 5; f++) {
				mercs_baseprices[i, f] = 50 * Math.Pow(6, i) * Math.Pow(1000, f);
				mercs_basedamage[i, f] = 5 * Math.Pow(5, i) * Math.Pow(100, f);
			}
		}
		count_all();
	}

	void Start () {
		// Takes the object tagged "pplz". Update relies on its pplz_ array, whose index i is
		// matched to mercs_count[i].
		pplz_controller = GameObject.FindGameObjectWithTag("pplz").GetComponent<pplz>();
	}

	void Update () {
		count_all();
		for (int i = 0; i < pplz_controller.pplz_.Length; i++) {
			if (pplz_controller.pplz_[i].gameObject.activeSelf != (mercs_count[i] > 0))
				pplz_controller.pplz_[i].gameObject.SetActive(mercs_count[i] > 0);
		}
	}

	static void count_all () {
		// sums holds one total per skill kind, so kinds run from 0 to 6; own holds each merc's
		// kind-0 total.
		double[] sums = new double[7];
		double[] own = new double[17];
		for (int i = 0; i < 17; i++) {
			for (int s = 0; s < 8; s++) {
				if (mercs_passiveskillsboughtflags[i, s] == 1) {
					int kind = MercsSkillsBase.mercs_kindofskill[i, s];
					int value = MercsSkillsBase.mercs_skillvalues[i, mercs_incarnation[i], s];
					sums[kind] += value;
					if (kind == 0)
						own[i] += value;
				}
			}
		}
		// crit_chance takes the raw kind-3 total. The other four become 1 + percent / 100, so a
		// kind-5 total of 25 gives 1.25.
		crit_chance = (float)sums[3];
		coins_FromAllmltpr = 1 + (float)sums[5] / 100;
		coins_FromBossesAndChestsmltpr = 1 + (float)sums[6] / 100;
		crit_damage_mltpr = 1 + (float)sums[4] / 100;
		boss_damage_mltpr = 1 + (float)sums[2] / 100;

		allmercs_damage = 0;
		for (int i = 0; i < 17; i++) {
			double baseprice = mercs_baseprices[i, mercs_incarnation[i]];
			// One level's damage is base * (100 + own) * (100 + kind 1) / 10000, times the
			// call-to-arms multiplier, with 0 counted as 1. For example, base 5 with own 10 and
			// kind 1 at 0 gives 5.5.
			double one_level = mercs_basedamage[i, mercs_incarnation[i]] * (100 + own[i]) * (100 + sums[1]) / 10000
								* (STATIC_ATTR.call_to_arms_multiplier != 0 ? STATIC_ATTR.call_to_arms_multiplier : 1);
			mercs_damage[i] = mercs_count[i] * one_level;
			mercs_nextdamage[i] = (mercs_count[i] + 1) * one_level;
			allmercs_damage += mercs_damage[i];
			for (int k = 0; k < 4; k++)
				mercs_prices[i, k] = Math.Ceiling(baseprice * Math.Pow(1.07, mercs_count[i]) * (Math.Pow(1.07, Math.Pow(10, k)) - 1) / (1.07 - 1));
			for (int s = 0; s < 8; s++)
				mercs_passiveskillsprices[i, s] = Math.Ceiling(baseprice * (Math.Pow(1.07, MercsSkillsBase.levelneededforskills[s]) - 1) / (1.07 - 1));
		}
	}

	public void BuyXsoldiers(int soldier, int count) {
		// Counts of 1, 10 and 100 map to columns 0 to 2; any other count uses the x1000 column.
		int k = count == 1 ? 0 : count == 10 ? 1 : count == 100 ? 2 : 3;
		if (STATIC_ATTR.money - mercs_prices[soldier, k] >= 0) {
			STATIC_ATTR.money -= mercs_prices[soldier, k];
			mercs_count[soldier] += count;
			STATIC_ATTR.achvmnt_SoldiersUpgradesCount += count;
			tasks.task_increase_value(1, count);
			STATIC_ATTR.BuySound.Play_BuySound();
			plates_event_agregator.saveflag = 1;
			// Recounting here raises the prices before the next purchase.
			count_all();
		} else {
			STATIC_ATTR.SoundButtons.play_AnyButtonClick();
		}
	}

	public static void RebornUpgradeSoldier(int soldier) {
		// The soldier pays the next incarnation's base price, then starts over at count 1 with no
		// skills bought. For example, merc 0 moving to incarnation 1 pays 50000. The incarnation
		// index plus one has to stay below 5.
		STATIC_ATTR.money -= mercs_baseprices[soldier, mercs_incarnation[soldier] + 1];
		mercs_incarnation[soldier]++;
		mercs_count[soldier] = 1;
		for (int s = 0; s < 8; s++)
			mercs_passiveskillsboughtflags[soldier, s] = 0;
		count_all();
	}
}
