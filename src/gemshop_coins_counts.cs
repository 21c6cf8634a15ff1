/*
 * Once a second, recomputes five coin-pack amounts as fixed multiples of
 * spawner.count_x1_reward_for_ads. Each label is rewritten only when its amount has changed, and
 * amounts above 100000 switch to STATIC_ATTR.double_to_string.
 */
using UnityEngine;
using UnityEngine.UI;

public class gemshop_coins_counts : MonoBehaviour {

	public Text i_found_penny;
	public Text fewCoins;
	public Text packOfCoins;
	public Text lotsOfCoins;
	public Text zoundsOfCoins;

	double iFoundPenny_count;
	double fewCoins_count;
	double packOfCoins_count;
	double lotsOfCoins_count;
	double zoundsOfCoins_count;


	double iFoundPenny_count_prev;
	double fewCoins_count_prev;
	double packOfCoins_count_prev;
	double lotsOfCoins_count_prev;
	double zoundsOfCoins_count_prev;
	/// <summary>
	/// timer starts at 0, so the first Update fills the labels at once.
	/// </summary>
	float timer;

	void Start () {
		
	}
		

	void Update () {
		if (timer > 0)
		{
			timer -= Time.deltaTime;
		}else
		{
			timer = 1;
			// The multipliers are 50, 100, 700, 2000 and 5000; for example, a base of 30 gives
			// 1500 for this pack and 150000 for the largest, which shows in the short format.
			iFoundPenny_count = spawner.count_x1_reward_for_ads() * 50;
			fewCoins_count = spawner.count_x1_reward_for_ads() * 100;
			packOfCoins_count = spawner.count_x1_reward_for_ads() * 700;
			lotsOfCoins_count = spawner.count_x1_reward_for_ads() * 2000;
			zoundsOfCoins_count = spawner.count_x1_reward_for_ads() * 5000;



			// The _prev fields start at 0, so an amount of 0 never overwrites the label.
			if (iFoundPenny_count != iFoundPenny_count_prev)
			{
				// Amounts up to 100000 print as whole numbers.
				if (iFoundPenny_count > 100000)
				{
					i_found_penny.text = "Get " + STATIC_ATTR.double_to_string (iFoundPenny_count) + " coins";
				}
				else
				{
					i_found_penny.text = "Get " + iFoundPenny_count.ToString ("0") + " coins";
				}
				// Storing the shown amount keeps the label from being rebuilt every second.
				iFoundPenny_count_prev = iFoundPenny_count;
			}

			if (fewCoins_count != fewCoins_count_prev)
			{
				if (fewCoins_count > 100000)
				{
					fewCoins.text = "Get " + STATIC_ATTR.double_to_string (fewCoins_count) + " coins";
				}
				else
				{
					fewCoins.text = "Get " + fewCoins_count.ToString ("0") + " coins";
				}
				fewCoins_count_prev = fewCoins_count;
			}

			if (packOfCoins_count != packOfCoins_count_prev)
			{
				if (packOfCoins_count > 100000)
				{
					packOfCoins.text = "Get " + STATIC_ATTR.double_to_string (packOfCoins_count) + " coins";
				}
				else
				{
					packOfCoins.text = "Get " + packOfCoins_count.ToString ("0") + " coins";
				}
				packOfCoins_count_prev = packOfCoins_count;
			}

			if (lotsOfCoins_count != lotsOfCoins_count_prev)
			{
				if (lotsOfCoins_count > 100000)
				{
					lotsOfCoins.text = "Get " + STATIC_ATTR.double_to_string (lotsOfCoins_count) + " coins";
				}
				else
				{
					lotsOfCoins.text = "Get " + lotsOfCoins_count.ToString ("0") + " coins";
				}
				lotsOfCoins_count_prev = lotsOfCoins_count;
			}

			if (zoundsOfCoins_count != zoundsOfCoins_count_prev)
			{
				if (zoundsOfCoins_count > 100000)
				{
					zoundsOfCoins.text = "Get " + STATIC_ATTR.double_to_string (zoundsOfCoins_count) + " coins";
				}
				else
				{
					zoundsOfCoins.text = "Get " + zoundsOfCoins_count.ToString ("0") + " coins";
				}
				zoundsOfCoins_count_prev = zoundsOfCoins_count;
			}
		}
	}//end of Update

}//END of class gemshop_coins_counts
