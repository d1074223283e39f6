/*
 * Reports player progress to Google Play Games through Unity's Social API and records sign-in and
 * language events in Firebase Analytics. Start configures and activates the Play Games platform,
 * which sends later Social calls to it. It also begins asynchronous sign-in and copies the
 * inspector leaderboard IDs into static fields that the static score-posting methods read. The
 * count methods add one to a persisted counter on GlobalManager.instance.varManager, compare the
 * value it held before that increment with fixed thresholds, report progress for chosen
 * achievement entries, and save; the level and character methods test a value passed in and save
 * nothing. Every completion callback is created once and cached in a static field, so whichever
 * method assigns it first decides the handler for all later calls.
 */
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;
using CodeStage.AntiCheat.ObscuredTypes;
using GooglePlayGames;
using GooglePlayGames.BasicApi;
using System;
using Firebase.Analytics;
public class PlayServices : MonoBehaviour
{
    /// <summary>
    /// Achievement lists filled in the inspector. The check methods read entries by fixed index and
    /// pass each entry's aID to Social.ReportProgress, so a list shorter than the highest index a
    /// method reaches makes that indexing throw.
    /// </summary>
    public List<Achievement> levelAchievements;
    public List<Achievement> characterAchievements;
    public List<Achievement> dieAchievements;
    public List<Achievement> comboAchievements;
    public List<Achievement> tightAchievements;
    /// <summary>
    /// Leaderboard IDs set in the inspector. Start copies them into the static fields below so the
    /// static score methods can use them without an instance.
    /// </summary>
    public string infinityLeaderboardId;
    public string simpleLeaderboardId;
    /// <summary>
    /// Static copies read by every PostInfinityScore and PostSimpleScore variant. They stay null
    /// until Start or an Initialize method has run on some instance.
    /// </summary>
    private static string infinityLeaderboard;
    private static string simpleLeaderboard;
    /// <summary>
    /// Delegate caches for sign-in, score and achievement callbacks. Each is filled by a null check
    /// or a ?? assignment on first use and is never reset in this class, so repeated calls reuse
    /// one delegate. Methods that share a field, such as the CheckDieCount variants sharing
    /// dieCallback1, all get the handler of whichever ran first.
    /// </summary>
    private static Action<bool> authenticateCallback;
    private static Action<bool> achievementsAuthenticateCallback;
    private static Action<bool> infinityScoreCallback;
    private static Action<bool> simpleScoreCallback;
    private static Action<bool> levelCallback1;
    private static Action<bool> levelCallback2;
    private static Action<bool> levelCallback3;
    private static Action<bool> characterCallback1;
    private static Action<bool> characterCallback2;
    private static Action<bool> characterCallback3;
    private static Action<bool> characterCallback4;
    private static Action<bool> dieCallback1;
    private static Action<bool> dieCallback2;
    private static Action<bool> dieCallback3;
    private static Action<bool> comboCallback1;
    private static Action<bool> comboCallback2;
    private static Action<bool> comboCallback3;
    private static Action<bool> tightCallback1;
    private static Action<bool> tightCallback2;
    private static Action<bool> tightCallback3;
    /// <summary>
    /// allDieCount is post-incremented, so count holds the value before this call's increment. With allDieCount at
    /// 20, count is 20, allDieCount becomes 21, and the "&gt;= 21" checks first pass on the next call.
    /// </summary>
    public void CheckDieCount1()
    {
        var variables = GlobalManager.instance.varManager;

        int count = variables.allDieCount++;
        {
            if (count >= 21)
                Social.ReportProgress(dieAchievements[1].aID, 3.280952E+01f, dieCallback1 ?? (dieCallback1 = OnReported1));
            if (count >= 21)
                Social.ReportProgress(dieAchievements[0].aID, 3.280952E+01f, dieCallback2 ?? (dieCallback2 = OnReported46));
            // This test passes from count 4, long before the two tests at 21, and it reads index
            // 3, so dieAchievements needs four entries by then.
            if (count >= 4)
                Social.ReportProgress(dieAchievements[3].aID, 1.805230E+06f, dieCallback3 ?? (dieCallback3 = OnReported69));
        }
        // Saving after the reports persists the incremented allDieCount even when no threshold was
        // met. If an index above throws, this save is skipped and the in-memory increment is not
        // persisted.
        GlobalManager.instance.varManager.SaveData();
    }
    /// <summary>
    /// Completion handler for a progress or score report. Like every OnReported handler, it ignores
    /// the success flag, so a failed report is neither retried nor logged.
    /// </summary>
    private static void OnReported1(bool success) { }
    /// <summary>
    /// Sign-in handler with the same shape as OnLogin, differing only in the parameter names
    /// logged. On success Firebase is tagged with the Play Games user name, and on failure with the
    /// device identifier; a login event then carries that same value.
    /// </summary>
    private static void OnLogin1(bool success)
    {
        if (success)
        {
            FirebaseAnalytics.SetUserId(GooglePlayGames.PlayGamesPlatform.Instance.localUser.userName);
            FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLogin, "VariablesData", GooglePlayGames.PlayGamesPlatform.Instance.localUser.userName);
        }
        else
        {
            FirebaseAnalytics.SetUserId(SystemInfo.deviceUniqueIdentifier);
            FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLogin, "BUY_INFO", SystemInfo.deviceUniqueIdentifier);
        }
    }
    private static void OnReported2(bool success) { }
    private static void OnReported3(bool success) { }
    private static void OnReported4(bool success) { }
    /// <summary>
    /// Opens the platform's leaderboard UI without naming one board, and does not sign in first,
    /// unlike the ShowAchievements methods.
    /// </summary>
    public static void ShowLeaderboard1()
    {
        Social.ShowLeaderboardUI();
    }
    private static void OnReported5(bool success) { }
    private static void OnReported6(bool success) { }
    /// <summary>
    /// Does nothing in either case: on failure it returns early, and on success it falls through to
    /// the end.
    /// </summary>
    private static void OnAchievementsLogin1(bool success)
    {
        if (!success)
            return;
    }
    private static void OnReported7(bool success) { }
    private static void OnReported8(bool success) { }
    private static void OnReported9(bool success) { }
    private static void OnReported10(bool success) { }
    /// <summary>
    /// Opens the achievements UI only after a successful sign-in. ShowAchievements3 installs it as
    /// the shared sign-in handler if that cache is still empty.
    /// </summary>
    private static void OnAchievementsLogin2(bool success)
    {
        if (!success)
            return;
        Social.ShowAchievementsUI();
    }
    /// <summary>
    /// Like the die counters, allComboCount is read before its increment, so each threshold is compared with
    /// the combo count as it stood before this call.
    /// </summary>
    public void CheckComboCount1()
    {
        var variables = GlobalManager.instance.varManager;

        int count = variables.allComboCount++;
        {
            // -120 is below any count from zero up, so this reports on every call while the
            // counter is non-negative.
            if (count >= -120)
                Social.ReportProgress(comboAchievements[0].aID, 2.910000E+02f, comboCallback1 ?? (comboCallback1 = OnReported63));
            // 126 + -4 - -122 = 244.
            if (count >= 126 + -4 - -122)
                Social.ReportProgress(comboAchievements[1].aID, 2.490000E+02f, comboCallback2 ?? (comboCallback2 = OnReported43));
            // 2 + -2 - -13 = 13. This reads index 5, so comboAchievements needs six entries once
            // the count reaches 13.
            if (count >= 2 + -2 - -13)
                Social.ReportProgress(comboAchievements[5].aID, 1.543000E+03f, comboCallback3 ?? (comboCallback3 = OnReported79));
        }
        GlobalManager.instance.varManager.SaveData();
    }
    private static void OnReported11(bool success) { }
    public static void PostInfinityScore1(ObscuredInt score)
    {
        // ObscuredInt converts implicitly to its int value, which widens to the long that
        // Social.ReportScore takes.
        long value = score;
        // The callback is cached on the first post, and the cache is shared by every
        // PostInfinityScore variant, so the first one called fixes which handler is used.
        if (infinityScoreCallback == null)
        {
            infinityScoreCallback = OnReported47;
        }
        // infinityLeaderboard must already hold the ID copied by Start or an Initialize method.
        // The result of the asynchronous report reaches only the callback.
        Social.ReportScore(value, infinityLeaderboard, infinityScoreCallback);
    }
    private static void OnReported12(bool success) { }
    private void Initialize1()
    {
        // A default configuration is built and handed to InitializeInstance before Activate makes
        // Play Games the active Social platform.
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
            .Build();
        PlayGamesPlatform.InitializeInstance(config);
        // Unlike Start, this turns the plugin's debug logging off.
        PlayGamesPlatform.DebugLogEnabled = false;
        PlayGamesPlatform.Activate();
        // OnLogin is cached only if no earlier setup has already set a handler.
        if (authenticateCallback == null) {
            authenticateCallback = OnLogin;
        }
        PlayGamesPlatform.Instance.localUser.Authenticate(authenticateCallback);
        // LogEvent takes an event name, a parameter name and a string value. Here the value is the
        // name of the system language enum, such as English.
        FirebaseAnalytics.LogEvent("Show", "unregisterConnectionCallbacks", Application.systemLanguage.ToString());
        infinityLeaderboard = infinityLeaderboardId;
        simpleLeaderboard = simpleLeaderboardId;
    }
    private static void OnReported13(bool success) { }
    private static void OnReported14(bool success) { }
    private static void OnReported15(bool success) { }
    private static void OnReported16(bool success) { }
    private static void OnReported17(bool success) { }
    private static void OnReported18(bool success) { }
    private static void OnReported19(bool success) { }
    private static void OnReported20(bool success) { }
    /// <summary>
    /// Same sign-in handling as OnLogin, logging the user name or device identifier under different
    /// parameter names.
    /// </summary>
    private static void OnLogin2(bool success)
    {
        if (success)
        {
            FirebaseAnalytics.SetUserId(GooglePlayGames.PlayGamesPlatform.Instance.localUser.userName);
            FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLogin, "()I", GooglePlayGames.PlayGamesPlatform.Instance.localUser.userName);
        }
        else
        {
            FirebaseAnalytics.SetUserId(SystemInfo.deviceUniqueIdentifier);
            FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLogin, "INTERRUPTED", SystemInfo.deviceUniqueIdentifier);
        }
    }
    private static void OnReported21(bool success) { }
    private static void OnReported22(bool success) { }
    private static void OnReported23(bool success) { }
    private static void OnReported24(bool success) { }
    private static void OnReported25(bool success) { }
    private static void OnReported26(bool success) { }
    private static void OnReported27(bool success) { }
    public void CheckDieCount2()
    {
        var variables = GlobalManager.instance.varManager;

        int count = variables.allDieCount++;
        {
            // 2 + -4 - 76 = -78 and 6 + -2 - 38 = -34, so both of the first two tests pass for any
            // non-negative count and report dieAchievements[1] twice per call with different
            // values.
            if (count >= 2 + -4 - 76)
                Social.ReportProgress(dieAchievements[1].aID, 1.310000E+03f, dieCallback1 ?? (dieCallback1 = OnReported18));
            if (count >= 6 + -2 - 38)
                Social.ReportProgress(dieAchievements[1].aID, 1.613000E+03f, dieCallback2 ?? (dieCallback2 = OnReported57));
            // 62 + -3 + 22 = 81. All three reports in this method go to the same entry, index 1.
            if (count >= 62 + -3 + 22)
                Social.ReportProgress(dieAchievements[1].aID, 3.900000E+02f, dieCallback3 ?? (dieCallback3 = OnReported69));
        }
        GlobalManager.instance.varManager.SaveData();
    }
    private static void OnReported28(bool success) { }
    private static void OnReported29(bool success) { }
    private static void OnReported30(bool success) { }
    /// <summary>
    /// Opens the leaderboard UI in the same way as ShowLeaderboard1.
    /// </summary>
    public static void ShowLeaderboard()
    {
        Social.ShowLeaderboardUI();
    }
    private static void OnReported31(bool success) { }
    private static void OnReported32(bool success) { }
    /// <summary>
    /// Authenticate is asynchronous, so without an account the UI is opened by the sign-in
    /// callback once it succeeds.
    /// </summary>
    public static void ShowAchievements1()
    {
        if (!Social.localUser.authenticated)
        {
            // The handler is cached in achievementsAuthenticateCallback, which all
            // ShowAchievements variants share, so the first one that needs sign-in decides what a
            // later sign-in does.
            Social.localUser.Authenticate(achievementsAuthenticateCallback ?? (achievementsAuthenticateCallback = OnAchievementsLogin));
        }
        else
            Social.ShowAchievementsUI();
    }
    private static void OnReported33(bool success) { }
    /// <summary>
    /// Same flow as PostInfinityScore1, and it shares the same callback cache.
    /// </summary>
    public static void PostInfinityScore2(ObscuredInt score)
    {
        long value = score;
        if (infinityScoreCallback == null)
        {
            infinityScoreCallback = OnReported47;
        }
        Social.ReportScore(value, infinityLeaderboard, infinityScoreCallback);
    }
    public void CheckComboCount2()
    {
        var variables = GlobalManager.instance.varManager;

        int count = variables.allComboCount++;
        {
            // 21 + -6 - 36 = -21 and 3 + -2 - 71 = -70 are both below zero, so these reports go
            // out on every call with a non-negative count.
            if (count >= 21 + -6 - 36)
                Social.ReportProgress(comboAchievements[1].aID, 1.800000E+03f, comboCallback1 ?? (comboCallback1 = OnReported44));
            if (count >= 3 + -2 - 71)
                Social.ReportProgress(comboAchievements[0].aID, 2.510000E+02f, comboCallback2 ?? (comboCallback2 = OnReported73));
            // 5 + -4 - -63 = 64, which gates index 2.
            if (count >= 5 + -4 - -63)
                Social.ReportProgress(comboAchievements[2].aID, 1.460000E+02f, comboCallback3 ?? (comboCallback3 = OnReported35));
        }
        GlobalManager.instance.varManager.SaveData();
    }
    public void CheckComboCount3()
    {
        var variables = GlobalManager.instance.varManager;

        int count = variables.allComboCount++;
        {
            // 112 + -4 - 60 = 48.
            if (count >= 112 + -4 - 60)
                Social.ReportProgress(comboAchievements[0].aID, 1.151000E+03f, comboCallback1 ?? (comboCallback1 = OnReported61));
            // 6 + -6 - 40 = -40 and 12 + -0 - 76 = -64 pass for any non-negative count. The last
            // test reads index 5, so comboAchievements needs six entries for this method to reach
            // SaveData.
            if (count >= 6 + -6 - 40)
                Social.ReportProgress(comboAchievements[0].aID, 1.598000E+03f, comboCallback2 ?? (comboCallback2 = OnReported7));
            if (count >= 12 + -0 - 76)
                Social.ReportProgress(comboAchievements[5].aID, 1.492000E+03f, comboCallback3 ?? (comboCallback3 = OnReported26));
        }
        GlobalManager.instance.varManager.SaveData();
    }
    private static void OnReported34(bool success) { }
    private static void OnReported35(bool success) { }
    private static void OnReported36(bool success) { }
    private static void OnReported37(bool success) { }
    private static void OnReported38(bool success) { }
    public void CheckDieCount3()
    {
        var variables = GlobalManager.instance.varManager;

        int count = variables.allDieCount++;
        {
            // The thresholds 2 + -3 - 13 = -14, 3 + -3 - 23 = -23 and 5 + -5 - 45 = -45 are all
            // negative. With a non-negative counter, every call sends all three reports, and the
            // last needs index 4 in dieAchievements.
            if (count >= 2 + -3 - 13)
                Social.ReportProgress(dieAchievements[1].aID, 1.750000E+02f, dieCallback1 ?? (dieCallback1 = OnReported25));
            if (count >= 3 + -3 - 23)
                Social.ReportProgress(dieAchievements[1].aID, 1.047000E+03f, dieCallback2 ?? (dieCallback2 = OnReported77));
            if (count >= 5 + -5 - 45)
                Social.ReportProgress(dieAchievements[4].aID, 4.990000E+02f, dieCallback3 ?? (dieCallback3 = OnReported69));
        }
        GlobalManager.instance.varManager.SaveData();
    }
    private static void OnReported39(bool success) { }
    private static void OnReported40(bool success) { }
    private static void OnReported41(bool success) { }
    public static void ShowLeaderboard2()
    {
        Social.ShowLeaderboardUI();
    }
    /// <summary>
    /// Posts to simpleLeaderboard. simpleScoreCallback is shared with PostSimpleScore, so the first
    /// of the two to run picks OnReported8 or OnReported56.
    /// </summary>
    public static void PostSimpleScore1(ObscuredInt score)
    {
        long value = score;
        if (simpleScoreCallback == null)
        {
            simpleScoreCallback = OnReported8;
        }
        Social.ReportScore(value, simpleLeaderboard, simpleScoreCallback);
    }
    private static void OnReported42(bool success) { }
    private static void OnReported43(bool success) { }
    private static void OnReported44(bool success) { }
    public static void ShowLeaderboard3()
    {
        Social.ShowLeaderboardUI();
    }
    /// <summary>
    /// Differs from Start in caching OnLogin4 and in the analytics event it logs. Because
    /// authenticateCallback is set only when null, calling this after Start still authenticates
    /// with OnLogin.
    /// </summary>
    private void Initialize2()
    {
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
            .Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();
        if (authenticateCallback == null) {
            authenticateCallback = OnLogin4;
        }
        PlayGamesPlatform.Instance.localUser.Authenticate(authenticateCallback);
        FirebaseAnalytics.LogEvent("Ccombo", "equals", Application.systemLanguage.ToString());
        infinityLeaderboard = infinityLeaderboardId;
        simpleLeaderboard = simpleLeaderboardId;
    }
    private static void OnReported45(bool success) { }
    public void CheckAllComboCount()
    {
        var variables = GlobalManager.instance.varManager;

        // The value before the increment is compared, so a fresh counter of 0 meets the first
        // threshold on the very first call.
        int count = variables.allComboCount++;
        {
            // 5 + -5 = 0, 30 + -4 - -24 = 50 and 88 + -2 - -14 = 100. Each report passes 100, the
            // Social API's value for full completion, and is sent again on every later call that
            // still meets its threshold.
            if (count >= 5 + -5)
                Social.ReportProgress(comboAchievements[0].aID, 1.000000E+02f, comboCallback1 ?? (comboCallback1 = OnReported20));
            if (count >= 30 + -4 - -24)
                Social.ReportProgress(comboAchievements[1].aID, 1.000000E+02f, comboCallback2 ?? (comboCallback2 = OnReported33));
            if (count >= 88 + -2 - -14)
                Social.ReportProgress(comboAchievements[2].aID, 1.000000E+02f, comboCallback3 ?? (comboCallback3 = OnReported79));
        }
        GlobalManager.instance.varManager.SaveData();
    }
    private static void OnReported46(bool success) { }
    private static void OnReported47(bool success) { }
    private static void OnReported48(bool success) { }
    private static void OnReported49(bool success) { }
    private static void OnReported50(bool success) { }
    private static void OnReported51(bool success) { }
    public static void PostSimpleScore(ObscuredInt score)
    {
        // Same as PostSimpleScore1, but it caches OnReported56 if it is the first to run.
        long value = score;
        if (simpleScoreCallback == null)
        {
            simpleScoreCallback = OnReported56;
        }
        Social.ReportScore(value, simpleLeaderboard, simpleScoreCallback);
    }
    public static void PostInfinityScore3(ObscuredInt score)
    {
        // Same as the other PostInfinityScore variants; the cached callback decides which handler
        // runs.
        long value = score;
        if (infinityScoreCallback == null)
        {
            infinityScoreCallback = OnReported47;
        }
        Social.ReportScore(value, infinityLeaderboard, infinityScoreCallback);
    }
    private static void OnReported52(bool success) { }
    /// <summary>
    /// Another sign-in handler with the OnLogin shape, setting the Firebase user ID to the user
    /// name or the device identifier.
    /// </summary>
    private static void OnLogin3(bool success)
    {
        if (success)
        {
            FirebaseAnalytics.SetUserId(GooglePlayGames.PlayGamesPlatform.Instance.localUser.userName);
            FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLogin, "FPSDataAmount", GooglePlayGames.PlayGamesPlatform.Instance.localUser.userName);
        }
        else
        {
            FirebaseAnalytics.SetUserId(SystemInfo.deviceUniqueIdentifier);
            FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLogin, "Lcom/google/android/gms/games/multiplayer/Invitations;", SystemInfo.deviceUniqueIdentifier);
        }
    }
    private static void OnReported53(bool success) { }
    /// <summary>
    /// Same flow as ShowAchievements, but if the shared cache is empty it installs
    /// OnAchievementsLogin3.
    /// </summary>
    public static void ShowAchievements2()
    {
        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate(achievementsAuthenticateCallback ?? (achievementsAuthenticateCallback = OnAchievementsLogin3));
        }
        else
            Social.ShowAchievementsUI();
    }
    public static void PostInfinityScore(ObscuredInt score)
    {
        // When it is the first to post, it caches OnReported62 instead of OnReported47.
        long value = score;
        if (infinityScoreCallback == null)
        {
            infinityScoreCallback = OnReported62;
        }
        Social.ReportScore(value, infinityLeaderboard, infinityScoreCallback);
    }
    private static void OnReported54(bool success) { }
    public PlayServices()
    {
    }
    public void CheckDieCount4()
    {
        var variables = GlobalManager.instance.varManager;

        int count = variables.allDieCount++;
        {
            // 4 + -2 - 66 = -64, 49 + -5 - -24 = 68 and 51 + -1 - 46 = 4. With a count of 10, only
            // the first and third reports go out.
            if (count >= 4 + -2 - 66)
                Social.ReportProgress(dieAchievements[0].aID, 9.100000E+01f, dieCallback1 ?? (dieCallback1 = OnReported51));
            if (count >= 49 + -5 - -24)
                Social.ReportProgress(dieAchievements[0].aID, 8.730000E+02f, dieCallback2 ?? (dieCallback2 = OnReported34));
            if (count >= 51 + -1 - 46)
                Social.ReportProgress(dieAchievements[1].aID, 8.550000E+02f, dieCallback3 ?? (dieCallback3 = OnReported4));
        }
        GlobalManager.instance.varManager.SaveData();
    }
    private static void OnReported55(bool success) { }
    public void CheckAllDieCount()
    {
        var variables = GlobalManager.instance.varManager;

        // The thresholds trace to 13 + -3 - 0 = 10, 2 + -4 - -52 = 50 and 98 + -0 - 2 = 96. With
        // allDieCount at 50 before the call, count is 50, so the first two reports are sent at 100
        // and the third waits until count reaches 96.
        int count = variables.allDieCount++;
        {
            if (count >= 13 + -3 - 0)
                Social.ReportProgress(dieAchievements[0].aID, 1.000000E+02f, dieCallback1 ?? (dieCallback1 = OnReported25));
            if (count >= 2 + -4 - -52)
                Social.ReportProgress(dieAchievements[1].aID, 1.000000E+02f, dieCallback2 ?? (dieCallback2 = OnReported77));
            // Reads index 2, so dieAchievements needs three entries once the count reaches 96.
            if (count >= 98 + -0 - 2)
                Social.ReportProgress(dieAchievements[2].aID, 1.000000E+02f, dieCallback3 ?? (dieCallback3 = OnReported69));
        }
        GlobalManager.instance.varManager.SaveData();
    }
    private static void OnReported56(bool success) { }
    public void CheckUnlockCharacters1(byte characterCount)
    {
        
        // characterCount is the caller's value; nothing is incremented or saved here.
        if (characterCount >= 1)
            Social.ReportProgress(characterAchievements[1].aID, 8.600000E+01f, characterCallback1 ?? (characterCallback1 = OnReported31));
        if (characterCount >= 2)
            Social.ReportProgress(characterAchievements[1].aID, 1.405000E+03f, characterCallback2 ?? (characterCallback2 = OnReported66));
        // A byte is never negative, so this test passes on every call.
        if (characterCount >= 0)
            Social.ReportProgress(characterAchievements[1].aID, 1.513000E+03f, characterCallback3 ?? (characterCallback3 = OnReported3));
        // Threshold 40 gates index 2.
        if (characterCount >= 40)
            Social.ReportProgress(characterAchievements[2].aID, 1.889000E+03f, characterCallback4 ?? (characterCallback4 = OnReported59));
    }
    private void Start()
    {
        // Unity calls Start before this component's first frame. It builds a default
        // configuration, installs it, and activates Play Games so Social calls go to it, with
        // plugin debug logging on.
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
            .Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();

        // OnLogin is cached only if no Initialize method has already set a handler.
        if (authenticateCallback == null) {
            authenticateCallback = OnLogin;
        }
        // Sign-in completes asynchronously, and its result arrives in the cached handler.
        PlayGamesPlatform.Instance.localUser.Authenticate(authenticateCallback);
        // Logs the system language enum name, such as English, as the parameter value.
        FirebaseAnalytics.LogEvent("SYSTEM_LANGUAGE", "LANGUAGE", Application.systemLanguage.ToString());
        // The leaderboard IDs reach the static score methods only at this point, after sign-in has
        // been started.
        infinityLeaderboard = infinityLeaderboardId;
        simpleLeaderboard = simpleLeaderboardId;
    }
    public void CheckDieCount5()
    {
        var variables = GlobalManager.instance.varManager;

        int count = variables.allDieCount++;
        {
            // 31 + -5 - 19 = 7, 134 + -2 - 138 = -6 and 290 + -6 - 216 = 68. The last test reads
            // index 8, so dieAchievements needs nine entries once count reaches 68.
            if (count >= 31 + -5 - 19)
                Social.ReportProgress(dieAchievements[0].aID, 2.580000E+02f, dieCallback1 ?? (dieCallback1 = OnReported18));
            if (count >= 134 + -2 - 138)
                Social.ReportProgress(dieAchievements[0].aID, 1.144000E+03f, dieCallback2 ?? (dieCallback2 = OnReported38));
            if (count >= 290 + -6 - 216)
                Social.ReportProgress(dieAchievements[8].aID, 1.943000E+03f, dieCallback3 ?? (dieCallback3 = OnReported39));
        }
        GlobalManager.instance.varManager.SaveData();
    }
    private static void OnReported57(bool success) { }
    private static void OnReported58(bool success) { }
    private static void OnReported59(bool success) { }
    /// <summary>
    /// Opens the achievements UI after a successful sign-in; a failed sign-in opens nothing.
    /// </summary>
    private static void OnAchievementsLogin3(bool success)
    {
        if (!success)
            return;
        Social.ShowAchievementsUI();
    }
    private static void OnReported60(bool success) { }
    private static void OnReported61(bool success) { }
    private static void OnReported62(bool success) { }
    private static void OnReported63(bool success) { }
    public void CheckComboCount4()
    {
        var variables = GlobalManager.instance.varManager;

        int count = variables.allComboCount++;
        {
            // 224 + -0 - 244 = -20, 298 + -4 - 212 = 82 and 389 + -5 - 274 = 110, and the last
            // gates index 4.
            if (count >= 224 + -0 - 244)
                Social.ReportProgress(comboAchievements[0].aID, 7.760000E+02f, comboCallback1 ?? (comboCallback1 = OnReported41));
            if (count >= 298 + -4 - 212)
                Social.ReportProgress(comboAchievements[0].aID, 2.050000E+02f, comboCallback2 ?? (comboCallback2 = OnReported13));
            if (count >= 389 + -5 - 274)
                Social.ReportProgress(comboAchievements[4].aID, 1.770000E+02f, comboCallback3 ?? (comboCallback3 = OnReported79));
        }
        GlobalManager.instance.varManager.SaveData();
    }
    /// <summary>
    /// Sign-in handler cached by Initialize2 and Initialize3, using the same user-name or
    /// device-identifier choice as OnLogin.
    /// </summary>
    private static void OnLogin4(bool success)
    {
        if (success)
        {
            FirebaseAnalytics.SetUserId(GooglePlayGames.PlayGamesPlatform.Instance.localUser.userName);
            FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLogin, "PlayerData", GooglePlayGames.PlayGamesPlatform.Instance.localUser.userName);
        }
        else
        {
            FirebaseAnalytics.SetUserId(SystemInfo.deviceUniqueIdentifier);
            FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLogin, "newBoolean", SystemInfo.deviceUniqueIdentifier);
        }
    }
    private static void OnReported64(bool success) { }
    public void CheckDieCount6()
    {
        var variables = GlobalManager.instance.varManager;

        int count = variables.allDieCount++;
        {
            // -87 + 0 + 116 = 29, 251 + -4 - 292 = -45 and 7 + -6 - -88 = 89. The last test reads
            // index 7.
            if (count >= -87 + 0 + 116)
                Social.ReportProgress(dieAchievements[1].aID, 6.210000E+02f, dieCallback1 ?? (dieCallback1 = OnReported72));
            if (count >= 251 + -4 - 292)
                Social.ReportProgress(dieAchievements[0].aID, 1.670000E+02f, dieCallback2 ?? (dieCallback2 = OnReported38));
            if (count >= 7 + -6 - -88)
                Social.ReportProgress(dieAchievements[7].aID, 4.020000E+02f, dieCallback3 ?? (dieCallback3 = OnReported4));
        }
        GlobalManager.instance.varManager.SaveData();
    }
    public void CheckDieCount7()
    {
        var variables = GlobalManager.instance.varManager;

        int count = variables.allDieCount++;
        {
            // 73 + -6 - 172 = -105 and 246 + -4 - 290 = -48 pass for any non-negative count, so
            // index 3 is read on every call. The middle test waits for a count of 94.
            if (count >= 73 + -6 - 172)
                Social.ReportProgress(dieAchievements[0].aID, 1.357000E+03f, dieCallback1 ?? (dieCallback1 = OnReported51));
            if (count >= 94)
                Social.ReportProgress(dieAchievements[1].aID, 1.026000E+03f, dieCallback2 ?? (dieCallback2 = OnReported34));
            if (count >= 246 + -4 - 290)
                Social.ReportProgress(dieAchievements[3].aID, 1.793000E+03f, dieCallback3 ?? (dieCallback3 = OnReported39));
        }
        GlobalManager.instance.varManager.SaveData();
    }
    private static void OnReported65(bool success) { }
    private static void OnReported66(bool success) { }
    private static void OnReported67(bool success) { }
    private static void OnReported68(bool success) { }
    public void CheckLevelAchieve1(int level)
    {
        
        // level is taken as given, and nothing is saved. The first two tests pass for any
        // non-negative level and both report index 1, while 8 + -3 - -9 = 14 gates index 8.
        if (level >= 0)
            Social.ReportProgress(levelAchievements[1].aID, 4.020000E+02f, levelCallback1 ?? (levelCallback1 = OnReported82));
        if (level >= 0)
            Social.ReportProgress(levelAchievements[1].aID, 1.636000E+03f, levelCallback2 ?? (levelCallback2 = OnReported78));
        if (level >= 8 + -3 - -9)
            Social.ReportProgress(levelAchievements[8].aID, 1.147000E+03f, levelCallback3 ?? (levelCallback3 = OnReported21));
    }
    public static void ShowAchievements3()
    {
        // Same flow as ShowAchievements, but it installs OnAchievementsLogin2 if the shared cache
        // is empty.
        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate(achievementsAuthenticateCallback ?? (achievementsAuthenticateCallback = OnAchievementsLogin2));
        }
        else
            Social.ShowAchievementsUI();
    }
    public void CheckComboCount5()
    {
        var variables = GlobalManager.instance.varManager;

        int count = variables.allComboCount++;
        {
            // 510 + -4 - 511 = -5 and 223 + -1 - 228 = -6 pass for any non-negative count, while
            // 248 + -3 - 153 = 92 gates index 6.
            if (count >= 510 + -4 - 511)
                Social.ReportProgress(comboAchievements[1].aID, 2.130000E+02f, comboCallback1 ?? (comboCallback1 = OnReported44));
            if (count >= 223 + -1 - 228)
                Social.ReportProgress(comboAchievements[1].aID, 1.821000E+03f, comboCallback2 ?? (comboCallback2 = OnReported13));
            if (count >= 248 + -3 - 153)
                Social.ReportProgress(comboAchievements[6].aID, 3.810000E+02f, comboCallback3 ?? (comboCallback3 = OnReported5));
        }
        GlobalManager.instance.varManager.SaveData();
    }
    /// <summary>
    /// Opens the achievements UI once sign-in succeeds. A failed sign-in leaves the UI closed, and
    /// nothing here retries.
    /// </summary>
    private static void OnAchievementsLogin(bool success)
    {
        if (!success)
            return;
        Social.ShowAchievementsUI();
    }
    /// <summary>
    /// Opens the UI directly when the user is signed in. Otherwise it starts sign-in and leaves
    /// opening the UI to the cached handler.
    /// </summary>
    public static void ShowAchievements()
    {
        if (!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate(achievementsAuthenticateCallback ?? (achievementsAuthenticateCallback = OnAchievementsLogin));
        }
        else
            Social.ShowAchievementsUI();
    }
    private static void OnReported69(bool success) { }
    public void CheckComboCount6()
    {
        var variables = GlobalManager.instance.varManager;

        int count = variables.allComboCount++;
        {
            // 275 + -5 - 284 = -14 and 124 + -1 - 246 = -123 pass for any non-negative count,
            // while 31 + -2 - -14 = 43 gates index 5.
            if (count >= 275 + -5 - 284)
                Social.ReportProgress(comboAchievements[0].aID, 4.190000E+02f, comboCallback1 ?? (comboCallback1 = OnReported41));
            if (count >= 124 + -1 - 246)
                Social.ReportProgress(comboAchievements[1].aID, 6.730000E+02f, comboCallback2 ?? (comboCallback2 = OnReported48));
            if (count >= 31 + -2 - -14)
                Social.ReportProgress(comboAchievements[5].aID, 1.761000E+03f, comboCallback3 ?? (comboCallback3 = OnReported26));
        }
        GlobalManager.instance.varManager.SaveData();
    }
    private static void OnReported70(bool success) { }
    public static void PostInfinityScore4(ObscuredInt score)
    {
        // When it is the first to post, it caches OnReported84.
        long value = score;
        if (infinityScoreCallback == null)
        {
            infinityScoreCallback = OnReported84;
        }
        Social.ReportScore(value, infinityLeaderboard, infinityScoreCallback);
    }
    private static void OnReported71(bool success) { }
    public void CheckLevelAchieve(int level)
    {
        
        // The thresholds 1, 5 and 10 map to entries 0, 1 and 2, each reported at 100, so a level
        // of 7 reports the first two. Reports repeat on every call because nothing records that
        // they were sent.
        if (level >= 1)
            Social.ReportProgress(levelAchievements[0].aID, 1.000000E+02f, levelCallback1 ?? (levelCallback1 = OnReported2));
        if (level >= 5)
            Social.ReportProgress(levelAchievements[1].aID, 1.000000E+02f, levelCallback2 ?? (levelCallback2 = OnReported50));
        if (level >= 10)
            Social.ReportProgress(levelAchievements[2].aID, 1.000000E+02f, levelCallback3 ?? (levelCallback3 = OnReported40));
    }
    /// <summary>
    /// allTightCount counts close calls and is read before increment. The thresholds are 3 + -1 + 7 = 9, 99 +
    /// -2 - 38 = 59, and 28 + -4 - -73 = 97.
    /// </summary>
    public void CheckAllTightCount()
    {
        var variables = GlobalManager.instance.varManager;

        int count = variables.allTightCount++;
        {
            if (count >= 3 + -1 + 7)
                Social.ReportProgress(tightAchievements[0].aID, 1.000000E+02f, tightCallback1 ?? (tightCallback1 = OnReported22));
            if (count >= 99 + -2 - 38)
                Social.ReportProgress(tightAchievements[1].aID, 1.000000E+02f, tightCallback2 ?? (tightCallback2 = OnReported1));
            if (count >= 28 + -4 - -73)
                Social.ReportProgress(tightAchievements[2].aID, 1.000000E+02f, tightCallback3 ?? (tightCallback3 = OnReported37));
        }
        // The incremented allTightCount value is persisted after the reports are queued.
        GlobalManager.instance.varManager.SaveData();
    }
    private static void OnReported72(bool success) { }
    public void CheckUnlockCharacters2(byte characterCount)
    {
        
        // Both byte tests against 0 pass on every call. 6 gates index 7, and 88 gates index 4.
        if (characterCount >= 0)
            Social.ReportProgress(characterAchievements[1].aID, 1.447000E+03f, characterCallback1 ?? (characterCallback1 = OnReported70));
        if (characterCount >= 0)
            Social.ReportProgress(characterAchievements[1].aID, 1.643000E+03f, characterCallback2 ?? (characterCallback2 = OnReported85));
        if (characterCount >= 6)
            Social.ReportProgress(characterAchievements[7].aID, 1.005000E+03f, characterCallback3 ?? (characterCallback3 = OnReported29));
        if (characterCount >= 88)
            Social.ReportProgress(characterAchievements[4].aID, 6.320000E+02f, characterCallback4 ?? (characterCallback4 = OnReported64));
    }
    public void CheckUnlockCharacters(byte characterCount)
    {
        
        // A characterCount of 5 reports entries 0, 1 and 2 at 100 and skips entry 3, which waits
        // for 10. The four characterCallback fields are shared with the other
        // CheckUnlockCharacters variants.
        if (characterCount >= 1)
            Social.ReportProgress(characterAchievements[0].aID, 1.000000E+02f, characterCallback1 ?? (characterCallback1 = OnReported54));
        if (characterCount >= 2)
            Social.ReportProgress(characterAchievements[1].aID, 1.000000E+02f, characterCallback2 ?? (characterCallback2 = OnReported53));
        if (characterCount >= 5)
            Social.ReportProgress(characterAchievements[2].aID, 1.000000E+02f, characterCallback3 ?? (characterCallback3 = OnReported10));
        if (characterCount >= 10)
            Social.ReportProgress(characterAchievements[3].aID, 1.000000E+02f, characterCallback4 ?? (characterCallback4 = OnReported27));
    }
    private static void OnReported73(bool success) { }
    /// <summary>
    /// Sign-in handler with the OnLogin shape, logging under different parameter names.
    /// </summary>
    private static void OnLogin5(bool success)
    {
        if (success)
        {
            FirebaseAnalytics.SetUserId(GooglePlayGames.PlayGamesPlatform.Instance.localUser.userName);
            FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLogin, "Lcom/google/android/gms/games/stats/Stats;", GooglePlayGames.PlayGamesPlatform.Instance.localUser.userName);
        }
        else
        {
            FirebaseAnalytics.SetUserId(SystemInfo.deviceUniqueIdentifier);
            FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLogin, "SOCIAL", SystemInfo.deviceUniqueIdentifier);
        }
    }
    public void CheckUnlockCharacters3(byte characterCount)
    {
        
        // 1, 2, 2 and 62 gate entries 0, 1, 8 and 8, so index 8 needs nine entries once the count
        // reaches 2.
        if (characterCount >= 1)
            Social.ReportProgress(characterAchievements[0].aID, 6.460000E+02f, characterCallback1 ?? (characterCallback1 = OnReported24));
        if (characterCount >= 2)
            Social.ReportProgress(characterAchievements[1].aID, 1.036000E+03f, characterCallback2 ?? (characterCallback2 = OnReported67));
        if (characterCount >= 2)
            Social.ReportProgress(characterAchievements[8].aID, 1.720000E+02f, characterCallback3 ?? (characterCallback3 = OnReported29));
        if (characterCount >= 62)
            Social.ReportProgress(characterAchievements[8].aID, 1.706000E+03f, characterCallback4 ?? (characterCallback4 = OnReported27));
    }
    private static void OnReported74(bool success) { }
    private static void OnReported75(bool success) { }
    public void CheckDieCount8()
    {
        var variables = GlobalManager.instance.varManager;

        int count = variables.allDieCount++;
        {
            // 5 + -2 - -58 = 61 and 180 + -2 - 82 = 96 gate index 1, while 134 + -0 - 190 = -56
            // lets index 6 report on every call.
            if (count >= 5 + -2 - -58)
                Social.ReportProgress(dieAchievements[1].aID, 3.120000E+02f, dieCallback1 ?? (dieCallback1 = OnReported51));
            if (count >= 180 + -2 - 82)
                Social.ReportProgress(dieAchievements[1].aID, 1.328000E+03f, dieCallback2 ?? (dieCallback2 = OnReported46));
            if (count >= 134 + -0 - 190)
                Social.ReportProgress(dieAchievements[6].aID, 4.630000E+02f, dieCallback3 ?? (dieCallback3 = OnReported39));
        }
        GlobalManager.instance.varManager.SaveData();
    }
    private static void OnReported76(bool success) { }
    public void CheckTightCount1()
    {
        var variables = GlobalManager.instance.varManager;

        int count = variables.allTightCount++;
        {
            // 1 + -4 - 100 = -103, 474 + -2 - 379 = 93 and 181 + -3 - 171 = 7. The last test reads
            // index 6.
            if (count >= 1 + -4 - 100)
                Social.ReportProgress(tightAchievements[0].aID, 3.820000E+02f, tightCallback1 ?? (tightCallback1 = OnReported22));
            if (count >= 474 + -2 - 379)
                Social.ReportProgress(tightAchievements[1].aID, 1.808000E+03f, tightCallback2 ?? (tightCallback2 = OnReported52));
            if (count >= 181 + -3 - 171)
                Social.ReportProgress(tightAchievements[6].aID, 1.230000E+02f, tightCallback3 ?? (tightCallback3 = OnReported42));
        }
        GlobalManager.instance.varManager.SaveData();
    }
    public void CheckTightCount2()
    {
        var variables = GlobalManager.instance.varManager;

        int count = variables.allTightCount++;
        {
            // 122 + -6 - -40 = 156, 15 + -4 - -34 = 45 and 255 + -2 - 182 = 71. The second and
            // third tests both report index 1.
            if (count >= 122 + -6 - -40)
                Social.ReportProgress(tightAchievements[0].aID, 1.429000E+03f, tightCallback1 ?? (tightCallback1 = OnReported76));
            if (count >= 15 + -4 - -34)
                Social.ReportProgress(tightAchievements[1].aID, 5.350000E+02f, tightCallback2 ?? (tightCallback2 = OnReported6));
            if (count >= 255 + -2 - 182)
                Social.ReportProgress(tightAchievements[1].aID, 5.840000E+02f, tightCallback3 ?? (tightCallback3 = OnReported81));
        }
        GlobalManager.instance.varManager.SaveData();
    }
    private static void OnReported77(bool success) { }
    public static void PostInfinityScore5(ObscuredInt score)
    {
        // Same flow as PostInfinityScore; it caches OnReported62 if it runs first.
        long value = score;
        if (infinityScoreCallback == null)
        {
            infinityScoreCallback = OnReported62;
        }
        Social.ReportScore(value, infinityLeaderboard, infinityScoreCallback);
    }
    public void CheckDieCount9()
    {
        var variables = GlobalManager.instance.varManager;

        int count = variables.allDieCount++;
        {
            // 3 + -3 - -45 = 45, 126 + -1 - 127 = -2 and -10 + -5 + 44 = 29, so index 5 reports
            // from count 29 on.
            if (count >= 3 + -3 - -45)
                Social.ReportProgress(dieAchievements[0].aID, 2.060000E+02f, dieCallback1 ?? (dieCallback1 = OnReported72));
            if (count >= 126 + -1 - 127)
                Social.ReportProgress(dieAchievements[1].aID, 1.119000E+03f, dieCallback2 ?? (dieCallback2 = OnReported46));
            if (count >= -10 + -5 + 44)
                Social.ReportProgress(dieAchievements[5].aID, 1.879000E+03f, dieCallback3 ?? (dieCallback3 = OnReported69));
        }
        GlobalManager.instance.varManager.SaveData();
    }
    private static void OnReported78(bool success) { }
    /// <summary>
    /// Start caches this as the sign-in handler. On success Firebase's user ID becomes the Play
    /// Games user name; on failure it falls back to SystemInfo.deviceUniqueIdentifier, so events
    /// are still grouped per device.
    /// </summary>
    private static void OnLogin(bool success)
    {
        if (success)
        {
            FirebaseAnalytics.SetUserId(GooglePlayGames.PlayGamesPlatform.Instance.localUser.userName);
            FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLogin, "Username", GooglePlayGames.PlayGamesPlatform.Instance.localUser.userName);
        }
        else
        {
            FirebaseAnalytics.SetUserId(SystemInfo.deviceUniqueIdentifier);
            FirebaseAnalytics.LogEvent(FirebaseAnalytics.EventLogin, "DeviceID", SystemInfo.deviceUniqueIdentifier);
        }
    }
    private static void OnReported79(bool success) { }
    private void Initialize3()
    {
        // Repeats Start's setup with debug logging on, caching OnLogin4 and logging a different
        // analytics event.
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder()
            .Build();
        PlayGamesPlatform.InitializeInstance(config);
        PlayGamesPlatform.DebugLogEnabled = true;
        PlayGamesPlatform.Activate();
        if (authenticateCallback == null) {
            authenticateCallback = OnLogin4;
        }
        PlayGamesPlatform.Instance.localUser.Authenticate(authenticateCallback);
        FirebaseAnalytics.LogEvent("()I", "Lcom/google/android/gms/common/api/Api;", Application.systemLanguage.ToString());
        infinityLeaderboard = infinityLeaderboardId;
        simpleLeaderboard = simpleLeaderboardId;
    }
    private static void OnReported80(bool success) { }
    private static void OnReported81(bool success) { }
    private static void OnReported82(bool success) { }
    private static void OnReported83(bool success) { }
    private static void OnReported84(bool success) { }
    private static void OnReported85(bool success) { }
    public void CheckLevelAchieve2(int level)
    {
        
        // 0, 2 and -20 gate entries 0, 1 and 7, so with a non-negative level the first and last
        // always report.
        if (level >= 0)
            Social.ReportProgress(levelAchievements[0].aID, 6.280000E+02f, levelCallback1 ?? (levelCallback1 = OnReported82));
        if (level >= 2)
            Social.ReportProgress(levelAchievements[1].aID, 1.063000E+03f, levelCallback2 ?? (levelCallback2 = OnReported45));
        if (level >= -20)
            Social.ReportProgress(levelAchievements[7].aID, 6.090000E+02f, levelCallback3 ?? (levelCallback3 = OnReported21));
    }
}
