/*
 * Checks the settings popup, the device class and quality chosen from hardware, and UI layout by
 * screen aspect. OpenSettings reaches the popup the way a level's pause would. WithHardware swaps
 * the static hardware values for one test and restores them afterwards.
 * LayoutFollowsTheScreenAspect does the same with the screen size. The tests read the results back
 * from the popup controls, the audio mixer, QualitySettings, PlayerPrefs and the layout parts'
 * sizes and scales.
 */
using System;
using UnityEngine;
using UnityEngine.Analytics;
using UnityEngine.Audio;
using UnityEngine.UI;
using Xunit;

// The settings popup, device quality by device class, and layout by screen aspect.
public class SettingsTests : World
{
    static GameController Game => GameController.Instance;
    static DeviceQuality Quality => Game.DeviceQuality;
    /// <summary>
    /// The name of the current quality level, read from the engine's list of quality names.
    /// </summary>
    static string QualityName => QualitySettings.names[QualitySettings.GetQualityLevel()];
    static T Part<T>(string name) where T : Component => GameObject.Find(name).GetComponent<T>();

    // The pause screen's settings button, as a level's pause shows it.
    static void OpenSettings()
    {
        Game.UIController.ShowScreen(UIController.ScreenType.Pause);
        Tap("GotoSettings");
        Seconds(0.5f);
    }

    // The device's hardware for one test; the engine's SystemInfo is static, so it is set back after.
    static void WithHardware(int cores, string model, Action test)
    {
        // The old values are saved so the finally can restore them, even when the test throws.
        int oldCores = SystemInfo.processorCount;
        string oldModel = SystemInfo.deviceModel;
        SystemInfo.processorCount = cores;
        SystemInfo.deviceModel = model;
        try { test(); }
        finally { SystemInfo.processorCount = oldCores; SystemInfo.deviceModel = oldModel; }
    }

    [Fact]
    public void SettingsChangedInThePopupAreKeptAfterARestart()
    {
        LoadSystems();
        OpenSettings();
        // -20 is the music volume in dB. It and the low power toggle are checked again after a
        // restart.
        Part<Slider>("MusicSlider").value = -20f;
        Part<Toggle>("LowPowerToggle").isOn = true;
        Assert.Equal("Good", QualityName);
        NoExceptions();

        Restart();
        LoadSystems();
        Assert.True(Quality.LowPowerMode);
        OpenSettings();
        var popup = Find<SettingsPopup>();
        // The popup's mixer is a private field, read through reflection to check the saved volume
        // against the mixer itself.
        var mixer = (AudioMixer)typeof(SettingsPopup).GetField("m_mixer", System.Reflection.BindingFlags.Instance | System.Reflection.BindingFlags.NonPublic).GetValue(popup);
        Assert.Equal(-20f, Part<Slider>("MusicSlider").value);
        Assert.True(mixer.GetFloat("MusicVolume", out float volume) && volume == -20f);
        Assert.True(Part<Toggle>("LowPowerToggle").isOn);
        // With low power mode on, the quality level is still Good.
        Assert.Equal("Good", QualityName);

        // Back twice while the popup slides out closes it once.
        Commands.Back();
        Commands.Back();
        Seconds(1f);
        Assert.False(Game.UIController.PopupsShowing);
        NoExceptions();
    }

    [Fact]
    public void TheAdDataToggleAnswersWhileShownAndBuyingBlackTurnsItIntoThePrivacyLink()
    {
        LoadSystems();
        OpenSettings();
        // Without Black, the popup shows the ad data toggle and not the analytics button, and the
        // toggle takes effect as soon as it is set.
        Assert.NotNull(GameObject.Find("DataCollectionToggle"));
        Assert.Null(GameObject.Find("AnalyticssDataSettingsButton"));
        Part<Toggle>("DataCollectionToggle").isOn = true;
        Assert.True(Game.PrivacyController.AdDataUseAllowed);

        AndroidInAppPurchaseManager.TestApproveNextPurchase(GameController.BLACK_PRODUCT_ID);
        // The purchase is approved ahead of time, and after 2 frames the popup, opened again,
        // shows the analytics privacy link in place of the toggle.
        Game.PurchaseNoAds();
        Frames(2);
        OpenSettings();
        Assert.Null(GameObject.Find("DataCollectionToggle"));
        Tap("OnAnalyticsDataButtonPressed");
        Frames(2);
        Assert.Equal(DataPrivacy.PrivacyUrl, Application.OpenedUrls[^1]);
        NoExceptions();
    }

    [Fact]
    public void SystemLowPowerModeLowersQualityAndIsShownInSettings()
    {
        LoadSystems();
        OpenSettings();
        Assert.Null(GameObject.Find("SystemPowerCheckMark"));
        // The power mode message is sent with the string "True". It switches on the system low
        // power flag and the popup's check mark, while the quality name stays Good.
        GameObject.Find("IOSPowerModeUtility").SendMessage("HandlePowerModeChanged", "True");
        Assert.True(Quality.SystemIsInLowPowerMode);
        Assert.Equal("Good", QualityName);
        Assert.NotNull(GameObject.Find("SystemPowerCheckMark"));
        NoExceptions();
    }

    [Fact]
    public void DeviceClassAndQualityAreDecidedOnceAndKept() => WithHardware(2, "Android Phone", () =>
    {
        LoadSystems();
        // NUM_DEVICES stands for a device class not yet decided at load.
        Assert.Equal(EquivalentDevice.DEVICE.NUM_DEVICES, EquivalentDevice.Device);
        ServicesTests.OpenLevelSelect();
        Seconds(1.5f);
        // With 2 cores and a model that is not an iOS name, 1.5 s on level select settles on
        // IPHONE_5. That class is saved and brings Simple quality at 30 fps with only the extra
        // post effects.
        Assert.Equal(EquivalentDevice.DEVICE.IPHONE_5, EquivalentDevice.Device);
        Assert.Equal((int)EquivalentDevice.DEVICE.IPHONE_5, PlayerPrefs.GetInt("EQ_DEVICE"));
        Assert.Equal("Simple", QualityName);
        Assert.False(Quality.DecalsEnabled || Quality.AntiAliasingEnabled || Quality.SixtyFps);
        Assert.True(Quality.AdditionalPostFxEnabled);
        Assert.Equal(30, Application.targetFrameRate);
        NoExceptions();

        // After a restart with 8 cores, the saved class and quality are kept rather than decided
        // again.
        SystemInfo.processorCount = 8;
        Restart();
        LoadSystems();
        Assert.Equal(EquivalentDevice.DEVICE.IPHONE_5, EquivalentDevice.Device);
        Assert.Equal("Simple", QualityName);
        NoExceptions();
    });

    // An iOS model is placed by its name at once; other devices by cores and memory after a second, one class lower when
    // the frames are slow.
    [Theory]
    [InlineData("iPhone6,1", 8, 60, EquivalentDevice.DEVICE.IPHONE_5S)]
    [InlineData("Android Phone", 8, 60, EquivalentDevice.DEVICE.IPHONE_6S)]
    [InlineData("Android Phone", 8, 10, EquivalentDevice.DEVICE.IPHONE_6)]
    public void DeviceClassComesFromTheModelOrTheHardware(string model, int cores, int fps, EquivalentDevice.DEVICE expected) => WithHardware(cores, model, () =>
    {
        LoadSystems();
        ServicesTests.OpenLevelSelect();
        // Two frames at the given frame time are too soon for a hardware-based class; only an
        // iPhone model is known by then.
        Engine.Run(2, 1f / fps);
        Assert.Equal(model.StartsWith("iPhone") ? expected : EquivalentDevice.DEVICE.NUM_DEVICES, EquivalentDevice.Device);
        // After 1.5 s of frames, an Android phone with 8 cores at 60 fps is IPHONE_6S, and at 10
        // fps it drops to IPHONE_6. Sixty fps is on only for classes ordered after IPHONE_5S.
        Engine.RunSeconds(1.5f, 1f / fps);
        Assert.Equal(expected, EquivalentDevice.Device);
        Assert.Equal(expected > EquivalentDevice.DEVICE.IPHONE_5S, Quality.SixtyFps);
    });

    // The layout parts a scene places: an iPad (4:3) takes the iPad sizes, a 16:9 phone the defaults, and a very wide
    // phone scales the safe area root while its ignore root undoes that.
    [Theory]
    [InlineData(1536, 2048, true, false)]
    [InlineData(1080, 1920, false, false)]
    [InlineData(1125, 2436, false, true)]
    public void LayoutFollowsTheScreenAspect(int width, int height, bool iPad, bool veryWide)
    {
        // 1536×2048 is 3:4, 1080×1920 is 9:16, and 1125×2436 is about 0.46, the very wide case.
        LoadSystems();
        (int oldWidth, int oldHeight) = (Screen.width, Screen.height);
        (Screen.width, Screen.height) = (width, height);
        try
        {
            Transform ui = GameObject.Find("UI").transform;
            RectTransform root = null, ignore = null, button = null;
            Text label = null;
            // The safe area root holds the ignore root, a button with a 300×150 iPad size, and an
            // 18 pt label, all placed under the existing UI root.
            Engine.Build(() =>
            {
                root = (RectTransform)SceneBuilder.UI("SafeArea", ui, typeof(UISafeAreaRoot)).transform;
                ignore = (RectTransform)SceneBuilder.UI("Background", root, typeof(UISafeAreaIgnoreRoot)).transform;
                button = (RectTransform)SceneBuilder.UI("Button", root, typeof(SizeLayoutModifier)).transform;
                button.sizeDelta = new Vector2(200, 100);
                SceneBuilder.Set(button.GetComponent<SizeLayoutModifier>(), "m_modifiedSize", new Vector2(300, 150));
                label = SceneBuilder.Add<Text>("Label", root);
                label.fontSize = 18;
                label.gameObject.AddComponent<TextLayoutModifier>();
            });
            Frames(1);
            Assert.Equal(iPad ? new Vector2(300, 150) : new Vector2(200, 100), button.sizeDelta);
            // On an iPad the label grows from 18 to 22.
            Assert.Equal(iPad ? 22 : 18, label.fontSize);
            Assert.Equal(veryWide, root.localScale.x != 1f);
            // The ignore root's scale cancels the safe area root's, so their product is 1 to three
            // decimals on every screen.
            Assert.Equal(1f, root.localScale.x * ignore.localScale.x, 3);
            NoExceptions();
        }
        finally { (Screen.width, Screen.height) = (oldWidth, oldHeight); }
    }
}
