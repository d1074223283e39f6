/*
 * Runs the shop and menu scene. On start it restores each character cell's purchased flag from an
 * obscured prefs string of "id:bool" pairs, enables the scene animator and shows or hides reward
 * buttons based on the highest level and the saved reward flags. Clicking a cell either opens the
 * locked panel with a cost/coins readout or makes that character LastPlayed. Buy spends coins and
 * rewrites the same prefs string from every cell. The reward actions add coins after short
 * coroutine delays and refresh the cost text through currCharCell, so a cell must have been
 * clicked before they run.
 */
using CodeStage.AntiCheat.ObscuredTypes;
using Firebase.Analytics;
using I2.Loc;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;

public class ShopManager : MonoBehaviour
{
    public Animator anim;

    public Text charNameText; // В магазине отображает имя выделенного персонажа
    public GameObject uncharPanel;
    public Text costText;
    public TweenAlpha panelAlpha;
    public CanvasGroup panelCanvG;
    public TweenAlpha fadeView;
    public CanvasGroup fadeCanvasGr;

    /// <summary>
    /// Last cell passed to ShowCharacterName. Buy, the reward coroutines and uNameAfterLoc all read
    /// it.
    /// </summary>
    CharacterCell currCharCell;

    public GameObject rewPointsAnim;
    public ShareScreenshot screenShareScript;
    public GameObject noAdsObj;
    public GameObject shareObj; // Кнопка шеры скриншота

    public Button rewardShootBut;
    public Image rewardShootButImage;
    public Text rewardShootText;
    public Button rewardBut;
    public GameObject rewardButFirst;
    public GameObject rewardButSecond;

    // Скриптинг имени персонажа в магазине
    public string permanentLocStr;
    public string localization_term;
    public Localize charShopLoc;


    /// <summary>
    /// Buy writes its entries to prefs in the order of this list.
    /// </summary>
    public List<CharacterCell> charactersInMenu = new List<CharacterCell>();
    private IEnumerator Start()
    {
        foreach (CharacterCell chartCell in charactersInMenu)
        {
            chartCell.animator.SetBool("Shop", true);
        }

        string arrayString = string.Empty;

        if (ObscuredPrefs.HasKey("PlayerData"))
        {
            arrayString = ObscuredPrefs.GetString("PlayerData");


            // For example, "3:true,4:false" splits into "3:true" and "4:false", which gives cell 3
            // purchased and cell 4 not purchased. Ids with no matching cell are ignored, and cells
            // missing from the string keep their current flag. A malformed entry makes the parse
            // throw, which ends Start before the buttons below are set.
            string[] values = arrayString.Split(',');

            foreach (string s in values)
            {
                string cKey = s.Split(':')[0];
                string stateKey = s.Split(':')[1];

                foreach (CharacterCell chartCell in charactersInMenu)
                {
                    if (chartCell.characterId == int.Parse(cKey))
                    {
                        chartCell.purchased = bool.Parse(stateKey);
                    }
                }
            }
        }



        // Right after gameplay the animator starts one second late, and the flag is cleared so
        // later visits wait only one frame.
        if (GlobalManager.instance.varManager.hasBegunInGame)
        {
            yield return new WaitForSeconds(1f);
            GlobalManager.instance.varManager.hasBegunInGame = false;
            anim.enabled = true;
        }

        else
        {
            yield return null;
            anim.enabled = true;
        }

        // At level 1 or higher, each extra-coin button appears only while its reward flag is not
        // 1.
        if (GlobalManager.instance.varManager.HighestLevel >= 1)
        {
            if (GlobalManager.instance.varManager.InterstitialAdditionalReward != 1)
                noAdsObj.SetActive(true);
            if (GlobalManager.instance.varManager.AdvertisementAdditionalReward != 1)
                rewPointsAnim.SetActive(true);
        }
        // From level 10 the share button is hidden and the reward shoot button becomes clickable
        // and fully coloured.
        if (GlobalManager.instance.varManager.HighestLevel >= 10)
        {
            shareObj.SetActive(false);
            rewardShootBut.enabled = true;
            rewardShootButImage.color = Color.white;
        }

        // For example, HighestLevel 12 shows "12/50". Anything above 50 is capped below to
        // "50/50".
        rewardShootText.text = GlobalManager.instance.varManager.HighestLevel + "/50";

        if (GlobalManager.instance.varManager.HighestLevel > 50)
            rewardShootText.text = "50/50";
        if (GlobalManager.instance.varManager.LastPlayed == -1)
            rewardButFirst.SetActive(true);
    }

    // Загрузка уровня
    public void LoadLevel(int index)
    {
        StartCoroutine(LoadLevelAnim(index));
    }

    // Нажатие на персонажа а шопе
    public void ShowCharacterName(CharacterCell cCell)    
    {
        if (cCell == null) return;

        // A locked cell brings the panel forward with sortingOrder 7 and turns on its raycaster so
        // the panel takes clicks. Cost 20 with 7 coins shows "20/7".
        if (!cCell.purchased)
        {
            uncharPanel.SetActive(true);
            uncharPanel.GetComponent<Canvas>().sortingOrder = 7;
            uncharPanel.GetComponent<GraphicRaycaster>().enabled = true;

            costText.text = cCell.cost + "/" + GlobalManager.instance.varManager.Coins;
            currCharCell = cCell;
        }
        else
        {
            uncharPanel.SetActive(false);
            currCharCell = cCell;
            GlobalManager.instance.varManager.LastPlayed = cCell.characterId;
        }
        // Saved on both branches, although only the purchased branch changes LastPlayed.
        GlobalManager.instance.varManager.SaveData();

        // ReSharper disable once AssignNullToNotNullAttribute
        charNameText.text = cCell.name;

        // The localization term is the cell name in upper case, applied immediately.
        charShopLoc.SetTerm(cCell.name.ToUpper());
        charShopLoc.OnLocalize();
    }

    public void SelectGameType(string str)
    {
        // Enum.Parse throws on a name that is not a _GameType member; the type is stored before
        // the level check, so it stays set even when no level loads.
        GlobalManager.instance.varManager.GameType = (VariableManager._GameType)System.Enum.Parse(typeof(VariableManager._GameType), str);
        // Simple mode with HighestLevel above 50 returns without loading a level.
        if (str == "Simple" && GlobalManager.instance.varManager.HighestLevel > 50)
        {
            return;
        }
        LoadLevel(1);
    }
    //срабатывает 1 раз
    IEnumerator UnlockAnim(int index)
    {
        // Index 0 is the share reward, guarded by AdvertisementAdditionalReward; any other index
        // is the rate reward, guarded by InterstitialAdditionalReward. Each grants 5 coins once,
        // because its flag is saved as 1 while the other flag keeps its value.
        yield return new WaitForSeconds(1.5f);
        if (index == 0)
        {
            if (GlobalManager.instance.varManager.AdvertisementAdditionalReward != 1)
            {
                rewPointsAnim.SetActive(false);
                GlobalManager.instance.varManager.Coins += 5;
                GlobalManager.instance.varManager.SaveData();

                GlobalManager.instance.varManager.SaveAdditionalRevards(1, GlobalManager.instance.varManager.InterstitialAdditionalReward);
                costText.text = currCharCell.cost + "/" + GlobalManager.instance.varManager.Coins;
            }
        }
        else
        {
            if (GlobalManager.instance.varManager.InterstitialAdditionalReward != 1)
            {
                noAdsObj.SetActive(false);
                GlobalManager.instance.varManager.Coins += 5;
                GlobalManager.instance.varManager.SaveData();

                GlobalManager.instance.varManager.SaveAdditionalRevards(GlobalManager.instance.varManager.AdvertisementAdditionalReward, 1);
                costText.text = currCharCell.cost + "/" + GlobalManager.instance.varManager.Coins;
            }
        }
    }

#region Функции обновления

    /// <summary>
    /// Plays the "Show" animation and waits for it before switching scenes.
    /// </summary>
    IEnumerator LoadLevelAnim(int index)
    {
        anim.SetBool("Show", true);

        yield return new WaitForSeconds(1.3f);
        // Loads by build index; SelectGameType passes 1.
        Application.LoadLevel(index);
    }

    // Показ видео с наградой
    public void ShowRewarded()
    {
        // Cancels any pending UnlockAnim, RewardAfterVideo or LoadLevelAnim on this component
        // before the video starts.
        StopAllCoroutines();
        AdManager.instance.showRewardedVideo(new EventDelegate(OnRewardedVideoFinished));
        // Undoes Buy's not-enough-coins state: the panel fades out and stops taking input, while
        // the fade view group takes raycasts during the reverse fade.
        panelAlpha.PlayReverse();
        panelCanvG.interactable = false;
        panelCanvG.blocksRaycasts = false;
        fadeCanvasGr.interactable = true;
        fadeCanvasGr.blocksRaycasts = true;
        fadeView.PlayReverse();
    }

    void OnRewardedVideoFinished()
    {
        StartCoroutine(RewardAfterVideo());
    }

    IEnumerator RewardAfterVideo()
    {
        // After a 0.7 second delay, grants 7 coins per finished video with no once-only flag, and
        // saves.
        yield return new WaitForSeconds(0.7f);
        FirebaseAnalytics.LogEvent("Ads", "SHOW_REWARDED_ADS", "GET_MONEY");
        GlobalManager.instance.varManager.Coins += 7;
        GlobalManager.instance.varManager.SaveData();
        costText.text = currCharCell.cost + "/" + GlobalManager.instance.varManager.Coins;
    }

    // Выход из игры
    public void Exit()
    {
        Application.Quit();
    }

    // Открытие окна с достижениями
    public void ShowAchievements()
    {
        PlayServices.ShowAchievements();
    }

    // Открытие окна с лидербордом
    public void ShowLeaderboard()
    {
        PlayServices.ShowLeaderboard();
    }

    // поделиться игрой
    public void ShareGame()
    {
        // The share coins are queued as soon as the button is pressed, before the screenshot share
        // runs.
        StartCoroutine(UnlockAnim(0));
        screenShareScript.Screenshot();
        
        FirebaseAnalytics.LogEvent("SOCIAL", "SOCIAL_TYPE", "SHARE_GAME_MENU");
    }

    //Оцените нас

    public void RateUs()
    {
        // Opens the game's page in the store app through the market URI scheme, then queues the
        // rate reward.
        string url = "market://details?id=com.ixberel.esjump";
        Application.OpenURL(url);
        FirebaseAnalytics.LogEvent("SOCIAL", "SOCIAL_TYPE", "RATE_US");

        StartCoroutine(UnlockAnim(1));

    }

    // Ссылки на соцсети
    public void SocialLinks(string url)
    {
        Application.OpenURL(url);
        FirebaseAnalytics.LogEvent("SOCIAL", "SOCIAL_LINKS", url);
    }

#endregion

#region Кнопка покупки и кнопки управления валютой
    // Покупка предмета
    public void Buy()
    {
        // An exact balance is enough: cost 20 with 20 coins leaves 0.
        if (GlobalManager.instance.varManager.Coins >= currCharCell.cost)
        {
            // Counts every purchased cell, including earlier purchases, for the character
            // achievement check.
            byte purchasedCounter = 0;

            GlobalManager.instance.varManager.Coins -= currCharCell.cost;
            uncharPanel.SetActive(false);
            currCharCell.purchased = true;
            currCharCell.animator.SetBool("Select", true);

            FirebaseAnalytics.LogEvent("BUY_INFO", "CHAR_ID", (int)currCharCell.id);

            //обновлённая функция PlayerPerfs.SetString
            string arrayString = string.Empty;
            string cKey = string.Empty;
            string statKey = string.Empty;

            // Rebuilds the full string with commas between entries and none after the last, the
            // same format Start parses. For example, two cells give "1:true,2:false".
            for (int i = 0; i < charactersInMenu.Count; i++)
            {
                cKey = charactersInMenu[i].characterId + string.Empty;
                if (charactersInMenu[i].purchased)
                {
                    statKey = "true";
                    purchasedCounter++;
                }
                else
                    statKey = "false";

                if (i != charactersInMenu.Count - 1)
                    arrayString = arrayString + cKey + ":" + statKey + ",";
                else
                    arrayString = arrayString + cKey + ":" + statKey;
            }

            // LastPlayed is -1 only before any character was chosen, so the first purchase also
            // reveals the reward button.
            if (GlobalManager.instance.varManager.LastPlayed == -1)
            {
                rewardBut.gameObject.SetActive(true);
                rewardButFirst.SetActive(true);
                rewardButSecond.SetActive(false);
            }
            // Set after the check above, so the first purchase still sees -1 there.
            GlobalManager.instance.varManager.LastPlayed = currCharCell.characterId;

            // Writes the purchase string and commits it to storage before the other save data is
            // written.
            ObscuredPrefs.SetString("PlayerData", arrayString);
            ObscuredPrefs.Save();

            GlobalManager.instance.varManager.SaveData();
            GlobalManager.instance.achievementManager.CheckUnlockCharacters(purchasedCounter);
        }
        else
        {
            // Not enough coins: fades the panel in and makes it interactive while the fade view
            // group stops taking input; ShowRewarded reverses this.
            panelAlpha.PlayForward();
            panelCanvG.interactable = true;
            panelCanvG.blocksRaycasts = true;
            fadeCanvasGr.interactable = false;
            fadeCanvasGr.blocksRaycasts = false;
            fadeView.PlayForward();
        }

    }
#endregion

    // Локализация. 
    public void uNameAfterLoc()
    {
        // Reapplies the current cell's upper-case name term, calling OnLocalize with false.
        charShopLoc.SetTerm(currCharCell.name.ToUpper());
        charShopLoc.OnLocalize(false);
    }
}
