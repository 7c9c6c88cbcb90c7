/*
 * These tests cover the store, continue packs, ads and the Black product. Each test loads Systems
 * and drives the screens by tapping named objects. AndroidInAppPurchaseManager's test hooks decide
 * each purchase: the next one is approved only after TestApproveNextPurchase, and TestMarkOwned
 * makes a product count as owned before billing connects.
 */
using UnityEngine;
using UnityEngine.UI;
using Xunit;

// The store, purchases, continues and ads, behind the licence check.
public class StoreTests : World
{
    /// <summary>
    /// BLACK opens the black section and stops ads, and PACK20 adds 20 continues.
    /// </summary>
    const string BLACK = GameController.BLACK_PRODUCT_ID, PACK20 = "com.alvivik.alvivik.20continues";

    /// <summary>
    /// The waits let screen transitions finish, because Tap asserts that its target is an active
    /// object.
    /// </summary>
    static void OpenStore()
    {
        GameController.Instance.UIController.ShowScreen(UIController.ScreenType.LevelSelect);
        Seconds(2f);
        Tap("GotoStore");
        Seconds(1f);
    }

    [Fact]
    public void PurchaseRefusedByTheStoreChangesNothing()
    {
        LoadSystems();
        OpenStore();
        // No purchase has been approved, so the store refuses and the starting 3 continues stay
        // unchanged everywhere.
        Tap("Continues20");
        Frames(5);
        Assert.Equal(3, GameController.Instance.ContinueController.NumContinues);
        Assert.False(GameController.Instance.BillingController.AnyIAPPurchased());
        Assert.Equal("3", GameObject.Find("ContinuesCountText").GetComponent<Text>().text);
        NoExceptions();
    }

    [Fact]
    public void BoughtPackAddsItsContinuesAtTheStorePrice()
    {
        LoadSystems();
        OpenStore();
        // The pack's price label must match billing's localized price and must not be empty.
        Assert.Equal(GameController.Instance.BillingController.LocalisedProductPrice(PACK20), GameObject.Find("Continues20").transform.Find("PriceText").GetComponent<Text>().text);
        Assert.NotEqual("", GameController.Instance.BillingController.LocalisedProductPrice(PACK20));
        AndroidInAppPurchaseManager.TestApproveNextPurchase(PACK20);
        Tap("Continues20");
        Frames(5);
        // The 3 starting continues plus 20 make 23, shown on the label and saved to the
        // NUM_CONTINUES pref.
        Assert.Equal(23, GameController.Instance.ContinueController.NumContinues);
        Assert.Equal("23", GameObject.Find("ContinuesCountText").GetComponent<Text>().text);
        Assert.Equal(23, PlayerPrefs.GetInt("NUM_CONTINUES"));
        NoExceptions();
    }

    [Fact]
    public void AdShowsAfterTheFourthCompletedLevelAndNeverOnceBlackIsBought()
    {
        LoadSystems();
        GameController.Instance.InitialiseAds();
        Frames(2);
        // Three completed levels show no ad, the fourth does, and that ad is gone within a second.
        for (int i = 0; i < 3; i++) GameController.Instance.TryShowAd(true);
        Frames(2);
        Assert.False(GameController.Instance.AdsController.AdIsVisible);
        GameController.Instance.TryShowAd(true);
        Frames(2);
        Assert.True(GameController.Instance.AdsController.AdIsVisible);
        Seconds(1f);
        Assert.False(GameController.Instance.AdsController.AdIsVisible);

        AndroidInAppPurchaseManager.TestApproveNextPurchase(BLACK);
        GameController.Instance.PurchaseNoAds();
        Frames(3);
        // Once Black is bought, eight more completions, two rounds of four, show no ad.
        for (int i = 0; i < 8; i++) GameController.Instance.TryShowAd(true);
        Frames(2);
        Assert.False(GameController.Instance.CanShowAds());
        Assert.False(GameController.Instance.AdsController.AdIsVisible);
        NoExceptions();
    }

    [Fact]
    public void BlackAlreadyOwnedIsReportedWhenTheBillingConnects()
    {
        // Black is marked owned before Systems loads, so billing reports it as PURCHASED while
        // connecting during LoadSystems.
        AndroidInAppPurchaseManager.TestMarkOwned(BLACK);
        string reported = null;
        AlvivikBilling.PurchaseStateChanged += (id, previous, state) => { if (state == BillingController.PURCHASE_STATE.PURCHASED) reported = id; };
        LoadSystems();
        Assert.Equal(BLACK, reported);
        Assert.True(GameController.Instance.BlackLevelsAvailable());
        Assert.False(GameController.Instance.CanShowAds());
    }
}

/// <summary>
/// These tests cover the Black offer on the section select, in the ad data popup, and the back key
/// while an ad is visible.
/// </summary>
public class BlackPurchaseTests : World
{
    const string BLACK = GameController.BLACK_PRODUCT_ID;

    /// <summary>
    /// Reads the text of a named object, and fails with a null reference if no such object is
    /// active.
    /// </summary>
    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    [Fact]
    public void BlackBoughtOpensTheBlackSectionHidesTheOffersAndStopsTheAds()
    {
        LoadSystems();
        GameController.Instance.UIController.ShowScreen(UIController.ScreenType.SectionSelect);
        Seconds(1.5f);
        Assert.NotEqual("", Text("BlackDescriptionText"));
        Assert.NotEqual("", Text("NoAdsText"));
        Assert.Equal(GameController.Instance.BillingController.LocalisedProductPrice(BLACK), Text("BlackPriceText"));
        Assert.True(GameObject.Find("NoAdsButton").GetComponent<Button>().enabled);

        AndroidInAppPurchaseManager.TestApproveNextPurchase(BLACK);
        Tap("NoAdsButton");
        Frames(3);
        // After the purchase, both offer texts are emptied and ads stop; 1.5 s later the level
        // select opens on the black section.
        Assert.Equal("", Text("BlackDescriptionText"));
        Assert.Equal("", Text("NoAdsText"));
        Assert.False(GameController.Instance.CanShowAds());
        Seconds(1.5f);
        Assert.IsType<LevelSelectScreen>(ActiveScreen);
        Assert.Equal(GameData.SECTION.BLACK, ((LevelSelectScreen)ActiveScreen).Section);

        GameController.Instance.UIController.ShowScreen(UIController.ScreenType.SectionSelect);
        Frames(2);
        // When the section select is shown again, the offer button stays disabled.
        Assert.False(GameObject.Find("NoAdsButton").GetComponent<Button>().enabled);
        NoExceptions();
    }

    [Fact]
    public void BuyingBlackInTheAdDataPopupSwapsToTheAnalyticsPopup()
    {
        LoadSystems();
        GameController.Instance.UIController.ShowScreen(UIController.ScreenType.LevelSelect);
        // Three seconds on the level select bring up the ad data popup.
        Seconds(3f);
        Assert.NotNull(GameObject.Find("AdPermissions"));
        AndroidInAppPurchaseManager.TestApproveNextPurchase(BLACK);
        // Buying Black from that popup replaces it with the analytics popup and switches the
        // privacy check to Analytics.
        Tap("OnBuyBlackPressed");
        Frames(3);
        Assert.Null(GameObject.Find("AdPermissions"));
        Assert.NotNull(GameObject.Find("AnalyticsPermissions"));
        Assert.Equal(PrivacyController.CheckType.Analytics, GameController.Instance.PrivacyController.PrivacyCheckType());
        NoExceptions();
    }

    [Fact]
    public void VisibleAdTakesTheBackKey()
    {
        LoadSystems();
        GameController.Instance.UIController.ShowScreen(UIController.ScreenType.LevelSelect);
        Seconds(3f);
        // Accepting the popup allows ads, so the fourth completion shows one.
        Tap("OnYesPressed");
        Seconds(1f);
        for (int i = 0; i < 4; i++) GameController.Instance.TryShowAd(true);
        Frames(2);
        Assert.True(GameController.Instance.AdsController.AdIsVisible);
        // Back closes only the ad and leaves the level select open.
        Commands.Back();
        Frames(2);
        Assert.False(GameController.Instance.AdsController.AdIsVisible);
        Assert.IsType<LevelSelectScreen>(ActiveScreen);
        NoExceptions();
    }
}
