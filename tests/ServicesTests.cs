/*
 * Checks the Play Games side: sign-in and analytics lines at start, leaderboard posts per mode,
 * opening the achievements view with or without sign-in, achievement thresholds, and the saved
 * lifetime counters. It also covers two wrapper classes. Check calls achievementManager directly.
 * For the counter kinds it first writes the count into VariableManager, because those checks take
 * no argument. Reported and Scores are dictionaries on PlayGamesPlatform.Instance that hold what
 * the game reported.
 */
using System;
using System.Collections.Generic;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using Xunit;

public class ServicesTests : GameTest
{
	/// <summary>
	/// Maps each reported achievement id to its progress, which is 100 once unlocked.
	/// </summary>
	static IReadOnlyDictionary<string, double> Reported => PlayGamesPlatform.Instance.Achievements;

	/// <summary>Reaches a PlayServices check as its caller in the game does, with the counted value at <paramref name="value"/>.</summary>
	static void Check(string kind, int value)
	{
		var services = GlobalManager.instance.achievementManager;
		var variables = GlobalManager.instance.varManager;
		switch (kind)
		{
			case "level": services.CheckLevelAchieve(value); break;
			case "character": services.CheckUnlockCharacters((byte)value); break;
			// For these kinds the check methods take no value, so the count is written to
			// VariableManager before calling.
			case "die": variables.allDieCount = value; services.CheckAllDieCount(); break;
			case "combo": variables.allComboCount = value; services.CheckAllComboCount(); break;
			case "tight": variables.allTightCount = value; services.CheckAllTightCount(); break;
		}
	}

	[Fact]
	public void StartActivatesPlayGamesSignsInAndLogsTheDeviceAndLanguage()
	{
		// The console is redirected by hand around StartGame, in the same way Output does.
		var output = new StringWriter();
		var console = Console.Out;
		Console.SetOut(output);
		try { StartGame(); }
		finally { Console.SetOut(console); }
		Assert.Same(PlayGamesPlatform.Instance, Social.Active);
		Assert.Contains("[analytics] user id " + SystemInfo.deviceUniqueIdentifier, output.ToString());
		Assert.Contains("[analytics] login DeviceID=" + SystemInfo.deviceUniqueIdentifier, output.ToString());
		Assert.Contains("[analytics] SYSTEM_LANGUAGE LANGUAGE=English", output.ToString());
	}

	[Theory]
	[InlineData("Simple", "leaderboard_simple")]
	[InlineData("Infinite", "leaderboard_infinity")]
	public void ANewRecordIsPostedToItsModesBoard(string mode, string board)
	{
		Play(mode);
		// With the score forced to 40, ShowEndGame posts 40 to the chosen mode's board and to no
		// other.
		GlobalManager.instance.varManager.diamond = 40;
		GameUI.instance.ShowEndGame();
		Assert.Equal(new long[] { 40 }, PlayGamesPlatform.Instance.Scores[board]);
		Assert.Single(PlayGamesPlatform.Instance.Scores);
	}

	/// <summary>
	/// Records each call as a string. Authenticate stores its callback instead of answering, so the
	/// test decides when sign-in completes.
	/// </summary>
	class Platform : ISocialPlatform, ILocalUser
	{
		public readonly List<string> Calls = new List<string>();
		public Action<bool> SignIn;
		public bool authenticated { get; set; }
		public string userName => "player";
		public ILocalUser localUser => this;
		public void Authenticate(Action<bool> callback) { Calls.Add("sign in"); SignIn = callback; }
		/// <summary>
		/// An achievements call made before authentication records a different string, so an early
		/// call shows up in the expected list.
		/// </summary>
		public void ShowAchievementsUI() => Calls.Add(authenticated ? "achievements" : "nothing before sign-in");
		public void ShowLeaderboardUI() => Calls.Add("leaderboard");
		public void ReportProgress(string id, double progress, Action<bool> callback) { }
		public void ReportScore(long score, string board, Action<bool> callback) { }
	}

	[Theory]
	[InlineData(false, new[] { "sign in", "achievements" })]
	[InlineData(true, new[] { "achievements" })]
	public void ShowAchievementsSignsInFirstWhenNeededAndOpensOnceSignedIn(bool signedIn, string[] calls)
	{
		StartGame();
		var platform = new Platform { authenticated = signedIn };
		// The recording platform replaces Social.Active for the click and is removed afterwards.
		// It is marked authenticated before the stored callback runs. When signed out, the
		// expected calls are "sign in" then "achievements"; when signed in, the expected call is
		// "achievements" alone.
		Social.Active = platform;
		Host.Click("ShopManager.ShowAchievements");
		platform.authenticated = true;
		platform.SignIn?.Invoke(true);
		Social.Active = null;
		Assert.Equal(calls, platform.Calls);
	}

	[Theory]
	[InlineData("level", 1, 1)]
	[InlineData("level", 2, 5)]
	[InlineData("level", 3, 10)]
	[InlineData("character", 1, 1)]
	[InlineData("character", 2, 2)]
	[InlineData("character", 3, 5)]
	[InlineData("character", 4, 10)]
	[InlineData("die", 1, 10)]
	[InlineData("die", 2, 50)]
	[InlineData("die", 3, 96)]
	[InlineData("combo", 1, 0)]
	[InlineData("combo", 2, 50)]
	[InlineData("combo", 3, 100)]
	[InlineData("tight", 1, 9)]
	[InlineData("tight", 2, 59)]
	[InlineData("tight", 3, 97)]
	public void AnAchievementIsUnlockedAtItsThresholdAndNotBelow(string kind, int tier, int threshold)
	{
		StartGame();
		string id = "achievement_" + kind + "_" + tier;
		// One below the threshold reports nothing and the threshold itself reports 100. The combo
		// tier 1 threshold is 0, so its first check uses -1.
		Check(kind, threshold - 1);
		Assert.False(Reported.ContainsKey(id));
		Check(kind, threshold);
		Assert.Equal(100.0, Reported[id]);
	}

	[Fact]
	public void TheCountersAreCountedAndSaved()
	{
		StartGame();
		// The counts come back from the file as 4, 5 and 6, one above each value set, so each
		// check also raises its counter by one and saves it.
		Check("die", 3);
		Check("combo", 4);
		Check("tight", 5);
		Restart();
		StartGame();
		var variables = GlobalManager.instance.varManager;
		Assert.Equal(new[] { 4, 5, 6 }, new[] { (int)variables.allDieCount, (int)variables.allComboCount, (int)variables.allTightCount });
	}

	[Fact]
	public void ASqueezeThroughATightZoneIsCounted()
	{
		Play();
		// The count is set to 9, which is the tight_1 threshold. The ball falls until a tight zone
		// is found, and that squeeze reports the achievement and leaves the count at 10.
		GlobalManager.instance.varManager.allTightCount = 9;
		for (int i = 0; i < 10 && Host.Contact("tight") != "trigger Tight"; i++)
			Host.Contact("fall");
		Assert.Equal(10, (int)GlobalManager.instance.varManager.allTightCount);
		Assert.Equal(100.0, Reported["achievement_tight_1"]);
	}

	[Fact]
	public void TheJavaWrapperCallsReachTheStandInWithoutAVm()
	{
		// The result object keeps the raw pointer it was given. getStatus and getPlayerStats each
		// return wrappers around IntPtr.Zero.
		var result = new LoadPlayerStatsResultObject(new IntPtr(7));
		Assert.Equal(new IntPtr(7), result.RawObject);
		Assert.Equal(IntPtr.Zero, result.getStatus().RawObject);
		Assert.Equal(IntPtr.Zero, ((PlayerStatsObject)result.getPlayerStats()).RawObject);
	}

	[Fact]
	public void TheRsaDecoderHasNoKeySoNothingIsDecoded()
	{
		Assert.Throws<DivideByZeroException>(() => RsaBlockDecoder.DecryptMessage01(new byte[256], false));
	}
}
