// The scenes, built in code: the first scene (the Loader), "Systems", and one small level scene used for every level scene name.
using System;
using System.Collections.Generic;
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
        Obj("PlaylistController", systems.transform, typeof(DarkTonic.MasterAudio.PlaylistController))
            .GetComponent<DarkTonic.MasterAudio.PlaylistController>().StartPlaylist("Music"); // the scene's playlist, started on awake

        GameObject ui = UI("UI", null, typeof(Canvas), typeof(CanvasScaler), typeof(UIController));
        ((RectTransform)ui.transform).sizeDelta = new Vector2(1080, 1920);
        ui.GetComponent<CanvasScaler>().referenceResolution = new Vector2(1080, 1920);
        var uiController = ui.GetComponent<UIController>();
        Set(systems.GetComponent<GameController>(), "m_uiController", uiController);

        foreach (UIController.ScreenType type in Enum.GetValues(typeof(UIController.ScreenType)).Cast<UIController.ScreenType>().Where(t => t < UIController.ScreenType.NumScreens))
        {
            Type screenType = typeof(GameController).Assembly.GetType(type + "Screen");
            GameObject screen = ui.transform.Find(type + "Screen")?.gameObject ?? UI(type + "Screen", ui.transform, typeof(CanvasGroup), screenType);
            screen.SetActive(false);
            if (type == UIController.ScreenType.LevelComplete) BuildLevelComplete(screen.GetComponent<LevelCompleteScreen>());
            if (type == UIController.ScreenType.LevelSelect) BuildLevelSelect(screen.GetComponent<LevelSelectScreen>());
            if (type == UIController.ScreenType.SectionSelect) { SectionSwitch(screen.transform, true); NoAds(screen.transform); }
            if (type == UIController.ScreenType.LevelFailed) Set(screen.GetComponent<LevelFailedScreen>(), "m_continueText", Add<Text>("ContinueText", screen.transform).transform);
            Wire(screen.GetComponent(screenType));
            BindButtons(screen.GetComponent(screenType));
        }

        // The licence screen's failure text sits in its failure root.
        Transform smartPass = ui.transform.Find("SmartPassCheckScreen");
        smartPass.Find("FailedText").SetParent(smartPass.Find("FailedRoot"), false);
        BuildElementButtons(ui.transform.Find("HUDScreen"));

        Add<Image>("FadePanel", ui.transform);
        Wire(Add<BroadcastPanel>("BroadcastPanel", ui.transform));
        BindButtons(ui.transform.Find("BroadcastPanel").GetComponent<BroadcastPanel>());
        var popups = Add<Popups>("Popups", ui.transform);
        Set(popups, "m_scaler", ui.GetComponent<CanvasScaler>());
        foreach (var (name, type) in new[] { ("Settings", typeof(SettingsPopup)), ("Info", typeof(InfoPopup)), ("Store", typeof(StorePopup)),
            ("DemoFeatureDisabled", typeof(Popup)), ("AdPermissions", typeof(AdPermissionsPopup)), ("AnalyticsPermissions", typeof(AnalyticsPermissionsPopup)) })
        {
            Component popup = UI(name, popups.transform, type).GetComponent(type);
            Wire(popup);
            BindButtons(popup);
            if (popup is SettingsPopup settings) BuildSettings(settings);
            if (popup is StorePopup store) BuildStore(store);
        }
        Set(uiController, "m_popups", popups);
        Set(uiController, "m_canvasScaler", ui.GetComponent<CanvasScaler>());

        GameObject loading = UI("Loading", null, typeof(Canvas), typeof(Loading));
        Set(loading.GetComponent<Loading>(), "m_countainingCanvas", loading.GetComponent<Canvas>());
        Set(loading.GetComponent<Loading>(), "m_loadingIndicators", Enumerable.Range(0, NUM_LOADING_INDICATORS).Select(i => Add<Image>("Indicator" + i, loading.transform)).ToArray());
    }

    // The level select screen's parts: in the transition root, the scrolled root with the area template (six level buttons,
    // the gold run's with its unlock animation) and the lines; the side buttons with the section switch; the continues count.
    static void BuildLevelSelect(LevelSelectScreen screen)
    {
        Transform root = UI("TransitionRoot", screen.transform).transform, scroll = UI("AreaLines", root).transform;
        var area = Add<LevelAreaUI>("AreaUI", scroll);
        ((RectTransform)area.transform).sizeDelta = new Vector2(1080, 1920);
        AreaLevelButton[] buttons = Enumerable.Range(0, LevelAreaData.NUM_LEVELS_PER_AREA).Select(i => Add<AreaLevelButton>("Level" + i, area.transform)).ToArray();
        Wire(buttons[LevelAreaData.GOLD_RUN_LEVEL_INDEX].gameObject.AddComponent<GoldLevelUnlockAnimation>());
        foreach (AreaLevelButton button in buttons) Wire(button);
        Set(area, "m_levelButtons", buttons);
        var lines = UI("Lines", scroll, typeof(Scripts.Core.Tools.UIShapes.UILine), typeof(LevelSelectLines)).GetComponent<LevelSelectLines>();
        lines.GetComponent<Scripts.Core.Tools.UIShapes.UILine>().Positions = new List<Vector2> { Vector2.zero, Vector2.zero };
        Wire(lines);
        var menu = Add<LevelSelectMenuButtons>("ButtonsRoot", screen.transform);
        Set(menu, "m_sectionSwitchButton", SectionSwitch(menu.transform, false));
        Wire(menu);
        GameObject continues = UI("ContinuesButton", screen.transform, typeof(Text), typeof(CanvasGroup)); // its own Text, found while the screen is off
        Transform popupRoot = UI("PopupTransitionRoot", screen.transform).transform;
        var progress = Add<LevelSelectScreenProgress>("BootProgress", screen.transform);
        Set(progress, "m_popupTransitionRoot", popupRoot);
        Wire(progress);
        foreach (var (field, part) in new (string, object)[] { ("m_transitionRoot", root), ("m_areaUI", area), ("m_lines", lines), ("m_buttonsRoot", menu),
            ("m_continuesButton", continues), ("m_popupTransitionRoot", popupRoot), ("m_bootProgress", progress) }) Set(screen, field, part);
    }

    // The no-ads offer beside the black levels' offer.
    static void NoAds(Transform parent)
    {
        var button = UI("NoAdsButton", parent, typeof(Image), typeof(Button), typeof(NoAdsButton)).GetComponent<NoAdsButton>();
        button.GetComponent<Button>().onClick.AddListener(button.OnPressed);
    }

    // A section switch button, clicked through its Button as the inspector binds it; on section select it only goes to black.
    static GameObject SectionSwitch(Transform parent, bool blackOnly)
    {
        var button = UI("SectionSwitchButton", parent, typeof(Image), typeof(Button), typeof(SectionSwitchButton)).GetComponent<SectionSwitchButton>();
        Set(button, "m_blackOnly", blackOnly);
        Wire(button);
        button.GetComponent<Button>().onClick.AddListener(button.OnPressed);
        return button.gameObject;
    }

    // The settings popup's volume sliders (-80 dB to 0) and toggles call its handlers, as the inspector binds them.
    static void BuildSettings(SettingsPopup popup)
    {
        foreach (var (name, handler) in new (string, UnityEngine.Events.UnityAction<float>)[] { ("MusicSlider", popup.OnMusicValueChanged), ("SfxSlider", popup.OnSFXValueChanged) })
        {
            Slider slider = popup.transform.Find(name).GetComponent<Slider>();
            slider.minValue = -80f;
            slider.maxValue = 0f;
            slider.onValueChanged.AddListener(handler);
        }
        popup.transform.Find("LowPowerToggle").GetComponent<Toggle>().onValueChanged.AddListener(popup.OnLowPowerValueChanged);
        popup.transform.Find("DataCollectionToggle").GetComponent<Toggle>().onValueChanged.AddListener(popup.OnDataCollectionValueChanged);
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

    // The HUD's red and blue element buttons, which the button tutorials lift into view; the tutorials' fade, the message
    // tutorials' tap and the colour tutorial's element, the level's fan.
    static void BuildElementButtons(Transform hud)
    {
        hud.Find("Tutorials").gameObject.AddComponent<CanvasGroup>();
        foreach (var colour in new[] { InteractiveElement.InteractiveElementType.Red, InteractiveElement.InteractiveElementType.Blue })
        {
            Transform button = hud.Find($"Tutorials/{colour}ButtonTutorial/Button");
            button.SetParent(hud.Find("GameplayRoot"), false);
            button.name = colour + "Button";
            Set(button.GetComponent<InteractiveElementButton>(), "m_elementType", colour);
        }
        foreach (MessageTutorial message in hud.GetComponentsInChildren<MessageTutorial>(true))
            Add<Button>("Tap", message.transform).onClick.AddListener(message.Tap);
        Set(hud.GetComponentInChildren<ColourTutorial>(true), "m_targetName", "Fan");
    }

    // The level-complete screen's parts that its transition finds by name.
    static void BuildLevelComplete(LevelCompleteScreen screen)
    {
        Transform t = screen.transform;
        Add<Image>("Background", t);
        Add<Image>("TransitionBackground", t);
        Transform root = UI("TransitionRoot", t).transform;
        foreach (string name in new[] { "LeftButtons", "NextLevelButton", "BlackPurchaseButton" }) UI(name, root, typeof(Image));
        Set(screen, "m_nextButtonText", Add<Text>("NextButtonText", root.Find("NextLevelButton")));
        Set(screen, "m_timeText", Add<Text>("TimeText", Add<Text>("LevelCompleteText", root).transform));
        Wire(UI("CurrentMedalPanel", root, typeof(CanvasGroup), typeof(MedalPanel)).GetComponent<MedalPanel>());
        ((RectTransform)Add<RewardProgressBar>("RewardProgressBar", root).transform).sizeDelta = new Vector2(800, 40);
        var levels = Add<LevelCompleteLevels>("LevelProgression", root);
        Add<Scripts.Core.Tools.UIShapes.UILine>("Line", levels.transform);
        Add<Scripts.Core.Tools.UIShapes.UILine>("GoldLine", levels.transform);
        Transform levelsRoot = UI("Levels", levels.transform).transform;
        LevelCompleteLevel[] levelParts = Enumerable.Range(0, LevelAreaData.NUM_LEVELS_PER_AREA).Select(i => Add<LevelCompleteLevel>("Level" + i, levelsRoot)).ToArray();
        foreach (LevelCompleteLevel level in levelParts) Wire(level);
        Set(levels, "m_levels", levelParts);
        Set(screen, "m_levels", levels);
    }

    public const int GOAL_CAPACITY = 3, NUM_BALLS = 5;

    // A level: its SceneData (the set level's, or the one named after the scene when it runs alone), the cameras, and a
    // BallEmitter above a BallGoal (put back in place on each level reset) whose LastBallTrigger starts the end-of-level
    // slow motion.
    public static void BuildLevel()
    {
        Level level = Obj("Level", null, typeof(Level)).GetComponent<Level>();
        Set(level, "m_sceneData", GameController.Instance?.CurrentLevelData?.SceneData
            ?? Resources.Load<SceneData>("Gameplay/SceneData/" + SceneManager.GetActiveScene().name));
        Wire(Obj("LevelCameras", level.transform, typeof(LevelCameras)).GetComponent<LevelCameras>());
        GameObject goal = Obj("BallGoal", level.transform, typeof(BoxCollider), typeof(BallGoal), typeof(ResetTransformWithLevelReset));
        GameObject lastBall = Obj("LastBallTrigger", goal.transform, typeof(BoxCollider), typeof(LastBallTrigger));
        lastBall.transform.localPosition = Vector3.up * 1.5f;
        goal.GetComponent<BoxCollider>().isTrigger = lastBall.GetComponent<BoxCollider>().isTrigger = true;
        GameObject emitter = Obj("BallEmitter", level.transform, typeof(BallEmitter));
        emitter.transform.localPosition = Vector3.up * 6f;
        var emitterData = new BallEmitterLevelData();
        Set(emitterData, "m_emitter", emitter.GetComponent<BallEmitter>());
        Set(emitterData, "m_numBalls", NUM_BALLS);
        var goalData = new BallGoalLevelData();
        Set(goalData, "m_ballGoal", goal.GetComponent<BallGoal>());
        Set(goalData, "m_capacity", GOAL_CAPACITY);
        Set(level, "m_emitterDatas", new List<BallEmitterLevelData> { emitterData });
        Set(level, "m_ballGoalDatas", new List<BallGoalLevelData> { goalData });
        BuildElements(level.transform);
    }

    // The level's cameras are the main camera that touches on elements are cast from; a red fan stands in front of them,
    // beside the balls' path (the element the colour tutorial points at).
    static void BuildElements(Transform level)
    {
        foreach (Camera camera in level.GetComponentsInChildren<Camera>(true)) camera.tag = "MainCamera";
        BuildFan(level, new Vector3(4, 0, 10));
    }

    // A red fan: its trigger reaches up from the rotor, whose spin sets the push.
    public static Fan BuildFan(Transform parent, Vector3 at)
    {
        Fan fan = Obj("Fan", parent, typeof(BoxCollider), typeof(Fan)).GetComponent<Fan>();
        fan.transform.localPosition = at;
        BoxCollider trigger = fan.GetComponent<BoxCollider>();
        trigger.isTrigger = true;
        trigger.size = new Vector3(4, 60, 4);
        trigger.center = new Vector3(0, 30, 0);
        Set(fan, "m_elementType", InteractiveElement.InteractiveElementType.Red);
        Set(fan, "m_fanForce", 30f);
        Set(fan, "m_lateralVelocityDamping", 0.5f);
        Rotor rotor = Obj("Rotor", fan.transform, typeof(MeshFilter), typeof(Rigidbody), typeof(Rotor)).GetComponent<Rotor>();
        rotor.GetComponent<MeshFilter>().sharedMesh = new Mesh();
        rotor.GetComponent<Rigidbody>().useGravity = false;
        Set(rotor, "m_rotationForce", 100f);
        Set(rotor, "m_maxAngularVelocity", 20f);
        return fan;
    }
}
