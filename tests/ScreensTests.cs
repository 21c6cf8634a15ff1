/*
 * Checks the game's screens: achievements, Google Play scores and sign-in, the daily reward, the
 * gem shop, options and pausing. Shown swaps Console.Out for a StringWriter around an action and
 * returns what was written, which is how the Google Play screens' output is read. One daily-reward
 * test runs a hosted game on a save file; the other writes PlayerPrefs through Taken and loads
 * them in place. Most tests end by requiring that Engine.errors stayed empty.
 */
using System;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ScreensTests
{
	public ScreensTests() { Game.Start(); }

	static string Shown(Action show)
	{
		// The old writer is put back in finally, so an action that throws does not leave later
		// console output captured.
		TextWriter was = Console.Out;
		StringWriter sw = new StringWriter();
		Console.SetOut(sw);
		try { show(); }
		finally { Console.SetOut(was); }
		return sw.ToString();
	}

	[Fact]
	public void AchievementFollowsItsCounterAndClaimPaysGemsAndReportsToGooglePlay()
	{
		// The achievements panel is made active so that its strings update on the next frame.
		Game.Find("StarsContent").SetActive(true);
		Social.localUser.Authenticate(ok => { });
		PlayGamesPlatform.Instance.progress.Clear();
		// With claim index 0 and 150 kills, achievement 0's first goal of 10 kills is met, so it
		// shows one full ball, that goal's text and a 5-gem claim.
		STATIC_ATTR.nextGemRewardClaimIndex[0] = 0;
		STATIC_ATTR.total_monsters_killed = 150;
		STATIC_ATTR.gems = 0L;
		Engine.Frame();
		achievment_string a = Game.Get<achievment_string>("Achievement0");
		Assert.Same(a.full_ball_sprite, Game.Get<Image>("Achievement0Ball1").sprite);
		Assert.Same(a.empty_ball_sprite, Game.Get<Image>("Achievement0Ball2").sprite);
		Assert.Equal("Kill 10 enemies", Game.Text("Achievement0Descr"));
		Assert.Equal("5", Game.Text("Achievement0ClaimValue"));
		// Claiming pays 5 gems and moves to index 1, the 100-kill goal. At 150 kills the claim
		// stays shown, and at 50 it hides.
		Game.Press("Achievement0", "claimReward");
		Assert.Equal(5L, (long)STATIC_ATTR.gems);
		Assert.Equal(1, STATIC_ATTR.nextGemRewardClaimIndex[0]);
		Assert.Equal("Kill 100 enemies", Game.Text("Achievement0Descr"));
		Assert.True(Game.Find("Achievement0Claim").activeSelf);
		STATIC_ATTR.total_monsters_killed = 50;
		Engine.Frame();
		Assert.False(Game.Find("Achievement0Claim").activeSelf);
		Assert.Equal("10", Game.Text("Achievement0EmptyValue"));
		// Google Play holds 100 for the finished first step and 0 for the second.
		Assert.Equal(100, PlayGamesPlatform.Instance.progress["ACHIEVEMENT_ID_1_1"]);
		Assert.Equal(0, PlayGamesPlatform.Instance.progress["ACHIEVEMENT_ID_1_2"]);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void GooglePlayGetsTheScoresAfterItsTimerAndShowButtonsSignInFirst()
	{
		PlayGamesPlatform g = PlayGamesPlatform.Instance;
		Social.localUser.Authenticate(ok => { });
		g.scores.Clear();
		STATIC_ATTR.level = STATIC_ATTR.max_level = STATIC_ATTR.achvmnt_maxlevel = 200;
		STATIC_ATTR.achvmnt_ResetWorldCount = 2;
		// Three hundred seconds let the upload timer run, after which both leaderboards hold the
		// level and the reset count.
		Engine.Play(300);
		Assert.Equal(200L, g.scores["LEADERBOARD_ID_LEVEL"]);
		Assert.Equal(2L, g.scores["LEADERBOARD_ID_REBORN"]);
		Assert.Contains("leaderboard LEADERBOARD_ID_LEVEL: 200", Shown(() => Game.Press("LeaderboardsAchievements", "ShowLevelLeaderboard")));
		Assert.Contains("LEADERBOARD_ID_REBORN: 2", Shown(() => Game.Press("LeaderboardsAchievements", "ShowALLLeaderboards")));
		// Once signed out, the first show_achieves press only signs in and opens nothing; the
		// second press, now authenticated, opens the achievements.
		g.SignOut();
		Assert.DoesNotContain("Google Play", Shown(() => Game.Press("LeaderboardsAchievements", "show_achieves")));
		Assert.True(Social.localUser.authenticated);
		Assert.Contains("Google Play: achievements", Shown(() => Game.Press("LeaderboardsAchievements", "show_achieves")));
		Assert.Empty(Engine.errors);
	}

	/// <summary>
	/// Formats a date the way the save stores dailyreward_date; Day(1) is yesterday as yyyy-MM-dd.
	/// </summary>
	static string Day(int days_ago) { return DateTime.Today.AddDays(-days_ago).ToString("yyyy-MM-dd"); }

	[Fact]
	public void DailyRewardAfterYesterdaysShowsTheNextDayAndIsTakenOncePerDay()
	{
		string file = Path.GetTempFileName();
		// The reward was last taken yesterday on day 2, so day 3 is offered, worth 10. Claiming
		// leaves gems 10 in the save, and a second run on the same day shows no daily reward.
		File.WriteAllText(file, "dailyreward_date\t" + Day(1) + "\ndailyreward_day\t2\n");
		string shown = Game.Host(file, "wait 12\nshow\nDailyReward get_reward\nwait 1\n");
		Assert.Contains("DailyRewardDay3Text: 10\n", shown);
		Assert.Contains("gems\t10\n", File.ReadAllText(file));
		Assert.DoesNotContain("DailyReward", Game.Host(file, "wait 12\nshow\n"));
		File.Delete(file);
	}

	// a save whose reward was taken that many days ago on that day, loaded
	static void Taken(int days_ago, int day)
	{
		PlayerPrefs.SetString("dailyreward_date", Day(days_ago));
		PlayerPrefs.SetInt("dailyreward_day", day);
		SaveLoad.LoadGame();
		Engine.Frame();
	}

	[Fact]
	public void DailyRewardPaysCoinsGemsOrSunstonesByDayAndStartsAgainAfterDayFiveOrADayMissed()
	{
		// Zero balances at level 1 set the day-1 coins to 50 ad rewards; the save written here is
		// the base that each Taken loads.
		STATIC_ATTR.money = 0.0;
		STATIC_ATTR.gems = 0L;
		STATIC_ATTR.sunstones = 0;
		STATIC_ATTR.level = STATIC_ATTR.achvmnt_maxlevel = 1;
		Engine.Frame();
		SaveLoad.SaveGame();
		// A claim two days old breaks the streak, so day 1 is offered even though day 3 is stored.
		Taken(2, 3);
		double coins = spawner.count_x1_reward_for_ads() * 50;
		Assert.True(Game.Find("DailyRewardDay1").activeInHierarchy);
		Assert.Equal(coins.ToString("0"), Game.Text("DailyRewardDay1Text"));
		Game.Press("DailyReward", "get_reward");
		MercTests.Money(coins);
		// Taken today hides the reward. Taken yesterday on day 4 offers day 5, which pays 10000
		// sunstones. Taken yesterday on day 5 starts again at day 1.
		Taken(0, 1);
		Assert.False(Game.Find("DailyReward").activeSelf);
		Taken(1, 4);
		Assert.True(Game.Find("DailyRewardDay5").activeInHierarchy);
		Assert.False(Game.Find("DailyRewardDay1").activeSelf);
		Game.Press("DailyReward", "get_reward");
		Assert.Equal("10000", Game.Text("DailyRewardDay5Text"));
		Assert.Equal(10000, STATIC_ATTR.sunstones);
		Taken(1, 5);
		Assert.True(Game.Find("DailyRewardDay1").activeInHierarchy);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void GemShopPacksFollowTheLevelsRewardAndPlatesShowOnScreenOnly()
	{
		// The bag is shown and just over a second is played, so the shop texts refresh for level
		// 30.
		Game.Find("BagContent").SetActive(true);
		STATIC_ATTR.level = 30;
		Engine.Play(1.1f);
		double unit = spawner.count_x1_reward_for_ads();
		// The small pack prints its coins with no decimals, while the large one goes through
		// double_to_string's shortening.
		Assert.Equal("Get " + (unit * 50).ToString("0") + " coins", Game.Text("GemShopPenny"));
		Assert.Equal("Get " + STATIC_ATTR.double_to_string(unit * 5000) + " coins", Game.Text("GemShopZounds"));
		Transform plate = Game.Find("ShopPlate4").transform;
		Assert.True(plate.gameObject.activeSelf);
		// A plate moved far below the view is hidden on the next frame and shown again once it is
		// back in view.
		plate.localPosition = new Vector3(0, -20000, 0);
		Engine.Frame();
		Assert.False(plate.gameObject.activeSelf);
		plate.localPosition = new Vector3(0, -620, 0);
		Engine.Frame();
		Assert.True(plate.gameObject.activeSelf);
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void OptionsCycleWithTheirTextsAndAreKeptByTheNextLoad()
	{
		// These start values fix each press's result: music 3 goes to Off, sound 2 to Loud,
		// quality 2 to Low, and both flags flip.
		STATIC_ATTR.music = 3;
		STATIC_ATTR.sound = 2;
		STATIC_ATTR.fps_limit = 2;
		STATIC_ATTR.show_warnings_flag = 1;
		STATIC_ATTR.always_continue_flag = 0;
		Game.Press("OptionsMusic", "change_music");
		Assert.Equal("Music: Off", Game.Text("OptionsMusicText"));
		Game.Press("OptionsSound", "change_sound");
		Assert.Equal("Sound: Loud", Game.Text("OptionsSoundText"));
		Game.Press("OptionsQuality", "change_quality");
		Assert.Equal("Quality: Low", Game.Text("OptionsQualityText"));
		Game.Press("OptionsNotification", "change_notifications");
		Assert.Equal("Notifications: Off", Game.Text("OptionsNotificationText"));
		Game.Press("OptionsAutocontinue", "change_bossfailnotify");
		Assert.Equal("Autocontinue: On", Game.Text("OptionsAutocontinueText"));
		// The values set here are not saved, so LoadGame bringing back the pressed values 0, 3, 0,
		// 0, 1 shows the presses were saved.
		STATIC_ATTR.music = STATIC_ATTR.sound = STATIC_ATTR.fps_limit = 1;	// not saved
		STATIC_ATTR.show_warnings_flag = 1;
		STATIC_ATTR.always_continue_flag = 0;
		Engine.Frame();
		// The frame redraws the texts from the unsaved values, so the Loud shown after loading
		// comes from the save.
		Assert.Equal("Sound: Low", Game.Text("OptionsSoundText"));
		SaveLoad.LoadGame();
		Engine.Frame();
		Assert.Equal(new[] { 0, 3, 0, 0, 1 }, new[] { STATIC_ATTR.music, STATIC_ATTR.sound, STATIC_ATTR.fps_limit, STATIC_ATTR.show_warnings_flag, STATIC_ATTR.always_continue_flag });
		Assert.Equal("Sound: Loud", Game.Text("OptionsSoundText"));
		Assert.Equal("Autocontinue: On", Game.Text("OptionsAutocontinueText"));
		Assert.Empty(Engine.errors);
	}

	[Fact]
	public void OptionsCloseAfterAPause()
	{
		GameObject options = Game.Find("Options");
		options.SetActive(true);
		// Pausing leaves the options open; resuming closes them.
		Engine.Pause(true);
		Assert.True(options.activeSelf);
		Engine.Pause(false);
		Assert.False(options.activeSelf);
		options.SetActive(true);
		Assert.Empty(Engine.errors);
	}
}
