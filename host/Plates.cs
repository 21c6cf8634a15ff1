/*
 * Builds the repeated plate hierarchies: merc skill windows, merc plates, tap skill plates, the
 * TapGun window, the single pplz plate and the achievement rows. Every child name is the plate's
 * prefix plus a suffix, and the prefix carries the plate's index, so each name is distinct and
 * reachable through Find. Listed plates are stacked downward with at(..., 0, -155 * index). The
 * fields of each plate script are filled with the children it reads and with shared controllers
 * such as Mercenaries.
 */
using UnityEngine;
using UnityEngine.UI;

// The plates of the main scene, with the children in the order their scripts read them.
public static partial class MainScene
{
	/// <summary>
	/// The window starts hidden. Inside a Scroll &gt; Viewport &gt; Content chain it holds eight
	/// skill plates, at y 0 down to -1085, with the upgrade plate below them at -1240 (155 * 8).
	/// Every plate records the soldier index and the Mercenaries controller.
	/// </summary>
	static GameObject merc_window(int i, Transform parent, Mercenaries mercs)
	{
		string n = "MercSkillWindow" + i;
		GameObject w = off(image(n, parent).gameObject);
		image(n + "Bg", w.transform);
		image(n + "Frame", w.transform);
		image(n + "Xit", w.transform, typeof(Button));
		Transform content = ui(n + "Content", ui(n + "Viewport", ui(n + "Scroll", w.transform).transform).transform).transform;
		image(n + "Body", image(n + "Round", w.transform).transform);
		text(n + "Lvl", w.transform);
		text(n + "Dps", w.transform);
		for (int j = 0; j < 8; j++)
		{
			string s = "MercSkillPlate" + i + "_" + j;
			MercSkillPlate p = at(image(s, content, typeof(MercSkillPlate)).gameObject, 0, -155 * j).GetComponent<MercSkillPlate>();
			// soldier_number and skill_number let the plate address its row and column in
			// Mercenaries' [17, 8] skill arrays.
			p.soldier_number = i;
			p.skill_number = j;
			p.merc_controller = mercs;
			p.skillplate_frame = p.GetComponent<Image>();
			p.skill_icon = image(s + "Icon", p.transform);
			p.skill_description = text(s + "Descr", p.transform);
			p.level_needed = text(s + "LevelNeeded", p.transform);
			p.buybutton_image = image(s + "Buy", p.transform, typeof(Button));
			// buy_button is the Button on the same object as buybutton_image. The price text sits
			// under that object.
			p.buy_button = p.buybutton_image.GetComponent<Button>();
			p.skill_price = text(s + "Price", p.buybutton_image.transform);
		}
		string m = "MercUpgradePlate" + i;
		MercSkillPlateMercUpgrade u = at(image(m, content, typeof(MercSkillPlateMercUpgrade)).gameObject, 0, -155 * 8).GetComponent<MercSkillPlateMercUpgrade>();
		image(m + "Body", image(m + "Round", u.transform).transform);
		u.soldier_number = i;
		u.merc_controller = mercs;
		u.skillplate_frame = u.GetComponent<Image>();
		u.skill_description = text(m + "Descr", u.transform);
		u.bottom_text = text(m + "Bottom", u.transform);
		u.buybutton_image = image(m + "Buy", u.transform, typeof(Button));
		u.buy_button = u.buybutton_image.GetComponent<Button>();
		u.skill_price = text(m + "Price", u.buybutton_image.transform);
		return w;
	}

	static MercPlate merc_plate(int i, Transform parent, GameObject window, Mercenaries mercs)
	{
		string n = "MercPlate" + i;
		// Merc plate i sits at y -155 * i. Its background Image is the plate's own Image.
		MercPlate p = at(image(n, parent, typeof(MercPlate)).gameObject, 0, -155 * i).GetComponent<MercPlate>();
		p.soldier_number = i;
		p.mercenaries_controller = mercs;
		p.bg = p.GetComponent<Image>();
		p.bg_white = new Sprite();
		p.bg_gray = new Sprite();
		// round and mercincarnation_icon_parent are the same Image. Its child Body shows the
		// incarnation icon, chosen from five sprites to match the five incarnation columns in
		// Mercenaries.
		p.round = p.mercincarnation_icon_parent = image(n + "Round", p.transform);
		p.round_white = new Sprite();
		p.round_gray = new Sprite();
		p.mercincarnation_icon = image(n + "Body", p.round.transform);
		p.incarnation_icons = sprites(5);
		p.frame = image(n + "Frame", p.transform).transform;
		p.name_text = text(n + "Name", p.transform);
		p.damage_text = text(n + "Damage", p.transform);
		p.lvl_text = text(n + "Lvl", p.transform);
		p.plusdps_text = text(n + "PlusDps", p.transform);
		p.priceonbottom_text = text(n + "PriceBottom", p.transform);
		// Four buy buttons, for x1, x10, x100 and x1000. Only the x1 button carries a price text.
		p.x1price = image(n + "X1", p.transform, typeof(Button)).transform;
		p.priceonbutton_text = text(n + "Price", p.x1price);
		p.x10price = image(n + "X10", p.transform, typeof(Button)).transform;
		p.x100price = image(n + "X100", p.transform, typeof(Button)).transform;
		p.x1000price = image(n + "X1000", p.transform, typeof(Button)).transform;
		p.plusicon = image(n + "PlusIcon", p.transform).gameObject;
		p.MercSkillWindow = window;
		return p;
	}

	/// <summary>
	/// Indexed by plate number minus one, so there are eleven names for plates 1 to 11.
	/// </summary>
	static string[] tap_names = { "Tap damage", "Rain of blades", "Rain of gold", "Wrath of sky", "Smash", "Call to arms",
		"Vorpal sword", "Cash magnet", "Fury", "Banner of light", "Timetravel" };

	static tap_skills_plate tap_plate(int number, Transform parent, TapGunSkills tapgun, GameObject icon)
	{
		string n = "TapSkillPlate" + number;
		// number is 1-based: plate 1 sits at y 0 and plate 11 at -1550.
		tap_skills_plate p = at(image(n, parent, typeof(tap_skills_plate)).gameObject, 0, -155 * (number - 1)).GetComponent<tap_skills_plate>();
		p.plate_number = number;
		// Only plate 1 gets a base price here, set to 5.
		if (number == 1)
			p.baseprice = 5;
		image(n + "X1000", p.transform, typeof(Button));
		image(n + "X100", p.transform, typeof(Button));
		image(n + "X10", p.transform, typeof(Button));
		text(n + "Name", p.transform, tap_names[number - 1]);
		p.current_skillbonus_text = text(n + "Bonus", p.transform);
		image(n + "Round", p.transform);
		p.button_price_text = text(n + "ButtonPrice", image(n + "Button", p.transform, typeof(Button)).transform);
		image(n + "Frame", p.transform);
		p.skill_lvl_text = text(n + "Lvl", p.transform);
		p.price_text = text(n + "Price", p.transform);
		p.current_skillbonus_plate1 = text(n + "Next", p.transform);
		// The plus icon is a button and starts hidden.
		p.plusanimateicon = off(image(n + "PlusIcon", p.transform, typeof(Button)).gameObject);
		p.plate = new Sprite();
		p.plate_grey = new Sprite();
		p.round = new Sprite();
		p.round_gray = new Sprite();
		p.tapgunskills = tapgun;
		p.tapskill_icon = icon;
		return p;
	}

	static void tapgun_window(TapGunSkills t, tap_skills_plate plate)
	{
		t.TapGunPlate = plate;
		t.lvlText = text("TapGunLvl", t.transform);
		t.dpsText = text("TapGunDps", t.transform);
		image("TapGunXit", t.transform, typeof(Button));
		// TapGunContent is the direct child of TapGunScroll, with no viewport between them.
		t.TapGunSkillScrollViewContent = ui("TapGunContent", ui("TapGunScroll", t.transform).transform).GetComponent<RectTransform>();
		t.full_strings = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			string n = "TapGunString" + i;
			// Ten rows, 140 units apart. Each row has a Descr child and a Buy button holding its
			// Cost text.
			t.full_strings[i] = at(image(n, t.TapGunSkillScrollViewContent).gameObject, 0, -140 * i);
			ui(n + "Descr", t.full_strings[i].transform);
			text(n + "Cost", image(n + "Buy", t.full_strings[i].transform, typeof(Button)).transform);
		}
	}

	static pplz_plate pplz_plate(Transform parent, GameObject body)
	{
		const string n = "PplzPlate";
		// The single pplz plate starts with base price 10, base damage 2 and skill_debug switched
		// on.
		pplz_plate p = image(n, parent, typeof(pplz_plate)).GetComponent<pplz_plate>();
		p.baseprice = 10;
		p.BaseDMG = 2;
		p.skill_debug = true;
		image(n + "X1000", p.transform, typeof(Button));
		image(n + "X100", p.transform, typeof(Button));
		image(n + "X10", p.transform, typeof(Button));
		ui(n + "Name", p.transform);
		// DAMAGE_text and PRICE_text store the Text objects' RectTransforms, not the Text
		// components.
		p.DAMAGE_text = text(n + "Damage", p.transform).GetComponent<RectTransform>();
		image(n + "Round", p.transform);
		p.PRICE_text = text(n + "ButtonPrice", image(n + "Button", p.transform, typeof(Button)).transform).GetComponent<RectTransform>();
		image(n + "Frame", p.transform);
		image(n + "PlusIcon", ui(n + "Plus", p.transform).transform);
		p.Plus_dps_text = text(n + "PlusDps", p.transform);
		p.Price_low_text = text(n + "Price", p.transform);
		p.Lvl_text = text(n + "Lvl", p.transform);
		p.plate = new Sprite();
		p.plate_grey = new Sprite();
		p.round = new Sprite();
		p.round_gray = new Sprite();
		p.Ppl = body.transform;
		// The skills canvas is created under the plate's parent, next to the plate rather than
		// inside it, and starts hidden.
		p.canvas = off(ui("PplzSkillsCanvas", parent));
		p.Pplz_skills = off(image("PplzSkills", p.canvas.transform).gameObject);
		p.lvl_text = text("PplzSkillsLvl", p.Pplz_skills.transform);
		p.dps_text = text("PplzSkillsDps", p.Pplz_skills.transform);
		p.full_string = new GameObject[8];
		for (int i = 0; i < 8; i++)
		{
			string s = "PplzSkillString" + i;
			// Eight skill strings, left at their default positions, each with a Descr child and a
			// Buy button holding a Cost text.
			p.full_string[i] = image(s, p.Pplz_skills.transform).gameObject;
			ui(s + "Descr", p.full_string[i].transform);
			text(s + "Cost", image(s + "Buy", p.full_string[i].transform, typeof(Button)).transform);
		}
		return p;
	}

	static void achievement(int i, Transform parent)
	{
		string n = "Achievement" + i;
		// Row i sits at y -155 * i, and plate_index records i.
		achievment_string a = at(image(n, parent, typeof(achievment_string)).gameObject, 0, -155 * i).GetComponent<achievment_string>();
		a.plate_index = i;
		// Every row gets the same five tiers, from 10 up to 100000 for the gift values and from 5
		// up to 100 gems for the rewards.
		a.gift_values = new double[] { 10, 100, 1000, 10000, 100000 };
		a.gem_reward = new int[] { 5, 10, 20, 50, 100 };
		a.empty_ball_sprite = new Sprite();
		a.full_ball_sprite = new Sprite();
		image(n + "Icon", a.transform);
		// The claim button starts hidden. It holds a label and a gem with the claim value text.
		Transform claim = off(image(n + "Claim", a.transform, typeof(Button)).gameObject).transform;
		ui(n + "ClaimLabel", claim);
		text(n + "ClaimValue", ui(n + "ClaimGem", claim).transform);
		text(n + "Descr", a.transform);
		Transform balls = ui(n + "Balls", a.transform).transform;
		// Five balls, one per tier.
		for (int k = 0; k < 5; k++)
			image(n + "Ball" + k, balls);
		text(n + "EmptyValue", ui(n + "EmptyGem", image(n + "Empty", a.transform).transform).transform);
	}
}
