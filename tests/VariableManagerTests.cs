/*
 * Checks VariableManager persistence. Values saved by one instance are read back by a fresh
 * instance's Awake after Restart, and a first run takes its coins from DefaultCoins.
 */
using UnityEngine;
using Xunit;

public class VariableManagerTests : GameTest
{
	[Fact]
	public void SavedVariablesComeBackInAFreshAwake()
	{
		// The component is added to an active object, so its Awake runs during AddComponent,
		// before the values below are set.
		var saved = new GameObject("Global").AddComponent<VariableManager>();
		saved.Coins = 42;
		saved.HighScore = 315;
		saved.HighestLevel = 7;
		saved.LastPlayed = 2;
		saved.RecordDiamondForInfinity = 540;
		saved.allDieCount = 11;
		saved.allComboCount = 51;
		saved.allTightCount = 9;
		saved.SaveAdditionalRevards(1, 0);
		saved.SaveData();

		Restart();
		// Nothing is set on this instance, so every asserted value must come from what it loaded
		// on creation.
		var loaded = new GameObject("Global").AddComponent<VariableManager>();

		Assert.Equal(42, (int)loaded.Coins);
		Assert.Equal(315, (int)loaded.HighScore);
		Assert.Equal(7, (int)loaded.HighestLevel);
		Assert.Equal(2, (int)loaded.LastPlayed);
		Assert.Equal(1, loaded.AdvertisementAdditionalReward);
		Assert.Equal(0, loaded.InterstitialAdditionalReward);
		Assert.Equal(540, (int)loaded.RecordDiamondForInfinity);
		Assert.Equal(11, (int)loaded.allDieCount);
		Assert.Equal(51, (int)loaded.allComboCount);
		Assert.Equal(9, (int)loaded.allTightCount);
	}

	[Fact]
	public void AFirstRunStartsWithTheDefaultCoins()
	{
		var prefab = new GameObject("Global");
		// The object starts inactive, which defers Awake until SetActive and lets DefaultCoins be
		// set before Awake runs.
		prefab.SetActive(false);
		var manager = prefab.AddComponent<VariableManager>();
		manager.DefaultCoins = 10;
		prefab.SetActive(true);

		Assert.Equal(10, (int)manager.Coins);
		Assert.Equal(-1, (int)manager.LastPlayed);
	}
}
