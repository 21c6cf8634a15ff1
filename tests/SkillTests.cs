/*
 * Tests the tap-damage and skill plates, the tap-gun bonuses and the timed skills. The constructor
 * clears mercenary counts, tap-gun flags, the bonus percent and the buff flag, and sets every
 * skill timer to status 0, so each test starts with no mercenary damage and idle skills. Through
 * timers, Timers is indexed like use_skill: 0 is rain of blades, 1 vorpal sword, 2 smash, 3 call
 * to arms, 4 wrath of sky and 6 time travel. In these tests status 0 means ready, 2 running and 1
 * cooling down, when using a skill does nothing.
 */
using System;
using UnityEngine;
using Xunit;

public class SkillTests
{
	public SkillTests()
	{
		Game.Start();
		Game.Find("FingerContent").SetActive(true);
		// Clears the first 17 mercenary counts and the first 10 tap-gun flags.
		Array.Clear(Mercenaries.mercs_count, 0, 17);
		Array.Clear(STATIC_ATTR.tapgun_bonuses_bought_flags, 0, 10);
		STATIC_ATTR.tapgun_pplzdamage_bonus_percent = 0;
		STATIC_ATTR.buff_activated_flag = 0;
		foreach (timer_for_tapskills.Timer t in timers.Timers)
			t.timer_status = 0;
		Engine.Frame();
	}

	static timer_for_tapskills timers { get { return Game.Get<timer_for_tapskills>("tapskills"); } }

	[Fact]
	public void TapDamageAndSkillPlatesBuyOneAndTenLevels()
	{
		// At tap level 1 the next level costs 6; one purchase and then ten more bring
		// click_damage_level to 12.
		Game.TapDamage(1);
		STATIC_ATTR.rain_of_blades_level = 0;
		STATIC_ATTR.rain_of_blades_multiplier = 10;
		STATIC_ATTR.money = 1e6;
		Engine.Frame();
		Assert.Equal("6©", Game.Text("TapSkillPlate1Price"));
		Game.Press("TapSkillPlate1", "buy_button_function");
		Assert.Equal(1e6 - 6, (double)STATIC_ATTR.money);
		Game.Press("TapSkillPlate1", "buy_button_function", 10);
		Assert.Equal(12, STATIC_ATTR.click_damage_level);
		Assert.Equal("Lvl. 12", Game.Text("TapSkillPlate1Lvl"));
		Assert.Equal(AllPossibleStaticShit.get_tapdamage_value(12) + " DPH", Game.Text("TapSkillPlate1Bonus"));

		// Rain of blades at level 0 costs 500, and the loop below adds up the ten following
		// prices, ceil(500 * 1.16^i) for i from 1 to 10.
		double money = STATIC_ATTR.money;
		Assert.Equal("500©", Game.Text("TapSkillPlate2Price"));
		Game.Press("TapSkillPlate2", "buy_button_function");
		Assert.Equal(money - 500, (double)STATIC_ATTR.money);
		Game.Press("TapSkillPlate2", "buy_button_function", 10);
		double paid = 0;
		for (int i = 1; i <= 10; i++)
			paid += Math.Ceiling(500 * Math.Pow(1.16f, i));
		Assert.Equal(money - 500 - paid, (double)STATIC_ATTR.money);
		Assert.Equal("Lvl. 11", Game.Text("TapSkillPlate2Lvl"));
		Assert.Equal("20 HPS", Game.Text("TapSkillPlate2Bonus"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void PlatesRefuseWithoutMoney()
	{
		// Five coins buy neither a tap level nor ten rain-of-blades levels, and the refused
		// presses leave money untouched.
		Game.TapDamage(5);
		STATIC_ATTR.rain_of_blades_level = 3;
		STATIC_ATTR.money = 5.0;
		Game.Press("TapSkillPlate1", "buy_button_function");
		Game.Press("TapSkillPlate2", "buy_button_function", 10);
		Assert.Equal(5, STATIC_ATTR.click_damage_level);
		Assert.Equal(3, STATIC_ATTR.rain_of_blades_level);
		Assert.Equal(5.0, (double)STATIC_ATTR.money);
	}

	[Fact]
	public void FingerContentShowsThePlatesTheMoneyReached()
	{
		// The count is reset so the visible plates are worked out again. With 600 maximum money,
		// plate 2 and the next plate 3 show, and plate 4 stays hidden.
		content_finger_showhide.count = 0;
		STATIC_ATTR.money = 600.0;
		STATIC_ATTR.maximum_money = 600;
		Engine.Frame();
		Assert.True(Game.Find("TapSkillPlate2").activeSelf);
		Assert.True(Game.Find("TapSkillPlate3").activeSelf);	// the next one, still out of reach
		Assert.False(Game.Find("TapSkillPlate4").activeSelf);

		// scrolled so that plate 3 lies below the visible area: the content still grows to reach it
		Transform bot = Game.Find("FingerBot").transform;
		Vector3 was = bot.localPosition;
		bot.localPosition = new Vector3(0, -200, 0);
		Engine.Frame();
		bot.localPosition = was;
		Assert.False(Game.Find("TapSkillPlate3").activeSelf);
		// The height is 165 plus 155 for each of two plates, 475 in all.
		Assert.Equal(165 + 2 * 155, Game.Get<RectTransform>("content_finger").sizeDelta.y);
	}

	[Fact]
	public void TapGunBonusBoughtAtItsTapDamageLevelAddsTheMercsShare()
	{
		// At tap level 9 the first tap-gun bonus is refused and costs nothing; after one more tap
		// level it sells for 74.
		Game.TapDamage(9);
		STATIC_ATTR.money = 1000.0;
		Engine.Frame();
		Game.Press("TapGunSkills", "ShowMe");
		Assert.True(Game.Find("TapGunSkills").activeSelf);
		Assert.Equal("Level 9", Game.Text("TapGunLvl"));
		Game.Press("TapGunSkills", "buy_skill_with_index", 0);
		Assert.Equal(0, STATIC_ATTR.tapgun_bonuses_bought_flags[0]);
		Assert.Equal(1000.0, (double)STATIC_ATTR.money);

		Game.Press("TapSkillPlate1", "buy_button_function");
		double money = STATIC_ATTR.money;
		Game.Press("TapGunSkills", "buy_skill_with_index", 0);
		Assert.Equal(1, STATIC_ATTR.tapgun_bonuses_bought_flags[0]);
		Assert.Equal(money - 74, (double)STATIC_ATTR.money);

		// A hundred of mercenary 0 give mercenary damage, and the bonus total is one hundredth of
		// it. The plate and the tap-gun panel both show click damage plus that bonus.
		Mercenaries.mercs_count[0] = 100;
		Engine.Play(0.1f);
		Assert.True(STATIC_ATTR.tapgun_bonus_total > 0);
		Assert.Equal(Mercenaries.allmercs_damage / 100, STATIC_ATTR.tapgun_bonus_total);
		Assert.Equal((STATIC_ATTR.click_damage + STATIC_ATTR.tapgun_bonus_total).ToString("0") + " DPH", Game.Text("TapSkillPlate1Bonus"));
		Assert.Equal(Game.Text("TapSkillPlate1Bonus"), Game.Text("TapGunDps"));
		Game.Press("TapGunSkills", "Xit");
		Assert.False(Game.Find("TapGunSkills").activeSelf);
		Mercenaries.mercs_count[0] = 0;
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void RainOfBladesAndWrathOfSkyHitWhileActiveThenCoolDown()
	{
		Game.TapDamage(10);
		STATIC_ATTR.rain_of_blades_level = 1;
		STATIC_ATTR.wrath_of_sky_level = 1;
		// With a multiplier of 1000, one wrath-of-sky hit removes 1000 times the click damage.
		STATIC_ATTR.wrath_of_sky_multiplier = 1000;
		spawner.monster_hp = 1e12;
		Game.Get<AudioSource>("sound_skillused").Stop();
		Game.Press("tapskills", "use_skill", 4);
		Assert.Equal(1e12 - 1000 * STATIC_ATTR.click_damage, spawner.monster_hp);
		Assert.True(Game.Get<AudioSource>("sound_skillused").isPlaying);

		double hp = spawner.monster_hp;
		// Rain of blades keeps hitting while its status is 2. After 30 more seconds both skills
		// are cooling down, and pressing them deals no damage.
		Game.Press("tapskills", "use_skill", 0);
		Engine.Play(1);
		Assert.Equal(2, timers.Timers[0].timer_status);
		Assert.True(spawner.monster_hp < hp);

		Engine.Play(30);
		Assert.Equal(1, timers.Timers[0].timer_status);
		Assert.Equal(1, timers.Timers[4].timer_status);
		hp = spawner.monster_hp;
		Game.Press("tapskills", "use_skill", 0);
		Game.Press("tapskills", "use_skill", 4);
		Engine.Play(1);
		Assert.Equal(hp, spawner.monster_hp);
		Assert.Equal(1, timers.Timers[0].timer_status);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void VorpalSwordMultipliesTapsWhileActive()
	{
		STATIC_ATTR.vorpal_sword_level = 2;
		Game.Press("tapskills", "use_skill", 1);
		// Level 2 gives a multiplier of 2.4 for 30 seconds, after which it drops back to 1.
		Assert.Equal(2.4, STATIC_ATTR.vorpal_sword_multiplier, 5);
		Engine.Play(30.1f);
		Assert.Equal(1f, STATIC_ATTR.vorpal_sword_multiplier);
	}

	[Fact]
	public void SkillAtLevelZeroIsRefusedAndTimeTravelRecharges()
	{
		STATIC_ATTR.smash_level = 0;
		Game.Press("tapskills", "use_skill", 2);
		Assert.Equal(0, timers.Timers[2].timer_status);

		STATIC_ATTR.call_to_arms_level = 1;
		STATIC_ATTR.timetravel_level = 1;
		// Call to arms is cooling down with 500 left; time travel sets it back to 0, so using it
		// again reaches 2.
		timers.Timers[3].timer_status = 1;
		timers.Timers[3].left = 500;
		Game.Press("tapskills", "use_skill", 6);
		Assert.Equal(0, timers.Timers[3].timer_status);
		Game.Press("tapskills", "use_skill", 3);
		Assert.Equal(2, timers.Timers[3].timer_status);
	}

	[Fact]
	public void SkillIconShowsOnceTheSkillIsBought()
	{
		// Buying rain of blades shows its icon and hides its question mark, while vorpal sword,
		// still at level 0, keeps its question mark.
		STATIC_ATTR.rain_of_blades_level = 0;
		STATIC_ATTR.vorpal_sword_level = 0;
		STATIC_ATTR.money = 1e6;
		Engine.Frame();
		Assert.False(Game.Find("SkillIcon0").activeSelf);
		Game.Press("TapSkillPlate2", "buy_button_function");
		Engine.Frame();
		Assert.True(Game.Find("SkillIcon0").activeSelf);
		Assert.False(Game.Find("SkillQuestion0").activeSelf);
		Assert.False(Game.Find("SkillIcon1").activeSelf);
		Assert.True(Game.Find("SkillQuestion1").activeSelf);
	}

	[Fact]
	public void SkillDescriptionShowsTheSkillsNumbers()
	{
		// At level 3 the description shows x2.80 for 30 seconds and a 600-second cooldown.
		STATIC_ATTR.vorpal_sword_level = 3;
		Game.Press("SkillDescr", "descr_of_skill_with_index", 1);
		Assert.True(Game.Find("SkillDescr").activeSelf);
		Assert.Equal("Vorpal sword", Game.Text("SkillDescrName"));
		Assert.EndsWith("Tap damage x2.80 on 30 seconds.\nCooldown: 600 seconds.", Game.Text("SkillDescrText"));
		Game.Press("SkillDescr", "Xit");
	}
}
