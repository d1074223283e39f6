/*
 * Keeps game counters and settings in ObscuredPrefs as comma-separated strings: Awake restores
 * them, and SaveData and SaveAdditionalRevards write them back. Twelve counters share one key and
 * are read by position, the two reward bytes use a second key, and the language comes from plain
 * PlayerPrefs. Other fields, such as diamond or DeathCount, are not persisted by this class.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using I2.Loc;
using System;
using UnityEngine;

public class VariableManager : MonoBehaviour
{
	private void Awake()
	{
		if (ObscuredPrefs.HasKey("VariablesData"))
		{
			// Fields are read by position, so the order must match SaveData; fewer than twelve
			// parts or a non-number throws here.
			string[] values = ObscuredPrefs.GetString("VariablesData").Split(',');
			this.HighScore = int.Parse(values[0]);
			this.Coins = int.Parse(values[1]);
			this.AllCoins = int.Parse(values[2]);
			this.HighestLevel = int.Parse(values[3]);
			this.LastPlayed = int.Parse(values[4]);
			this.OfferwallRewardsAmount = int.Parse(values[5]);
			this.OfferwallRewardsDay = int.Parse(values[6]);
			this.VUNumberOfViews = int.Parse(values[7]);
			this.RecordDiamondForInfinity = int.Parse(values[8]);
			this.allDieCount = int.Parse(values[9]);
			this.allComboCount = int.Parse(values[10]);
			this.allTightCount = int.Parse(values[11]);
		}
		else
		{
			// With no save yet, only Coins gets a starting value; the other counters keep their
			// field defaults.
			this.Coins = this.DefaultCoins;
		}
		if (ObscuredPrefs.HasKey("RewardSettings"))
		{
			string[] rewards = ObscuredPrefs.GetString("RewardSettings").Split(',');
			// Expects two byte values; a value over 255 or a missing part throws.
			this.AdvertisementAdditionalReward = byte.Parse(rewards[0]);
			this.InterstitialAdditionalReward = byte.Parse(rewards[1]);
		}
		if (PlayerPrefs.HasKey("Language"))
		{
			LocalizationManager.CurrentLanguage = PlayerPrefs.GetString("Language");
		}
	}

	public void SaveAdditionalRevards(byte advReward, byte ixReward)
	{
		this.AdvertisementAdditionalReward = advReward;
		this.InterstitialAdditionalReward = ixReward;
		// Stored as "adv,ix", for example 3,5, in the same order Awake parses it back.
		ObscuredPrefs.SetString("RewardSettings", string.Format("{0},{1}", this.AdvertisementAdditionalReward, this.InterstitialAdditionalReward));
		ObscuredPrefs.Save();
	}

	public void SaveData()
	{
		// Parts after the third carry a leading space, which int.Parse accepts when Awake reads
		// them back.
		string text = string.Format("{0},{1},{2},{3}, {4}, {5}, {6}, {7}, {8}, {9}, {10}, {11}", new object[]
		{
			this.HighScore,
			this.Coins,
			this.AllCoins,
			this.HighestLevel,
			this.LastPlayed,
			this.OfferwallRewardsAmount,
			this.OfferwallRewardsDay,
			this.VUNumberOfViews,
			this.RecordDiamondForInfinity,
			this.allDieCount,
			this.allComboCount,
			this.allTightCount
		});
		// Overwrites the whole record, so call this after changing any of the twelve counters or
		// the change is lost on restart.
		ObscuredPrefs.SetString("VariablesData", text);
		ObscuredPrefs.Save();
	}

	public VariableManager._GameType GameType;

	public byte AdvertisementAdditionalReward;

	public byte InterstitialAdditionalReward;

	[HideInInspector]
	public int HighscorePrize;

	/// <summary>
	/// Starting coin balance, used only when no saved data exists.
	/// </summary>
	public ObscuredInt DefaultCoins;

	public ObscuredInt HighScore = 0;

	public ObscuredInt HighScoreDay = 0;

	public ObscuredInt Coins = 0;

	public ObscuredInt AllCoins = 0;

	public ObscuredInt HighestLevel = 0;

	/// <summary>
	/// The selected character's id; -1 before any character is chosen.
	/// </summary>
	public ObscuredInt LastPlayed = -1;

	public bool ShareGame = true;

	public ObscuredInt selectedCollectable = 0;

	public ObscuredInt selectedPowerUp = 0;

	[HideInInspector]
	public ObscuredInt OfferwallRewardsAmount = 0;

	public ObscuredInt OfferwallRewardsDay = 0;

	public ObscuredInt VUNumberOfViews = 0;

	public ObscuredInt diamond = 0;

	public ObscuredInt countdiamond = 0;

	public ObscuredInt DeathCount = 0;

	public ObscuredInt RecordDiamondForInfinity = 0;

	public bool hasBegunInGame;

	public ObscuredInt CircleAnimation = 0;

	public ObscuredInt allLevelDistSum = 0;

	public ObscuredInt allDieCount = 0;

	public ObscuredInt allComboCount = 0;

	public ObscuredInt allTightCount = 0;

	/// <summary>
	/// Mode selector held in GameType; this class does not save it.
	/// </summary>
	public enum _GameType
	{
		Simple,
		OneTry,
		Infinite
	}
}
