/*
 * Drives the game through Host to check how a run ends: death on a red ring part or a piston, the
 * rewarded second life and its countdown, the end screen with record keeping and leaderboard
 * posts, level completion, the restart, pause and shop buttons, and screenshot sharing. Each test
 * starts with Play or PlayLevel. It then sends named contacts or button clicks to Host and moves
 * game time on with Host.Wait or Host.Frames. Finally it reads state back from the
 * VariableManager, PlayerController and GameUI singletons. Output captures console lines to check
 * analytics and ad logs. Restart followed by StartGame checks that a value was saved and comes
 * back from the file.
 */
using System;
using System.IO;
using System.Linq;
using CodeStage.AntiCheat.ObscuredTypes;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class EndTests : GameTest
{
	/// <summary>
	/// These are properties, so each access reads the current instance.
	/// RestartingFromThePauseMenuStillLoadsTheLevel shows that GameUI.instance is a different
	/// object after a level reload, so a cached reference would be stale.
	/// </summary>
	static VariableManager Vars => GlobalManager.instance.varManager;
	static PlayerController Player => PlayerController.instance;
	static GameUI UI => GameUI.instance;

	/// <summary>
	/// Play always starts at the saved level, so this variant exists to start a run at a chosen
	/// level. The piston tests use it to start at level 4.
	/// </summary>
	static void PlayLevel(int level)
	{
		StartGame();
		// HighestLevel is set after the menu starts but before a mode is picked, so the game scene
		// that the shop click loads builds this level.
		Vars.HighestLevel = level;
		Host.Click("ShopManager.SelectGameType", "Simple");
		Host.Wait(2f);
	}

	/// <summary>Falls a ring, then lands and falls until the ball is on a ring with a red part, and dies on it.</summary>
	static void DieOnARedPart()
	{
		// Contact returns "trigger Red" only when the ring under the ball has a red part;
		// otherwise the ball lands and falls one more ring. The loop is capped at 20 tries, so a
		// level with no reachable red part fails on the assertion instead of looping forever.
		Host.Contact("fall");
		for (int i = 0; i < 20 && Host.Contact("red") != "trigger Red"; i++)
		{
			Host.Contact("land");
			Host.Contact("fall");
		}
		Assert.True(Player.PlayerDead);
	}

	static void DieAndDecline()
	{
		DieOnARedPart();
		// EStart on the death prompt declines the second life, which leads on to the end screen.
		Host.Click("LifeByAdsEx.EStart");
	}

	[Fact]
	public void ARedPartKillsTheBallCountsTheDeathAndOffersTheAd()
	{
		Play();
		Host.Contact("fall");
		// The console is captured only around the killing contact, because the DIE_INFO analytics
		// line is printed then.
		string log = Output(() => Assert.Equal("trigger Red", Host.Contact("red")));
		// One frame is needed before the camera shake has moved the camera off x = 0.
		Host.Frames(1);

		Assert.NotEqual(0f, Camera.main.transform.position.x);
		Assert.True(Player.PlayerDead);
		Assert.True(Player.currentPlayer.animator.GetBool("Death"));
		Assert.Equal(Vector3.zero, Player.rb.velocity);
		Assert.True(Player.rb.isKinematic);
		Assert.Same(Player.currentPlayer.dieClip, GlobalManager.instance.audioManager.playerSource.clip);
		// After the kill, the same ring offers no red part to touch.
		Assert.Equal("no red part on this ring", Host.Contact("red"));
		Assert.Contains("[analytics] DIE_INFO", log);
		// DeathCount and allDieCount both start at 1 here. EveryFifthDeathShowsAnInterstitial
		// shows DeathCount going back to 0, while allDieCount keeps growing across runs.
		Assert.Equal(1, (int)Vars.DeathCount);
		Assert.Equal(1, (int)Vars.allDieCount);
		// The first death shows the ad prompt rather than the end screen: the game panel is hidden
		// and the end screen stays off until the prompt is declined.
		Assert.False(UI.panelGame.activeSelf);
		Assert.True(UI.ADDeathAnimator.enabled);
		Assert.False(Scenes.EndScreen.activeSelf);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ARedPartStillKillsOnAComboOfTwo()
	{
		Play();
		// A landing resets the combo to 0, so the two falls that follow leave it at 2. That is one
		// short of the three rings that make a run smashing, where a red part no longer kills.
		foreach (var contact in new[] { "fall", "land", "fall", "fall" }) Host.Contact(contact);
		Assert.Equal(2, (int)LevelGeneration.instance.comboCount);
		Host.Contact("red");

		Assert.True(Player.PlayerDead);
		Assert.Equal(1, (int)Vars.DeathCount);
	}

	[Fact]
	public void APistonPutsTheBallBackWhereItLandedKillsItAndShowsTheEndScreen()
	{
		PlayLevel(4);
		Host.Contact("land");
		// The height of the landing is kept, because the piston must put the ball back there.
		float landed = Scenes.Ball.position.y;
		Host.Contact("fall");
		Host.Contact("fall");
		Assert.Equal("collision Piston", Host.Contact("piston"));
		Host.Wait(1f);

		// The ball is back at the landed height to three decimals, and its model is flattened to a
		// y scale of 0.3.
		Assert.Equal(landed, Scenes.Ball.position.y, 3);
		Assert.True(Player.currentPlayer.animator.GetBool("Death"));
		Assert.True(Player.rb.isKinematic);
		Assert.Equal(0.3f, Player.currentPlayer.playerGO.transform.localScale.y, 3);
		// A piston death skips the ad prompt: within one second the end screen is active and its
		// canvas has faded fully in.
		Assert.True(Scenes.EndScreen.activeSelf);
		Assert.Equal(1f, UI.endGameCanvas.alpha, 2);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void APistonTouchedByAnythingButTheBallDoesNothing()
	{
		PlayLevel(4);
		Host.Contact("fall");
		Host.Contact("fall");
		var piston = UnityEngine.Object.FindObjectOfType<PistonTrigger>();
		// The collision comes from the coin collector's collider, not the ball, so neither the
		// kill nor the end screen may follow.
		piston.gameObject.SendMessage("OnCollisionEnter", new Collision(Scenes.CoinCollector.GetComponent<Collider>()));

		Assert.False(Player.rb.isKinematic);
		Assert.False(Scenes.EndScreen.activeSelf);
	}

	[Fact]
	public void TheEndScreenKeepsSavesAndPostsANewRecord()
	{
		Play();
		DieAndDecline();
		// After one ring at 7 points the score is 7. With no earlier record, the new-record panel
		// (endTxt4's parent) shows and the tie panel (endTxt5's parent) stays hidden.
		Host.Wait(1f);

		Assert.True(Scenes.EndScreen.activeSelf);
		Assert.Equal(1f, UI.endGameCanvas.alpha, 2);
		Assert.True(UI.endGameCanvas.interactable);
		Assert.True(UI.endTxt4.transform.parent.gameObject.activeSelf);
		Assert.False(UI.endTxt5.transform.parent.gameObject.activeSelf);
		Assert.Equal("7", UI.endTxt4.text);
		// The record is posted once, to the simple mode's board only.
		Assert.Equal(new long[] { 7 }, PlayGamesPlatform.Instance.Scores["leaderboard_simple"]);
		// The share hint is shown because the share bonus has not yet been taken, and the coin
		// display shows the 10 coins a fresh save starts with.
		Assert.True(UI.effects.activeSelf);
		Assert.Equal("10", UI.displayCoin.text);
		Assert.Empty(Engine.Errors);

		// The record survives a restart of the program, so it was saved.
		Restart();
		StartGame();
		Assert.Equal(7, (int)Vars.HighScore);
	}

	[Theory]
	[InlineData("Simple")]
	[InlineData("Infinite")]
	public void TyingTheModesRecordIsNoNewRecord(string mode)
	{
		Play(mode);
		DieOnARedPart();
		// Both records are set to the current score, so this one body checks a tie in either mode.
		// The tie panel then shows the score and the best, which are equal, and nothing is posted.
		Vars.HighScore = Vars.diamond;
		Vars.RecordDiamondForInfinity = Vars.diamond;
		Host.Click("LifeByAdsEx.EStart");

		Assert.False(UI.endTxt4.transform.parent.gameObject.activeSelf);
		Assert.True(UI.endTxt5.transform.parent.gameObject.activeSelf);
		Assert.Equal(Vars.diamond + "", UI.endTxt5.text);
		Assert.Equal(Vars.diamond + "", UI.endTxt6.text);
		Assert.Empty(PlayGamesPlatform.Instance.Scores);
	}

	[Fact]
	public void AnInfiniteRecordIsKeptAndPostedApartFromTheSimpleOne()
	{
		Play("Infinite");
		DieOnARedPart();
		// An infinite record one below the current score makes this run a new infinite record.
		// HighScore, the simple record, stays 0, and only leaderboard_infinity gets the post.
		Vars.RecordDiamondForInfinity = Vars.diamond - 1;
		Host.Click("LifeByAdsEx.EStart");

		Assert.True(UI.endTxt4.transform.parent.gameObject.activeSelf);
		Assert.Equal(Vars.diamond + "", UI.endTxt4.text);
		Assert.Equal((int)Vars.diamond, (int)Vars.RecordDiamondForInfinity);
		Assert.Equal(0, (int)Vars.HighScore);
		Assert.Equal(new long[] { Vars.diamond }, PlayGamesPlatform.Instance.Scores["leaderboard_infinity"]);
		Assert.Single(PlayGamesPlatform.Instance.Scores);

		int record = Vars.diamond;
		Restart();
		StartGame();
		Assert.Equal(record, (int)Vars.RecordDiamondForInfinity);
	}

	[Fact]
	public void TheShareHintIsHiddenOnceTheShareBonusIsTaken()
	{
		// The preference is set before the game starts, as if the share bonus had been taken in an
		// earlier session.
		ObscuredPrefs.SetInt("AdditionalShare", 1);
		Play();
		DieAndDecline();

		Assert.True(Scenes.EndScreen.activeSelf);
		Assert.False(UI.effects.activeSelf);
	}

	[Fact]
	public void EveryFifthDeathShowsAnInterstitial()
	{
		Play();
		// Where runs the lambda for deaths 1 to 10 in order while ToList enumerates. Each pass
		// dies, declines, restarts the level and waits 1.4 s for the reload.
		var shownAt = Enumerable.Range(1, 10).Where(death =>
		{
			string log = Output(DieAndDecline);
			Host.Click("GameUI.RestartLevel");
			Host.Wait(1.4f);
			return log.Contains("[ads] interstitial shown");
		}).ToList();

		// Interstitials come on the fifth and tenth deaths, and DeathCount is back to 0 after the
		// tenth.
		Assert.Equal(new[] { 5, 10 }, shownAt);
		Assert.Equal(0, (int)Vars.DeathCount);
	}

	[Fact]
	public void ASecondLifeCountsDownLiftsTheBallAndRevivesIt()
	{
		Play();
		Host.Contact("fall");
		Host.Contact("red");
		float died = Scenes.Ball.position.y;
		// Taking the second life plays a rewarded video, starts a countdown at "3" and lifts the
		// ball 0.9 above where it died. The camera and game panel come back, and the death is not
		// counted.
		string log = Output(() => Host.Click("GameUI.ShowAdsForLife"));
		Host.Wait(0.2f);

		Assert.Contains("[ads] rewarded video shown", log);
		Assert.Equal("3", UI.TimeToStartTxt.text);
		Assert.Equal(died + 0.9f, Scenes.Ball.position.y, 3);
		Assert.True(Player.cameraController.isPlaying);
		Assert.True(UI.panelGame.activeSelf);
		Assert.False(UI.SecondLifeObj.activeSelf);
		Assert.Equal(0, (int)Vars.DeathCount);
		Host.Wait(1f);
		// The countdown steps once per second. The ball is still dead while the countdown shows
		// "1".
		Assert.Equal("2", UI.TimeToStartTxt.text);
		Host.Wait(1f);
		Assert.Equal("1", UI.TimeToStartTxt.text);
		Assert.True(Player.PlayerDead);
		Host.Wait(1f);

		// After about 3.2 s the countdown is hidden and the ball is live again: not kinematic and
		// out of its death animation.
		Assert.False(UI.TimeToStartTxt.gameObject.activeSelf);
		Assert.False(Player.PlayerDead);
		Assert.False(Player.rb.isKinematic);
		Assert.False(Player.currentPlayer.animator.GetBool("Death"));
		Host.Wait(1f);
		// A second later the camera has settled at a tilt of 28.55 degrees.
		Assert.Equal(28.55f, Camera.main.transform.eulerAngles.x, 2);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void ASecondDeathInTheSameRunGoesStraightToTheEndScreen()
	{
		Play();
		Host.Contact("fall");
		Host.Contact("red");
		Host.Click("GameUI.ShowAdsForLife");
		// The wait of 3.5 s outlasts the countdown. The land and two falls that follow keep the
		// combo at 2, so the red part kills.
		Host.Wait(3.5f);
		Host.Contact("land");
		Host.Contact("fall");
		Host.Contact("fall");
		Assert.Equal("trigger Red", Host.Contact("red"));

		// Once the second life has been used, the ad prompt is skipped and the end screen shows
		// directly. DeathCount is 1 for the run, while allDieCount is 2.
		Assert.True(Scenes.EndScreen.activeSelf);
		Assert.False(UI.ADDeathAnimator.enabled);
		Assert.Equal(1, (int)Vars.DeathCount);
		Assert.Equal(2, (int)Vars.allDieCount);
	}

	[Fact]
	public void TouchingTheLastPieceFinishesTheLevelOnceAndLoadsTheNext()
	{
		Play();
		Assert.Equal("collision LastPiece", Host.Contact("end"));
		// A second contact with the last piece still collides, but the level is counted once:
		// HighestLevel is 1, not 2.
		Assert.Equal("collision LastPiece", Host.Contact("end"));

		Assert.Equal(1, (int)Vars.HighestLevel);
		Assert.Equal(100.0, PlayGamesPlatform.Instance.Achievements["achievement_level_1"]);
		Assert.True(UI.FadeAnimator.GetBool("Show"));
		// The fade is running, and 1.4 s later scene 1 is loaded again with level 1's labels and
		// progress range.
		Host.Wait(1.4f);

		Assert.Equal(1, Engine.LoadedScene);
		Assert.Equal("1", UI.levelNumberLbl.text);
		Assert.Equal("2", UI.levelNumber.text);
		Assert.Equal(Scenes.MakeLevel(1).bitsCount, UI.progressSlider.maxValue);
		Assert.Empty(Engine.Errors);

		// The new highest level survives a restart.
		Restart();
		StartGame();
		Assert.Equal(1, (int)Vars.HighestLevel);
	}

	[Fact]
	public void RestartShopAndPauseButtons()
	{
		Play();
		Host.Contact("fall");
		Host.Click("GameUI.RestartLevel");
		// A restart clears the score at once, before the reload.
		Assert.Equal(0, (int)Vars.diamond);
		Host.Wait(1.4f);
		Assert.Equal(1, Engine.LoadedScene);
		Assert.Equal("0", UI.diamondLbl.text);
		Assert.Equal("Best: 0", UI.endTxt3.text);

		// Pausing sets Time.timeScale to 0 and unpausing sets it back to 1.
		Host.Click("GameUI.GamePause");
		Host.Click("PauseGame.PauseOn");
		Assert.True(UI.PauseAnimator.GetBool("Show"));
		Assert.Equal(0f, Time.timeScale);
		Host.Click("GameUI.GamePause");
		Host.Click("PauseGame.PauseOff");
		Assert.False(UI.PauseAnimator.GetBool("Show"));
		Assert.Equal(1f, Time.timeScale);

		// The shop button loads scene 0 after 1.4 s.
		Host.Click("GameUI.LoadShop");
		Host.Wait(1.4f);
		Assert.Equal(0, Engine.LoadedScene);
		Assert.True(Scenes.Shop.activeInHierarchy);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void RestartingFromThePauseMenuStillLoadsTheLevel()
	{
		Play();
		// The GameUI of the paused level is kept, so it can be compared with the one after the
		// reload.
		var paused = UI;
		Host.Click("GameUI.GamePause");
		Host.Click("PauseGame.PauseOn");
		Host.Click("GameUI.RestartLevel");
		Host.Wait(1.4f);

		// A restart from the pause menu restores time and builds a new GameUI that is not paused.
		Assert.Equal(1f, Time.timeScale);
		Assert.NotSame(paused, UI);
		Assert.False(UI.Paused);
	}

	[Fact]
	public void TheSecondLifeCountdownWaitsWhileTheGameIsStopped()
	{
		Play();
		Host.Contact("fall");
		Host.Contact("red");
		Host.Click("GameUI.ShowAdsForLife");
		Host.Wait(0.5f);
		Host.Click("PauseGame.PauseOn");
		// Five seconds of pause leave the countdown at "3", so it runs on scaled time. After
		// unpausing, 0.5 + 2.7 = 3.2 s of running time is enough to revive.
		Host.Wait(5f);
		Assert.Equal("3", UI.TimeToStartTxt.text);
		Assert.True(Player.PlayerDead);

		Host.Click("PauseGame.PauseOff");
		Host.Wait(2.7f);
		Assert.False(Player.PlayerDead);
	}

	[Fact]
	public void SharingWritesAScreenshotSharesItAndPaysFiveCoinsOnce()
	{
		Play();
		DieAndDecline();
		string log = Output(() =>
		{
			Host.Click("GameUI.ShareScreenshot");
			Host.Frames(1);
		});

		// Exactly one PNG is written to the cache folder, and it starts with the PNG signature
		// bytes.
		var shot = Directory.GetFiles(Application.temporaryCachePath, "*.png").Single();
		Assert.Equal(new byte[] { 0x89, 0x50, 0x4E, 0x47 }, File.ReadAllBytes(shot).Take(4));
		// The share log carries the English share text and the screenshot's path.
		Assert.Contains("text: " + UI.screenshot.englishText + " | file: " + shot, log);
		// The reward is not paid at once: the coins stay 10 until 1.5 s later, when they reach 15
		// and the share hint hides.
		Assert.Equal(10, (int)Vars.Coins);
		Host.Wait(1.5f);
		Assert.Equal(15, (int)Vars.Coins);
		Assert.Equal("15", UI.displayCoin.text);
		Assert.False(UI.effects.activeSelf);

		// A second share pays nothing more.
		Host.Click("GameUI.ShareScreenshot");
		Host.Wait(1.6f);
		Assert.Equal(15, (int)Vars.Coins);
		Assert.Empty(Engine.Errors);
	}

	[Fact]
	public void TheShareBonusIsKeptAndNotPaidAgainAfterARestart()
	{
		Play();
		DieAndDecline();
		Host.Click("GameUI.ShareScreenshot");
		Host.Wait(1.6f);

		// After a restart the 15 coins remain, the hint stays hidden and another share adds
		// nothing, so the bonus flag was saved.
		Restart();
		Play();
		Assert.Equal(15, (int)Vars.Coins);
		DieAndDecline();
		Assert.False(UI.effects.activeSelf);
		Host.Click("GameUI.ShareScreenshot");
		Host.Wait(1.6f);
		Assert.Equal(15, (int)Vars.Coins);
	}

	[Fact]
	public void ShareTextFollowsTheCurrentLanguage()
	{
		Play();
		DieAndDecline();
		// Switching the language before sharing makes the share use defaultText rather than
		// englishText.
		I2.Loc.LocalizationManager.CurrentLanguage = "Russian";
		string log = Output(() =>
		{
			Host.Click("GameUI.ShareScreenshot");
			Host.Frames(1);
		});
		Assert.Contains("text: " + UI.screenshot.defaultText + " |", log);
	}
}
