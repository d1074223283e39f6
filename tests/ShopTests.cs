/*
 * Drives the shop scene through the test host with taps, drags, clicks and waits, then checks what
 * ShopManager shows, what VariableManager holds and what is logged. StartWithSaved stages saved
 * progress by writing prefs and restarting, so the values are read back during boot. The carousel
 * helpers read the strip position and the cell scales. The asserted positions put cells 120 units
 * apart: Ball rests at 0, Cube at -120 and Star at -240. Several tests restart partway through to
 * show that a change was stored, not only held in memory.
 */
using System;
using System.IO;
using CodeStage.AntiCheat.ObscuredTypes;
using GooglePlayGames;
using I2.Loc;
using UnityEngine;
using UnityEngine.UI;
using Xunit;

public class ShopTests : GameTest
{
	/// <summary>
	/// These are expression-bodied, so each access looks the scene up again and still works after
	/// Restart.
	/// </summary>
	static ShopManager Shop => Scenes.Shop.GetComponent<ShopManager>();
	static VariableManager Vars => GlobalManager.instance.varManager;
	static ScrollControl Carousel => UnityEngine.Object.FindObjectOfType<ScrollControl>();
	/// <summary>
	/// This is the horizontal offset of the carousel content. Once settled, cell i sits at -120 ×
	/// i, so Cube (index 1) is at -120.
	/// </summary>
	static float StripX => Carousel.scrollV2.content.localPosition.x;
	static CharacterCell Cell(string name) => Shop.charactersInMenu.Find(c => c.name == name);
	static float Scale(string name) => Cell(name).charTransform.localScale.x;

	/// <summary>A run that saved this progress, then the program started again.</summary>
	static void StartWithSaved(int levels, int coins = 10, int lastPlayed = 0, byte share = 0, byte rate = 0, string owned = null, string language = null)
	{
		// The first boot creates the managers. SaveData, SaveAdditionalRevards and the explicit
		// PlayerPrefs.Save store the values, and the second boot after Restart loads them.
		StartGame();
		Vars.HighestLevel = levels;
		Vars.Coins = coins;
		Vars.LastPlayed = lastPlayed;
		Vars.SaveData();
		Vars.SaveAdditionalRevards(share, rate);
		// Owned characters are stored under PlayerData as comma-separated index:bool pairs.
		if (owned != null) ObscuredPrefs.SetString("PlayerData", owned);
		if (language != null) PlayerPrefs.SetString("Language", language);
		PlayerPrefs.Save();
		Restart();
		StartGame();
	}

	/// <summary>
	/// The tap comes first because Buy acts on the character the tap has just shown.
	/// </summary>
	static void TapAndBuy(string name)
	{
		Shop.ShowCharacterName(Cell(name));
		Host.Click("ShopManager.Buy");
	}

	[Fact]
	public void BootLoadsTheSaveOwnsSavedCharactersAndScrollsToTheSelectedOne()
	{
		// Entry 9 matches no cell and 3:false leaves the fourth cell unowned, so only cells 0 and
		// 2 come back purchased. LastPlayed 2 puts the strip at -240, on Star.
		StartWithSaved(12, coins: 100, lastPlayed: 2, owned: "0:true,1:false,2:true,9:true,3:false", language: "Russian");
		Host.Wait(2f);

		Assert.Empty(Engine.Errors);
		Assert.Equal(100, (int)Vars.Coins);
		Assert.Equal("Russian", LocalizationManager.CurrentLanguage);
		Assert.Equal(new[] { true, false, true, false }, Shop.charactersInMenu.ConvertAll(c => c.purchased));
		Assert.True(Shop.anim.enabled);
		Assert.InRange(StripX, -241f, -239f);
		Assert.Equal("Star", Shop.charNameText.text);
		Assert.Equal("STAR", Shop.charShopLoc.GetComponent<Text>().text);
		Assert.Equal(2, (int)Vars.LastPlayed);
		// A character is already saved as last played here, so the first-reward button stays
		// hidden, unlike on a fresh start.
		Assert.False(Shop.rewardButFirst.activeSelf);
	}

	[Fact]
	public void BootSignsInToPlayGamesAndLogsTheLanguage()
	{
		string output = Output(StartGame);

		Assert.Same(PlayGamesPlatform.Instance, Social.Active);
		Assert.Contains("[analytics] login DeviceID=", output);
		Assert.Contains("[analytics] SYSTEM_LANGUAGE LANGUAGE=English", output);
	}

	/// <summary>
	/// The rows trace three rules. A hint appears only when at least one level is finished and its
	/// reward byte is still 0. The shot unlocks at ten levels: 5 stays locked and 12 unlocks. Its
	/// counter is capped, so 63 reads 50/50.
	/// </summary>
	[Theory]
	[InlineData(0, 0, 0, false, false, false, "0/50")]
	[InlineData(5, 1, 1, false, false, false, "5/50")]
	[InlineData(12, 0, 1, true, false, true, "12/50")]
	[InlineData(63, 1, 0, false, true, true, "50/50")]
	public void BootShowsRewardHintsAfterAFinishedLevelAndUnlocksTheShotAtTen(int levels, byte share, byte rate,
		bool shareHint, bool rateHint, bool shotUnlocked, string shotText)
	{
		StartWithSaved(levels, share: share, rate: rate);
		Host.Wait(1f);

		Assert.Equal(shareHint, Shop.rewPointsAnim.activeSelf);
		Assert.Equal(rateHint, Shop.noAdsObj.activeSelf);
		Assert.Equal(shotUnlocked, Shop.rewardShootBut.enabled);
		Assert.Equal(!shotUnlocked, Shop.shareObj.activeSelf);
		Assert.Equal(shotUnlocked, Color.white.Equals(Shop.rewardShootButImage.color));
		Assert.Equal(shotText, Shop.rewardShootText.text);
	}

	[Fact]
	public void CharactersAreScaledByDistanceAndAShortDragGlidesBack()
	{
		StartGame();
		Host.Wait(1f);
		// At rest the centred cell is drawn at scale 2. A 30-unit drag shrinks it to 1.5, while
		// the cells beside it stay at 1.1.
		Assert.Equal(2f, Scale("Ball"), 3);

		Host.Drag(-30f);
		Assert.Equal(1.5f, Scale("Ball"), 3);
		Assert.Equal(1.1f, Scale("Cube"), 3);
		Assert.Equal(1.1f, Scale("Robot"), 3);

		// An offset of -30 is nearer Ball's 0 than Cube's -120, so the strip glides back and Ball
		// stays selected.
		Host.Wait(2f);
		Assert.InRange(StripX, -1f, 1f);
		Assert.InRange(Scale("Ball"), 1.98f, 2f);
		Assert.Equal("Ball", Shop.charNameText.text);
		Assert.False(Shop.uncharPanel.activeSelf);
	}

	[Fact]
	public void ADragGlidesToTheNearestCharacterSelectsItAndShowsItsName()
	{
		StartGame();
		Host.Wait(1f);

		// An offset of -100 is 20 from Cube's -120 and 100 from Ball's 0, so the glide settles on
		// Cube. Cube is not owned, so the cost panel shows cost/coins as 30/10.
		Host.Drag(-100f);
		Host.Wait(2f);

		Assert.InRange(StripX, -121f, -119f);
		Assert.True(Cell("Cube").animator.GetBool("Select"));
		Assert.Equal("Cube", Shop.charNameText.text);
		Assert.True(Shop.uncharPanel.activeSelf);
		Assert.Equal("30/10", Shop.costText.text);
	}

	[Fact]
	public void TheGlideEndsOnceTheStripIsWithinDistanceForStartMoving()
	{
		StartGame();
		Host.Wait(1f);
		Host.Drag(-100f);
		Host.Wait(2f);

		var content = Carousel.scrollV2.content;
		// This puts the strip 10 units off Cube. It stays there, so a 10-unit offset is within the
		// distance that would start a new glide.
		content.localPosition = new Vector3(-110f, 0f, 0f);
		Host.Wait(1f);

		Assert.Equal(-110f, StripX);
	}

	[Fact]
	public void ScrollToSelectedCharGoesBackToTheSelectedCharacter()
	{
		StartGame();
		Host.Wait(1f);
		// Scrolling onto the unowned Star shows its name but leaves LastPlayed at 0.
		// ScrollToSelectedChar then returns to that cell.
		Host.Drag(-240f);
		Host.Wait(2f);
		Assert.Equal("Star", Shop.charNameText.text);

		Host.Click("ScrollControl.ScrollToSelectedChar");
		Host.Wait(2f);

		Assert.InRange(StripX, -1f, 1f);
		Assert.Equal("Ball", Shop.charNameText.text);
		Assert.Equal(0, (int)Vars.LastPlayed);
	}

	[Fact]
	public void TappingAnOwnedCharacterMakesItCurrentAndSavesIt()
	{
		StartWithSaved(3, owned: "0:true,1:true,2:false,3:false");
		Host.Wait(1f);

		// Tapping an owned cell saves LastPlayed at once. The restart below proves this without
		// any SaveData call.
		Shop.ShowCharacterName(Cell("Cube"));
		Assert.Equal(1, (int)Vars.LastPlayed);
		Assert.False(Shop.uncharPanel.activeSelf);

		Restart();
		StartGame();
		Assert.Equal(1, (int)Vars.LastPlayed);
	}

	[Fact]
	public void TappingACharacterNotOwnedOpensTheCostPanel()
	{
		StartGame();
		Host.Wait(1f);

		// A tap alone, with no scrolling, opens the cost panel at 60/10 for Star.
		Shop.ShowCharacterName(Cell("Star"));

		Assert.True(Shop.uncharPanel.activeSelf);
		Assert.Equal("60/10", Shop.costText.text);
		Assert.Equal("Star", Shop.charNameText.text);
		Assert.Equal(0, (int)Vars.LastPlayed);
	}

	[Fact]
	public void BuyingWithEnoughCoinsOwnsTheCharacterAndKeepsItAcrossARestart()
	{
		StartGame();
		Host.Wait(1f);
		Vars.Coins = 100;

		// The purchase takes 30 from 100, leaving 70. It also makes Cube current and writes the
		// full ownership list.
		TapAndBuy("Cube");

		Assert.Equal(70, (int)Vars.Coins);
		Assert.True(Cell("Cube").purchased);
		Assert.Equal(1, (int)Vars.LastPlayed);
		Assert.False(Shop.uncharPanel.activeSelf);
		Assert.False(Shop.rewardBut.gameObject.activeSelf);
		Assert.Equal("0:true,1:true,2:false,3:false", ObscuredPrefs.GetString("PlayerData"));
		var achievements = PlayGamesPlatform.Instance.Achievements;
		// With Ball and Cube owned, the first two character achievements are reported complete and
		// the third is not reported at all.
		Assert.Equal(100.0, achievements["achievement_character_1"]);
		Assert.Equal(100.0, achievements["achievement_character_2"]);
		Assert.False(achievements.ContainsKey("achievement_character_3"));

		Restart();
		StartGame();
		Host.Wait(1f);
		Assert.True(Cell("Cube").purchased);
		Assert.False(Cell("Star").purchased);
		Assert.Equal(70, (int)Vars.Coins);
		Assert.Equal("Cube", Shop.charNameText.text);
	}

	[Fact]
	public void AFirstPurchaseBeforeAnyCharacterIsChosenShowsTheRewardButton()
	{
		StartGame();
		// Two frames are enough for the first-reward button to appear on a fresh start.
		Host.Frames(2);
		Assert.True(Shop.rewardButFirst.activeSelf);
		Vars.Coins = 100;

		TapAndBuy("Cube");

		// After this purchase the reward button shows and keeps its first-reward state.
		Assert.True(Shop.rewardBut.gameObject.activeSelf);
		Assert.True(Shop.rewardButFirst.activeSelf);
		Assert.False(Shop.rewardButSecond.activeSelf);
		Assert.Equal(1, (int)Vars.LastPlayed);
	}

	[Fact]
	public void BuyingWithTooFewCoinsSpendsNothingAndPlaysTheNotEnoughPanel()
	{
		StartGame();
		Host.Wait(1f);

		// Robot costs more than the starting 10 coins, so nothing is spent or saved. The
		// not-enough panel becomes visible and interactable within 0.5 s, while fadeCanvasGr stops
		// taking input.
		TapAndBuy("Robot");
		Host.Wait(0.5f);

		Assert.Equal(10, (int)Vars.Coins);
		Assert.False(Cell("Robot").purchased);
		Assert.False(ObscuredPrefs.HasKey("PlayerData"));
		Assert.Equal(1f, Shop.panelCanvG.alpha);
		Assert.True(Shop.panelCanvG.interactable);
		Assert.False(Shop.fadeCanvasGr.interactable);
	}

	[Fact]
	public void ShowRewardedPaysSevenCoinsAfterTheVideoAndClosesTheNotEnoughPanel()
	{
		StartGame();
		Host.Wait(1f);
		TapAndBuy("Cube");
		Host.Wait(0.5f);

		// The ad is logged at click time, but the 7 coins arrive only after the wait. Coins go
		// from 10 to 17, the cost text updates to 30/17, and the panel fades out.
		string output = Output(() => Host.Click("ShopManager.ShowRewarded"));
		Assert.Contains("[ads] rewarded video shown", output);
		Assert.Equal(10, (int)Vars.Coins);
		Host.Wait(1f);

		Assert.Equal(17, (int)Vars.Coins);
		Assert.Equal("30/17", Shop.costText.text);
		Assert.Equal(0f, Shop.panelCanvG.alpha);
		Assert.False(Shop.panelCanvG.interactable);
		Assert.True(Shop.fadeCanvasGr.interactable);
		Assert.Equal(1f, Shop.fadeCanvasGr.alpha);

		Restart();
		StartGame();
		Assert.Equal(17, (int)Vars.Coins);
	}

	[Theory]
	[InlineData("ShopManager.ShareGame", true, "[share] subject: Subject goes here | text: Can you fall to the bottom of the tower? | file: ")]
	[InlineData("ShopManager.RateUs", false, "[engine] OpenURL market://details?id=com.ixberel.esjump")]
	public void ShareAndRatePayFiveOnlyOnceEvenAfterARestart(string button, bool share, string done)
	{
		// One finished level makes both the share and rate hints visible, with 10 coins to start
		// from.
		StartWithSaved(1);
		Host.Wait(1f);
		Func<bool> hintShown = () => (share ? Shop.rewPointsAnim : Shop.noAdsObj).activeSelf;
		Assert.True(hintShown());

		// The first use pays 5 (10 becomes 15) and clears the hint. After the restart the action
		// still runs but pays nothing, because the claimed state was saved.
		string output = Output(() => { Host.Click(button); Host.Wait(2f); });
		Assert.Contains(done, output);
		Assert.Equal(15, (int)Vars.Coins);
		Assert.False(hintShown());

		Restart();
		StartGame();
		Host.Wait(1f);
		Assert.False(hintShown());
		Assert.Equal(15, (int)Vars.Coins);
		output = Output(() => { Host.Click(button); Host.Wait(2f); });

		Assert.Contains(done, output);
		Assert.Equal(15, (int)Vars.Coins);
	}

	[Fact]
	public void ShareGameWritesTheScreenshotItShares()
	{
		StartGame();
		Host.Wait(1f);

		Host.Click("ShopManager.ShareGame");
		Host.Wait(2f);

		// The shared image is written to the temporary cache, and exactly one file must match the
		// pattern.
		Assert.Single(Directory.GetFiles(Application.temporaryCachePath, "sharedimg*.png"));
	}

	[Theory]
	[InlineData("ShopManager.ShowLeaderboard", null, "[play games] leaderboards: 0")]
	[InlineData("ShopManager.SocialLinks", "https://example.org/group", "[engine] OpenURL https://example.org/group")]
	[InlineData("ShopManager.Exit", null, "[engine] Quit")]
	public void MenuButtonsReachWhatTheyOpen(string button, string argument, string expected)
	{
		StartGame();
		Host.Wait(1f);
		Vars.Coins = 100;
		TapAndBuy("Cube");

		// SocialLinks opens the URL passed to it exactly as given. The other buttons take no
		// argument.
		Assert.Contains(expected, Output(() => Host.Click(button, argument)));
	}

	[Fact]
	public void UNameAfterLocPutsTheTappedCharactersNameBack()
	{
		StartGame();
		Host.Wait(1f);
		Shop.ShowCharacterName(Cell("Cube"));
		var text = Shop.charShopLoc.GetComponent<Text>();
		// The label is cleared so that the upper-case name can only come from uNameAfterLoc.
		text.text = "";

		Host.Click("ShopManager.uNameAfterLoc");

		Assert.Equal("CUBE", text.text);
	}

	[Theory]
	[InlineData("Simple", 50, true)]
	[InlineData("Simple", 51, false)]
	[InlineData("Infinite", 51, true)]
	public void SelectGameTypeKeepsTheModeAndLoadsTheGameAfterTheTransition(string mode, int levels, bool loads)
	{
		StartGame();
		Host.Wait(1f);
		Vars.HighestLevel = levels;

		// Simple mode loads with up to 50 finished levels but not with 51, while Infinite loads
		// with 51. The chosen mode is stored in every case.
		Host.Click("ShopManager.SelectGameType", mode);
		// No scene has loaded 1.2 s after the click. By 1.4 s the transition is over, and scene 1
		// is loaded when the mode allows it.
		Host.Wait(1.2f);
		Assert.Equal(0, Engine.LoadedScene);
		Host.Wait(0.2f);

		Assert.Equal(loads ? 1 : 0, Engine.LoadedScene);
		Assert.Equal(mode, Vars.GameType.ToString());
	}
}
