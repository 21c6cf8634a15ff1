// Stands in for Unity's Social API: UnityEngine.Social over an ISocialPlatform with its ILocalUser (UnityEngine.SocialPlatforms).
using System;
using UnityEngine.SocialPlatforms;

namespace UnityEngine.SocialPlatforms
{
	/// <summary>
	/// Unity's ILocalUser also derives from IUserProfile and has friends and underage; this stub
	/// has only authenticated and Authenticate.
	/// </summary>
	public interface ILocalUser
	{
		bool authenticated { get; }
		void Authenticate(Action<bool> callback);
	}

	/// <summary>
	/// Unity's ISocialPlatform also declares members such as LoadScores and LoadAchievements; code
	/// calling them will not compile against this stub.
	/// </summary>
	public interface ISocialPlatform
	{
		ILocalUser localUser { get; }
		void ReportScore(long score, string board, Action<bool> callback);
		void ReportProgress(string achievementID, double progress, Action<bool> callback);
		void ShowAchievementsUI();
		void ShowLeaderboardUI();
	}
}

namespace UnityEngine
{
	public static class Social
	{
		// Unity has a default platform before any Activate; here it is the Google Play stand-in, signed out.
		public static ISocialPlatform Active = GooglePlayGames.PlayGamesPlatform.Instance;
		public static ILocalUser localUser { get { return Active.localUser; } }
		public static void ReportScore(long score, string board, Action<bool> callback) { Active.ReportScore(score, board, callback); }
		public static void ReportProgress(string achievementID, double progress, Action<bool> callback) { Active.ReportProgress(achievementID, progress, callback); }
		public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
		public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }
	}
}
