/*
 * Each frame, reads the status of the first ten skill timers from the timer_for_tapskills
 * component on the same GameObject and turns every timer in status 2 into effects on the shared
 * STATIC_ATTR state. Timer 0 damages spawner.monster_hp repeatedly and spawns a particle, and
 * timer 4 deals one hit per activation. Timer 9 enables coin payouts through rain_of_gold_clicks
 * on each left click. The other timers set multipliers while active and reset them to 0 or 1 once
 * inactive.
 */
using UnityEngine;
using System;

public class tap_skills : MonoBehaviour {

	public Transform tap_prefab;

	private Transform tmp_particle;

	private timer_for_tapskills skill_timers;

	private Transform trans;
	private Vector3 skill_0_coord;
	public float skill_0_randX, skill_0_randY;
	public double skill_0_DPH;

	public double skill_4_DPH;

	/// <summary>
	/// Set to 1 once timer 4's hit has landed, so the hit happens only once per activation; cleared
	/// only after timer 4 leaves status 2.
	/// </summary>
	private int wrath_of_sky_flag;

	public float skill_2_value;
	public float skill_3_value;
	public float skill_1_value;
	public float skill_5_value;
	public float skill_7_value_1;
	public float skill_7_value_2;
	public float skill_8_value;

	/// <summary>
	/// Countdown to the next Rain of blades hit, reset to 0.2 after each hit.
	/// </summary>
	private float skill_0_timer = 0.2f; //Main timer to count

	private System.Random skill_0_random = new System.Random();

	
	void Start () {

		skill_timers = this.gameObject.GetComponent<timer_for_tapskills>();
		trans = this.GetComponent<Transform>();
		
	}
	
	// Update is called once per frame
	void Update () {


		//цикл для объявления активных скиллов

		for (int i = 0; i<10; i++){
			// Status 2 means active here and in every skill block below, so Timers needs at least
			// ten entries.
			if (skill_timers.Timers[i].timer_status == 2){
			STATIC_ATTR.active_skills[i] = 1;
		}
			else{
			STATIC_ATTR.active_skills[i] = 0;
			}
		}

		//Скилл -1 - Rain of blades

		if (skill_timers.Timers[0].timer_status == 2) {

			if (skill_0_timer > 0) {
					skill_0_timer -= Time.deltaTime;
			}
			else if (skill_0_timer <= 0) {

					// The hit fires on the frame after the countdown reaches zero, and leftover
					// time is dropped, so hits come slightly more than 0.2 s apart.
					skill_0_timer = 0.2f;

					// X falls in [-5, 5) and Y in [-1.3, 6.32), at a fixed z of -5.
					skill_0_randX = (float)(-5.0f + skill_0_random.NextDouble()*10);
					skill_0_randY = (float)(-1.3 + skill_0_random.NextDouble()*7.62);
					skill_0_coord.Set(skill_0_randX, skill_0_randY, -5.0f);
					tmp_particle = tap_prefab.Spawn(skill_0_coord, trans.rotation);
					tmp_particle.parent = trans;

					// On levels divisible by 5, or while chest_monster_flag is 1, the Mercenaries
					// multiplier scales this damage.
					float coins_mltpr = 1.0f;
					if ((STATIC_ATTR.level % 5 == 0) || STATIC_ATTR.chest_monster_flag == 1) {
						coins_mltpr = Mercenaries.coins_FromBossesAndChestsmltpr;
					}

					// Each hit deals a fifth of the multiplier, and five hits per 0.2 s tick give
					// the dps below: click 100, tapgun 0, multiplier 10, vorpal 1 and coins 1 give
					// DPC 200 and dps 1000.
					double DPC = (STATIC_ATTR.click_damage + STATIC_ATTR.tapgun_bonus_total) * 
									   (STATIC_ATTR.rain_of_blades_multiplier/5) *
											STATIC_ATTR.vorpal_sword_multiplier *
												coins_mltpr;


					skill_0_DPH = DPC;

					STATIC_ATTR.rainofblades_dps = DPC*5.0;

					// Damage is clamped so HP never drops below zero. If HP is already zero or
					// less, nothing changes.
					if (spawner.monster_hp - DPC > 0) {
						spawner.monster_hp -= DPC;
					}
					else if (spawner.monster_hp > 0) {
						spawner.monster_hp = 0;
					}

					
				}
			
		}
		else {
			if (STATIC_ATTR.rainofblades_dps != 0.0) {
							STATIC_ATTR.rainofblades_dps = 0.0;
						}
		}


		//RainOfGold
		if (skill_timers.Timers[9].timer_status == 2) {

			// rain_of_gold_clicks also checks this flag, so calls from elsewhere pay nothing once
			// timer 9 ends.
			STATIC_ATTR.rain_of_gold_flag = 1;

			if (Input.GetMouseButtonDown(0))
			{
				
				if (spawner.monster_hp > 0){
					rain_of_gold_clicks();
				}
			}

			
		}
		else {
			STATIC_ATTR.rain_of_gold_flag = 0;
		}



		//Скилл -5 - WRATH OF THE SKY

		if (skill_timers.Timers[4].timer_status == 2) {

			// If the monster has no HP when the skill starts, the single hit waits until HP is
			// positive during the same activation.
			if (wrath_of_sky_flag == 0 && spawner.monster_hp > 0){

				wrath_of_sky_flag = 1;

				float coins_mltpr = 1.0f;
					if ((STATIC_ATTR.level % 5 == 0) || STATIC_ATTR.chest_monster_flag == 1) {
						coins_mltpr = Mercenaries.coins_FromBossesAndChestsmltpr;
					}

					double DPC = (STATIC_ATTR.click_damage + STATIC_ATTR.tapgun_bonus_total) *
									STATIC_ATTR.wrath_of_sky_multiplier *
											STATIC_ATTR.vorpal_sword_multiplier *
												coins_mltpr;

					skill_4_DPH = DPC;

					if (spawner.monster_hp - DPC > 0) {
						spawner.monster_hp -= DPC;
					}
					else if (spawner.monster_hp > 0) {
						spawner.monster_hp = 0;
					}

			}

			
		}

		else if ((skill_timers.Timers[4].timer_status != 2) && (wrath_of_sky_flag != 0)) {

			wrath_of_sky_flag = 0;
		}




		//Cкилл - 3 - SMASH  //02-06-2018

		if (skill_timers.Timers[2].timer_status == 2) 
		{
			// Crit chance 0.1 and level 10 give 0.1 + 4.99 + 0.1 = 5.19.
			STATIC_ATTR.smash_multiplier = Mercenaries.crit_chance + 4.99f + 0.01f * STATIC_ATTR.smash_level;
		
			skill_2_value = STATIC_ATTR.smash_multiplier;
		}
		else if (skill_timers.Timers[2].timer_status != 2 && STATIC_ATTR.smash_multiplier!=0)
		{
			// The != 0 guard writes the reset once rather than every frame.
			STATIC_ATTR.smash_multiplier = 0;

			skill_2_value = STATIC_ATTR.smash_multiplier;

		}
		
		//Cкилл - 4 - CALL TO ARMS  //02-06-2018

		if (skill_timers.Timers[3].timer_status == 2) 
		{
			// Level 1 gives 1.6 + 0.4 = 2.0.
			STATIC_ATTR.call_to_arms_multiplier = 1.6f + 0.4f * STATIC_ATTR.call_to_arms_level;

			skill_3_value = STATIC_ATTR.call_to_arms_multiplier;
		}
		
		else if (skill_timers.Timers[3].timer_status != 2 && STATIC_ATTR.call_to_arms_multiplier!=0 )
		{
			STATIC_ATTR.call_to_arms_multiplier = 0;
			skill_3_value = STATIC_ATTR.call_to_arms_multiplier;
		}

		//Cкилл - 2 - VORPAL SWORD  //02-06-2018

		if (skill_timers.Timers[1].timer_status == 2) 
		{
			// This runs after the damage blocks above, so a hit on the frame vorpal starts still
			// uses the previous frame's multiplier.
			STATIC_ATTR.vorpal_sword_multiplier = 1.6f + 0.4f * STATIC_ATTR.vorpal_sword_level;

			skill_1_value = STATIC_ATTR.vorpal_sword_multiplier;
		}
		
		else if (skill_timers.Timers[1].timer_status != 2 && STATIC_ATTR.vorpal_sword_multiplier!=1.0 )
		{
			STATIC_ATTR.vorpal_sword_multiplier = 1.0f;
			skill_1_value = STATIC_ATTR.vorpal_sword_multiplier;
		}

		//Cкилл - 6 - Cash Magnet  //02-06-2018

		if (skill_timers.Timers[5].timer_status == 2) 
		{
			// Level 1 gives 2.0. The inactive value of 1.0 leaves the coin payout in
			// rain_of_gold_clicks unscaled.
			STATIC_ATTR.cash_magnet_multiplier = 1.9f + 0.1f * STATIC_ATTR.cash_magnet_level;

			skill_5_value = STATIC_ATTR.cash_magnet_multiplier;
		}
		
		else if (skill_timers.Timers[5].timer_status != 2 && STATIC_ATTR.cash_magnet_multiplier!=1.0 )
		{
			STATIC_ATTR.cash_magnet_multiplier = 1.0f;
			skill_5_value = STATIC_ATTR.cash_magnet_multiplier;
		}

		//Cкилл - 8 - FURY  //02-06-2018

		if (skill_timers.Timers[7].timer_status == 2) 
		{
			// Level 0 gives 6500 and 9000. Higher levels shrink both toward 500 and 3000, and the
			// reset below checks only the x3 value.
			STATIC_ATTR.fury_x3_value = 3000000f / (STATIC_ATTR.fury_level + 500) + 500;
			STATIC_ATTR.fury_x4_value = 6600000f / (STATIC_ATTR.fury_level + 1100) + 3000;

			skill_7_value_1 = STATIC_ATTR.fury_x3_value;
			skill_7_value_2 = STATIC_ATTR.fury_x4_value;
		}
		
		else if (skill_timers.Timers[7].timer_status != 2 && STATIC_ATTR.fury_x3_value!=0.0 )
		{

			STATIC_ATTR.fury_x3_value = 0;
			STATIC_ATTR.fury_x4_value = 0;

			skill_7_value_1 = STATIC_ATTR.fury_x3_value;
			skill_7_value_2 = STATIC_ATTR.fury_x4_value;
		}

		//Cкилл - 9 - BANNER OF LIGHT  //02-06-2018

		if (skill_timers.Timers[8].timer_status == 2) 
		{
			// Level 0 gives 1, level 500 gives 13, and higher levels approach 25.
			STATIC_ATTR.banner_of_light_multiplier = -12000f / (STATIC_ATTR.banner_of_light_level + 500) + 25;

			skill_8_value = STATIC_ATTR.banner_of_light_multiplier;
		}
		
		else if (skill_timers.Timers[8].timer_status != 2 && STATIC_ATTR.banner_of_light_multiplier!=1.0 )
		{
			STATIC_ATTR.banner_of_light_multiplier = 1.0f;

			skill_8_value = STATIC_ATTR.banner_of_light_multiplier;
		}

		

		
	}

	/// <summary>
	/// The level reward is divided by 10 except on levels divisible by 5, then rounded up,
	/// multiplied and rounded up again: a reward of 95 on level 3 gives ceil(9.5) = 10 before
	/// multipliers.
	/// </summary>
	public static void rain_of_gold_clicks(){

		if (STATIC_ATTR.rain_of_gold_flag == 1) {

			float coins_mltpr = 1.0f;
			if ((STATIC_ATTR.level % 5 == 0) || STATIC_ATTR.chest_monster_flag == 1) {
				coins_mltpr = Mercenaries.coins_FromBossesAndChestsmltpr;
			}

			double money_from_click = Math.Ceiling( AllPossibleStaticShit.new_get_rewardonlevel_value(STATIC_ATTR.level) / ((STATIC_ATTR.level % 5 == 0) ? 1 : 10) ) * 
							Mercenaries.coins_FromAllmltpr * 
							 coins_mltpr * STATIC_ATTR.sunstone_coin_drop_mltpr;

			money_from_click = Math.Ceiling(money_from_click * STATIC_ATTR.rain_of_gold_multiplier * STATIC_ATTR.cash_magnet_multiplier);



		// A chest monster pays eight times the click amount into all three totals.
		if (STATIC_ATTR.chest_monster_flag != 1) {
			STATIC_ATTR.money += money_from_click;
			STATIC_ATTR.total_money_in_current_world += money_from_click;
			STATIC_ATTR.total_coins_collected += money_from_click;
		}
		else {
			STATIC_ATTR.money += money_from_click*8.0;
			STATIC_ATTR.total_money_in_current_world += money_from_click*8.0;
			STATIC_ATTR.total_coins_collected += money_from_click*8.0;
		}


			
		}

	}

}
