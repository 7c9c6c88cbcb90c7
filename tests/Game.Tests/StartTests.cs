/*
 * These tests drive the game's start frame by frame through World's helpers. The first two load
 * the Loader scene, read the permission prompt and its outcome from the captured log, and check
 * that the Loader still moves on to Systems. The third samples the loading indicators on each
 * frame until GameController reports Loaded. The last expects the licence screen to refuse, and to
 * refuse again after a retry.
 */
using System.Collections.Generic;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// The start: the Loader, the Systems scene's load phases and the licence check that nothing passes.
public class StartTests : World
{
    /// <summary>
    /// Every line the game logs during one test, searched by the permission tests for the localized
    /// texts.
    /// </summary>
    readonly List<string> m_log = new List<string>();

    /// <summary>
    /// The handler is added in the body, which runs after World's constructor and so after its
    /// Restart.
    /// </summary>
    public StartTests() => Debug.OnLog += m_log.Add;

    [Fact]
    public void LoaderAsksForStorageFetchesTheObbAndLoadsSystems()
    {
        SceneManager.LoadScene(Scenes.LOADER);
        // Two frames are enough for the prompt to be logged while the Loader is still the active
        // scene.
        Frames(2);
        string title = I2.Loc.LocalizationManager.GetTermTranslation("PERMISSIONS_TITLE");
        Assert.Contains(m_log, l => l.Contains(title) && l.Contains(I2.Loc.LocalizationManager.GetTermTranslation("PERMISSIONS_MESSAGE")));
        Assert.Equal(Scenes.LOADER, SceneManager.GetActiveScene().name);

        // Thirty more frames cover the granted request, the expansion file lookup and the switch
        // to Systems with its GameController.
        Frames(30);
        Assert.True(PermissionsManager.IsPermissionGranted(AN_Permission.WRITE_EXTERNAL_STORAGE));
        Assert.NotNull(GooglePlayDownloader.GetMainOBBPath(GooglePlayDownloader.GetExpansionFilePath()));
        Assert.Equal("Systems", SceneManager.GetActiveScene().name);
        Assert.NotNull(GameController.Instance);
        NoExceptions();
    }

    [Fact]
    public void RefusedPermissionIsToldAndTheLoadGoesOn()
    {
        // The test host now refuses the request, so the Loader logs the failure text and goes on
        // loading.
        PermissionsManager.TestGrantRequests = false;
        SceneManager.LoadScene(Scenes.LOADER);
        Frames(30);
        Assert.Contains(m_log, l => l.Contains(I2.Loc.LocalizationManager.GetTermTranslation("PERMISSIONS_FAIL")));
        Assert.False(PermissionsManager.IsPermissionGranted(AN_Permission.WRITE_EXTERNAL_STORAGE));
        Assert.Equal("Systems", SceneManager.GetActiveScene().name);
    }

    [Fact]
    public void LoadingLightsOneIndicatorAPhaseThenHides()
    {
        SceneManager.LoadScene("Systems");
        Frames(1);
        // The indicators are looked up by the names Indicator0 to IndicatorN-1, one frame in,
        // before the load phases finish.
        Image[] indicators = Enumerable.Range(0, Scenes.NUM_LOADING_INDICATORS).Select(i => GameObject.Find("Indicator" + i).GetComponent<Image>()).ToArray();
        var lit = new List<int>();
        do
        {
            Frames(1);
            // An indicator counts as lit when its alpha is above 0.5.
            lit.Add(indicators.Count(i => i.color.a > 0.5f));
        }
        while (!GameController.Instance.Loaded);
        // Distinct keeps first-seen order, so with 3 indicators the samples 0,0,1,2,2 pass, while
        // skipping 1 or lighting two at once fails.
        Assert.Equal(Enumerable.Range(0, Scenes.NUM_LOADING_INDICATORS), lit.Distinct());
        Frames(1);
        Assert.Null(GameObject.Find("Loading"));
        NoExceptions();
    }

    [Fact]
    public void LicenceCheckRefusesAndRetryRefusesAgain()
    {
        LoadSystems();
        Assert.IsType<SmartPassCheckScreen>(ActiveScreen);
        // The check has two seconds to fail and show its exact failure text.
        Seconds(2f);
        Text failed = GameObject.Find("FailedText").GetComponent<Text>();
        Assert.Equal("auスマートパス非会員", failed.text);

        // Retry removes the text at once, and the refusal comes back within a second.
        Tap("OnRetryPressed");
        Assert.Null(GameObject.Find("FailedText"));
        Seconds(1f);
        Assert.NotNull(GameObject.Find("FailedText"));
        Assert.IsType<SmartPassCheckScreen>(ActiveScreen);
        NoExceptions();
    }
}
