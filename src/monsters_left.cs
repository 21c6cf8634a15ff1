/*
 * Shows an icon for the monsters left in a level and picks its sprite each frame from the shared
 * check_or_change_counter. Values 1 to 10 pick the matching numbered sprite, 11 the boss, 12 the
 * defeated boss and 13 the zero sprite; any other value keeps the current sprite. At level 5000 or
 * above the icon is hidden with a clear color, and it is shown again when the level is below that.
 */
using UnityEngine;
using UnityEngine.UI;

public class monsters_left : MonoBehaviour {

	public Sprite Monster_10;
	public Sprite Monster_9;
	public Sprite Monster_8;
	public Sprite Monster_7;
	public Sprite Monster_6;
	public Sprite Monster_5;
	public Sprite Monster_4;
	public Sprite Monster_3;
	public Sprite Monster_2;
	public Sprite Monster_1;
	public Sprite Monster_0;
	public Sprite Monster_Boss;
	public Sprite Monster_Bossdone;
	private Image sprite;

	void Start () 
	{
		sprite = GetComponent<Image>();
	}

	void Update () 
	{
		if(STATIC_ATTR.level < 5000)
		{

			// Only a clear color is reset, so a hidden icon reappears without overriding any other
			// tint.
			if(sprite.color == Color.clear)
				sprite.color = Color.white;
			switch(STATIC_ATTR.check_or_change_counter)
			{
			case 13:
				sprite.sprite = Monster_0;
				break;
			case 12:
				sprite.sprite = Monster_Bossdone;
				break;
			case 11:
				sprite.sprite = Monster_Boss;
				break;
			case 10:
				sprite.sprite = Monster_10;
				break;
			case 9:
				sprite.sprite = Monster_9;
				break;
			case 8:
				sprite.sprite = Monster_8;
				break;
			case 7:
				sprite.sprite = Monster_7;
				break;
			case 6:
				sprite.sprite = Monster_6;
				break;
			case 5:
				sprite.sprite = Monster_5;
				break;
			case 4:
				sprite.sprite = Monster_4;
				break;
			case 3:
				sprite.sprite = Monster_3;
				break;
			case 2:
				sprite.sprite = Monster_2;
				break;
			case 1:
				sprite.sprite = Monster_1;
				break;
			}
		}
		else
			sprite.color = Color.clear;
	}
}
