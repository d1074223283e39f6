// Stand-in for Google Play Games: no sign-in service here; keeps reports in memory.
// Sign-in succeeds only when the environment variable PLAY_GAMES_ACCOUNT names an account;
// unset, it fails.
using System;
using System.Collections.Generic;
using UnityEngine.SocialPlatforms;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
		public class Builder
		{
			public PlayGamesClientConfiguration Build() { return new PlayGamesClientConfiguration(); }
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform : ISocialPlatform
	{
		class LocalUser : ILocalUser
		{
			string account;

			// Without PLAY_GAMES_ACCOUNT there is no account on this machine: sign-in fails.
			public void Authenticate(Action<bool> callback)
			{
				account = Environment.GetEnvironmentVariable("PLAY_GAMES_ACCOUNT");
				if (string.IsNullOrEmpty(account)) account = null;
				if (callback != null) callback(account != null);
			}
			public bool authenticated { get { return account != null; } }
			public string userName { get { return account ?? ""; } }
		}

		static PlayGamesPlatform instance;
		public static PlayGamesPlatform Instance { get { return instance ?? (instance = new PlayGamesPlatform()); } }
		public static bool DebugLogEnabled { get; set; }

		readonly Dictionary<string, double> achievements = new Dictionary<string, double>();
		readonly Dictionary<string, List<long>> scores = new Dictionary<string, List<long>>();
		readonly LocalUser user = new LocalUser();

		public IReadOnlyDictionary<string, double> Achievements { get { return achievements; } }
		public IReadOnlyDictionary<string, List<long>> Scores { get { return scores; } }

		// The configuration holds nothing here; the one instance (and what it holds) is kept.
		public static void InitializeInstance(PlayGamesClientConfiguration configuration) { if (instance == null) instance = new PlayGamesPlatform(); }

		public static PlayGamesPlatform Activate()
		{
			UnityEngine.Social.Active = Instance;
			return Instance;
		}

		internal static void Reset()
		{
			if (UnityEngine.Social.Active == instance) UnityEngine.Social.Active = null;
			instance = null;
			DebugLogEnabled = false;
		}

		public ILocalUser localUser { get { return user; } }

		/// <summary>
		/// Stores the value and reports success even when no one is signed in; the real plugin
		/// calls back false then. ReportScore below does the same.
		/// </summary>
		public void ReportProgress(string achievementID, double progress, Action<bool> callback)
		{
			achievements[achievementID ?? ""] = progress;
			if (callback != null) callback(true);
		}

		public void ReportScore(long score, string board, Action<bool> callback)
		{
			List<long> list;
			if (!scores.TryGetValue(board ?? "", out list)) scores[board ?? ""] = list = new List<long>();
			list.Add(score);
			if (callback != null) callback(true);
		}

		/// <summary>
		/// Prints the stored reports instead of opening Play Games' own screen.
		/// </summary>
		public void ShowAchievementsUI()
		{
			Console.WriteLine("[play games] achievements: " + achievements.Count);
			foreach (var a in achievements) Console.WriteLine("[play games]   " + a.Key + " = " + a.Value);
		}

		public void ShowLeaderboardUI()
		{
			Console.WriteLine("[play games] leaderboards: " + scores.Count);
			foreach (var s in scores) Console.WriteLine("[play games]   " + s.Key + ": " + string.Join(", ", s.Value));
		}
	}
}
