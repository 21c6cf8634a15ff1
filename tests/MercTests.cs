/*
 * Tests the merc plates and the older soldier plate: buying levels, passive skills and form
 * upgrades, what they cost, what they show, and refusals when money, level or form do not allow
 * them. Each test writes Mercenaries counts and STATIC_ATTR.money directly and presses a plate
 * through SendMessage. Money then checks the balance with a tolerance that grows with the amount.
 */
using System;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class MercTests
{
	public MercTests() { Game.Start(); }

	/// <summary>
	/// The tolerance is expected × 1e-9, with a floor of 1e-9. For example, 950 allows an error of
	/// 9.5e-7.
	/// </summary>
	public static void Money(double expected) { Assert.Equal(expected, STATIC_ATTR.money, Math.Max(1, expected) * 1e-9); }

	[Fact]
	public void HiringOneAndTenLevelsPaysAndShowsOnThePlate()
	{
		STATIC_ATTR.money = 1000.0;
		Game.Press("MercPlate0", "Buy_X_soldiers", 1);
		// One level of merc 0 costs 50 and gives 5 DPS.
		Money(950);
		Assert.Equal(1, Mercenaries.mercs_count[0]);
		Assert.Equal("5 DPS", Game.Text("MercPlate0Damage"));
		Game.Press("MercPlate0", "Buy_X_soldiers", 10);
		// Ten more levels cost 950 - 210 = 740, reaching level 11 at 5 DPS each, 55 in total.
		Money(210);
		Assert.Equal(55, Mercenaries.mercs_damage[0]);
		Assert.Equal("Lvl. 11", Game.Text("MercPlate0Lvl"));
		Assert.Equal("55 DPS", Game.Text("MercPlate0Damage"));
		Assert.Equal("+5 DPS", Game.Text("MercPlate0PlusDps"));
		Assert.Equal("106©", Game.Text("MercPlate0Price"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void PlatesShowUpToTheOneAfterTheMoneyReached()
	{
		content_sword_showhide.count = 0;
		// Money equals merc 2's base price, so plates 0 to 2 show, plus the next one, plate 3.
		STATIC_ATTR.money = STATIC_ATTR.maximum_money = Mercenaries.mercs_baseprices[2, 0];
		Engine.Frame();
		for (int i = 0; i < 17; i++)
			Assert.Equal(i <= 3, Game.Find("MercPlate" + i).activeSelf);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void SkillBoughtInTheSkillsWindowRaisesTheMercsDamage()
	{
		Mercenaries.mercs_count[0] = 10;
		STATIC_ATTR.money = 1000.0;
		Game.Press("MercPlate0", "ShowSkillsWindow");
		Assert.True(Game.Find("MercSkillWindow0").activeInHierarchy);
		Assert.Equal("+50% DPS", Game.Text("MercSkillPlate0_0Descr"));
		// Ten mercs deal 50 DPS. The +50% skill costs 691 and raises that to 75, leaving 1000 -
		// 691 = 309.
		Assert.Equal("691©", Game.Text("MercSkillPlate0_0Price"));
		Game.Press("MercSkillPlate0_0", "buy_skill");
		Assert.Equal(1, Mercenaries.mercs_passiveskillsboughtflags[0, 0]);
		Money(309);
		Assert.Equal(75, Mercenaries.mercs_damage[0]);
		Assert.Equal("75 DPS", Game.Text("MercSkillWindow0Dps"));
		Assert.False(Game.Find("MercSkillPlate0_0Buy").activeSelf);
		Assert.Empty(Engine.errors);
	}

	static SpriteRenderer[] Lightnings()
	{
		return Game.Find("pplz").GetComponentsInChildren<SpriteRenderer>().Where(s => s.name.StartsWith("lightning")).ToArray();
	}

	[Fact]
	public void FirstFormUpgradeGoesThroughTheInfoThenDirectly()
	{
		Mercenaries.mercs_count[1] = 5;
		// Enough for both form upgrades, plus 1.
		STATIC_ATTR.money = Mercenaries.mercs_baseprices[1, 1] + Mercenaries.mercs_baseprices[1, 2] + 1;
		Game.Press("MercPlate1", "ShowSkillsWindow");
		Assert.Equal("Upgrade Brawler to 2 form", Game.Text("MercUpgradePlate1Descr"));
		Game.Press("MercUpgradePlate1", "BuySoldierReborn");
		Assert.True(Game.Find("MercUpgradeInfo").activeSelf);
		Assert.False(Game.Find("MercSkillWindow1").activeSelf || Game.Find("MercSkillsCanvas").activeSelf);
		// Set to white first, so any other colour afterwards shows the upgrade tinted them.
		foreach (var s in Lightnings())
			s.color = Color.white;
		Game.Press("MercUpgradeInfo", "BuyMercUpgrade");
		Assert.False(Game.Find("MercUpgradeInfo").activeSelf);
		// The first upgrade goes through the info panel, sets form 1, resets the level to 1 and
		// raises damage to 2500. Its cost is baseprices[1,1].
		Assert.Equal(new[] { 1, 1 }, new[] { Mercenaries.mercs_incarnation[1], Mercenaries.mercs_count[1] });
		Assert.Equal(2500, Mercenaries.mercs_damage[1]);
		Assert.Contains(Lightnings(), s => s.color != Color.white);
		Money(Mercenaries.mercs_baseprices[1, 2] + 1);
		Game.Press("MercPlate1", "ShowSkillsWindow");
		// The second upgrade goes straight through without the panel and leaves exactly 1.
		Game.Press("MercUpgradePlate1", "BuySoldierReborn");
		Assert.False(Game.Find("MercUpgradeInfo").activeSelf || Game.Find("MercSkillWindow1").activeSelf);
		Assert.Equal(new[] { 2, 1 }, new[] { Mercenaries.mercs_incarnation[1], Mercenaries.mercs_count[1] });
		Money(1);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void OlderPlateBuysLevelsAndSkillsAndHandlesTheSoldierEvents()
	{
		Game.Find("SkillsContent").SetActive(true);
		pplz_plate p = Game.Get<pplz_plate>("PplzPlate");
		p.count = 0;
		STATIC_ATTR.money = 1000.0;
		// The first level costs 10 and the next is priced at 11. Ten more cost 990 - 842 = 148,
		// reaching level 11 at 2 DPS each, 22 in total.
		Game.Press("PplzPlate", "buy");
		Money(990);
		Assert.Equal("11©", Game.Text("PplzPlatePrice"));
		Game.Press("PplzPlate", "buy", 10);
		Money(842);
		Assert.Equal("Lvl. 11", Game.Text("PplzPlateLvl"));
		Assert.Equal("22 DPS", Game.Text("PplzPlateDamage"));
		p.count = 0;
		// LoadGame reads the plate's count back from PlayerPrefs, so the plate shows level 11
		// again only if those purchases were stored there.
		SaveLoad.LoadGame();
		Assert.Equal("Lvl. 11", Game.Text("PplzPlateLvl"));
		Assert.Equal("22 DPS", Game.Text("PplzPlateDamage"));
		Game.Press("PplzPlate", "Open_Skills");
		Assert.True(Game.Find("PplzSkills").activeInHierarchy);
		// Skill 0 costs 139 and can be bought, while skill 1 cannot yet. Buying skill 0 leaves 842
		// - 139 = 703.
		Assert.Equal("139", Game.Text("PplzSkillString0Cost"));
		Assert.True(Game.Get<Button>("PplzSkillString0Buy").enabled);
		Assert.False(Game.Get<Button>("PplzSkillString1Buy").enabled);
		Game.Press("PplzPlate", "FLAG_skill_as_bought", 0);
		Money(703);
		Assert.False(Game.Find("PplzSkillString0Buy").activeSelf);
		STATIC_ATTR.money = 0.0;
		// With no money, the soldier check event hides the plate's buy button.
		Game.Find("PlatesEventAgregator").SendMessage("ISaidCheckSoldierNow");
		Assert.False(Game.Find("PplzPlateButton").activeSelf);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void HiringAndSkillsAreRefusedWithoutMoneyOrLevel()
	{
		Mercenaries.mercs_count[0] = 9;
		Engine.Frame();
		// The frame refreshes the prices. Ten more levels from level 9 cost mercs_prices[0,1], and
		// being one short buys nothing.
		double short_of_ten = Mercenaries.mercs_prices[0, 1] - 1;
		STATIC_ATTR.money = short_of_ten;
		Game.Press("MercPlate0", "Buy_X_soldiers", 10);
		Assert.Equal(9, Mercenaries.mercs_count[0]);
		Money(short_of_ten);
		STATIC_ATTR.money = 1e6;
		// Level 9 is below the 10 this skill needs, so even 1e6 buys nothing. At level 10, 690 is
		// one short of the 691 price.
		Game.Press("MercSkillPlate0_0", "buy_skill");
		Mercenaries.mercs_count[0] = 10;
		STATIC_ATTR.money = 690.0;
		Game.Press("MercSkillPlate0_0", "buy_skill");
		Assert.Equal(0, Mercenaries.mercs_passiveskillsboughtflags[0, 0]);
		Money(690);
		Game.Get<pplz_plate>("PplzPlate").count = 0;
		STATIC_ATTR.money = 9.0;
		// A plate level costs 10, so 9 buys nothing.
		Game.Press("PplzPlate", "buy");
		Assert.Equal(0, Game.Get<pplz_plate>("PplzPlate").count);
		Money(9);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void FormUpgradeIsRefusedWithoutMoneyMercOrAfterTheLastForm()
	{
		Mercenaries.mercs_count[3] = 5;
		// The upgrade is refused first with money one short of the form price, then with no mercs
		// but plenty of money, so the form stays 0.
		STATIC_ATTR.money = Mercenaries.mercs_baseprices[3, 1] - 1;
		Game.Press("MercPlate3", "ShowSkillsWindow");
		Game.Press("MercUpgradePlate3", "BuySoldierReborn");
		Mercenaries.mercs_count[3] = 0;
		STATIC_ATTR.money = 1e15;
		Game.Press("MercUpgradePlate3", "BuySoldierReborn");
		Assert.Equal(0, Mercenaries.mercs_incarnation[3]);
		Mercenaries.mercs_count[3] = 5;
		// At form 4 the upgrade is refused: the plate shows its final text, the money stays, no
		// info panel opens and the skill window stays open.
		Mercenaries.mercs_incarnation[3] = 4;
		Game.Press("MercUpgradePlate3", "BuySoldierReborn");
		Assert.Equal(4, Mercenaries.mercs_incarnation[3]);
		Assert.Equal("Knight the greatest now", Game.Text("MercUpgradePlate3Descr"));
		Money(1e15);
		Assert.False(Game.Find("MercUpgradeInfo").activeSelf);
		Assert.True(Game.Find("MercSkillWindow3").activeSelf);
		Assert.Empty(Engine.errors);
	}
}
