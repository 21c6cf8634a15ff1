/*
 * Runs the combat loop of the booted game frame by frame and checks what it does: mercs and taps
 * damaging the monster, kills dropping coins, level and boss-fight changes in STATIC_ATTR, active
 * skills, coins and droids paying out, and the guard against a second spawner. The constructor
 * boots only once per process and quiets the game, so each test sets the level, tap damage, money
 * and flags it needs. Static state carries over between tests, which is why a test restores a flag
 * it toggles. Tap, NewDroid and Catch are the shared steps: one tap plus a frame, a forced droid
 * spawn, and a tap on a droid followed by its exit.
 */
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests
{
	// a tap on a coin or a droid is a tap on the screen too: it hits the monster for 1
	public CombatTests()
	{
		Game.Start();
		Game.TapDamage(1);
	}

	static int Coins() { return Object.FindObjectsOfType<coin>().Length; }

	[Fact]
	public void HiredMercKillsTheMonsterAndAFullOneComes()
	{
		// A level-1 monster starts with 10 HP. The 51 money pays for one merc of plate 0 (50, as
		// MercTests shows), whose 5 DPS is then the only damage.
		Game.FreshMonster(1);
		long kills = STATIC_ATTR.total_monsters_killed;
		STATIC_ATTR.money = 51.0;
		Game.Press("MercPlate0", "Buy_X_soldiers", 1);
		AudioSource boss = Game.Get<AudioSource>("sound_boss"), attack = Game.Get<AudioSource>("pplz");
		// The boss sound is stopped first, so a later isPlaying can only come from the kill.
		boss.Stop();
		Engine.Play(1);
		// After one second at 5 DPS, the 10 HP monster is hurt but still alive.
		Assert.InRange(spawner.monster_hp, 1, 9);
		// The cap of 100 frames keeps the loop from running forever. Afterwards there must be
		// exactly one kill.
		for (int i = 0; i < 100 && spawner.monsters_killed == 0; i++)
			Engine.Frame();
		Assert.Equal(1, spawner.monsters_killed);
		Assert.Equal(kills + 1, STATIC_ATTR.total_monsters_killed);
		// The next monster arrives at the full 10 HP.
		Assert.Equal(10, spawner.monster_hp);
		Assert.True(boss.isPlaying);
		Assert.Equal(5, Coins());
		Animator body = Game.Get<Animator>("pplz_0_anim");
		// If the trigger has never fired, TryGetValue leaves attacks at 0.
		body.triggers.TryGetValue("attack", out int attacks);
		System.Threading.Thread.Sleep(700); // the attack sound waits 0.6 s of real time after the last one
		attack.Stop();
		Engine.Play(3);
		Assert.True(body.triggers["attack"] > attacks);
		Assert.True(attack.isPlaying);
		Assert.Same(Game.Get<pplz>("pplz").pplzattack_clips[0], attack.clip);
		Assert.Empty(Engine.errors);
	}

	static double Tap()
	{
		// Returns the HP lost to one tap and one frame. When the tap kills, the difference is
		// measured against the next monster and is not the damage dealt.
		double hp = spawner.monster_hp;
		Engine.Tap();
		Engine.Frame();
		return hp - spawner.monster_hp;
	}

	[Fact]
	public void TapsHitForTheDphOfTapPlateOneUntilTheMonsterDiesAndDropsItsCoins()
	{
		Game.Find("FingerContent").SetActive(true);
		STATIC_ATTR.money = 1e6;
		// Ten levels of this plate, bought with money to spare, give 18 damage per hit.
		Game.Press("TapSkillPlate1", "buy_button_function", 10);
		Assert.Equal("18 DPH", Game.Text("TapSkillPlate1Bonus"));
		Game.FreshMonster(8);
		double full = spawner.monster_hp;
		long taps = STATIC_ATTR.achvmnt_TapsTotal, kills = STATIC_ATTR.total_monsters_killed;
		// Set to 0 so the record after the taps can only come from this test's 18.
		STATIC_ATTR.achvmnt_TapDamageMaxAtOnce = 0;
		STATIC_ATTR.sound = 3;
		AudioSource growl = Game.Get<AudioSource>("monster_growl");
		growl.Stop();
		Assert.Equal(18, Tap());
		Assert.True(growl.isPlaying);
		Assert.Equal(0.99f, growl.volume, 3);
		// The level-8 monster has between 19 and 36 HP: more than one 18-damage tap and at most
		// two, so the second Tap below kills it.
		Assert.InRange(full, 19, 36);
		Tap();
		Assert.Equal(kills + 1, STATIC_ATTR.total_monsters_killed);
		Assert.Equal(5, Coins());
		// The kill brings a fresh monster of the same level, at full HP.
		Assert.Equal(full, spawner.monster_hp);
		Assert.Equal(taps + 2, STATIC_ATTR.achvmnt_TapsTotal);
		Assert.Equal(18, STATIC_ATTR.achvmnt_TapDamageMaxAtOnce);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SmashMakesEveryHitCriticalRaisedByTheMercsCriticalDamageAndFuryHitsTwoToFourTimes()
	{
		Game.FreshMonster(61);
		Mercenaries.mercs_passiveskillsboughtflags[1, 2] = 1;	// Brawler's +5% Critical Damage
		STATIC_ATTR.smash_level = 9600;
		// A high smash_level before use_skill 2 makes each hit critical. With tap damage 1, each
		// hit deals 2 × 1.05 = 2.1.
		Game.Press("tapskills", "use_skill", 2);
		int crits = STATIC_ATTR.achvmnt_CriticalHitsCount;
		// Set to 0 so the per-second count shows exactly these five crits.
		STATIC_ATTR.achvmnt_CriticalHitsInSecond = 0;
		for (int i = 0; i < 5; i++)
			Assert.Equal(2 * 1.05, Tap(), 6);
		Assert.Equal(crits + 5, STATIC_ATTR.achvmnt_CriticalHitsCount);
		Assert.Equal(5, STATIC_ATTR.achvmnt_CriticalHitsInSecond);

		// Quiet clears the merc flags and the skill timers. That ends smash and the +5%, so only
		// fury acts on the 1-damage tap.
		Game.Quiet();
		STATIC_ATTR.fury_level = 1;
		Game.Press("tapskills", "use_skill", 7);
		HashSet<double> seen = new HashSet<double>();
		for (int i = 0; i < 30; i++)
			seen.Add(Tap());
		// Every tap deals 2, 3 or 4, at least two of those amounts appear in 30 taps, and the
		// unchanged crit count shows no hit was critical.
		Assert.Subset(new HashSet<double> { 2, 3, 4 }, seen);
		Assert.True(seen.Count > 1);
		Assert.Equal(crits + 5, STATIC_ATTR.achvmnt_CriticalHitsCount);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void TenthMonsterEndsTheLevelThenTheBossIsBeatenInTimeAndTheNextLevelFollows()
	{
		// On level 4 with tap damage level 200, every tap kills, so 10 taps end the level.
		Game.FreshMonster(4);
		Game.TapDamage(200);
		GameObject anim = Game.Find("NextLevelAnimation");
		AudioSource sound = Game.Get<AudioSource>("sound_boss");
		sound_boss clips = Game.Get<sound_boss>("sound_boss");
		int bosses = STATIC_ATTR.achvmnt_BossesDefeated;
		for (int i = 0; i < 10; i++)
			Tap();
		// After the tenth kill the level is still 4, while the level-end flag is 1 and the
		// next-level animation plays.
		Assert.Equal(new[] { 4, 13, 1 }, new[] { STATIC_ATTR.level, STATIC_ATTR.check_or_change_counter, STATIC_ATTR.bosskiled_levelcomplete_flag });
		Assert.True(anim.activeSelf);
		// The animation is still playing at 1.9 s and ends within ten more frames.
		Engine.Play(1.9f);
		Assert.True(anim.activeSelf);
		for (int i = 0; i < 10 && anim.activeSelf; i++)
			Engine.Frame();
		Assert.Equal(new[] { 5, 11, 0, 5 }, new[] { STATIC_ATTR.level, STATIC_ATTR.check_or_change_counter, STATIC_ATTR.bosskiled_levelcomplete_flag, STATIC_ATTR.hearts_current });
		// Level 5 is a boss fight with full hearts and 10 × ceil(10 × 1.15^4) = 10 × 18 = 180 HP,
		// which the next single tap kills.
		Assert.Equal(10 * System.Math.Ceiling(10 * System.Math.Pow(1.15, 4)), spawner.monster_hp);
		Assert.Same(clips.StartBossFight, sound.clip);
		Engine.Play(7);
		// After 7 s the 30-second timer reads about 23 and one heart is gone.
		Assert.InRange(STATIC_ATTR.heart_timer_current, 22.9f, 23.1f);
		Assert.Equal(4, STATIC_ATTR.hearts_current);
		Tap();
		Assert.Equal(bosses + 1, STATIC_ATTR.achvmnt_BossesDefeated);
		Assert.Same(clips.WinBossNextLvl, sound.clip);
		Assert.Equal(new[] { 5, 12, 1, 5 }, new[] { STATIC_ATTR.level, STATIC_ATTR.check_or_change_counter, STATIC_ATTR.bosskiled_levelcomplete_flag, STATIC_ATTR.hearts_current });
		// Beating the boss clears the timer and refills the hearts. After the 2 s animation, level
		// 6 starts.
		Assert.Equal(0, STATIC_ATTR.heart_timer_current);
		Assert.True(anim.activeSelf);
		Engine.Play(2.1f);
		Assert.Equal(new[] { 6, 10, 0 }, new[] { STATIC_ATTR.level, STATIC_ATTR.check_or_change_counter, STATIC_ATTR.bosskiled_levelcomplete_flag });
		Assert.False(anim.activeSelf);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void LostBossGoesBackALevelOrWithAutocontinueFightsAgainAndTakesTheMercsBossDamage()
	{
		STATIC_ATTR.always_continue_flag = 0;
		Game.FreshMonster(5);
		// With tap damage 1 and no mercs, nothing hurts the level-5 boss, so the fight is lost at
		// 30.1 s. Autocontinue is off, so the level drops back to 4.
		Engine.Play(30.1f);
		Assert.Same(Game.Get<sound_boss>("sound_boss").LoseBoss, Game.Get<AudioSource>("sound_boss").clip);
		Assert.Equal(new[] { 4, 10, 5 }, new[] { STATIC_ATTR.level, STATIC_ATTR.check_or_change_counter, STATIC_ATTR.hearts_current });
		Assert.Equal(0, STATIC_ATTR.heart_timer_current);

		Game.FreshMonster(5);
		double full = spawner.monster_hp;
		// Turns autocontinue on. The second press at the end turns it off again, because the flag
		// outlives the test.
		Game.Press("OptionsAutocontinue", "change_bossfailnotify");
		Mercenaries.mercs_passiveskillsboughtflags[3, 2] = 1;	// Knight's +5% Damage on Bosses
		Engine.Frame();
		// The Knight's bonus applies to this boss, so one tap of 1 deals 1.05.
		Assert.Equal(1.05, Tap(), 6);
		Engine.Play(30);
		Assert.Equal(5, STATIC_ATTR.level);
		// With autocontinue on, the lost fight restarts on level 5 with full HP and the timer
		// close to 30 again.
		Assert.Equal(full, spawner.monster_hp);
		Assert.InRange(STATIC_ATTR.heart_timer_current, 29.8f, 30);
		Game.Press("OptionsAutocontinue", "change_bossfailnotify");
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void ChestMonsterCountsOnceWhenKilled()
	{
		Game.TapDamage(200);
		// Chest monsters come by chance, so up to 300 fresh monsters are drawn until one is a
		// chest.
		for (int i = 0; i < 300 && STATIC_ATTR.chest_monster_flag == 0; i++)
			Game.FreshMonster(1);
		Assert.Equal(1, STATIC_ATTR.chest_monster_flag);
		int chests = STATIC_ATTR.achvmnt_chestsOpen;
		Tap();
		// The extra frame shows that the kill is counted once, not on every frame.
		Engine.Frame();
		Assert.Equal(chests + 1, STATIC_ATTR.achvmnt_chestsOpen);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void DroppedCoinsFlyToTheCounterTappedOrByThemselves()
	{
		Game.FreshMonster(1);
		STATIC_ATTR.sunstones = 0;
		STATIC_ATTR.money = 0.0;
		// Set to 0 so the totals below equal exactly the value of the ten coins.
		STATIC_ATTR.total_coins_collected = STATIC_ATTR.total_money_in_current_world = 0;
		spawner.powerups_coins_position = new Vector3(0, 0, 0);
		Game.Press("spawner", "instant_spawn_coins");
		coin[] coins = Object.FindObjectsOfType<coin>();
		Assert.Equal(10, coins.Length);
		double each = coins[0].money_on_coin;
		Assert.True(each > 0);
		Game.Get<AudioSource>("coin_counter").Stop();
		System.Threading.Thread.Sleep(150); // the counter's sound waits 0.13 s of real time after the last one
		// The tapped coin is paid within a second. The other nine reach the counter by themselves
		// within five more seconds.
		Engine.Tap(coins[0].gameObject);
		Engine.Play(1);
		MercTests.Money(each);
		Assert.Equal(9, Coins());
		Assert.True(Game.Get<AudioSource>("coin_counter").isPlaying);
		Engine.Play(5);
		Assert.Equal(0, Coins());
		MercTests.Money(10 * each);
		Assert.Equal(10 * each, STATIC_ATTR.total_coins_collected);
		Assert.Equal(10 * each, STATIC_ATTR.total_money_in_current_world);
		// MoneyText shows the money rounded to a whole number.
		Assert.Equal((10 * each).ToString("0"), Game.Text("MoneyText"));
		Assert.Empty(Engine.errors);
	}

	static powerups_movement NewDroid()
	{
		powerups_spawner ps = Game.Get<powerups_spawner>("PowerupsSpawner");
		// A zero timer makes the spawner release a droid on the next frame and restart its timer
		// between 119 and 240.
		ps.SpawnTimer = 0;
		Engine.Frame();
		Assert.InRange(ps.SpawnTimer, 119, 240);
		// The newest child is the droid just spawned.
		Transform t = ps.transform.GetChild(ps.transform.childCount - 1);
		Assert.True(t.gameObject.activeSelf);
		return t.GetComponent<powerups_movement>();
	}

	static void Catch(powerups_movement droid)
	{
		Engine.Tap(droid.gameObject);
		Engine.Frame();
		// Placing it 2 units above the top border makes the next frame treat the droid as gone.
		droid.transform.position = STATIC_ATTR.top_border_position + new Vector3(0, 2, 0); // flown away
		Engine.Frame();
	}

	[Fact]
	public void CaughtDroidDropsCoinsThenOffersOrDrops()
	{
		Game.FreshMonster(61);
		GameObject offer = Game.Find("powerups_offer");
		STATIC_ATTR.achvmnt_BonusesCatched = 0;
		Game.Get<AudioSource>("sound_droidcatch").Stop();
		Catch(NewDroid());
		Assert.Equal(10, Coins());
		Assert.True(Game.Get<AudioSource>("sound_droidcatch").isPlaying);
		Assert.Equal(1, STATIC_ATTR.achvmnt_BonusesCatched);
		Assert.False(offer.activeSelf);
		STATIC_ATTR.achvmnt_BonusesCatched = 3;
		for (int i = 0; i < 40 && !offer.activeSelf; i++)
		{
			// Quiet lets the earlier coins land, so Coins() counts only this catch's drop.
			Game.Quiet();
			Catch(NewDroid());
			// Each catch gives either the offer or 10 coins, never both and never neither.
			Assert.True(offer.activeSelf ^ Coins() == 10);
		}
		Assert.True(offer.activeSelf);
		// Exactly one of the two warnings shows with the offer, and exit hides all three.
		Assert.Single(Enumerable.Range(0, 2), i => Game.Find("PowerupsWarning" + i).activeSelf);
		Game.Press("powerups_offer", "exit");
		Assert.False(offer.activeSelf || Game.Find("PowerupsWarning0").activeSelf || Game.Find("PowerupsWarning1").activeSelf);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SecondSpawnerRemovesItself()
	{
		GameObject first = Game.Find("spawner");
		int caught = antidoublespawnbug.bug_catcher_counter;
		// The copy is destroyed within one frame and the guard's counter goes up by one.
		// STATIC_ATTR.spwnr still points at the original spawner.
		GameObject second = Object.Instantiate(first);
		Engine.Frame();
		Assert.True(second == null);
		Assert.Equal(caught + 1, antidoublespawnbug.bug_catcher_counter);
		Assert.Same(first.GetComponent<spawner>(), STATIC_ATTR.spwnr);
		Assert.True(first.activeInHierarchy);
		Assert.Empty(Engine.errors);
	}
}
