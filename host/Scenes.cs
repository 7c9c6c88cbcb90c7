// The scenes, built in code: the first scene (the Loader), "Systems", and one small level scene used for every level scene name.
using System;
using System.Linq;
using TypeSafe;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using static SceneBuilder;

public static class Scenes
{
    public const string LOADER = "Loader";
    public const int NUM_LOADING_INDICATORS = 3;

    public static void Register()
    {
        SceneManager.RegisterScene(LOADER, -1, BuildLoader);
        foreach (TypeSafe.Scene scene in SRScenes.All)
            SceneManager.RegisterScene(scene.name, scene.index, scene.name == SRScenes.Systems.name ? (Action)BuildSystems : BuildLevel);
    }

    public static void BuildLoader() => Obj("Loader", null, typeof(Loader));

    public static void BuildSystems()
    {
        GameObject systems = Obj("GameController", null, typeof(GameData), typeof(ContinueController), typeof(DeviceQuality),
            typeof(RecordingController), typeof(InteractiveElementController), typeof(LastBallTriggerController), typeof(BallController),
            typeof(LoadingController), typeof(GameController));
        Obj("PlaylistController", systems.transform, typeof(DarkTonic.MasterAudio.PlaylistController));

        GameObject ui = UI("UI", null, typeof(Canvas), typeof(CanvasScaler), typeof(UIController));
        ((RectTransform)ui.transform).sizeDelta = new Vector2(1080, 1920);
        ui.GetComponent<CanvasScaler>().referenceResolution = new Vector2(1080, 1920);
        var uiController = ui.GetComponent<UIController>();
        Set(systems.GetComponent<GameController>(), "m_uiController", uiController);

        foreach (UIController.ScreenType type in Enum.GetValues(typeof(UIController.ScreenType)).Cast<UIController.ScreenType>().Where(t => t < UIController.ScreenType.NumScreens))
        {
            Type screenType = typeof(GameController).Assembly.GetType(type + "Screen");
            GameObject screen = UI(type + "Screen", ui.transform, typeof(CanvasGroup), screenType);
            screen.SetActive(false);
            if (type == UIController.ScreenType.LevelComplete) BuildLevelComplete(screen.GetComponent<LevelCompleteScreen>());
            Wire(screen.GetComponent(screenType));
            BindButtons(screen.GetComponent(screenType));
        }

        // The licence screen's failure text sits in its failure root.
        Transform smartPass = ui.transform.Find("SmartPassCheckScreen");
        smartPass.Find("FailedText").SetParent(smartPass.Find("FailedRoot"), false);

        Add<Image>("FadePanel", ui.transform);
        Wire(Add<BroadcastPanel>("BroadcastPanel", ui.transform));
        var popups = Add<Popups>("Popups", ui.transform);
        Set(popups, "m_scaler", ui.GetComponent<CanvasScaler>());
        foreach (var (name, type) in new[] { ("Settings", typeof(SettingsPopup)), ("Info", typeof(InfoPopup)), ("Store", typeof(StorePopup)),
            ("DemoFeatureDisabled", typeof(Popup)), ("AdPermissions", typeof(AdPermissionsPopup)), ("AnalyticsPermissions", typeof(AnalyticsPermissionsPopup)) })
        {
            Component popup = UI(name, popups.transform, type).GetComponent(type);
            Wire(popup);
            BindButtons(popup);
            if (popup is StorePopup store) BuildStore(store);
        }
        Set(uiController, "m_popups", popups);
        Set(uiController, "m_canvasScaler", ui.GetComponent<CanvasScaler>());

        GameObject loading = UI("Loading", null, typeof(Canvas), typeof(Loading));
        Set(loading.GetComponent<Loading>(), "m_countainingCanvas", loading.GetComponent<Canvas>());
        Set(loading.GetComponent<Loading>(), "m_loadingIndicators", Enumerable.Range(0, NUM_LOADING_INDICATORS).Select(i => Add<Image>("Indicator" + i, loading.transform)).ToArray());
    }

    // The store's buttons, one a continue pack, each named after its pack; the popup is hidden until shown, so they wake then.
    static void BuildStore(StorePopup store)
    {
        store.gameObject.SetActive(false);
        for (var type = (StorePopup.ContinuePurchaseType)0; type < StorePopup.ContinuePurchaseType.NumContinuePurchaseTypes; type++)
        {
            GameObject part = UI(type.ToString(), store.transform, typeof(Button), typeof(ContinuePurchaseButton));
            var button = part.GetComponent<ContinuePurchaseButton>();
            Set(button, "m_purchaseType", type);
            Wire(button);
            part.GetComponent<Button>().onClick.AddListener(button.Purchase);
        }
    }

    // The level-complete screen's parts that its transition finds by name.
    static void BuildLevelComplete(LevelCompleteScreen screen)
    {
        Transform t = screen.transform;
        Add<Image>("Background", t);
        Add<Image>("TransitionBackground", t);
        Transform root = UI("TransitionRoot", t).transform;
        foreach (string name in new[] { "LeftButtons", "NextLevelButton", "BlackPurchaseButton" }) UI(name, root, typeof(Image));
        Set(screen, "m_timeText", Add<Text>("TimeText", Add<Text>("LevelCompleteText", root).transform));
        UI("CurrentMedalPanel", root, typeof(CanvasGroup));
        var levels = Add<LevelCompleteLevels>("LevelProgression", root);
        Add<Scripts.Core.Tools.UIShapes.UILine>("Line", levels.transform);
        Add<Scripts.Core.Tools.UIShapes.UILine>("GoldLine", levels.transform);
        Transform levelsRoot = UI("Levels", levels.transform).transform;
        LevelCompleteLevel[] levelParts = Enumerable.Range(0, LevelAreaData.NUM_LEVELS_PER_AREA).Select(i => Add<LevelCompleteLevel>("Level" + i, levelsRoot)).ToArray();
        foreach (LevelCompleteLevel level in levelParts) Wire(level);
        Set(levels, "m_levels", levelParts);
        Set(screen, "m_levels", levels);
    }

    public static void BuildLevel()
    {
        GameObject level = Obj("Level", null, typeof(Level));
        Obj("LevelCameras", level.transform, typeof(LevelCameras));
    }
}
