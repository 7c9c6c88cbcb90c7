/*
 * Tests the screens a player passes through before a level: the area and level data, the splash,
 * section select with its purchase switch, level select with its locks, medals, scrolling and
 * ad-data question, and the level intro. LevelsWorld holds the shared steps: loading the systems,
 * moving from section select to the original section's level select, optionally waiting out the
 * device check and declining ad data, and reading texts, shown objects and the scroll position by
 * object name. Waits in seconds let each screen transition finish before the next tap or read.
 */
using System.Collections.Generic;
using System.Linq;
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The way into the level screens behind the licence check, and what their tests read.
public abstract class LevelsWorld : World
{
    protected static GameData Data => GameController.Instance.GameData;
    protected static UIController Screens => GameController.Instance.UIController;
    /// <summary>
    /// Text and Shown look objects up by name with GameObject.Find; Shown searches under the given
    /// area object, AreaUI by default, and reads activeSelf.
    /// </summary>
    protected static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;
    protected static bool Shown(string path, string area = "AreaUI") => GameObject.Find(area).transform.Find(path).gameObject.activeSelf;
    /// <summary>
    /// The anchored y of the area lines: 0 shows the first area and -1920 the second in these
    /// tests.
    /// </summary>
    protected static float RootY => ((RectTransform)GameObject.Find("AreaLines").transform).anchoredPosition.y;

    // Section select shown, then on to the original section's level select.
    protected static void ToLevelSelect()
    {
        LoadSystems();
        Screens.ShowScreen(UIController.ScreenType.SectionSelect);
        // 1.1 s lets each screen change finish before the next tap or read.
        Seconds(1.1f);
        Tap("MoveToOriginalLevelSelect");
        Seconds(1.1f);
    }

    // ... and the device found and the ad-data question answered.
    protected static void ToOpenLevelSelect()
    {
        ToLevelSelect();
        // 1.2 s covers the device check, after which the ad-data question is shown; answering no
        // closes it.
        Seconds(1.2f);
        Tap("OnNoPressed");
        Seconds(1f);
    }

    // A drag on the touch area, one move a frame, then released.
    protected static void Drag(params float[] moves)
    {
        // Each move is set on the active device's left stick Y for one frame; zeroing it
        // afterwards ends the drag.
        foreach (float move in moves) { InControl.InputManager.ActiveDevice.LeftStickY.SetValue(move); Frames(1); }
        InControl.InputManager.ActiveDevice.LeftStickY.SetValue(0f);
        Frames(1);
    }
}

// Behind the licence check: the area and level data, the splash, section select, level select and the level intro.
public class LevelSelectTests : LevelsWorld
{
    readonly List<string> m_log = new List<string>();

    /// <summary>
    /// Every Debug log line is collected so the music starts can be counted.
    /// </summary>
    public LevelSelectTests() => Debug.OnLog += m_log.Add;

    [Fact]
    public void FourteenAreasOfSixLevelsEachPlayTheirOwnScene()
    {
        LoadSystems();
        Assert.Equal(14, Data.Areas.Count);
        Assert.All(Data.Areas, a => Assert.Equal(6, a.Levels.Length));
        string[] scenes = Data.Areas.SelectMany(a => a.Levels).Select(l => l.SceneData.Scene.Name).ToArray();
        // 14 areas of 6 give 84 scene names, all different, each matching its entry in
        // SRScenes.All.
        Assert.Equal(84, scenes.Distinct().Count());
        Assert.All(scenes, s => Assert.Equal(s, SRScenes.All[SceneReference.SceneIndexFromName(s)].name));
        Assert.Equal("A_01", scenes[0]);
        // Grouped by section in area order: the first 10 areas form one section and the last 4 the
        // other.
        Assert.Equal(new[] { 10, 4 }, Data.Areas.GroupBy(a => Data.SectionFromLevel(a.Levels[0])).Select(g => g.Count()));
        Assert.Same(Data.Areas[1], Data.NextArea(Data.Areas[0]));
        // Area 9, the last of the first section, has no next area.
        Assert.Null(Data.NextArea(Data.Areas[9]));
        Data.Areas.RemoveRange(12, 2); // with fewer areas loaded the last has no next one either
        Assert.Null(Data.NextArea(Data.Areas[11]));
        NoExceptions();
    }

    [Fact]
    public void CompanySplashFadesUpThenOnceToSectionSelectAndStartsTheMusic()
    {
        LoadSystems();
        Screens.ShowScreen(UIController.ScreenType.CompanySplash);
        Seconds(1.1f);
        Assert.False(Screens.FadePanelIsVisible());
        Tap("Skip");
        Seconds(1.1f);
        Assert.IsType<SectionSelectScreen>(ActiveScreen);
        // Another 4 s leave section select shown, so the splash moves on only once.
        Seconds(4f);
        Assert.IsType<SectionSelectScreen>(ActiveScreen);
        Assert.False(Screens.FadePanelIsVisible());
        Assert.Equal(2, m_log.Count(l => l == "music: Music"));

        Screens.ShowScreen(UIController.ScreenType.CompanySplash);
        // Without a skip, 6.2 s are enough to reach section select, and the music is logged once
        // more.
        Seconds(6.2f);
        Assert.IsType<SectionSelectScreen>(ActiveScreen);
        Assert.Equal(3, m_log.Count(l => l == "music: Music"));
        NoExceptions();
    }

    [Fact]
    public void SectionSelectMovesToTheOriginalLevelSelect()
    {
        LoadSystems();
        Screens.ShowScreen(UIController.ScreenType.SectionSelect);
        Seconds(1.1f);
        Assert.False(Screens.FadePanelIsVisible());
        Assert.Equal(I2.Loc.LocalizationManager.GetTermTranslation("BLACK_DESC"), Text("BlackDescriptionText"));
        Tap("MoveToOriginalLevelSelect");
        Seconds(0.5f);
        Assert.IsType<SectionSelectScreen>(ActiveScreen);
        Seconds(0.6f);
        var screen = Assert.IsType<LevelSelectScreen>(ActiveScreen);
        Assert.Equal(GameData.SECTION.ORIGINAL, screen.Section);
        Assert.Equal("Level 1", Text("NameText"));
        NoExceptions();
    }

    [Fact]
    public void SectionSwitchStartsThePurchaseOrSwitchesSectionAndBackReturns()
    {
        LoadSystems();
        Screens.ShowScreen(UIController.ScreenType.SectionSelect);
        Seconds(1.1f);
        Tap("SectionSwitchButton");
        Seconds(1.1f);
        // With no purchase approved, the first tap stays on section select.
        Assert.IsType<SectionSelectScreen>(ActiveScreen);

        // Once the black product's purchase is approved, the tap switches to the black section,
        // whose first level is Level 51.
        AndroidInAppPurchaseManager.TestApproveNextPurchase(GameController.BLACK_PRODUCT_ID);
        Tap("SectionSwitchButton");
        Seconds(1.1f);
        var screen = Assert.IsType<LevelSelectScreen>(ActiveScreen);
        Assert.Equal(GameData.SECTION.BLACK, screen.Section);
        Assert.Equal("Level 51", Text("NameText"));
        Seconds(1.2f);
        Assert.Equal("Zone One", Text("AreaTitleText"));
        // From settings the switch goes back to the original section, and Back returns to section
        // select.
        Tap("OnSettingsButtonPressed");
        Seconds(1f);
        Tap("SectionSwitchButton");
        Seconds(1.1f);
        Assert.Equal(GameData.SECTION.ORIGINAL, screen.Section);
        Assert.Equal("Level 1", Text("NameText"));
        Commands.Back();
        Seconds(1.1f);
        Assert.IsType<SectionSelectScreen>(ActiveScreen);
        NoExceptions();
    }

    [Fact]
    public void LevelButtonsShowNamesLocksMedalsAndTheCursorHint()
    {
        // Scores stored for the first two levels: 3500 shows gold and 1500 bronze.
        PlayerPrefs.SetInt("00_00", 3500);
        PlayerPrefs.SetInt("00_01", 1500);
        ToLevelSelect();
        Assert.Equal(new[] { "Level 1", "Level 2", "Level 3", "Level 4", "LEVEL 5" },
            Enumerable.Range(0, 5).Select(i => GameObject.Find("AreaUI").transform.Find($"Level{i}/NameText").GetComponent<Text>().text));
        Assert.True(Shown("Level0/MedalPanel/Gold"));
        Assert.True(Shown("Level1/MedalPanel/Bronze"));
        Assert.False(Shown("Level1/MedalPanel/Gold") || Shown("Level1/Cursor") || Shown("Level1/LockImage"));
        // The first level without a score is open and has the cursor; the one after it is locked.
        Assert.True(Shown("Level2/Cursor"));
        Assert.False(Shown("Level2/LockImage") || Shown("Level2/MedalPanel/NoMedal"));
        Assert.True(Shown("Level3/LockImage"));
        Assert.False(Shown("Level3/Cursor"));
        // Level5 is not shown, and in the next area's copy, AreaUI(Clone), the first level is
        // locked.
        Assert.False(Shown("Level5"));
        Assert.True(Shown("Level0/LockImage", "AreaUI(Clone)"));
        NoExceptions();
    }

    [Fact]
    public void ScrollingFlicksOnePageOrSettlesOnTheNearestAndTheTitleFollows()
    {
        // All five first-area levels are scored, so level select opens on the second area at
        // -1920.
        for (int i = 0; i < 5; i++) PlayerPrefs.SetInt("00_0" + i, 1500);
        ToOpenLevelSelect();
        Assert.Equal(-1920f, RootY, 1);
        Assert.Equal("Area Two", Text("AreaTitleText"));
        Assert.Equal(1f, GameObject.Find("AreaTitleText").GetComponent<Text>().color.a, 2);

        // Small positive moves take it back one page to area one; the title fades during the drag
        // and is fully shown again after.
        Drag(20, 21, 22, 23);
        Assert.True(GameObject.Find("AreaTitleText").GetComponent<Text>().color.a < 1f);
        Seconds(1.5f);
        Assert.Equal(0f, RootY, 1);
        Assert.Equal("Area One", Text("AreaTitleText"));
        Assert.Equal(1f, GameObject.Find("AreaTitleText").GetComponent<Text>().color.a, 2);

        // Fast moves first and slow ones last settle on the nearest page, staying at 0; slow first
        // and fast last flick one page on, to -1920.
        Drag(-400, -401, -3, -4);
        Seconds(1.5f);
        Assert.Equal(0f, RootY, 1);
        Drag(-3, -4, -400, -401);
        Seconds(1.5f);
        Assert.Equal(-1920f, RootY, 1);

        // A scroll asked for while another runs replaces it.
        var scroller = Find<LevelSelectScreenScrollController>();
        // Area 5 is asked for and, a frame later, area 0; after 2 s the view is at area 0.
        scroller.ScrollToArea(5);
        Frames(1);
        scroller.ScrollToArea(0);
        Seconds(2f);
        Assert.Equal(0f, RootY, 1);
        NoExceptions();
    }

    [Fact]
    public void LevelSelectFindsTheDeviceAsksAboutAdDataThenStartsTheAds()
    {
        ToLevelSelect();
        Assert.NotNull(GameObject.Find("DeviceProgress"));
        // While the device check runs, DeviceProgress is shown; after 1.2 s the EQ_DEVICE key is
        // saved and the ad-data question replaces it.
        Seconds(1.2f);
        Assert.True(PlayerPrefs.HasKey("EQ_DEVICE"));
        Assert.Null(GameObject.Find("DeviceProgress"));
        Assert.NotNull(GameObject.Find("AdPermissions"));
        Assert.Null(GameController.Instance.AdsController);
        // Until the question is answered, a drag does not scroll and no ads controller exists.
        Drag(-500, -501);
        Assert.Equal(0f, RootY, 1);
        // Yes creates the ads controller, stores 1 for AD_DATA_USE_ALLOWED and lets a drag scroll
        // to the second area.
        Tap("OnYesPressed");
        Seconds(0.6f);
        Assert.NotNull(GameController.Instance.AdsController);
        Assert.Equal(1, PlayerPrefs.GetInt("AD_DATA_USE_ALLOWED"));
        Drag(-500, -501);
        Seconds(1f);
        Assert.Equal(-1920f, RootY, 1);
        NoExceptions();
    }

    [Fact]
    public void TappingAnOpenLevelGoesToItsIntroAndALockedOneOnlySaysSo()
    {
        ToLevelSelect();
        // With no scores Level1 is locked: only the Locked sound plays and no level data is set.
        Tap("Level1");
        Assert.Equal("Locked", MasterAudio.LastSoundPlayed);
        Assert.Null(GameController.Instance.CurrentLevelData);
        Tap("Level0");
        Assert.Equal("Pressed", MasterAudio.LastSoundPlayed);
        Assert.Same(Data.Areas[0].Levels[0], GameController.Instance.CurrentLevelData);
        // The open level sets the current level data at once and starts a transition that shows
        // its intro after 1.1 s.
        Assert.True(Find<LevelSelectScreen>().Transitioning);
        Seconds(1.1f);
        Assert.IsType<LevelIntroScreen>(ActiveScreen);
        Assert.Equal("Level 1", Text("LevelNameText"));
        NoExceptions();
    }

    [Fact]
    public void DebugOptionOpensLockedLevels()
    {
        ToLevelSelect();
        SROptions.Current.LockedLevelsCanBeAccessed = true;
        // The option is reset in finally, so it is off again even if an assert fails.
        try
        {
            Tap("Level1");
            Assert.Same(Data.Areas[0].Levels[1], GameController.Instance.CurrentLevelData);
            Seconds(1.1f);
            Assert.IsType<LevelIntroScreen>(ActiveScreen);
        }
        finally { SROptions.Current.LockedLevelsCanBeAccessed = false; }
        NoExceptions();
    }

    [Fact]
    public void TheIntroLoadsTheLevelsSceneAndBackReturnsToLevelSelect()
    {
        ToLevelSelect();
        string sceneAtPreLoad = null;
        // The pre-load handler records the active scene at the moment it fires: still Systems,
        // before A_01 becomes active.
        GameController.Instance.LoadingController.OnPreSceneLoad += () => sceneAtPreLoad = SceneManager.GetActiveScene().name;
        Tap("Level0");
        Seconds(1.7f);
        Assert.Equal("Systems", sceneAtPreLoad);
        Assert.Equal("A_01", SceneManager.GetActiveScene().name);
        Tap("BackToLevelSelect");
        Seconds(1.1f);
        Assert.IsType<LevelSelectScreen>(ActiveScreen);
        NoExceptions();
    }

    [Fact]
    public void NamesAreLocalisedAndFollowALanguageChange()
    {
        ToLevelSelect();
        // Area 10 is the first of the second section, named Zone One, and area 13, its last, is
        // Zone Four.
        Assert.Equal(new[] { "Area One", "Area Ten", "Zone One", "Zone Four" }, new[] { 0, 9, 10, 13 }.Select(i => Data.Areas[i].Name));
        Assert.Equal(new[] { "Level 1", "LEVEL 5", "Gold Run 1", "Level 6", "Gold Run 11" },
            new[] { Data.Areas[0].Levels[0], Data.Areas[0].Levels[4], Data.Areas[0].Levels[5], Data.Areas[1].Levels[0], Data.Areas[10].Levels[5] }.Select(l => l.Name));

        // Switching to French changes names at once: both sections' first areas become Zone Un,
        // and the level button's text follows.
        SROptions.Current.Language = SROptions.LanguageName.French;
        Assert.Equal(new[] { "Zone Un", "Zone Un" }, new[] { 0, 10 }.Select(i => Data.Areas[i].Name));
        Assert.Equal(new[] { "Niveau 1", "NIVEAU 5", "Course d'or 1" }, new[] { 0, 4, 5 }.Select(i => Data.Areas[0].Levels[i].Name));
        Assert.Equal("Niveau 1", Text("NameText"));
        NoExceptions();
    }
}
