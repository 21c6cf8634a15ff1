using System.Linq;
using UnityEngine;
using Xunit;

public class CombatTests
{
	public CombatTests() { Game.Start(); }

	static int Coins() { return Object.FindObjectsOfType<coin>().Length; }

	// the level's first monster, with full HP
	static void FreshMonster(int level)
	{
		STATIC_ATTR.level = level + 1;
		Engine.Frame();
		STATIC_ATTR.level = level;
		spawner.monsters_killed = 0;
		Engine.Frame();
	}

	[Fact]
	public void HiredMercKillsTheMonsterAndAFullOneComes()
	{
		FreshMonster(1);
		long kills = STATIC_ATTR.total_monsters_killed;
		STATIC_ATTR.money = 51.0;
		Game.Press("MercPlate0", "Buy_X_soldiers", 1);
		AudioSource boss = Game.Get<AudioSource>("sound_boss"), attack = Game.Get<AudioSource>("pplz");
		boss.Stop();
		Engine.Play(1);
		Assert.InRange(spawner.monster_hp, 1, 9);
		for (int i = 0; i < 100 && spawner.monsters_killed == 0; i++)
			Engine.Frame();
		Assert.Equal(1, spawner.monsters_killed);
		Assert.Equal(kills + 1, STATIC_ATTR.total_monsters_killed);
		Assert.Equal(10, spawner.monster_hp);
		Assert.True(boss.isPlaying);
		Assert.Equal(5, Coins());
		Animator body = Game.Get<Animator>("pplz_0_anim");
		body.triggers.TryGetValue("attack", out int attacks);
		System.Threading.Thread.Sleep(700); // the attack sound waits 0.6 s of real time after the last one
		attack.Stop();
		Engine.Play(3);
		Assert.True(body.triggers["attack"] > attacks);
		Assert.True(attack.isPlaying);
		Assert.Same(Game.Get<pplz>("pplz").pplzattack_clips[0], attack.clip);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void DroppedCoinsFlyToTheCounterTappedOrByThemselves()
	{
		STATIC_ATTR.level = 1;
		STATIC_ATTR.sunstones = 0;
		STATIC_ATTR.money = 0.0;
		STATIC_ATTR.total_coins_collected = STATIC_ATTR.total_money_in_current_world = 0;
		spawner.powerups_coins_position = new Vector3(0, 0, 0);
		Game.Press("spawner", "instant_spawn_coins");
		coin[] coins = Object.FindObjectsOfType<coin>();
		Assert.Equal(10, coins.Length);
		double each = coins[0].money_on_coin;
		Assert.True(each > 0);
		Game.Get<AudioSource>("coin_counter").Stop();
		System.Threading.Thread.Sleep(150); // the counter's sound waits 0.13 s of real time after the last one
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
		Assert.Equal((10 * each).ToString("0"), Game.Text("MoneyText"));
		Assert.Empty(Engine.errors);
	}

	static powerups_movement NewDroid()
	{
		powerups_spawner ps = Game.Get<powerups_spawner>("PowerupsSpawner");
		ps.SpawnTimer = 0;
		Engine.Frame();
		Assert.InRange(ps.SpawnTimer, 119, 240);
		Transform t = ps.transform.GetChild(ps.transform.childCount - 1);
		Assert.True(t.gameObject.activeSelf);
		return t.GetComponent<powerups_movement>();
	}

	static void Catch(powerups_movement droid)
	{
		Engine.Tap(droid.gameObject);
		Engine.Frame();
		droid.transform.position = STATIC_ATTR.top_border_position + new Vector3(0, 2, 0); // flown away
		Engine.Frame();
	}

	[Fact]
	public void CaughtDroidDropsCoinsThenOffersOrDrops()
	{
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
			Game.Quiet();
			Catch(NewDroid());
			Assert.True(offer.activeSelf ^ Coins() == 10);
		}
		Assert.True(offer.activeSelf);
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
		GameObject second = Object.Instantiate(first);
		Engine.Frame();
		Assert.True(second == null);
		Assert.Equal(caught + 1, antidoublespawnbug.bug_catcher_counter);
		Assert.Same(first.GetComponent<spawner>(), STATIC_ATTR.spwnr);
		Assert.True(first.activeInHierarchy);
		Assert.Empty(Engine.errors);
	}
}
