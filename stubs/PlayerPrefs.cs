// Stands in for Unity's PlayerPrefs: the keys kept in a plain text file, one "key<TAB>value" a line.
using System.Collections.Generic;
using System.Globalization;
using System.IO;

namespace UnityEngine
{
	public static class PlayerPrefs
	{
		public static string file = "playerprefs.txt";
		static Dictionary<string, string> keys;
		static string read_from;

		static Dictionary<string, string> Keys()
		{
			if (keys != null && read_from == file) return keys;
			keys = new Dictionary<string, string>();
			read_from = file;
			if (File.Exists(file))
				foreach (var line in File.ReadAllLines(file))
				{
					int tab = line.IndexOf('\t');
					if (tab >= 0) keys[line.Substring(0, tab)] = line.Substring(tab + 1);
				}
			return keys;
		}

		public static void SetInt(string key, int value) { Keys()[key] = value.ToString(CultureInfo.InvariantCulture); }
		public static void SetString(string key, string value) { Keys()[key] = value; }

		public static int GetInt(string key, int defaultValue = 0)
		{
			return Keys().TryGetValue(key, out var s) && int.TryParse(s, NumberStyles.Integer, CultureInfo.InvariantCulture, out var v) ? v : defaultValue;
		}

		public static string GetString(string key, string defaultValue = "") { return Keys().TryGetValue(key, out var s) ? s : defaultValue; }
		public static bool HasKey(string key) { return Keys().ContainsKey(key); }

		/// <summary>
		/// Changes reach the file only through Save here, whereas Unity also writes them when the
		/// application quits.
		/// </summary>
		public static void Save()
		{
			var lines = new List<string>();
			foreach (var kv in Keys()) lines.Add(kv.Key + "\t" + kv.Value);
			File.WriteAllLines(file, lines);
		}
	}
}
