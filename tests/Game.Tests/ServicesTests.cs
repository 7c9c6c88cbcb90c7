using System.Linq;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.UI;
using Xunit;

// Game services, privacy consent, the debug options and language, behind the licence check.
public class ServicesTests : World
{
    static GameController Game => GameController.Instance;

    internal static void OpenLevelSelect() => Game.UIController.ShowScreen(UIController.ScreenType.LevelSelect);

    [Fact]
    public void AchievementsAreShownAndScoresSubmittedThroughGooglePlay()
    {
        LoadSystems();
        Assert.IsType<GameServices_GooglePlay>(Game.GameServices);
        // On load the game services sign in without any user action.
        Assert.True(Game.GameServices.SignedIn);
        OpenLevelSelect();
        Tap("GotoAchievements");
        Assert.Equal("achievements", GooglePlayManager.LastShownUI);

        Game.GameServices.SubmitScore(1234, "board");
        // A float score goes in as hundredths, so 12.34 is submitted as 1234, the same as the
        // integer score.
        Game.GameServices.SubmitScore(12.34f, "times");
        Assert.Equal(1234, GooglePlayManager.SubmittedScores["board"]);
        Assert.Equal(1234, GooglePlayManager.SubmittedScores["times"]);
        NoExceptions();
    }

    [Fact]
    public void SignedOutScoresAreDroppedAndAchievementsOpenOnceSignedInAgain()
    {
        LoadSystems();
        Game.GameServices.SignOut();
        // A score sent while signed out is not queued; none is recorded even after signing in
        // again.
        Game.GameServices.SubmitScore(5, "board");
        OpenLevelSelect();
        Tap("GotoAchievements");
        // The achievements tap first signs in again, and the achievements UI opens only once that
        // sign-in completes, within 2 frames.
        Assert.Null(GooglePlayManager.LastShownUI);
        Frames(2);
        Assert.True(Game.GameServices.SignedIn);
        Assert.Equal("achievements", GooglePlayManager.LastShownUI);
        Assert.Empty(GooglePlayManager.SubmittedScores);
        NoExceptions();
    }

    [Fact]
    public void ACancelledSignInIsReportedAndDropsTheAchievementsRequest()
    {
        var log = new System.Collections.Generic.List<string>();
        Debug.OnLog += log.Add;
        // The first connect, made by LoadSystems, is cancelled, and the failure goes to the log
        // that was hooked above.
        GooglePlayConnection.TestCancelNextConnect();
        LoadSystems();
        Assert.False(Game.GameServices.SignedIn);
        Assert.Contains("Game services sign in failed", log);

        // A second cancel is armed, so the sign-in that ShowAchievements needs fails too. The
        // later successful SignIn does not replay the dropped request.
        GooglePlayConnection.TestCancelNextConnect();
        Game.GameServices.ShowAchievements();
        Frames(2);
        Game.GameServices.SignIn();
        Frames(2);
        Assert.True(Game.GameServices.SignedIn);
        Assert.Null(GooglePlayManager.LastShownUI);
        NoExceptions();
    }

    [Fact]
    public void PrivacyIsAskedOnTheFirstLevelSelectAndNotAgain()
    {
        LoadSystems();
        OpenLevelSelect();
        // The ad permission popup opens on the first level select.
        Seconds(1.5f);
        Assert.NotNull(GameObject.Find("AdPermissions"));
        // Declining closes the popup, records no ad data use, and marks the initial check done.
        // After a restart that record suppresses the popup, and the ads controller still exists.
        Tap("OnNoPressed");
        Seconds(1f);
        Assert.False(Game.UIController.PopupsShowing);
        Assert.False(Game.PrivacyController.AdDataUseAllowed);
        Assert.True(Game.PrivacyController.InitialCheckHasBeenPerformed());
        NoExceptions();

        Restart();
        LoadSystems();
        OpenLevelSelect();
        Seconds(1.5f);
        Assert.False(Game.UIController.PopupsShowing);
        Assert.NotNull(Game.AdsController);
        NoExceptions();
    }

    [Fact]
    public void WithBlackOwnedTheAnalyticsPageIsAskedForInsteadAndCountsOnceOpened()
    {
        AndroidInAppPurchaseManager.TestMarkOwned(GameController.BLACK_PRODUCT_ID);
        LoadSystems();
        // Owning the Black product makes the privacy check the analytics kind instead of the ad
        // kind.
        Assert.Equal(PrivacyController.CheckType.Analytics, Game.PrivacyController.PrivacyCheckType());
        OpenLevelSelect();
        Seconds(1.5f);
        Assert.NotNull(GameObject.Find("AnalyticsPermissions"));
        // The settings button opens the privacy page URL and counts both as the analytics check
        // and as the initial check.
        Tap("OnSettingsButtonPressed");
        Frames(2);
        Assert.True(Game.PrivacyController.AnalyticsDataUseChecked);
        Assert.Equal(DataPrivacy.PrivacyUrl, Application.OpenedUrls.Last());
        Assert.True(Game.PrivacyController.InitialCheckHasBeenPerformed());
        NoExceptions();
    }

    [Fact]
    public void LanguageSwitchRefreshesNamesAndTheAreaTitle()
    {
        LoadSystems();
        OpenLevelSelect();
        LevelAreaData area = Game.GameData.AreaData(GameData.SECTION.ORIGINAL, 0);
        Assert.Equal("Area One", area.Name);
        Assert.True(Game.GameLanguageIsEnglish());

        // The names on the data objects and the area title already on screen change at the moment
        // the language is set.
        SROptions.Current.Language = SROptions.LanguageName.French;
        Assert.Equal("Zone Un", area.Name);
        Assert.Equal("Niveau 1", area.Levels[0].Name);
        Assert.Equal("Zone Un", GameObject.Find("AreaTitleText").GetComponent<Text>().text);
        Assert.False(Game.GameLanguageIsEnglish());
        NoExceptions();
    }

    [Fact]
    public void ResetPlayerProgressClearsProgressAchievementsAndTheBlackPurchase()
    {
        AndroidInAppPurchaseManager.TestMarkOwned(GameController.BLACK_PRODUCT_ID);
        // With the stored best time already present before loading, the first level loads as
        // completed.
        PlayerPrefs.SetInt("00_00", 3000); // the first level, finished with 30 s left in an earlier run
        LoadSystems();
        LevelData first = Game.GameData.AreaData(GameData.SECTION.ORIGINAL, 0).Levels[0];
        Assert.True(Game.GameData.PlayerProgress.LevelHasBeenCompleted(first));
        Game.GameServices.SubmitAchievement("first", 1, 1);
        Assert.True(GooglePlayManager.SubmittedAchievements["first"].Unlocked);

        // Two frames after the reset, progress, achievements and the Black purchase are all
        // cleared.
        SROptions.Current.ResetPlayerProgress();
        Frames(2);
        Assert.False(Game.GameData.PlayerProgress.LevelHasBeenCompleted(first));
        Assert.Empty(GooglePlayManager.SubmittedAchievements);
        Assert.False(AndroidInAppPurchaseManager.Client.Inventory.IsProductPurchased(GameController.BLACK_PRODUCT_ID));
        NoExceptions();
    }

    [Fact]
    public void BlackUnlockedOpensTheBlackLevelsWithoutAPurchase()
    {
        LoadSystems();
        Game.UIController.ShowScreen(UIController.ScreenType.SectionSelect);
        Text description = GameObject.Find("BlackDescriptionText").GetComponent<Text>();
        // Only the locked description is checked; the option hides its text.
        Assert.Equal("Four new areas of harder levels.", description.text);
        try
        {
            // The finally sets the shared option back even when an assert fails, so the flag does
            // not carry into later tests.
            SROptions.Current.BlackUnlocked = true;
            Assert.True(Game.BlackLevelsAvailable());
            Assert.Equal("", description.text);
        }
        finally { SROptions.Current.BlackUnlocked = false; }
        Assert.False(Game.BlackLevelsAvailable());
        NoExceptions();
    }

    [Fact]
    public void BroadcastPanelCountsDownAndShowsAnErrorUntilOk()
    {
        LoadSystems();
        BroadcastPanel panel = Game.UIController.BroadcastPanel;
        bool started = false;
        // The countdown reads 3 on its first frame and 2 a second later. After 3 s in all it calls
        // the callback and hides the panel.
        panel.ShowCountdown(() => started = true);
        Frames(1);
        Text countdown = GameObject.Find("CountdownText").GetComponent<Text>();
        Assert.Equal("3", countdown.text);
        Seconds(1f);
        Assert.Equal("2", countdown.text);
        Seconds(2f);
        Assert.True(started);
        Assert.Null(GameObject.Find("BroadcastPanel"));

        panel.ShowResumePopup(() => { }, () => { });
        // The error text replaces the resume popup, and OK hides the whole panel.
        panel.ShowError("Broadcast failed");
        Assert.Equal("Broadcast failed", GameObject.Find("ErrorText").GetComponent<Text>().text);
        Tap("OnErrorOkPressed");
        Assert.Null(GameObject.Find("BroadcastPanel"));
        NoExceptions();
    }
}
