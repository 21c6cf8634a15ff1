/*
 * Builds the main scene in code. obj creates a GameObject with the given components and records it
 * by name in a static dictionary, so Find can return objects that are inactive. ui, image and text
 * stack on obj by putting RectTransform, Image or Text first in the component list. at and off
 * return the object they are given, so calls can be chained. Build first makes the prefabs and
 * clears the dictionary. It then creates the camera state, sounds, world objects and UI, and fills
 * each script's fields with the objects it reads.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

// Scene 1, the main scene, built in code as the scene file would hold it.
public static partial class MainScene
{
	/// <summary>
	/// Holds the last object created under each name, because a later obj call with the same name
	/// overwrites the entry. Build clears it once, right after the prefabs are made.
	/// </summary>
	static Dictionary<string, GameObject> named = new Dictionary<string, GameObject>();

	// an active object by name, else the scene's object of that name: a button wired to an inactive window still reaches it
	public static GameObject Find(string name)
	{
		// When an active object has this name, it is returned before the dictionary is consulted,
		// even if that object was never created through obj.
		GameObject g = GameObject.Find(name);
		if (g == null)
			named.TryGetValue(name, out g);
		return g == null ? null : g;
	}

	/// <summary>
	/// Adds the components in the order given, then parents the object. SetParent with
	/// worldPositionStays false keeps the local values, so a later at places the object relative to
	/// its parent.
	/// </summary>
	static GameObject obj(string name, Transform parent, params Type[] components)
	{
		GameObject g = new GameObject(name);
		named[name] = g;
		foreach (Type t in components)
			g.AddComponent(t);
		if (parent != null)
			g.transform.SetParent(parent, false);
		return g;
	}

	/// <summary>
	/// The list passed on starts with RectTransform. For example, ui(n, p, typeof(Text)) hands obj
	/// the list [RectTransform, Text].
	/// </summary>
	static GameObject ui(string name, Transform parent, params Type[] components)
	{
		Type[] all = new Type[components.Length + 1];
		all[0] = typeof(RectTransform);
		components.CopyTo(all, 1);
		return obj(name, parent, all);
	}

	static Text text(string name, Transform parent, string value = "")
	{
		Text t = ui(name, parent, typeof(Text)).GetComponent<Text>();
		t.text = value;
		return t;
	}

	/// <summary>
	/// Combined with ui, the list becomes [RectTransform, Image, more...]. The Image is returned,
	/// so callers reach the object through .gameObject, .transform or GetComponent.
	/// </summary>
	static Image image(string name, Transform parent, params Type[] more)
	{
		Type[] all = new Type[more.Length + 1];
		all[0] = typeof(Image);
		more.CopyTo(all, 1);
		return ui(name, parent, all).GetComponent<Image>();
	}

	/// <summary>
	/// Sets the local position, which is relative to the parent, and keeps z at 0.
	/// </summary>
	static GameObject at(GameObject g, float x, float y)
	{
		g.transform.localPosition = new Vector3(x, y, 0);
		return g;
	}

	/// <summary>
	/// Deactivates the object and returns it, so a line like off(at(obj(...))) builds, places and
	/// hides an object in one expression.
	/// </summary>
	static GameObject off(GameObject g)
	{
		g.SetActive(false);
		return g;
	}

	/// <summary>
	/// Creates n separate blank Sprite instances; clips below does the same for AudioClip.
	/// </summary>
	static Sprite[] sprites(int n)
	{
		Sprite[] s = new Sprite[n];
		for (int i = 0; i < n; i++)
			s[i] = new Sprite();
		return s;
	}

	static AudioClip[] clips(int n)
	{
		AudioClip[] s = new AudioClip[n];
		for (int i = 0; i < n; i++)
			s[i] = new AudioClip();
		return s;
	}

	static AudioClip clip() { return new AudioClip(); }

	/// <summary>
	/// Borders are root objects with no parent and carry the "playscreenborders" tag. Build places
	/// them at x -2.8 and 2.8, and at y 5 for the top.
	/// </summary>
	static GameObject border(string name, float x, float y)
	{
		GameObject g = at(obj(name, null), x, y);
		g.tag = "playscreenborders";
		return g;
	}

	public static void Build()
	{
		// the prefabs, outside the scene
		coin coin_prefab = null;
		Transform tap_particle = null;
		// These locals are filled inside the callback and read after OutsideScene returns, so the
		// callback has to have run by the time the spawner fields are set.
		powerups_movement[] helis = new powerups_movement[4];
		Engine.OutsideScene(() =>
		{
			coin_prefab = obj("coin", null, typeof(Rigidbody2D), typeof(Collider2D), typeof(AudioSource), typeof(coin)).GetComponent<coin>();
			coin_prefab.coin_drop = clip();
			// The coin stores its own transform in trans.
			coin_prefab.trans = coin_prefab.transform;
			GameObject particle = obj("tap_particle", null, typeof(particle_kill));
			particle.GetComponent<particle_kill>().Lifetime = 0.5f;
			tap_particle = particle.transform;
			for (int i = 0; i < 4; i++)
			{
				// Creates the prefabs Heli1 to Heli4. Each gets a child named HeliNGlyph with a
				// SpriteRenderer, plus three glyph sprites.
				powerups_movement h = obj("Heli" + (i + 1), null, typeof(Rigidbody2D), typeof(Collider2D), typeof(powerups_movement)).GetComponent<powerups_movement>();
				h.rigid = h.GetComponent<Rigidbody2D>();
				h.coll = h.GetComponent<Collider2D>();
				h.glyphs = sprites(3);
				h.glyphspriterenderer = obj("Heli" + (i + 1) + "Glyph", h.transform, typeof(SpriteRenderer)).GetComponent<SpriteRenderer>();
				helis[i] = h;
			}
		});
		named.Clear(); // prefabs are not addressed by name

		// the main camera: the game state and, as its children, the sounds
		GameObject cam = obj("MainCamera", null, typeof(STATIC_ATTR));
		cam.tag = "MainCamera";
		STATIC_ATTR st = cam.GetComponent<STATIC_ATTR>();
		Transform ct = cam.transform;
		sound_buttons sb = obj("sound_buttons", ct, typeof(AudioSource), typeof(sound_buttons)).GetComponent<sound_buttons>();
		sb.AnyButtonClick = clip();
		sb.Thunder = clip();
		// A second sound_buttons component, marked it_is_thunder, with three extra AudioSource
		// children named thunder_source0 to thunder_source2.
		sound_buttons thunder = obj("sound_thunder", ct, typeof(AudioSource), typeof(sound_buttons)).GetComponent<sound_buttons>();
		thunder.AnyButtonClick = clip();
		thunder.Thunder = clip();
		thunder.it_is_thunder = true;
		for (int i = 0; i < 3; i++)
			obj("thunder_source" + i, thunder.transform, typeof(AudioSource));
		sound_buy buy = obj("sound_buy", ct, typeof(AudioSource), typeof(sound_buy)).GetComponent<sound_buy>();
		buy.buy_sound = clip();
		buy.boom_sound = clip();
		buy.boom_source = obj("boom_source", buy.transform, typeof(AudioSource)).GetComponent<AudioSource>();
		sound_taskachievs ta = obj("sound_taskachievs", ct, typeof(AudioSource), typeof(sound_taskachievs)).GetComponent<sound_taskachievs>();
		ta.taskcomplete_sound = clip();
		ta.achievementcomplete_sound = clip();
		obj("sound_droidcatch", ct, typeof(AudioSource), typeof(sound_droidcatch)).GetComponent<sound_droidcatch>().droidcatch_sound = clip();
		// This source is set to loop.
		obj("sound_rebornpressedloop", ct, typeof(AudioSource), typeof(sound_rebornpressedloop)).GetComponent<AudioSource>().loop = true;
		sound_reborn reborn = obj("sound_reborn", ct, typeof(AudioSource), typeof(sound_reborn)).GetComponent<sound_reborn>();
		reborn.GetComponent<AudioSource>().clip = clip();
		sound_skillused skillused = obj("sound_skillused", ct, typeof(AudioSource), typeof(sound_skillused)).GetComponent<sound_skillused>();
		skillused.skillused_sound = clip();
		sound_boss boss = obj("sound_boss", ct, typeof(AudioSource), typeof(sound_boss)).GetComponent<sound_boss>();
		boss.notboss_killed = clip();
		boss.StartBossFight = clip();
		boss.WinBossNextLvl = clip();
		boss.LoseBoss = clip();
		boss.monsterkillaccomp_organic = clip();
		boss.monsterkillaccomp_glass = clip();
		boss.monsterkillaccomp_robot = clip();
		boss.monsterkillaccomp_other = clip();
		boss.notboss_killed_accompaniment = obj("sound_boss_accompaniment", boss.transform, typeof(AudioSource)).GetComponent<AudioSource>();

		// The three borders are handed to STATIC_ATTR as transforms.
		st.left_border = border("LeftBorder", -2.8f, 0).transform;
		st.right_border = border("RightBorder", 2.8f, 0).transform;
		st.top_border = border("TopBorder", 0, 5).transform;

		// before the spawner: its Update sees a killed monster before the spawner brings the next
		monster_growl growl = obj("monster_growl", null, typeof(AudioSource), typeof(monster_growl)).GetComponent<monster_growl>();
		growl.growl_clips1 = clips(2);
		growl.growl_clips2 = clips(2);
		growl.growl_clips3 = clips(2);

		// The spawner sits at (0, 1.5) and is tagged "spawnertag". antidoublespawnbug lives on the
		// same object.
		GameObject spwn = at(obj("spawner", null, typeof(spawner), typeof(antidoublespawnbug)), 0, 1.5f);
		spwn.tag = "spawnertag";
		spawner sp = spwn.GetComponent<spawner>();
		sp.coin_prefab = coin_prefab;
		sp.boss_sound = boss;
		sp.growl = growl;

		Mercenaries mercs = obj("Mercenaries", null, typeof(Mercenaries)).GetComponent<Mercenaries>();
		mercs.mercs_skillicons = sprites(7);

		// the mercs' bodies
		GameObject pg = at(obj("pplz", null, typeof(AudioSource), typeof(pplz)), 0, -1.5f);
		pg.tag = "pplz";
		pplz pp = pg.GetComponent<pplz>();
		pp.audsource = pg.GetComponent<AudioSource>();
		pp.pplzattack_clips = clips(4);
		pp.pplz_ = new Transform[17];
		for (int i = 0; i < 17; i++)
		{
			// Bodies are spaced 0.3 apart starting at x -2.4, so body 0 is at -2.4 and body 16 at
			// 2.4. Bodies 10 and 15 are raised to y 2. All start inactive; Mercenaries.Update
			// activates body i once mercs_count[i] is above zero.
			GameObject body = off(at(obj("pplz_" + i, pg.transform), -2.4f + 0.3f * i, i == 10 || i == 15 ? 2 : 0));
			// Each body's Animator and SpriteRenderer sit on a child object, not on the body
			// itself.
			obj("pplz_" + i + "_anim", body.transform, typeof(Animator), typeof(SpriteRenderer));
			pp.pplz_[i] = body.transform;
		}
		pp.lightning_ground = lightnings("lightning_ground", pg.transform);
		pp.lightning_air = lightnings("lightning_air", pg.transform);
		pp.lightning_flash = lightnings("lightning_flash", pg.transform);
		// This inactive body is later handed to the single pplz_plate as its Ppl.
		GameObject old_body = off(obj("PplzPlateBody", pg.transform));

		GameObject tapskills = obj("tapskills", null, typeof(timer_for_tapskills), typeof(tap_skills), typeof(tap_skills_funcs));
		tapskills.GetComponent<tap_skills>().tap_prefab = tap_particle;
		tapskills.GetComponent<timer_for_tapskills>().skillused_sound = skillused;

		powerups_spawner ps = obj("PowerupsSpawner", null, typeof(powerups_spawner)).GetComponent<powerups_spawner>();
		ps.Heli1_prefab = helis[0];
		ps.Heli2_prefab = helis[1];
		ps.Heli3_prefab = helis[2];
		ps.Heli4_prefab = helis[3];

		obj("LeaderboardsAchievements", null, typeof(LeaderboardsAchievements));
		obj("Timeline", null, typeof(timeline));
		obj("HPLine", null, typeof(HP_line));

		// the screen
		Transform canvas = ui("Canvas", null).transform;
		// The money text starts as "0" at (-1.5, 4.2), with a MoneyCoin child.
		current_money money = at(text("MoneyText", canvas, "0").gameObject, -1.5f, 4.2f).AddComponent<current_money>();
		money.child_coin_trans = ui("MoneyCoin", money.transform).transform;
		GameObject counter = ui("coin_counter", canvas, typeof(AudioSource), typeof(coin_counter));
		counter.tag = "coin_counter";
		counter.GetComponent<coin_counter>().coin_gain = clip();

		heart h = image("Heart", canvas, typeof(heart)).GetComponent<heart>();
		h.heart_anim = sprites(6);
		h.current_time = text("HeartTimer", h.transform);
		monsters_left ml = image("MonstersLeft", canvas, typeof(monsters_left)).GetComponent<monsters_left>();
		// Sprites 0 to 10 go to Monster_0 to Monster_10, 11 to Monster_Boss and 12 to
		// Monster_Bossdone.
		Sprite[] ms = sprites(13);
		ml.Monster_0 = ms[0]; ml.Monster_1 = ms[1]; ml.Monster_2 = ms[2]; ml.Monster_3 = ms[3]; ml.Monster_4 = ms[4];
		ml.Monster_5 = ms[5]; ml.Monster_6 = ms[6]; ml.Monster_7 = ms[7]; ml.Monster_8 = ms[8]; ml.Monster_9 = ms[9];
		ml.Monster_10 = ms[10]; ml.Monster_Boss = ms[11]; ml.Monster_Bossdone = ms[12];
		image("LevelRound", canvas, typeof(level_round_anim));
		// the arrows beside it: buttons wired to ChangeLevel change_level -1 and 1
		image("LevelLeft", canvas, typeof(Button));
		image("LevelRight", canvas, typeof(Button));
		ui("ScaleGui", canvas, typeof(scale_gui));
		image("AchievementIcon", canvas, typeof(achievement_icon));

		// the active skills' icons: a skill icon's button calls tapskills use_skill i
		Transform icons = ui("SkillIcons", canvas, typeof(check_skills_icons)).transform;
		Transform questions = ui("SkillQuestions", canvas).transform;
		GameObject[] qs = new GameObject[10];
		for (int i = 0; i < 10; i++)
		{
			// SkillIcon i is child i of SkillIcons, which the tap plates below rely on through
			// GetChild. The matching question icon starts hidden.
			image("SkillIcon" + i, icons, typeof(Button));
			qs[i] = off(image("SkillQuestion" + i, questions).gameObject);
		}
		icons.GetComponent<check_skills_icons>().question_icons = qs;
		// The icons' OnEnable also runs on every OnMoneyChange, not only when they are enabled.
		plates_event_agregator.OnMoneyChange += icons.GetComponent<check_skills_icons>().OnEnable;

		GameObject upgradeinfo = off(ui("MercUpgradeInfo", canvas, typeof(Image), typeof(MercUpgradeInfo)));
		st.mercupgradeinfo = upgradeinfo.GetComponent<MercUpgradeInfo>();
		st.nextlevelanimtion_gameobject = off(ui("NextLevelAnimation", canvas));

		// merc skill windows, in the canvas they open; the white background closes them
		GameObject skills_canvas = off(ui("MercSkillsCanvas", canvas));
		GameObject white = image("WhiteFromSkills", canvas, typeof(pplz_bonus_funcs)).gameObject;
		white.tag = "whitefromskills";
		GameObject[] windows = new GameObject[17];
		for (int i = 0; i < 17; i++)
			windows[i] = merc_window(i, skills_canvas.transform, mercs);
		pplz_bonus_funcs pbf = white.GetComponent<pplz_bonus_funcs>();
		pbf.close_objects = windows;
		pbf.canvas_close_obj = skills_canvas;

		// the side menu and its six contents
		change_side_button_activity_status side = ui("SideMenu", canvas, typeof(change_side_button_activity_status)).GetComponent<change_side_button_activity_status>();
		// Six buttons, each given its own active and inactive sprite. Of the six contents, only
		// SwordsContent starts active.
		side.side_buttons = new side_buttons_imgchng[6];
		for (int i = 0; i < 6; i++)
		{
			side.side_buttons[i] = image("SideButton" + i, side.transform, typeof(Button), typeof(side_buttons_imgchng)).GetComponent<side_buttons_imgchng>();
			side.side_buttons[i].active = new Sprite();
			side.side_buttons[i].inactive = new Sprite();
		}
		side.swords_content = ui("SwordsContent", canvas);
		side.skillz_content = off(ui("SkillsContent", canvas));
		side.finger_content = off(ui("FingerContent", canvas));
		side.stars_content = off(ui("StarsContent", canvas));
		side.statistics_content = off(ui("StatisticsContent", canvas));
		side.bag_content = off(ui("BagContent", canvas));

		content_sword_showhide sword = ui("content_sword", side.swords_content.transform, typeof(content_sword_showhide)).GetComponent<content_sword_showhide>();
		// The top and bottom points sit at y 10000 and -10000 inside the content. The finger and
		// shop lists use the same pair.
		sword.top_middle_point = at(ui("SwordTop", side.swords_content.transform), 0, 10000).transform;
		sword.bot_middle_point = at(ui("SwordBot", side.swords_content.transform), 0, -10000).transform;
		sword.pplz_plates = new MercPlate[17];
		// Merc plate i is stacked 155 units below plate i - 1 and opens windows[i].
		for (int i = 0; i < 17; i++)
			sword.pplz_plates[i] = merc_plate(i, sword.transform, windows[i], mercs);

		pplz_plate older = pplz_plate(side.skillz_content.transform, old_body);

		// the tap skills' plates and TapGun
		TapGunSkills tapgun = off(image("TapGunSkills", canvas, typeof(TapGunSkills)).gameObject).GetComponent<TapGunSkills>();
		content_finger_showhide finger = ui("content_finger", side.finger_content.transform, typeof(content_finger_showhide)).GetComponent<content_finger_showhide>();
		finger.top_middle_point = at(ui("FingerTop", side.finger_content.transform), 0, 10000).transform;
		finger.bot_middle_point = at(ui("FingerBot", side.finger_content.transform), 0, -10000).transform;
		finger.skills_plate = new tap_skills_plate[11];
		// Plate n takes SkillIcon icon_of_plate[n - 1]. For example, plate 3 reads index 2, which
		// is 9, so it gets SkillIcon9. Plate 1 gets null instead, so its -1 is never used as a
		// child index.
		int[] icon_of_plate = { -1, 0, 9, 4, 2, 3, 1, 5, 7, 8, 6 };
		for (int n = 1; n <= 11; n++)
			finger.skills_plate[n - 1] = tap_plate(n, finger.transform, tapgun, n == 1 ? null : icons.GetChild(icon_of_plate[n - 1]).gameObject);
		// Plate 1, the tap damage plate, becomes TapGun's plate.
		tapgun_window(tapgun, finger.skills_plate[0]);

		finger_skill_descr descr = off(image("SkillDescr", canvas, typeof(finger_skill_descr)).gameObject).GetComponent<finger_skill_descr>();
		descr.middle = ui("SkillDescrMiddle", descr.transform).GetComponent<RectTransform>();
		descr.skillname = text("SkillDescrName", descr.transform);
		descr.skilldescr = text("SkillDescrText", descr.transform);

		// Creates eighteen achievement rows under the stars content.
		for (int i = 0; i < 18; i++)
			achievement(i, side.stars_content.transform);

		credits(side.statistics_content.transform);
		at(ui("Tutorial", side.statistics_content.transform, typeof(TutorialToStartPosY)), 0, 300);

		// the gem shop's coin packs on their plates
		GameObject shop = ui("GemShop", side.bag_content.transform, typeof(shops_plate_showhide), typeof(gemshop_coins_counts));
		shops_plate_showhide sps = shop.GetComponent<shops_plate_showhide>();
		sps.top_middle_point = at(ui("ShopTop", shop.transform), 0, 10000).transform;
		sps.bot_middle_point = at(ui("ShopBot", shop.transform), 0, -10000).transform;
		sps.shop_plates_transforms = new Transform[5];
		Text[] packs = new Text[5];
		string[] pack_names = { "GemShopPenny", "GemShopFew", "GemShopPack", "GemShopLots", "GemShopZounds" };
		for (int i = 0; i < 5; i++)
		{
			// Shop plates go down 155 units each, so plate 4 sits at y -620. Each plate holds its
			// pack's text, named after pack_names.
			sps.shop_plates_transforms[i] = at(image("ShopPlate" + i, shop.transform).gameObject, 0, -155 * i).transform;
			packs[i] = text(pack_names[i], sps.shop_plates_transforms[i]);
		}
		gemshop_coins_counts gcc = shop.GetComponent<gemshop_coins_counts>();
		gcc.i_found_penny = packs[0];
		gcc.fewCoins = packs[1];
		gcc.packOfCoins = packs[2];
		gcc.lotsOfCoins = packs[3];
		gcc.zoundsOfCoins = packs[4];

		// daily reward
		dailyreward_plate daily = off(image("DailyReward", canvas, typeof(dailyreward_plate), typeof(closeIfNextLevelAnimationON)).gameObject).GetComponent<dailyreward_plate>();
		daily.bonusDays = new GameObject[5];
		daily.bonus_texts = new Text[5];
		for (int i = 0; i < 5; i++)
		{
			daily.bonusDays[i] = off(image("DailyRewardDay" + (i + 1), daily.transform).gameObject);
			daily.bonus_texts[i] = text("DailyRewardDay" + (i + 1) + "Text", daily.bonusDays[i].transform);
		}

		// options
		Transform options = image("Options", canvas, typeof(options_deactivatorafterpause)).transform;
		// Sprite counts differ per option: four for music and sound, three for quality, two for
		// notification and autocontinue.
		option<options_music>("OptionsMusic", options).sprites = sprites(4);
		option<options_sound>("OptionsSound", options).sprites = sprites(4);
		option<options_quality>("OptionsQuality", options).sprites = sprites(3);
		option<options_notification>("OptionsNotification", options).sprites = sprites(2);
		option<options_bossfailnotify>("OptionsAutocontinue", options).sprites = sprites(2);

		// level jump buttons, in their panel, wired to ChangeLevel change_level -10, -100, 10 and 100
		GameObject clp = ui("ChangeLevelPanel", canvas, typeof(enablerdisablerforchangelevel));
		// The blocker starts hidden and is a sibling of the panel under the canvas, not a child of
		// it.
		clp.GetComponent<enablerdisablerforchangelevel>().ObjectForEnableDisable = off(ui("ChangeLevelBlocker", canvas));
		changelevelcontroller clc = ui("ChangeLevel", clp.transform, typeof(changelevelcontroller)).GetComponent<changelevelcontroller>();
		clc.left_10 = level_button("LevelLeft10", clc.transform);
		clc.left_100 = level_button("LevelLeft100", clc.transform);
		clc.right_10 = level_button("LevelRight10", clc.transform);
		clc.right_100 = level_button("LevelRight100", clc.transform);

		// reborn: the stripe held grows to its border, then ResetPlate's warning opens
		ResetPlate rp = ui("ResetPlate", canvas, typeof(ResetPlate)).GetComponent<ResetPlate>();
		rp.reset_warning = off(image("ResetWarning", rp.transform).gameObject);
		rp.reborn_sound = reborn;
		Transform rebornpanel = ui("RebornPanel", canvas).transform;
		resetstripe stripe = image("ResetStripe", rebornpanel, typeof(resetstripe)).GetComponent<resetstripe>();
		RectTransform srect = stripe.GetComponent<RectTransform>();
		// With the pivot on the left middle, widening sizeDelta stretches the stripe to the right
		// from a fixed left edge. It starts at 123 by 80.
		srect.pivot = new Vector2(0, 0.5f);
		srect.sizeDelta = new Vector2(123, 80);
		RectTransform right = ui("ResetStripeRight", stripe.transform).GetComponent<RectTransform>();
		// ResetStripeRight is anchored to the stripe's right middle with zero offset, so it stays
		// on the right edge as the stripe widens. The border it is compared with sits at x 500 in
		// the same panel.
		right.anchorMin = new Vector2(1, 0.5f);
		right.anchorMax = new Vector2(1, 0.5f);
		right.anchoredPosition = Vector2.zero;
		stripe.rightside = right;
		stripe.rightborder = at(ui("ResetStripeBorder", rebornpanel), 500, 0).transform;
		stripe.resetplate = rp;

		// the power-up offer, its warnings closed by powerups_xit
		sp.powerups_offer = off(image("powerups_offer", canvas, typeof(powerups_xit)).gameObject);
		// Both warnings start hidden under the offer.
		for (int i = 0; i < 2; i++)
			off(image("PowerupsWarning" + i, sp.powerups_offer.transform).gameObject);

		plates_event_agregator agr = ui("PlatesEventAgregator", canvas, typeof(plates_event_agregator)).GetComponent<plates_event_agregator>();
		// The aggregator receives the same array objects the sword and finger lists hold, not
		// copies, so changes to one are seen through the other.
		agr.pplzplates = sword.pplz_plates;
		agr.tapskillsplates = finger.skills_plate;
		agr.older_pplzplates = new[] { older };
		agr.mercsskillplates_parents = new Transform[17];
		for (int i = 0; i < 17; i++)
			agr.mercsskillplates_parents[i] = windows[i].transform;
		agr.finger = finger;
		agr.sword = sword;
	}

	static Transform[] lightnings(string name, Transform parent)
	{
		// Three groups, each with two SpriteRenderer children whose names end in a and b.
		Transform[] l = new Transform[3];
		for (int i = 0; i < 3; i++)
		{
			// active: pplz.Start takes their SpriteRenderers, which GetComponentsInChildren finds on active objects only
			l[i] = obj(name + i, parent).transform;
			obj(name + i + "a", l[i], typeof(SpriteRenderer));
			obj(name + i + "b", l[i], typeof(SpriteRenderer));
		}
		return l;
	}

	static T option<T>(string name, Transform parent) where T : Component
	{
		// Creates an image that carries both a Button and T, plus a child text named name +
		// "Text", and returns the T component.
		GameObject g = image(name, parent, typeof(Button), typeof(T)).gameObject;
		text(name + "Text", g.transform);
		return g.GetComponent<T>();
	}

	static GameObject level_button(string name, Transform parent)
	{
		// Level jump buttons start hidden, each with a text child.
		GameObject g = off(image(name, parent, typeof(Button)).gameObject);
		text(name + "Text", g.transform);
		return g;
	}

	static void credits(Transform parent)
	{
		// The logo sits 2000 units below the CreditsRect origin. CreditsZeroDot is a direct child
		// of Credits, outside the rect.
		credits_move cm = ui("Credits", parent, typeof(credits_move)).GetComponent<credits_move>();
		cm.rect = ui("CreditsRect", cm.transform).GetComponent<RectTransform>();
		cm.peltatrologo = at(ui("PeltatroLogo", cm.rect), 0, -2000).transform;
		cm.zero_dot = ui("CreditsZeroDot", cm.transform).transform;
	}
}
