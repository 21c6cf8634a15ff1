// Stands in for Google Play Games (GooglePlayGames.PlayGamesPlatform): a local player signs in at once, scores and progress stay in memory, no network.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
		public Dictionary<string, long> scores = new Dictionary<string, long>();
		public Dictionary<string, double> progress = new Dictionary<string, double>();
		LocalUser user = new LocalUser();

		class LocalUser : ILocalUser
		{
			public bool authenticated { get; set; }
			/// <summary>
			/// Always succeeds at once and calls back synchronously, with no sign-in UI.
			/// </summary>
			public void Authenticate(Action<bool> callback) { authenticated = true; callback(true); }
		}

		public ILocalUser localUser { get { return user; } }

		public static PlayGamesPlatform Activate()
		{
			Social.Active = Instance;
			return Instance;
		}

		public void SignOut() { user.authenticated = false; }

		// Google Play keeps the best score and the highest progress.
		public void ReportScore(long score, string board, Action<bool> callback)
		{
			if (user.authenticated) scores[board] = scores.TryGetValue(board, out var s) ? Math.Max(s, score) : score;
			callback(user.authenticated);
		}

		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			if (user.authenticated) this.progress[achievementID] = this.progress.TryGetValue(achievementID, out var p) ? Math.Max(p, progress) : progress;
			callback(user.authenticated);
		}

		public void ShowLeaderboardUI(string leaderboardId)
		{
			// Prints to the console instead of opening Google Play's leaderboard UI.
			Console.WriteLine("Google Play: leaderboard " + leaderboardId + ": " + (scores.TryGetValue(leaderboardId, out var s) ? s.ToString() : "no score"));
		}

		public void ShowLeaderboardUI()
		{
			var l = new List<string>();
			foreach (var kv in scores) l.Add(kv.Key + ": " + kv.Value);
			Console.WriteLine("Google Play: leaderboards: " + string.Join(", ", l));
		}

		public void ShowAchievementsUI()
		{
			var l = new List<string>();
			foreach (var kv in progress) l.Add(kv.Key + ": " + kv.Value + "%");
			Console.WriteLine("Google Play: achievements: " + string.Join(", ", l));
		}
	}
}
