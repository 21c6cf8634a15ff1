/*
 * Runs the game from standard input. It boots the scenes, then treats each input line, split on
 * spaces, as one command until input ends. An exception from a command is printed and the loop
 * carries on.
 */
using System;
using System.Globalization;
using UnityEngine;
using UnityEngine.UI;

static class Program
{
	static void Main(string[] args)
	{
		// The first argument, when present, names PlayerPrefs' file.
		if (args.Length > 0)
			PlayerPrefs.file = args[0];
		Scenes.Boot();
		string line;
		while ((line = Console.ReadLine()) != null)
		{
			try { run(line.Split(' ', StringSplitOptions.RemoveEmptyEntries)); }
			catch (Exception e) { Console.WriteLine("Exception: " + e.GetType().Name + ": " + e.Message); }
		}
	}

	static void run(string[] w)
	{
		if (w.Length == 0)
			return;
		// Handles "wait s", "show" and a bare "tap", which taps and then advances one frame. Any
		// other command names an object (after "tap", the second word). That object is tapped, set
		// active, or sent a message with an optional argument, and one frame follows.
		if (w[0] == "wait" && w.Length == 2)
		{
			Engine.Play(float.Parse(w[1], CultureInfo.InvariantCulture));
			return;
		}
		if (w[0] == "show" && w.Length == 1)
		{
			foreach (Text t in UnityEngine.Object.FindObjectsOfType<Text>())
				Console.WriteLine(t.gameObject.name + ": " + t.text.Replace("\n", "\\n"));
			return;
		}
		if (w[0] == "tap" && w.Length == 1)
		{
			Engine.Tap();
			Engine.Frame();
			return;
		}
		GameObject g = MainScene.Find(w[0] == "tap" ? w[1] : w[0]);
		if (g == null)
		{
			Console.WriteLine("No object named " + (w[0] == "tap" ? w[1] : w[0]));
			return;
		}
		if (w[0] == "tap")
			Engine.Tap(g);
		else if (w.Length == 3 && w[1] == "SetActive")
			g.SetActive(bool.Parse(w[2]));
		else if (w.Length == 2)
			g.SendMessage(w[1]);
		else
			g.SendMessage(w[1], arg(string.Join(" ", w, 2, w.Length - 2)));
		Engine.Frame();
	}

	static object arg(string s)
	{
		// An integer is tried first, so "3" becomes int 3 and "2.5" becomes float 2.5. Anything
		// else, including words joined back with spaces, is passed on as a string.
		if (int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out int i))
			return i;
		if (float.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out float f))
			return f;
		return s;
	}
}
