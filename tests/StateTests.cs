/*
 * Checks saving and loading, number shortening and task completion. The save test buys a mercenary
 * level, overwrites the money and the count, and expects LoadGame to restore them. It then runs a
 * new hosted game on a copy of the save to see level 42 on screen.
 */
using System;
using System.IO;
using UnityEngine;
using Xunit;

public class StateTests
{
	public StateTests() { Game.Start(); }

	[Fact]
	public void ProgressSavedByTheGameComesBackOnLoadAndInTheNextRun()
	{
		STATIC_ATTR.money = 1e7;
		Mercenaries.mercs_count[3] = 41;
		// Buying one at 41 makes 42 and spends money; LoadGame restoring both shows that the
		// purchase saved them.
		Game.Press("MercPlate3", "Buy_X_soldiers", 1);
		double money = STATIC_ATTR.money;
		Assert.True(money < 1e7);

		STATIC_ATTR.money = 5.0;
		Mercenaries.mercs_count[3] = 0;
		SaveLoad.LoadGame();
		Assert.Equal(money, (double)STATIC_ATTR.money);
		Assert.Equal(42, Mercenaries.mercs_count[3]);

		string file = Path.GetTempFileName();
		File.Copy(PlayerPrefs.file, file, true);
		string shown = Game.Host(file, "wait 12\nshow\n");
		Assert.Contains("MercPlate3Lvl: Lvl. 42\n", shown);
		Assert.DoesNotContain("MoneyText: 0\n", shown);
		File.Delete(file);
		Mercenaries.mercs_count[3] = 0;
	}

	[Fact]
	public void NumbersShortenByTheirRange()
	{
		// Each suffix from k to Y covers a factor of a thousand, with at most two decimals; past Y
		// the value turns to scientific notation, so 1.234e30 gives 1.23e+30.
		Assert.Equal("999", STATIC_ATTR.double_to_string(999));
		Assert.Equal("1.5k", STATIC_ATTR.double_to_string(1500));
		Assert.Equal("2.5M", STATIC_ATTR.double_to_string(2.5e6));
		Assert.Equal("3.25G", STATIC_ATTR.double_to_string(3.25e9));
		Assert.Equal("4T", STATIC_ATTR.double_to_string(4e12));
		Assert.Equal("5.5P", STATIC_ATTR.double_to_string(5.5e15));
		Assert.Equal("6E", STATIC_ATTR.double_to_string(6e18));
		Assert.Equal("7Z", STATIC_ATTR.double_to_string(7e21));
		Assert.Equal("8Y", STATIC_ATTR.double_to_string(8e24));
		Assert.Equal("1.23e+30", STATIC_ATTR.double_to_string(1.234e30));
	}

	[Fact]
	public void TaskReachingItsGoalCountsAndPlaysItsSound()
	{
		int done = STATIC_ATTR.achvmnt_TasksComplete;
		AudioSource sound = Game.Get<AudioSource>("sound_taskachievs");
		sound.Stop();
		// An increase of 1e9 completes task 0 once, and a further increase does not count it
		// again.
		tasks.task_increase_value(0, 1e9);
		Assert.Equal(done + 1, STATIC_ATTR.achvmnt_TasksComplete);
		Assert.True(sound.isPlaying);
		Assert.Same(Game.Get<sound_taskachievs>("sound_taskachievs").taskcomplete_sound, sound.clip);
		tasks.task_increase_value(0, 1);
		Assert.Equal(done + 1, STATIC_ATTR.achvmnt_TasksComplete);
	}
}
