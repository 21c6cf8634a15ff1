/*
 * Checks the HUD of the booted game: level stepping and its side buttons, the side menu tabs, the
 * boss timer and heart, the monster counter and GUI scaling, scrolling credits, and a few small
 * components. Each test sets the state it reads, runs frames through Engine, and then checks
 * texts, sprites, scales and active flags.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class HudTests
{
	public HudTests() { Game.Start(); }

	[Fact]
	public void LevelStepShowsItsSidesJumpsForThreeSecondsAndJumpsStayWithinTheLevelsReached()
	{
		// With level 200 reached and the current level at 52, the maximum limits nothing until the
		// +1000 jump.
		STATIC_ATTR.max_level = 200;
		STATIC_ATTR.level = 52;
		spawner.monsters_killed = 4;
		Engine.Frame();
		Game.Press("ChangeLevel", "change_level", -1);
		Assert.Equal(51, STATIC_ATTR.level);
		// Stepping down shows only the left side. 51 - 10 gives 41, while 51 - 100 falls below 1,
		// so that button is hidden.
		Assert.Equal("41", Game.Text("LevelLeft10Text"));
		Assert.False(Game.Find("LevelLeft100").activeSelf || Game.Find("LevelRight10").activeSelf);
		// Any level change restarts this counter at 10.
		Assert.Equal(10, STATIC_ATTR.check_or_change_counter);
		Game.Press("ChangeLevel", "change_level", -10);
		Assert.Equal(41, STATIC_ATTR.level);
		// The level-41 monster starts at full HP, ceil(10 × 1.15^40).
		Assert.Equal(Math.Ceiling(10 * Math.Pow(1.15, 40)), spawner.monster_hp);
		Game.Press("ChangeLevel", "change_level", 1);
		Assert.False(Game.Find("LevelLeft10").activeSelf);
		// Stepping up to 42 hides the left side and shows the right side with 52 and 142. That
		// side hides again after 3 s.
		Assert.Equal("52", Game.Text("LevelRight10Text"));
		Assert.Equal("142", Game.Text("LevelRight100Text"));
		Engine.Play(3.1f);
		Assert.False(Game.Find("LevelRight10").activeSelf);
		Game.Press("ChangeLevel", "change_level", -100);
		// Jumps are clamped: 42 - 100 stops at 1, and 1 + 1000 stops at max_level 200.
		Assert.Equal(1, STATIC_ATTR.level);
		Game.Press("ChangeLevel", "change_level", 1000);
		Assert.Equal(200, STATIC_ATTR.level);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SideMenuOpensOneContentAndTheSideButtonsFollow()
	{
		string[] contents = { "SwordsContent", "SkillsContent", "FingerContent", "StarsContent", "StatisticsContent", "BagContent" };
		foreach (string c in contents)
			Game.Find(c).SetActive(c == "SkillsContent");	// what the host's `NAME SetActive true|false` does
		Engine.Frame();
		for (int i = 0; i < 6; i++)
		{
			side_buttons_imgchng button = Game.Get<side_buttons_imgchng>("SideButton" + i);
			// Only button 1, matching the open skills tab, shows its active sprite.
			Assert.Same(i == 1 ? button.active : button.inactive, button.GetComponent<Image>().sprite);
		}
		Assert.True(Game.Find("PplzPlateLvl").activeInHierarchy);
		Assert.False(Game.Find("MercPlate0Lvl").activeInHierarchy);
		Game.Find("SkillsContent").SetActive(false);
		Game.Find("SwordsContent").SetActive(true);
		Engine.Frame();
		Assert.Same(Game.Get<side_buttons_imgchng>("SideButton0").active, Game.Get<Image>("SideButton0").sprite);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void HeartAndMonstersLeftShowTheBossFightRoundPulsesGuiScales()
	{
		Game.FreshMonster(5);
		// Makes the screen 20% wider than its original width, which ScaleGui is expected to
		// follow.
		STATIC_ATTR.total_width = STATIC_ATTR.origin_width * 1.2f;
		Vector3 round = Game.Find("LevelRound").transform.localScale;
		Engine.Play(6.5f);
		// After 6.5 s of the 30 s boss fight, the timer shows 23 whole seconds.
		Assert.Equal("00:00:23", Game.Text("HeartTimer"));
		Assert.Same(Game.Get<heart>("Heart").heart_anim[4], Game.Get<Image>("Heart").sprite);
		Assert.Same(Game.Get<monsters_left>("MonstersLeft").Monster_Boss, Game.Get<Image>("MonstersLeft").sprite);
		Assert.NotEqual(round, Game.Find("LevelRound").transform.localScale);
		Assert.Equal(1.2f, Game.Find("ScaleGui").transform.localScale.x, 3);
		STATIC_ATTR.total_width = STATIC_ATTR.origin_width;
		Game.FreshMonster(1);
		// On a normal level the timer is blank, the counter shows 10 monsters, and the scale is
		// back to 1.
		Assert.Equal("", Game.Text("HeartTimer"));
		Assert.Same(Game.Get<monsters_left>("MonstersLeft").Monster_10, Game.Get<Image>("MonstersLeft").sprite);
		Assert.Equal(1f, Game.Find("ScaleGui").transform.localScale.x, 3);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void CreditsScrollWhileNotHeld()
	{
		Game.Find("StatisticsContent").SetActive(true);
		GameObject credits = Game.Find("Credits");
		RectTransform rect = credits.GetComponent<credits_move>().rect;
		// Turning the credits off and on restarts them at y = 1200, and they stay there while the
		// screen is held.
		credits.SetActive(false);
		credits.SetActive(true);
		Engine.held = true;
		Engine.Play(1.5f);
		Assert.Equal(1200, rect.anchoredPosition.y);
		Engine.held = false;
		Engine.Play(1.5f);
		Assert.True(rect.anchoredPosition.y > 1200);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SmallHelpers()
	{
		GameObject daily = Game.Find("DailyReward"), anim = Game.Find("NextLevelAnimation");
		daily.SetActive(true);
		anim.SetActive(true);
		Engine.Frame();
		anim.SetActive(false);
		// DailyReward hides once the next-level animation has been active for a frame.
		Assert.False(daily.activeSelf);
		GameObject panel = Game.Find("ChangeLevelPanel"), blocker = Game.Find("ChangeLevelBlocker");
		panel.SetActive(false);
		Assert.False(blocker.activeSelf);
		panel.SetActive(true);
		Assert.True(blocker.activeSelf);
		Game.Find("Tutorial").transform.localPosition = new Vector3(0, 300, 0);
		Game.Press("Tutorial", "GoToStartPosY");
		Assert.Equal(0, Game.Find("Tutorial").transform.localPosition.y);
		// A tap particle taken from the pool goes inactive between 0.4 s and 0.6 s.
		Transform particle = Game.Get<tap_skills>("tapskills").tap_prefab.Spawn(new Vector3(0, 0, 0), Quaternion.identity);
		Engine.Play(0.4f);
		Assert.True(particle.gameObject.activeSelf);
		Engine.Play(0.2f);
		Assert.False(particle.gameObject.activeSelf);
		Assert.Empty(Engine.errors);
	}
}
