/*
 * Drives the reset-world flow through the Game and Engine harness. The constructor resets the
 * stripe's flag, its width and the warning before each test. One test holds the stripe until the
 * warning opens and then confirms the reset; the other releases it early. Values that the reset
 * changes are read before any press, so the later checks compare against the state before the
 * reset.
 */
using System;
using UnityEngine;
using Xunit;

public class RebornTests
{
	public RebornTests()
	{
		Game.Start();
		resetstripe.move_flag = 0;
		// A width of 123 is the baseline that the early-release test checks the stripe never grows
		// past.
		Game.Get<RectTransform>("ResetStripe").sizeDelta = new Vector2(123, 80);
		Game.Find("ResetWarning").SetActive(false);
	}

	[Fact]
	public void HoldingTheStripeOpensTheWarningAndConfirmResetsTheWorldForSunstones()
	{
		STATIC_ATTR.level = 30;
		STATIC_ATTR.max_level = 30;
		STATIC_ATTR.money = 1e9;
		STATIC_ATTR.gems = 77L;
		STATIC_ATTR.sunstones = 0;
		STATIC_ATTR.click_damage_level = 40;
		STATIC_ATTR.rain_of_blades_level = 5;
		// Read before the reset, because confirming it adds this amount; it is 90 at level 30.
		double sunstones = STATIC_ATTR.you_will_get_sunstones();
		int resets = STATIC_ATTR.achvmnt_ResetWorldCount;
		// Stopped here so that it playing at the end can only come from the reset.
		Game.Get<AudioSource>("sound_reborn").Stop();

		Game.Press("ResetStripe", "pressed_button");
		Assert.True(Game.Get<AudioSource>("sound_rebornpressedloop").isPlaying);
		// Two seconds of holding opens the warning; the other test shows that 0.4 seconds does
		// not.
		Engine.Play(2);
		Game.Press("ResetStripe", "unpressed_button");
		Assert.True(Game.Find("ResetWarning").activeSelf);
		Assert.False(Game.Get<AudioSource>("sound_rebornpressedloop").isPlaying);

		// With mercenary 0 at 50 and enough money, the buy press shows MercPlate5, so the reset
		// has visible plates to hide.
		Mercenaries.mercs_count[0] = 50;
		STATIC_ATTR.maximum_money = 1e9;
		Game.Press("PplzPlate", "buy", 10);
		Assert.True(Game.Find("MercPlate5").activeSelf);
		Game.Press("ResetPlate", "confirm_reset");
		Engine.Frame();
		Assert.True(Game.Find("MercPlate0").activeSelf);
		Assert.False(Game.Find("MercPlate1").activeSelf || Game.Find("TapSkillPlate3").activeSelf);
		Assert.Equal(0, Game.Get<pplz_plate>("PplzPlate").damage);
		Assert.False(Game.Find("ResetWarning").activeSelf);
		Assert.Equal(90.0, sunstones);
		Assert.Equal(sunstones, STATIC_ATTR.sunstones);
		Assert.Equal(resets + 1, STATIC_ATTR.achvmnt_ResetWorldCount);
		Assert.Equal(1, STATIC_ATTR.level);
		Assert.Equal(0.0, (double)STATIC_ATTR.money);
		Assert.Equal(0, Mercenaries.mercs_count[0]);
		Assert.Equal(1, STATIC_ATTR.click_damage_level);
		Assert.Equal(0, STATIC_ATTR.rain_of_blades_level);
		// Gems survive the reset, while level, money, mercenaries and skill levels return to their
		// starting values.
		Assert.Equal(77L, (long)STATIC_ATTR.gems);
		Assert.True(STATIC_ATTR.sunstone_coin_drop_mltpr > 1);
		// The ad reward after a reset is the level-1 reward times the mercenaries' coin multiplier
		// and the sunstone multiplier, rounded up.
		Assert.Equal(Math.Ceiling(AllPossibleStaticShit.new_get_rewardonlevel_value(1) * Mercenaries.coins_FromAllmltpr * STATIC_ATTR.sunstone_coin_drop_mltpr), spawner.count_x1_reward_for_ads());
		Assert.True(spawner.count_x1_reward_for_ads() > AllPossibleStaticShit.new_get_rewardonlevel_value(1));
		Assert.True(Game.Get<AudioSource>("sound_reborn").isPlaying);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ReleasingTheStripeEarlyShowsNoWarning()
	{
		Game.Press("ResetStripe", "pressed_button");
		Engine.Play(0.4f);
		Game.Press("ResetStripe", "unpressed_button");
		Engine.Play(2);
		Assert.False(Game.Find("ResetWarning").activeSelf);
		Assert.True(Game.Get<RectTransform>("ResetStripe").sizeDelta.x <= 123);
		Assert.False(Game.Get<AudioSource>("sound_rebornpressedloop").isPlaying);
	}
}
