/*
 * Drives the in-game HUD and end-of-run flow of a Unity scene: diamond, coin and progress labels,
 * pause, scene reloads, the end screen with record handling, and a one-time rewarded-ad second
 * life. All scores, coins and counters live on GlobalManager.instance.varManager, which these
 * methods read and write directly. On a death, ShowEndGameUI counts it and either enables the ad
 * offer or, once an ad has already been taken, goes straight to ShowEndGame. Taking the offer runs
 * ShowAdsForLife, and when the video finishes SecondLifeEffect resumes play after a countdown and
 * takes the death back off the count.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using CodeStage.AntiCheat.ObscuredTypes;

public class GameUI : MonoBehaviour
{
    /// <summary>
    /// Assigned in Start rather than Awake, so code reading it before this component's Start runs
    /// finds the value left by any earlier GameUI.
    /// </summary>
    public static GameUI instance;

    public Slider progressSlider;
    public Text levelNumberLbl;
    public Text levelNumber;
    public GameObject panelGame;
    public Transform mainCanvas;
    public CanvasGroup endGameCanvas;
    public TweenScale tween;
    public Text diamondLbl;
    public ObjectPool pool;
    public GameObject ADObject;
    public Transform poolParent;
    public UITweener colorTween;
    public Animator AdAnimator;
    public Animator FadeAnimator;
    public Animator PauseAnimator;
    public Text endTxt3;
    public Text endTxt4;
    public Text endTxt5;
    public Text endTxt6;
    public Animator ADDeathAnimator;
    /// <summary>
    /// Set only by ShowAdsForLife here; once true, the next death skips the ad offer and shows the
    /// end screen directly.
    /// </summary>
    public bool HasAD;
    public GameObject effects;
    public Text TimeToStartTxt;
    public TweenScale tweenStart;
    public GameObject SecondLifeObj;
    public Text coinLbl;
    public Text rotateHint;

    /// <summary>
    /// Only drives the pause panel animation; nothing in this class changes Time.timeScale when
    /// pausing.
    /// </summary>
    public bool Paused;

    public ShareScreenshot screenshot;
    public Text displayCoin;

    void Start()
    {
        // Five pooled copies of ADObject serve as the floating "+N" labels spawned by AddProgress.
        pool = new ObjectPool(ADObject, 5, poolParent);
        instance = this;
        // HighestLevel is used as a zero-based index into levels, while the visible level number
        // adds one: HighestLevel 0 reads levels[0] and shows "1".
        progressSlider.maxValue = LevelGeneration.instance.levels[GlobalManager.instance.varManager.HighestLevel].bitsCount;
        levelNumberLbl.text = GlobalManager.instance.varManager.HighestLevel + "";
        levelNumber.text = "" + (GlobalManager.instance.varManager.HighestLevel + 1);
        coinLbl.text = GlobalManager.instance.varManager.Coins + "";
        diamondLbl.text = GlobalManager.instance.varManager.diamond + "";
        Firebase.Analytics.FirebaseAnalytics.LogEvent("LEVEL", "GAME_TYPE", "" + GlobalManager.instance.varManager.GameType);
        // Infinite runs have no level length, so the slider is hidden. The record is appended to
        // endTxt3 only when diamond is 0, which RestartLevel and LoadShop ensure before reloading.
        if (GlobalManager.instance.varManager.GameType == VariableManager._GameType.Infinite)
        {
            progressSlider.gameObject.SetActive(false);
            if (GlobalManager.instance.varManager.diamond == 0)
            {
                endTxt3.text += GlobalManager.instance.varManager.RecordDiamondForInfinity + "";
            }
            else
            {
                endTxt3.enabled = false;
            }
        }
        else
        {
            if (GlobalManager.instance.varManager.diamond == 0)
            {
                endTxt3.text += GlobalManager.instance.varManager.HighScore + "";
            }
            else
            {
                endTxt3.enabled = false;
            }
        }
    }

    /// <summary>
    /// The slider advances by exactly one per call whatever the amount, while diamond grows by the
    /// amount. For example, VeryTightly's call with 5 and false adds 5 diamonds and leaves the
    /// slider unchanged.
    /// </summary>
    public void AddProgress(int amount, bool slider = true)
    {
        if (slider)
        {
            progressSlider.value++;
        }
        GlobalManager.instance.varManager.diamond += amount;
        // Resetting before playing restarts the pulse on every call, even if the previous pulse is
        // still running.
        tween.ResetToBeginning();
        tween.PlayForward();
        diamondLbl.text = "" + GlobalManager.instance.varManager.diamond;


        // Reused pool labels are reset so each one replays its popup from the start.
        UITweener label = pool.NextObject();
        label.GetComponent<Text>().text = "+" + amount;
        label.ResetToBeginning();
        label.PlayForward();
    }

    /// <summary>
    /// A colour flash plus a 5-diamond bonus that does not count toward level progress.
    /// </summary>
    public void VeryTightly()
    {
        colorTween.gameObject.SetActive(true);
        colorTween.PlayForward();
        AddProgress(5, false);
    }

    public void RestartLevel()
    {

        // Scene index 1 is reloaded after the fade. diamond is cleared immediately so the next
        // scene's Start sees 0.
        StartCoroutine(ShowStartEffect(1));

        GlobalManager.instance.varManager.diamond = 0;
    }
    public void LoadShop()
    {
        StartCoroutine(ShowStartEffect(0));
        GlobalManager.instance.varManager.diamond = 0;
    }
    public void GamePause()
    {
        Paused = !Paused;
        if (Paused)
        {
            PauseAnimator.SetBool("Show", true);
        }
        else
        {
            PauseAnimator.SetBool("Show", false);
        }
    }

    /// <summary>
    /// WaitForSeconds uses scaled time, so timeScale is forced to 1 first; at 0 the wait would
    /// never finish. The 1.3 s gives the fade animation time to cover the screen before the scene
    /// index is loaded.
    /// </summary>
    public IEnumerator ShowStartEffect(int sceneID)
    {
        GlobalManager.instance.varManager.countdiamond = 0;
        FadeAnimator.SetBool("Show", true);
        Time.timeScale = 1f;
        yield return new WaitForSeconds(1.3f);
        Application.LoadLevel(sceneID);
    }

    public void ShareScreenshot()
    {
        screenshot.Screenshot();
        StartCoroutine(FinishScreenEffect());
        Firebase.Analytics.FirebaseAnalytics.LogEvent("SOCIAL", "SOCIAL_TYPE", "SHARE_GAME_INGAME");
    }

    IEnumerator FinishScreenEffect()
    {
        yield return new WaitForSeconds(1.5f);
        // The share bonus of 5 coins is paid once per install; the flag and the coins are saved
        // so they survive restarts. The 1.5 s wait lets the screenshot capture finish first.
        if (!ObscuredPrefs.HasKey("AdditionalShare") || ObscuredPrefs.GetInt("AdditionalShare") != 1)
        {
            // Updates the end-screen coin label rather than the HUD one. Hiding effects matches
            // ShowEndGame, which shows them only while the share bonus is unclaimed.
            GlobalManager.instance.varManager.Coins += 5;
            displayCoin.text = GlobalManager.instance.varManager.Coins + "";
            effects.SetActive(false);
            ObscuredPrefs.SetInt("AdditionalShare", 1);
            ObscuredPrefs.Save();
            GlobalManager.instance.varManager.SaveData();
        }
    }

    /// <summary>
    /// StopAllCoroutines cancels anything this component is still running, such as a pending share
    /// bonus or scene fade, before the ad plays. The second life starts only when AdManager invokes
    /// the callback.
    /// </summary>
    public void ShowAdsForLife()
    {
        HasAD = true;
        Firebase.Analytics.FirebaseAnalytics.LogEvent("Ads", "SHOW_REWARDED_ADS", "SECOND_LIFE");
        StopAllCoroutines();
        AdManager.instance.showRewardedVideo(new EventDelegate(OnRewardedVideoFinished));
    }

    void OnRewardedVideoFinished()
    {
        StartCoroutine(SecondLifeEffect());
    }

    /// <summary>
    /// Changes coins in memory only; they are persisted when ShowEndGame or the share bonus calls
    /// SaveData.
    /// </summary>
    public void AddCoin()
    {
        GlobalManager.instance.varManager.Coins++;
        coinLbl.text = GlobalManager.instance.varManager.Coins + "";
    }

    public void SocialLinks(string url)
    {
        Application.OpenURL(url);
        Firebase.Analytics.FirebaseAnalytics.LogEvent("SOCIAL", "SOCIAL_LINKS", url);
    }

    #region 华丽分割线
    /// <summary>
    /// Hides gameplay UI and fades the end canvas in over one second with DOTween, enabling its
    /// input immediately.
    /// </summary>
    public void ShowEndGame()
    {
        panelGame.SetActive(false);
        mainCanvas.gameObject.SetActive(true);
        endGameCanvas.DOFade(1, 1);
        endGameCanvas.DOPlay();
        endGameCanvas.interactable = true;
        endGameCanvas.blocksRaycasts = true;
        if (!ObscuredPrefs.HasKey("AdditionalShare") || ObscuredPrefs.GetInt("AdditionalShare") != 1)
        {
            effects.SetActive(true);
        }
        if (GlobalManager.instance.varManager.GameType == VariableManager._GameType.Infinite)
        {
            // Strictly greater, so a tie counts as no new record: with a record of 20 and 20
            // diamonds, endTxt5 and endTxt6 both show 20. A new record is stored and posted to the
            // leaderboard.
            if (GlobalManager.instance.varManager.diamond > GlobalManager.instance.varManager.RecordDiamondForInfinity)
            {
                endTxt4.transform.parent.gameObject.SetActive(true);
                endTxt4.text = GlobalManager.instance.varManager.diamond + "";
                GlobalManager.instance.varManager.RecordDiamondForInfinity = GlobalManager.instance.varManager.diamond;
                PlayServices.PostInfinityScore(GlobalManager.instance.varManager.diamond);
            }
            else
            {
                endTxt5.transform.parent.gameObject.SetActive(true);
                endTxt5.text = GlobalManager.instance.varManager.diamond + "";
                endTxt6.text = GlobalManager.instance.varManager.RecordDiamondForInfinity + "";
            }
        }

        // Simple mode compares against HighScore instead; any other GameType shows neither result
        // panel.
        if (GlobalManager.instance.varManager.GameType == VariableManager._GameType.Simple)
        {
            if (GlobalManager.instance.varManager.diamond > GlobalManager.instance.varManager.HighScore)
            {
                endTxt4.transform.parent.gameObject.SetActive(true);
                endTxt4.text = GlobalManager.instance.varManager.diamond + "";
                GlobalManager.instance.varManager.HighScore = GlobalManager.instance.varManager.diamond;
                PlayServices.PostSimpleScore(GlobalManager.instance.varManager.diamond);
            }
            else
            {
                endTxt5.transform.parent.gameObject.SetActive(true);
                endTxt5.text = GlobalManager.instance.varManager.diamond + "";
                endTxt6.text = GlobalManager.instance.varManager.HighScore + "";
            }
        }
        // Saving after the record checks persists a new record together with the coins.
        GlobalManager.instance.varManager.SaveData();
        // Exact match on 5: the counter resets after the interstitial, and SecondLifeEffect
        // decrements it, so deaths rescued by an ad are not counted.
        if (GlobalManager.instance.varManager.DeathCount == 5)
        {
            AdManager.instance.showInterstitial();
            GlobalManager.instance.varManager.DeathCount = 0;
            Firebase.Analytics.FirebaseAnalytics.LogEvent("Ads", "SHOW_INTERSTITIAL", "AFTER_DEATH");
        }
        displayCoin.text = GlobalManager.instance.varManager.Coins + "";
    }
    /// <summary>
    /// Reverses the end screen and restores gameplay: it hides the overlays, re-enables the game
    /// panel and camera, and then runs a 3-2-1 countdown one second per step. The DeathCount
    /// decrement cancels the increment made by ShowEndGameUI for the rescued death.
    /// </summary>
    IEnumerator SecondLifeEffect()
    {
        yield return new WaitForSeconds(0.1f);
        GameUI.instance.AdAnimator.SetBool("Combo", false);
        GameUI.instance.AdAnimator.SetBool("Ccombo", false);
        mainCanvas.gameObject.SetActive(false);
        SecondLifeObj.SetActive(false);
        GlobalManager.instance.varManager.DeathCount--;
        ADDeathAnimator.enabled = false;
        ADDeathAnimator.gameObject.SetActive(false);
        TimeToStartTxt.gameObject.SetActive(true);
        panelGame.SetActive(true);
        CameraController.instance.isPlaying = true;

        // Lifts the player 0.9 units on y only before resurrecting.
        PlayerController.instance.transform.position = new Vector3(PlayerController.instance.transform.position.x, PlayerController.instance.transform.position.y + 0.9f, PlayerController.instance.transform.position.z);
        TimeToStartTxt.text = "3";
        tweenStart.PlayForward();
        yield return new WaitForSeconds(1);
        // The scale tween is reset before each new digit so it replays; after "1" the text is
        // hidden, so no reset is needed.
        tweenStart.ResetToBeginning();
        TimeToStartTxt.text = "2";
        tweenStart.PlayForward();
        yield return new WaitForSeconds(1);
        tweenStart.ResetToBeginning();
        TimeToStartTxt.text = "1";
        tweenStart.PlayForward();
        yield return new WaitForSeconds(1);
        TimeToStartTxt.gameObject.SetActive(false);
        // The camera's in-game tween restarts and the player resurrects only after the full
        // three-second countdown.
        CameraController.instance.inGame.DORestart(true);
        PlayerController.instance.Resurrection();
    }
    #endregion
    #region 华丽分割线
    /// <summary>
    /// Called on each death: it logs diamonds and level, increments DeathCount and checks
    /// death-count achievements. Without a prior ad, it enables the second-life offer animation;
    /// otherwise it goes straight to the end screen.
    /// </summary>
    public void ShowEndGameUI()
    {
        Firebase.Analytics.Parameter[] startParameters = {
	    new Firebase.Analytics.Parameter("BIT_NUMBER", GlobalManager.instance.varManager.countdiamond),
	    new Firebase.Analytics.Parameter("LEVEL_NUMBER", (int)GlobalManager.instance.varManager.HighestLevel)
        };
        Firebase.Analytics.FirebaseAnalytics.LogEvent("DIE_INFO", startParameters);
        GlobalManager.instance.varManager.DeathCount++;
        GlobalManager.instance.achievementManager.CheckAllDieCount();
        panelGame.SetActive(false);
        if (!HasAD)
        {
            ADDeathAnimator.enabled = true;
        }
        else
        {
            ShowEndGame();
        }
    }
    #endregion
}
