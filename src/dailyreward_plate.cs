/*
 * Shows and grants the daily reward for the static bonus_day_number. Start works out the amount,
 * and Update rewrites the amount labels and lights the day's object whenever either value changes.
 * get_reward adds the amount to coins, gems or sunstones and records the claim through SaveLoad.
 * UpdateNow repeats Start and Update after the day changes.
 */
using UnityEngine;
using UnityEngine.UI;
using System;
using UnityEngine.SceneManagement;
using System.Linq;

public class dailyreward_plate : MonoBehaviour {

	public static int bonus_day_number = 0;
	double bonus_count;
	public Text[] bonus_texts;
	public GameObject[] bonusDays;
	int current_active_bonus_day;
	/// <summary>
	/// Starting at -1 makes the first Update write the labels for any non-negative amount.
	/// </summary>
	double prev_bonus_count = -1;
	
		


	void Start()
	{
		set_bonus_count(bonus_day_number);
	}


	void Update()
	{

		if (prev_bonus_count != bonus_count)
		{
			prev_bonus_count = bonus_count;
			set_bonus_count_text(bonus_count);
		}

		if (current_active_bonus_day != bonus_day_number)
		{
			current_active_bonus_day = bonus_day_number;
			active_bonusDay (bonus_day_number);
		}
	}//end of Update	



	void set_bonus_count_text(double bonus) { 

		for (int i = 0; i < bonus_texts.Length; i++)
		{		
			// Amounts above 10000 go through STATIC_ATTR.double_to_string, and smaller ones print
			// as whole numbers.
			if (bonus > 10000)
			{
				bonus_texts[i].text = STATIC_ATTR.double_to_string(bonus);
			}
			else
			{
				bonus_texts[i].text = bonus.ToString("0");
			}
		}//end of for
	}//end of set_bonus_count_text()



	void active_bonusDay(int day_number)
	{
		for (int i = 0; i < bonusDays.Length; i++) {
			// Days are 1-based: day 1 lights index 0, and day 0 leaves every object hidden.
			if (i == day_number - 1)
			{
				bonusDays [i].SetActive (true);
			}
			else
			{
				bonusDays [i].SetActive (false);
			}
		}
	}//end of active_bonusDay()


	public void Xit()
	{
		this.gameObject.SetActive (false);
	}//end of Xit()

	void set_bonus_count(int day_number)
	{
		// Any other day number leaves bonus_count as it was.
		switch (day_number) {

		case 1:
			bonus_count = spawner.count_x1_reward_for_ads() * 50;
			break;
		case 2:
			bonus_count = spawner.count_x1_reward_for_ads() * 100;
			break;
		case 3:
			bonus_count = 10;
			break;
		case 4:
			bonus_count = 25;
			break;
		case 5:
			// The day-5 reward is never less than 10000.
			bonus_count = Math.Max(10000, STATIC_ATTR.you_will_get_sunstones_on_level(STATIC_ATTR.achvmnt_maxlevel));
			break;
		}

	}//end of set_bonus_count();


	public void get_reward()
	{
		
		switch (bonus_day_number) {
		case 1:
		case 2:

			// Money is capped at 1.7976e+307, but the two totals below still get the full amount.
			if (STATIC_ATTR.money + bonus_count <= 1.7976e+307)
			{
				STATIC_ATTR.money += bonus_count;
			}else
			{
				STATIC_ATTR.money = 1.7976e+307;
			}			

			STATIC_ATTR.total_money_in_current_world += bonus_count;
			STATIC_ATTR.total_coins_collected += bonus_count;
			break;
		case 3:
		case 4:
			// Adding 0.1 keeps the cast from dropping a value a hair under a whole number.
			STATIC_ATTR.gems += (long)(bonus_count + 0.1f);
			break;
		case 5:
			STATIC_ATTR.sunstones += bonus_count;
			STATIC_ATTR.achvmnt_sunstonesTotalCollected += bonus_count;
			break;

		}
		// The claim is recorded for every day number, even one that granted nothing.
		SaveLoad.daily_reward_taken(bonus_day_number);

		Debug.Log ("Reward gets");
	}//END of get_reward
	//-------------------------------------------------	

	public void UpdateNow()
	{
		// Start recomputes bonus_count from the current static day, and Update then refreshes the
		// labels and the day highlight.
		Start ();
		Update ();
	}
}//End of class dailyreward_plate
