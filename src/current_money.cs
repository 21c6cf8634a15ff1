/*
 * Draws the player's money and animates it: each change counts up or down to the new value over
 * half a second. It also publishes the position of the coin icon as the target that flying coins
 * head for.
 */
using UnityEngine;
using UnityEngine.UI;

public class current_money : MonoBehaviour
{
	float timer = 1f;
	float show_timer = 0.5f;
	double max = 0d;
	double current = 0d;
	double differ;
	public Transform child_coin_trans;

	Text text;
	void Start()
	{
		text = GetComponent<Text>();
		STATIC_ATTR.money_text_position = new Vector2 (child_coin_trans.position.x, child_coin_trans.position.y);
	}
	void Update()
	{
		if (max != STATIC_ATTR.money) {
			show_timer = 0.5f;
			max = STATIC_ATTR.money;
			if (max == 0)
			{
				current = 0;
				show_timer = 0;
			} 
			differ = max - current;
		}

		if (show_timer > 0)
		{
			show_timer -= Time.deltaTime;
			// The value moves linearly: going from 100 to 200, it reads 150 when show_timer is at
			// 0.25.
			current = max - differ * show_timer / 0.5;
		}
		else
		{
			current = max;
		}

		if (current > 100000)
		{
			text.text = STATIC_ATTR.double_to_string(current);
		}
		else
		{
			text.text = current.ToString("0");
		}

		// The target is published again whenever the icon's x moves, for example after a layout
		// change.
		if (STATIC_ATTR.money_text_position.x != child_coin_trans.position.x)
		{
			STATIC_ATTR.money_text_position = new Vector2 (child_coin_trans.position.x, child_coin_trans.position.y);
		}


	}
}
