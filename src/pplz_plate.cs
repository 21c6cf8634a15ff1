/*
 * Runs one purchasable unit plate in an incremental game UI. Buying levels with STATIC_ATTR.money
 * raises count, which drives the plate's damage (count × BaseDMG × self_damage_multiplier) and the
 * next price, a sum of baseprice × 1.07^level over the levels bought. OnEnable caches child UI
 * references once and ends in loadcount. After that, buy and buy(int) change the state and refresh
 * the texts, while Update and its callable twin check_pplz_plate_states reshow the multi-buy
 * buttons, grey the plate when unaffordable and shift the name and damage texts to fit. Past level
 * 200, milestones every Every_X_levels levels raise the multiplier, and eight one-time skills
 * unlock at fixed levels.
 */
using UnityEngine;
using System;
using UnityEngine.UI;


public class pplz_plate : MonoBehaviour
{
	/// <summary>
	/// Overwritten from self_damage_multiplier every frame in Update, so values written here from
	/// outside do not persist.
	/// </summary>
	public float dmg_mltpr;
	public int pplz_plate_index;
	/// <summary>
	/// Number of levels bought; damage, prices, milestone bonuses and skill unlocks all derive from
	/// it, so loadcount must run after it is set from outside.
	/// </summary>
	public int count;

	public double damage;
	public double price;
	public double pricex10;
	public double pricex100;
	public double pricex1000;

	private Text	dmg_text;

	private RectTransform	x1k;
	private RectTransform	x100;
	private RectTransform	x10;
	private RectTransform	Name_text;
	private RectTransform	Damage_text;
	private RectTransform	price_button;
	private Image			Plate_Image;
	public Transform		Ppl;

	public RectTransform	DAMAGE_text;
	public RectTransform	PRICE_text;
	private Text			price_text;

	private RectTransform	frame_rect;
	private RectTransform	round_rect;
	private Image			round_image;

	public Sprite plate;
	public Sprite plate_grey;
	public Sprite round;
	public Sprite round_gray;

	public  double 			baseprice;
	public  double			BaseDMG;
	/// <summary>
	/// Set to 1 by damageOff and back to 0 by loadcount.
	/// </summary>
	private int				damage_off_flag;
	/// <summary>
	/// Seconds left, set to 3 by each buy, during which the x10/x100/x1k buttons may show; once it
	/// reaches zero they are all hidden.
	/// </summary>
	private float			buy_timer;

	public 	Text            Plus_dps_text;
	public 	Text            Price_low_text;
	public 	Text            Lvl_text;
	/// <summary>
	/// Cycles from 5 down to -3 while count is above 200; while it is at or below zero, the
	/// milestone hint is written into Plus_dps_text.
	/// </summary>
	private float 			timer_for_plates = 5;
	/// <summary>
	/// Spacing of the multiplier milestones past level 200; buy(int) hardcodes 22 and 220 for the
	/// x100 and x1000 bundles, which equal 3×4+10 per hundred levels only when this is 25.
	/// </summary>
	public int 				Every_X_levels = 25;
	private float 			self_damage_multiplier = 1;

	public static Color 	color_255_255_255 = new Color(255f, 255f, 255f);
	public static Color 	color_0_0_0 = new Color(0f, 0f, 0f);

	public GameObject[] full_string;
	public bool skill_debug;
	public GameObject canvas;
	public GameObject Pplz_skills;

	public Text lvl_text;
	public Text dps_text;

	/// <summary>
	/// Per skill, 0 means not bought and 1 means bought; index i pairs with full_string[i],
	/// skills_price[i] and the unlock level in the switch statements.
	/// </summary>
	int[] skills_flags = new int[8];
	double[] skills_price = new double[8];
	/// <summary>
	/// Last price written into each skill label, so the text is reformatted only when the price
	/// changes.
	/// </summary>
	double[] prev_double_for_string;

	/// <summary>
	/// X offsets for the name and damage texts, one pair per number of visible multi-buy buttons;
	/// the Y values are captured from the layout in OnEnable.
	/// </summary>
	private Vector2 vect2_270_name;
	private Vector2 vect2_270_damage;
	private Vector2 vect2_360_name;
	private Vector2 vect2_360_damage;
	private Vector2 vect2_450_name;
	private Vector2 vect2_450_damage;
	private Vector2 vect2_530_name;
	private Vector2 vect2_530_damage;

	/// <summary>
	/// Parallel arrays indexed like full_string and filled once in OnEnable: each skill row's
	/// second child (its buy button), that child's first child text, and their components.
	/// </summary>
	private Transform[] child1;
	private Transform[] child1_child0;
	private Text[] child1_child0_text;
	private Image[] child1_image;
	private Button[] child1_button;


	private Image[] fullstring_image;
	private Transform child8_child0;
	/// <summary>
	/// Cache of _price results, valid while count equals last_remembered_count; the four values are
	/// the rounded-up cumulative costs of the next 1, 10, 100 and 1000 levels.
	/// </summary>
	private int last_remembered_count = 0;
	private double price1_mem = 0;
	private double price10_mem = 0;
	private double price100_mem = 0;
	private double price1000_mem = 0;
	private int     count_for_damage_backup;
	private float   self_damage_mltpr_for_damage_backup;
	private double  total_damage_mltpr_for_damage_backup;
	private double  damage_backup;

	void OnEnable()
	{
		// x1k is assigned only further down, so a non-null value means the references are already
		// cached and re-enabling skips the setup.
		if(x1k != null)
			return;

		// Each skill costs the total price of the first N levels counted from level 0 (see
		// bonus_price), rounded up, where N is the level at which that skill unlocks in Update and
		// check_can_buy_skill.
		skills_price[0] = Math.Ceiling(bonus_price(10));
		skills_price[1] = Math.Ceiling(bonus_price(25));
		skills_price[2] = Math.Ceiling(bonus_price(50));
		skills_price[3] = Math.Ceiling(bonus_price(75));
		skills_price[4] = Math.Ceiling(bonus_price(100));
		skills_price[5] = Math.Ceiling(bonus_price(125));
		skills_price[6] = Math.Ceiling(bonus_price(150));
		skills_price[7] = Math.Ceiling(bonus_price(200));

		prev_double_for_string = new double[skills_price.Length]; 
		timer_for_plates = 5f;
		if(count > 0)
			Ppl.gameObject.SetActive(true);
		// damage has not been recomputed at this point; loadcount at the end rewrites this text
		// from count × BaseDMG × self_damage_multiplier.
		dmg_text = DAMAGE_text.GetComponent<Text>();
		dmg_text.text = damage_to_string(damage) + " DPS";

		// Children are fetched by sibling position, so reordering the plate's children in the
		// hierarchy breaks these lookups; index 5 is the round badge and child 8 holds the skill
		// indicator.
		x1k = gameObject.transform.GetChild(0).GetComponent<RectTransform>();
		x100 = gameObject.transform.GetChild(1).GetComponent<RectTransform>();
		x10 = gameObject.transform.GetChild(2).GetComponent<RectTransform>();
		Name_text = gameObject.transform.GetChild(3).GetComponent<RectTransform>();
		Damage_text = gameObject.transform.GetChild(4).GetComponent<RectTransform>();
		price_button = gameObject.transform.GetChild(6).GetComponent<RectTransform>();
		frame_rect = gameObject.transform.GetChild(7).GetComponent<RectTransform>();
		round_rect = gameObject.transform.GetChild(5).GetComponent<RectTransform>();

		// _price needs only baseprice and count, so it can run before the remaining references are
		// cached.
		price = _price(1);
		round_image = round_rect.gameObject.GetComponent<Image>();
		Plate_Image = gameObject.GetComponent<Image>();
		price_text = PRICE_text.GetComponent<Text>();
		price_text.text = price_to_string() + "©";
		Price_low_text.text = price_to_string() + "©";
		Lvl_text.text = "Lvl. " + count;

		vect2_270_name = new Vector2(-270, Name_text.anchoredPosition.y);
		vect2_270_damage = new Vector2(-270, Damage_text.anchoredPosition.y);
		vect2_360_name = new Vector2(-360, Name_text.anchoredPosition.y);
		vect2_360_damage = new Vector2(-360, Damage_text.anchoredPosition.y);
		vect2_450_name = new Vector2(-450, Name_text.anchoredPosition.y);
		vect2_450_damage = new Vector2(-450, Damage_text.anchoredPosition.y);
		vect2_530_name = new Vector2(-530, Name_text.anchoredPosition.y);
		vect2_530_damage = new Vector2(-530, Damage_text.anchoredPosition.y);

		child1 = new Transform[full_string.Length];
		child1_child0 = new Transform[child1.Length];
		child1_child0_text = new Text[child1_child0.Length];
		child1_image = new Image[full_string.Length];
		child1_button = new Button[full_string.Length];
		fullstring_image = new Image[full_string.Length];
		child8_child0 = gameObject.transform.GetChild(8).transform.GetChild(0);
		for (int i = 0; i < child1.Length; i++)
		{
			child1[i] = full_string[i].transform.GetChild(1);
			child1_child0[i] = child1[i].transform.GetChild(0);
			child1_child0_text[i] = child1_child0[i].GetComponent<Text>();
			child1_image[i] = child1[i].GetComponent<Image>();
			child1_button[i] = child1[i].GetComponent<Button>();
			fullstring_image[i] = full_string[i].GetComponent<Image>();
		}

		// Runs last because it writes into dmg_text, price_text and Ppl, all of which are set
		// above.
		loadcount();
	}
	void Update ()
	{
		dmg_mltpr = self_damage_multiplier;
		if(buy_timer > 0)
			buy_timer -= Time.deltaTime;

		// During the 3-second window, each multi-buy button shows only while its bundle is
		// affordable; after the window, all three are hidden regardless of money. SetActive is
		// called only when the state has to change.
		if(buy_timer > 0)
		{
			if(_price(10) <= STATIC_ATTR.money && !x10.gameObject.activeSelf)
				x10.gameObject.SetActive(true);
			else if(_price(10) > STATIC_ATTR.money && x10.gameObject.activeSelf)
				x10.gameObject.SetActive(false);

			if(_price(100) <= STATIC_ATTR.money && !x100.gameObject.activeSelf)
				x100.gameObject.SetActive(true);
			else if(_price(100) > STATIC_ATTR.money && x100.gameObject.activeSelf)
				x100.gameObject.SetActive(false);
			
			if(_price(1000) <= STATIC_ATTR.money && !x1k.gameObject.activeSelf)
				x1k.gameObject.SetActive(true);
			else if(_price(1000) > STATIC_ATTR.money && x1k.gameObject.activeSelf)
				x1k.gameObject.SetActive(false);
		}
		else
		{
			x1k.gameObject.SetActive(false);
			x100.gameObject.SetActive(false);
			x10.gameObject.SetActive(false);
		}

		// Switches the plate between its grey and normal look only on transitions, using the price
		// button's active state as the record of the current look.
		if(STATIC_ATTR.money < _price(1) && price_button.gameObject.activeSelf)
		{
			price_button.gameObject.SetActive(false);
			Plate_Image.sprite = plate_grey;
			frame_rect.gameObject.SetActive(false);
			round_image.sprite = round_gray;
			Price_low_text.color = color_255_255_255;
			Plus_dps_text.color = color_255_255_255;

		}
		else if(STATIC_ATTR.money >= _price(1) && !price_button.gameObject.activeSelf)
		{
			price_button.gameObject.SetActive(true);
			Plate_Image.sprite = plate;
			frame_rect.gameObject.SetActive(true);
			round_image.sprite = round;
			Price_low_text.color = color_0_0_0;
			Plus_dps_text.color = color_0_0_0;
		}

		// The texts move left as more multi-buy buttons show: none visible gives -270, x10 only
		// gives -360, x10 and x100 give -450, and all three give -530.
		if(!x10.gameObject.activeSelf)
		{
			Name_text.anchoredPosition = vect2_270_name;
			Damage_text.anchoredPosition = vect2_270_damage;
		}
		else if(!x100.gameObject.activeInHierarchy)
		{
			Name_text.anchoredPosition = vect2_360_name;
			Damage_text.anchoredPosition = vect2_360_damage;
		}
		else if(!x1k.gameObject.activeInHierarchy)
		{
			Name_text.anchoredPosition = vect2_450_name;
			Damage_text.anchoredPosition = vect2_450_damage;
		}
		else
		{
			Name_text.anchoredPosition = vect2_530_name;
			Damage_text.anchoredPosition = vect2_530_damage;
		}

		// From level 201 on, the hint is rewritten every frame while the timer is between 0 and
		// -3, then the timer restarts at 5.
		if(count > 200)
		{
			timer_for_plates -= Time.deltaTime;
			if(timer_for_plates <= 0)
			{
				Plus_dps_text.text = show_closest_multiple_level();
				if(timer_for_plates <= -3)
					timer_for_plates = 5;
			}
		}

		if(skill_debug)
		{
			// full_string must have no more than eight rows, because skills_flags and skills_price
			// have eight slots; the unlock levels 10 to 200 match the level counts used for
			// skills_price.
			for (int i = 0; i < full_string.Length; i++)
			{	
				bool condition = false;
				switch(i)
				{
					case 0:
					condition = count >= 10;
					break;
					case 1:
					condition = count >= 25;
					break;
					case 2:
					condition = count >= 50;
					break;
					case 3:
					condition = count >= 75;
					break;
					case 4:
					condition = count >= 100;
					break;
					case 5:
					condition = count >= 125;
					break;
					case 6:
					condition = count >= 150;
					break;
					case 7:
					condition = count >= 200;
					break;
				}
				if(skills_flags[i] == 0)
				{
					if(!child1[i].gameObject.activeSelf)
						child1[i].gameObject.SetActive(true);
					// Prices above 1000 go through STATIC_ATTR.doubleToString2, which writes into
					// the passed Text; smaller ones are printed as plain numbers.
					if(skills_price[i] != prev_double_for_string[i])
					{
						prev_double_for_string[i] = skills_price[i];
						if(skills_price[i] > 1000)
							STATIC_ATTR.doubleToString2(skills_price[i], ref child1_child0_text[i]);
						else
							child1_child0_text[i].text = skills_price[i].ToString();
					}

					// A row is usable only when the skill is unlocked by level and is affordable;
					// otherwise its images turn TapGunSkills.gray and its button is disabled.
					if(STATIC_ATTR.money >= skills_price[i] && condition)
					{
						fullstring_image[i].color = Color.white;
						child1_image[i].color = Color.white;
						child1_button[i].enabled = true;
					}
					else if(STATIC_ATTR.money < skills_price[i] || !condition)
					{
						fullstring_image[i].color = TapGunSkills.gray;
						child1_image[i].color = TapGunSkills.gray;
						child1_button[i].enabled = false;
					}
				}
				else if(skills_flags[i] == 1)
				{
					child1[i].gameObject.SetActive(false);
					fullstring_image[i].color = Color.white;
				}
			}

			lvl_text.text = "Level " + count;
			dps_text.text = damage_to_string(damage) + " DPS";
			// child8_child0 acts as an indicator, shown whenever at least one skill can be bought
			// right now.
			if(check_can_buy_skill())
				child8_child0.gameObject.SetActive(true);
			else
				child8_child0.gameObject.SetActive(false);
		}
	}

	/// <summary>
	/// Returns the first multiple of Every_X_levels strictly above base_lvl: with a step of 25,
	/// base 210 gives 225 and base 225 gives 250. Returns 0 only when Every_X_levels is below 1,
	/// because the loop then does not run.
	/// </summary>
	public int find_closest_multiple_level(int base_lvl)
	{
		for (int i = 1; i <= Every_X_levels; i++)
		{
			if((base_lvl + i) % Every_X_levels == 0)
			{
				return base_lvl + i;
			}
		}
		return 0;
	}

	public string show_closest_multiple_level()
	{
		string str = string.Empty;
		int new_lvl = find_closest_multiple_level(count);
		// Milestones divisible by 100 are labelled x10 and the others x4, the same split buy uses
		// to add 10 or 4; count 280 gives "x10 DPS at 300".
		if(new_lvl % 100 == 0)
		{
			str = "x10 DPS at " + new_lvl;
		}
		else
		{
			str = "x4 DPS at " + new_lvl;
		}
		return str;
	}

	public void buy() //----BUY-1---
	{
		buy_timer = 3;
		// _price(1) is read before count changes, so it is the cost of the current level; after
		// count++ the cache no longer matches and the next _price call recomputes it.
		if(STATIC_ATTR.money - _price(1) >= 0)
		{
			STATIC_ATTR.BuySound.Play_BuySound();
			if(count < 1)
				check_active();
			STATIC_ATTR.money = STATIC_ATTR.money - _price(1);
			count++;
			STATIC_ATTR.achvmnt_SoldiersUpgradesCount ++;
			tasks.task_increase_value(1, 1);
			check_active();

			// The bonus applies from level 225 on, because 201 itself is never a multiple: 225,
			// 250 and 275 add 4 each, and 300 adds 10.
			if(count > 201 && count % Every_X_levels == 0)
			{
				if(count % 100 == 0)
					self_damage_multiplier += 10;
				else
					self_damage_multiplier += 4;
			}
			// Damage is recomputed from scratch so that both the new count and the new multiplier
			// apply.
			damage = count * BaseDMG * self_damage_multiplier;
			dmg_text.text = damage_to_string(damage) + " DPS";

			price = _price(1);
			price_text.text = price_to_string() + "©";
			Price_low_text.text = price_to_string() + "©";
			Lvl_text.text = "Lvl. " + count;
		}
	}

	/// <summary>
	/// Bulk purchase of x levels at the price given by _price(x); how the multiplier is raised
	/// depends on where the old level count stood.
	/// </summary>
	public void buy(int x) //----BUY-1234---
	{
		buy_timer = 3;
		if(STATIC_ATTR.money - _price(x) >= 0)
		{
			STATIC_ATTR.BuySound.Play_BuySound();
			if(count < 1)
				check_active();
			STATIC_ATTR.money = STATIC_ATTR.money - _price(x);
			count += x;
			STATIC_ATTR.achvmnt_SoldiersUpgradesCount += x;
			tasks.task_increase_value(1, x);
			if(count > 201)
			{
				// Old count at or above 201. With a step of 25, an x10 bundle crosses at most one
				// milestone, so the next milestone after the old count is compared with the new
				// count: going from 220 to 230 crosses 225 and adds 4, while 230 to 240 crosses
				// none.
				if(count - x >= 201)
				{
					if(x == 10)
					{
						if(find_closest_multiple_level(count - 10) <= count)
						{
							if(find_closest_multiple_level(count - 10) % 100 == 0)
								self_damage_multiplier += 10;
							else
								self_damage_multiplier += 4;
						}
					}
					else if(x == 100)
					{
						// One hundred levels always cross four milestones with a step of 25, three
						// worth 4 and one worth 10, giving 22; a thousand levels give ten times
						// that.
						self_damage_multiplier += 22;
					}
					else if(x == 1000)
					{
						self_damage_multiplier += 220;
					}
				}	
				else if(count - x <= 200)
				{
					if(x == 100 || x == 1000)
					{
						self_damage_multiplier += 22 * ((count - 200) / 100);
						self_damage_multiplier += 4 * (((count - 200) % 100) / Every_X_levels);
					}
				}
			}
			damage = count * BaseDMG * self_damage_multiplier;
			dmg_text.text = damage_to_string(damage) + " DPS";

			price = _price(1);
			price_text.text = price_to_string() + "©";
			Price_low_text.text = price_to_string() + "©";
			Lvl_text.text = "Lvl. " + count;
		}
	}

	void check_active()
	{
		if(!Ppl.gameObject.activeInHierarchy)
			Ppl.gameObject.SetActive(true);
	}

	/// <summary>
	/// Cumulative cost of the next x levels, the sum of baseprice × 1.07^i for i from count to
	/// count+x-1, rounded up. For x of 1, 10, 100 or 1000, a single 1000-step pass fills all four
	/// cached totals.
	/// </summary>
	private double _price(int x)
	{
		// A cache hit needs the same count; the count != 0 || price1_mem != 0 test forces the
		// first computation at count 0, where last_remembered_count and the cache still hold their
		// initial 0.
		if(count == last_remembered_count)
			if(x == 1 || x == 10 || x == 100 || x == 1000)
				if(count != 0 || price1_mem != 0)
				{	
					if(x == 1)
						return price1_mem;
					if(x == 10)
						return price10_mem;
					if(x == 100)
						return price100_mem;
					return price1000_mem;
				}

		if(x == 1 || x == 10 || x == 100 || x == 1000)
		{
			last_remembered_count = count;
			double buf = 0;
			// Example with baseprice 10 at count 0: price1_mem is 10, and price10_mem is the
			// ceiling of about 138.2, which is 139.
			for (int i = count; i < count + 1000; i++)
			{
				buf += baseprice * Math.Pow(1.07f, i);
				if(i == count)
					price1_mem = Math.Ceiling(buf);
				if(i == count + 9)
					price10_mem = Math.Ceiling(buf);
				if(i == count + 99)
					price100_mem = Math.Ceiling(buf);
				if(i == count + 999)
					price1000_mem = Math.Ceiling(buf);
			}
			if(x == 1)
				return price1_mem;
			if(x == 10)
				return price10_mem;
			if(x == 100)
				return price100_mem;
			return price1000_mem;
		}
		else
		{
			// Other bundle sizes are summed directly and are not cached.
			double price_x = 0;
			for (long i = count; i < count + x; i++)
				price_x += baseprice * Math.Pow(1.07f, i);
			return Math.Ceiling(price_x);
		}
	}

	/// <summary>
	/// Same series as _price, but always starting from level 0 regardless of count and left
	/// unrounded; OnEnable rounds the result.
	/// </summary>
	private double bonus_price(int x)
	{
		double price_x = 0;
		for (long i = 0; i < x; i++)
			price_x += baseprice * Math.Pow(1.07f, i);
		return price_x;
	}

	/// <summary>
	/// Only changes the multiplier; damage and its text update on the next buy or loadcount.
	/// </summary>
	public void self_damage_mltpr(float up)
	{
		self_damage_multiplier += up;
	}

	/// <summary>
	/// The affordability and level checks are done in Update, which enables the row's button only
	/// when both hold; here the price is deducted, the skill is flagged and
	/// plates_event_agregator.saveflag is raised.
	/// </summary>
	public void FLAG_skill_as_bought(int index)
	{
		STATIC_ATTR.BuySound.Play_BuySound();
		STATIC_ATTR.money = STATIC_ATTR.money -  skills_price[index];
		skills_flags[index] = 1;
		plates_event_agregator.saveflag = 1;
	}

	public void Open_Skills()
	{
		Pplz_skills.SetActive(true);
		canvas.SetActive(true);
		STATIC_ATTR.SoundButtons.play_AnyButtonClick();
	}

	/// <summary>
	/// Uses the same unlock levels as Update and returns true as soon as one unbought skill is both
	/// unlocked and affordable.
	/// </summary>
	private bool check_can_buy_skill()
	{
		for (int i = 0; i < skills_flags.Length; i++)
		{
			bool condition = false;
			switch(i)
			{
				case 0:
				condition = count >= 10;
				break;
				case 1:
				condition = count >= 25;
				break;
				case 2:
				condition = count >= 50;
				break;
				case 3:
				condition = count >= 75;
				break;
				case 4:
				condition = count >= 100;
				break;
				case 5:
				condition = count >= 125;
				break;
				case 6:
				condition = count >= 150;
				break;
				case 7:
				condition = count >= 200;
				break;
			}
			if(skills_flags[i] == 0 && STATIC_ATTR.money >= skills_price[i] && condition)
				return true;
		}
		return false;
	}	

	/// <summary>
	/// Shortens price for display: from 1e99 up, one decimal in mantissa-exponent form; above 1e27,
	/// two decimals; below that, suffixes from k to Y with two decimals. The bounds are strict, so
	/// exactly 1000 prints as 1000 and exactly 1E6 as 1000k, while 1234567 prints as 1.23M.
	/// </summary>
	private string price_to_string()
	{
		{

			string str = price.ToString();

			double numpw = 0;

			if(price >= 1E99)
			{
				numpw = Math.Floor(Math.Log10(price));
				str = Math.Round(price/Math.Pow(10, numpw), 1) + "e+" + numpw;
			}
			else if(price > 1e27)
			{
				numpw = Math.Floor(Math.Log10(price));
				str = Math.Round(price/Math.Pow(10, numpw), 2) + "e+" + numpw;
			}
			else if(price > 1E24)
				str = Math.Round(( (price/1E24) ), 2) + "Y";
			else if(price > 1E21)
				str = Math.Round(( (price/1E21) ), 2) + "Z";
			else if(price > 1E18)
				str = Math.Round(( (price/1E18) ), 2) + "E";
			else if(price > 1E15)
				str = Math.Round(( (price/1E15) ), 2) + "P";
			else if(price > 1E12)
				str = Math.Round(( (price/1E12) ), 2) + "T";
			else if(price > 1E9)
				str = Math.Round(( (price/1E9) ), 2) + "G";
			else if(price > 1E6)
				str = Math.Round(( (price/1E6) ), 2) + "M";
			else if(price > 1e3)
				str = Math.Round(( (price/1E3) ), 2) + "k";


			return str;
		}
	}

	/// <summary>
	/// Same scheme as price_to_string without the 1e99 tier; 1500 prints as 1.5k.
	/// </summary>
	private string damage_to_string(double dmg)
	{
		{

			string str = dmg.ToString();
			double numpw = 0;

			if(dmg > 1e27)
			{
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

	/// <summary>
	/// Callable counterpart of Update's button and layout logic for refreshing the plate on demand;
	/// it first runs OnEnable's setup if the references are not cached yet.
	/// </summary>
	public  void check_pplz_plate_states()
	{
		if(x1k == null)
		{
			OnEnable();
		}
		

		if(buy_timer > 0)
		{
			if(_price(10) <= STATIC_ATTR.money && !x10.gameObject.activeSelf)
				x10.gameObject.SetActive(true);
			else if(_price(10) > STATIC_ATTR.money && x10.gameObject.activeSelf)
				x10.gameObject.SetActive(false);

			if(_price(100) <= STATIC_ATTR.money && !x100.gameObject.activeSelf)
				x100.gameObject.SetActive(true);
			else if(_price(100) > STATIC_ATTR.money && x100.gameObject.activeSelf)
				x100.gameObject.SetActive(false);
			
			if(_price(1000) <= STATIC_ATTR.money && !x1k.gameObject.activeSelf)
				x1k.gameObject.SetActive(true);
			else if(_price(1000) > STATIC_ATTR.money && x1k.gameObject.activeSelf)
				x1k.gameObject.SetActive(false);
		}
		else
		{
			x1k.gameObject.SetActive(false);
			x100.gameObject.SetActive(false);
			x10.gameObject.SetActive(false);
		}

		if(STATIC_ATTR.money < _price(1) && price_button.gameObject.activeSelf)
		{
			price_button.gameObject.SetActive(false);
			Plate_Image.sprite = plate_grey;
			frame_rect.gameObject.SetActive(false);
			round_image.sprite = round_gray;
			Price_low_text.color = color_255_255_255;
			Plus_dps_text.color = color_255_255_255;

		}
		else if(STATIC_ATTR.money >= _price(1) && !price_button.gameObject.activeSelf)
		{
			price_button.gameObject.SetActive(true);
			Plate_Image.sprite = plate;
			frame_rect.gameObject.SetActive(true);
			round_image.sprite = round;
			Price_low_text.color = color_0_0_0;
			Plus_dps_text.color = color_0_0_0;
		}

		if(!x10.gameObject.activeSelf)
		{
			Name_text.anchoredPosition = vect2_270_name;
			Damage_text.anchoredPosition = vect2_270_damage;
		}
		else if(!x100.gameObject.activeSelf)
		{
			Name_text.anchoredPosition = vect2_360_name;
			Damage_text.anchoredPosition = vect2_360_damage;
		}
		else if(!x1k.gameObject.activeSelf)
		{
			Name_text.anchoredPosition = vect2_450_name;
			Damage_text.anchoredPosition = vect2_450_damage;
		}
		else
		{
			Name_text.anchoredPosition = vect2_530_name;
			Damage_text.anchoredPosition = vect2_530_damage;
		}
	}

	/// <summary>
	/// Recomputes damage, Ppl visibility, price and texts from count; call it after count or the
	/// multiplier is set from outside, and only once OnEnable has cached dmg_text and the other
	/// texts.
	/// </summary>
	public void loadcount()
	{
		damage_off_flag = 0;
		damage = count * BaseDMG * self_damage_multiplier;
		dmg_text.text = damage_to_string(damage) + " DPS";

		if(count > 0)
			Ppl.gameObject.SetActive(true);
		else if(Ppl.gameObject.activeSelf)
			Ppl.gameObject.SetActive(false);

		price = _price(1);
		price_text.text = price_to_string() + "©";
		Price_low_text.text = price_to_string() + "©";
		Lvl_text.text = "Lvl. " + count;
	}

	/// <summary>
	/// Zeroes damage without touching dmg_text; the next buy or loadcount recomputes damage from
	/// count.
	/// </summary>
	public void damageOff()
	{
		damage_off_flag = 1;
		damage = 0;
	}
}
