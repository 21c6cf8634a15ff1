using System;
using System.Diagnostics;
using System.IO;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

// The game as the start plays it: the host's scenes, booted once for the run; each test sets the state it relies on.
public static class Game
{
	/// <summary>
	/// Statics survive between tests, so the scenes boot only once per run and each test sets the
	/// state it needs.
	/// </summary>
	static bool booted;

	public static void Boot()
	{
		if (booted)
			return;
		booted = true;
		// A new prefs file per run keeps an earlier run's save from being loaded.
		PlayerPrefs.file = Path.Combine(Path.GetTempPath(), "tapper-tests-" + Guid.NewGuid().ToString("N") + ".prefs.txt");
		Scenes.Boot();
		Engine.Play(12);
	}

	public static void Start()
	{
		Boot();
		Quiet();
	}

	// No merc hired, no skill active, no coin on screen: nothing moves the money or the monster but the test.
	public static void Quiet()
	{
		Array.Clear(Mercenaries.mercs_count);
		Array.Clear(Mercenaries.mercs_incarnation);
		Array.Clear(Mercenaries.mercs_passiveskillsboughtflags);
		foreach (var t in Get<timer_for_tapskills>("tapskills").Timers)
			t.timer_status = 0;
		Engine.Frame();
		// Both waits are bounded so that a stuck coin or level end cannot hang a test.
		for (int i = 0; i < 400 && UnityEngine.Object.FindObjectsOfType<coin>().Length > 0; i++)
			Engine.Frame(); // the coins on screen land
		for (int i = 0; i < 200 && STATIC_ATTR.bosskiled_levelcomplete_flag == 1; i++)
			Engine.Frame(); // a level's end plays out
	}

	// The start in its own process on a PlayerPrefs file, given these commands: what it printed.
	public static string Host(string prefs, string commands)
	{
		// Both paths are quoted so spaces in them survive as single arguments.
		ProcessStartInfo start = new ProcessStartInfo("dotnet", "\"" + Path.Combine(AppContext.BaseDirectory, "host.dll") + "\" \"" + prefs + "\"");
		start.RedirectStandardInput = true;
		start.RedirectStandardOutput = true;
		using (Process host = Process.Start(start))
		{
			host.StandardInput.Write(commands);
			// Closing input ends the command list; output is read to the end before WaitForExit so
			// a full pipe cannot deadlock.
			host.StandardInput.Close();
			string shown = host.StandardOutput.ReadToEnd();
			host.WaitForExit();
			return shown;
		}
	}

	public static void TapDamage(int level)
	{
		STATIC_ATTR.click_damage_level = level;
		STATIC_ATTR.click_damage = AllPossibleStaticShit.get_tapdamage_value(level);
	}

	// the level's first monster, with full HP
	public static void FreshMonster(int level)
	{
		// Two level changes guarantee a change even when the game is already at that level, so a
		// fresh first monster spawns.
		STATIC_ATTR.level = level + 1;
		Engine.Frame();
		STATIC_ATTR.level = level;
		Engine.Frame();
	}

	public static GameObject Find(string name)
	{
		return MainScene.Find(name);
	}

	public static T Get<T>(string name) where T : Component
	{
		return Find(name).GetComponent<T>();
	}

	public static string Text(string name)
	{
		return Get<Text>(name).text;
	}

	// What a button wired to that method does, then one frame.
	public static void Press(string name, string method, object arg = null)
	{
		// A null argument means the method is called without one, so a null value can never be
		// passed.
		if (arg == null)
			Find(name).SendMessage(method);
		else
			Find(name).SendMessage(method, arg);
		Engine.Frame();
	}
}
