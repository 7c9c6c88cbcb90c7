/*
 * Drives whole levels through the UI, checking each way a level can end: won, failed and
 * continued, restarted, paused, quit, moved on to the next level, or slowed by the last ball. Play
 * sets the level and taps start. PlayAndFail builds on it by switching off the ball emitter and
 * waiting out the clock. Every test then waits in seconds or frames and reads screens, texts,
 * PlayerPrefs keys and the controller state that the game shares. The timing constants hold only
 * for this scene's 45 s limit and its goal of three balls.
 */
using DarkTonic.MasterAudio;
using UnityEngine;
using UnityEngine.Audio;
using UnityEngine.SceneManagement;
using UnityEngine.UI;
using Xunit;

// Playing a level (the host's level scene: an emitter of 5 balls above a goal of capacity 3, a 45 s limit), from
// LevelIntro's start button behind the licence check to the complete or failed screen.
public class PlayLevelTests : World
{
    /// <summary>
    /// TO_FAIL is 4 + 45 + 2 = 51 s: the start delay, the whole time limit, and a 2 s margin for
    /// the failed screen to appear. TO_WIN is a wait after play begins by whose end the tests
    /// expect the goal to be filled.
    /// </summary>
    const float TO_PLAY = 4f, TO_WIN = 10f, TO_FAIL = TO_PLAY + 45f + 2f;

    static GameController Game => GameController.Instance;
    static string Text(string name) => GameObject.Find(name).GetComponent<Text>().text;

    // A player past the tutorials sets a level of the first area; its intro loads the scene and start is tapped. Play
    // begins TO_PLAY later (1 s to the game camera, then the 3 s countdown).
    static void Play(int level = 0)
    {
        // Setting the tutorial index to the enum's count leaves no tutorial pending. LoadSystems
        // comes after it so the value is read at startup.
        PlayerPrefs.SetInt("NEXT_TUTORIAL", (int)TutorialData.Type.NumTypes);
        LoadSystems();
        // The level is chosen before the intro screen is shown, because the intro loads the scene
        // of whichever level is current.
        Game.SetLevel(Game.GameData.Areas[0].Levels[level]);
        Game.UIController.ShowScreen(UIController.ScreenType.LevelIntro);
        Seconds(1f);
        Tap("StartLevel");
    }

    // The emitter stalls, so no ball comes and the clock runs out.
    static BallEmitter PlayAndFail()
    {
        Play();
        BallEmitter emitter = Find<BallEmitter>();
        // Without balls the goal can never fill. The emitter is returned still inactive so a
        // caller can turn it back on after a continue.
        emitter.gameObject.SetActive(false);
        Seconds(TO_FAIL);
        Assert.IsType<LevelFailedScreen>(ActiveScreen);
        return emitter;
    }

    [Fact]
    public void LevelIsWonWithMedalTimeAndUnlock()
    {
        Play();
        // After 1 s of camera move, 0.5 s into the countdown, the HUD shows "3" with a full 45 s
        // timer, and the level is not yet running.
        Seconds(1.5f);
        Assert.IsType<HUDScreen>(ActiveScreen);
        // Switching to French and back with a level loaded exercises the language refresh on
        // screens that are not showing.
        SROptions.Current.Language = SROptions.LanguageName.French;
        SROptions.Current.Language = SROptions.LanguageName.English;
        Assert.Null(GameObject.Find("LevelCompleteScreen")); // a language switch with a level loaded leaves it hidden
        Assert.Equal("3", Text("CountdownText"));
        Assert.Equal("45", Text("TimerText"));
        Assert.False(Game.CurrentLevel.Running);
        // That makes 4.5 s after the tap, so the countdown is over and all three balls are still
        // needed.
        Seconds(TO_PLAY - 1f);
        Assert.True(Game.CurrentLevel.Running);
        Assert.Equal(Scenes.GOAL_CAPACITY, Game.CurrentLevel.BallsToGo());
        Seconds(TO_WIN);

        Level level = Game.CurrentLevel;
        Assert.IsType<LevelCompleteScreen>(ActiveScreen);
        Assert.Equal(0, level.BallsToGo());
        // The shown time is the time used, 45 minus what is left; for instance 36.5 s left gives
        // "Completed in 8.50s".
        Assert.Equal($"Completed in {45f - level.TimeLeft:F2}s", Text("TimeText"));
        Assert.True(Find<LevelCompleteLevels>().Levels[0].MedalPanel.transform.Find("Gold").gameObject.activeSelf);
        float barWidth = ((RectTransform)Find<RewardProgressBar>().transform).sizeDelta.x;
        // The gold bar is the share of the limit left above 30 s; with 36 s left it is (36 - 30) /
        // 45 ≈ 0.133 of the full bar width, checked to two decimals.
        Assert.Equal((level.TimeLeft - 30f) / 45f * barWidth, ((RectTransform)GameObject.Find("Active_Gold").transform).sizeDelta.x, 2);
        // The best time is stored under the first area's first level as hundredths, truncated, so
        // 36.567 s becomes 3656.
        Assert.Equal((int)(level.TimeLeft * 100), PlayerPrefs.GetInt("00_00"));
        // Finishing level 1 unlocks level 2, which the next button then names.
        Assert.False(Game.GameData.Areas[0].Levels[1].IsLocked());
        Assert.Equal("Level 2", Text("NextButtonText"));
        NoExceptions();
    }

    [Fact]
    public void FailedLevelIsContinuedForTenSecondsAndWon()
    {
        BallEmitter emitter = PlayAndFail();
        // The failed screen stops game time, and the continue count starts at 3.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal("3", Text("ContinueText"));

        Tap("Continue");
        Tap("Continue"); // a second tap during the fade uses no more
        // Only one continue is spent, 3 to 2, and the new count is already saved.
        Assert.Equal(2, PlayerPrefs.GetInt("NUM_CONTINUES"));
        Seconds(1.5f);
        Assert.IsType<HUDScreen>(ActiveScreen);
        // A continue restarts play with 10 s on the clock, checked just under that to allow for
        // the frames that have passed.
        Assert.InRange(Game.CurrentLevel.TimeLeft, 9.9f, 10f);
        // A further 3 s countdown, as at the start, runs before play resumes at normal speed.
        Seconds(3f);
        Assert.True(Game.CurrentLevel.Running);
        Assert.Equal(1f, Time.timeScale);

        emitter.gameObject.SetActive(true);
        // With balls flowing again, the remaining wait TO_WIN - TO_PLAY = 6 s is enough to win,
        // and the win saves a time.
        Seconds(TO_WIN - TO_PLAY);
        Assert.IsType<LevelCompleteScreen>(ActiveScreen);
        Assert.True(PlayerPrefs.GetInt("00_00") > 0);
        NoExceptions();
    }

    [Fact]
    public void FailedLevelIsRestartedWithItsGoalBackInPlace()
    {
        Play();
        Transform goal = Find<BallGoal>().transform;
        // Shifting the goal 5 units aside makes the balls miss, so the level fails on time.
        goal.position += Vector3.right * 5f;
        Seconds(TO_FAIL);
        Assert.IsType<LevelFailedScreen>(ActiveScreen);

        Tap("RestartLevel");
        Seconds(1.5f);
        Assert.IsType<HUDScreen>(ActiveScreen);
        Assert.Equal("3", Text("CountdownText"));
        // A restart puts the goal back at its local origin.
        Assert.Equal(Vector3.zero, goal.localPosition);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(45f, Game.CurrentLevel.TimeLeft);
        // A restart spends no continue, so the count is still the starting 3.
        Assert.Equal(3, Game.ContinueController.NumContinues);
        Seconds(TO_PLAY + TO_WIN);
        Assert.IsType<LevelCompleteScreen>(ActiveScreen);
        NoExceptions();
    }

    [Fact]
    public void PausedLevelStopsResumesAndRestarts()
    {
        Play();
        // Pausing 0.5 s into play makes sure the timer is already counting down.
        Seconds(TO_PLAY + 0.5f);
        Tap("Pause");
        Seconds(1f);
        Assert.IsType<PauseScreen>(ActiveScreen);
        Assert.True(Game.InteractiveElementController.InputLocked);
        float left = Game.CurrentLevel.TimeLeft;
        Seconds(2f);
        // While paused, the timer does not move over 2 s.
        Assert.Equal(left, Game.CurrentLevel.TimeLeft);

        Tap("ResumeLevel");
        Seconds(1.5f);
        Assert.IsType<HUDScreen>(ActiveScreen);
        Assert.False(PauseScreen.Paused);
        Assert.False(Game.InteractiveElementController.InputLocked);
        // After resuming, the clock runs again from where it stopped.
        Assert.True(Game.CurrentLevel.TimeLeft < left);

        Tap("RestartLevel");
        Seconds(1.5f);
        // A restart from the HUD refills the clock to the full 45 s.
        Assert.Equal(45f, Game.CurrentLevel.TimeLeft);
        Seconds(TO_PLAY + TO_WIN);
        Assert.IsType<LevelCompleteScreen>(ActiveScreen);
        NoExceptions();
    }

    // Level select is the level-select issue's screen: here and below only the way there is checked.
    [Fact]
    public void BackKeyPausesAndQuitGoesToLevelSelect()
    {
        Play();
        Seconds(TO_PLAY + 0.5f);
        // The back command during play opens the pause screen.
        Commands.Back();
        Seconds(1f);
        Assert.IsType<PauseScreen>(ActiveScreen);

        Tap("ResumeLevel");
        Seconds(1.5f);
        // A controller's Back held for a second and a half pauses once.
        InControl.InputControl back = InControl.InputManager.ActiveDevice.GetControl(InControl.InputControlType.Back);
        // The button's value is set directly on the active device's Back control and cleared again
        // after 1.5 s.
        back.SetValue(1f);
        Seconds(1.5f);
        back.SetValue(0f);
        Seconds(1f);
        Assert.IsType<PauseScreen>(ActiveScreen);

        // Quitting from pause stops the level, restores normal time, and saves no best time.
        Tap("GotoMainMenu");
        Seconds(1.5f);
        Assert.IsType<LevelSelectScreen>(ActiveScreen);
        Assert.False(Game.CurrentLevel.Running);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0, PlayerPrefs.GetInt("00_00"));
    }

    [Fact]
    public void FailedLevelsMainMenuEndsItWithoutContinue()
    {
        // Leaving a failed level puts time back to 1 straight away, before the screen change, and
        // spends none of the 3 continues.
        PlayAndFail();
        Tap("GotoMainMenu");
        Assert.Equal(1f, Time.timeScale);
        Seconds(1.5f);
        Assert.IsType<LevelSelectScreen>(ActiveScreen);
        Assert.False(Game.CurrentLevel.Running);
        Assert.Equal(3, Game.ContinueController.NumContinues);
    }

    [Fact]
    public void NextLevelFromLevelCompleteOpensItsIntroAndScene()
    {
        Play();
        Seconds(TO_PLAY + TO_WIN);
        Tap("NextLevel");
        Commands.Back(); // back once the next level is on its way does not open level select
        // The back press is checked on each of 120 frames, so that level select never appears even
        // briefly while the next level loads.
        for (int i = 0; i < 120; i++) { Frames(1); Assert.False(ActiveScreen is LevelSelectScreen); }
        LevelData next = Game.GameData.Areas[0].Levels[1];
        Assert.IsType<LevelIntroScreen>(ActiveScreen);
        Assert.Empty(DeadHandlers());
        // The controller, the running level and the loaded scene all move to the first area's
        // second level together.
        Assert.Same(next, Game.CurrentLevelData);
        Assert.Same(next, Game.CurrentLevel.Data);
        Assert.Equal(next.SceneData.Scene.Name, SceneManager.GetActiveScene().name);

        Tap("StartLevel");
        Seconds(TO_PLAY + TO_WIN);
        Assert.IsType<LevelCompleteScreen>(ActiveScreen);
        // Winning the second level stores its time under its own key.
        Assert.True(PlayerPrefs.GetInt("00_01") > 0);
        NoExceptions();
    }

    [Fact]
    public void ThreeFinishesWithoutContinueGrantOneMore()
    {
        Play();
        // The first win and two restarted wins make three finishes, none with a continue used. The
        // count stays 3 until the third finish, which raises it to 4 and saves it.
        Seconds(TO_PLAY + TO_WIN);
        for (int i = 0; i < 2; i++)
        {
            Assert.Equal(3, Game.ContinueController.NumContinues);
            Tap("RestartLevel");
            Seconds(TO_PLAY + TO_WIN);
            Assert.IsType<LevelCompleteScreen>(ActiveScreen);
        }
        Assert.Equal(4, Game.ContinueController.NumContinues);
        Assert.Equal(4, PlayerPrefs.GetInt("NUM_CONTINUES"));
        NoExceptions();
    }

    [Fact]
    public void ContinueWithNoneLeftOpensTheStore()
    {
        // A count of 0 is written before Play calls LoadSystems, so the game starts with no
        // continues.
        PlayerPrefs.SetInt("NUM_CONTINUES", 0);
        PlayAndFail();
        Tap("Continue");
        Seconds(1f);
        // With no continues left, Continue opens the store popup over the failed screen, and time
        // stays stopped.
        Assert.True(Game.UIController.PopupsShowing);
        Assert.True(GameObject.Find("Store").activeInHierarchy);
        Assert.IsType<LevelFailedScreen>(ActiveScreen);
        Assert.Equal(0f, Time.timeScale);
        NoExceptions();
    }

    // The last ball into the goal slows time to a tenth, locks input and lowers the level sounds' pitch; the end of the
    // level brings time back and fades the level sounds out, and a restart brings them back.
    [Fact]
    public void LastBallSlowsTimeUntilTheLevelEnds()
    {
        Play();
        Seconds(TO_PLAY);
        // The loop waits at most 300 frames for the time scale to leave 1, which is the moment the
        // last ball arrives.
        for (int i = 0; i < 300 && Time.timeScale == 1f; i++) Frames(1);
        Assert.Equal(0.1f, Time.timeScale);
        Assert.Equal(1, Game.CurrentLevel.BallsToGo());
        Assert.True(Game.InteractiveElementController.InputLocked);
        AudioMixer mixer = Find<DynamicSoundGroupCreator>().groupBuses[0].mixerChannel.audioMixer;
        // A frame passes before the mixer's pitch parameter is read.
        Frames(1);
        Assert.True(mixer.GetFloat("LevelFxPitch", out float pitch) && Mathf.Approximately(0.55f, pitch));

        // Five seconds are enough for the level to end. After that, pitch and time are back to 1,
        // and the level sounds sit at -80 dB, the mixer's floor.
        Seconds(5f);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(mixer.GetFloat("LevelFxPitch", out pitch) && pitch == 1f);
        Assert.Equal(0, Game.CurrentLevel.BallsToGo());
        Assert.True(mixer.GetFloat("LevelFxVolume", out float volume) && volume == -80f);
        Tap("RestartLevel");
        Seconds(1.5f);
        // Restarting brings the level sounds back to 0 dB and unlocks input.
        Assert.True(mixer.GetFloat("LevelFxVolume", out volume) && volume == 0f);
        Assert.False(Game.InteractiveElementController.InputLocked);
        NoExceptions();
    }

    // The game camera tweens to another camera's pose, and a completion callback can start the next tween with its own.
    [Fact]
    public void GameCameraTweensToMatchTheIntroCameraAndChainsCallbacks()
    {
        Play();
        Seconds(1.5f);
        LevelCameras cameras = Find<LevelCameras>();
        // The intro camera's pose is changed first, so that matching it is a real move for the
        // game camera.
        Transform intro = cameras.Intro.Active.transform;
        intro.position = new Vector3(1, 2, 3);
        intro.rotation = Quaternion.Euler(20, 45, 0);
        bool done = false;
        cameras.Game.TweenToMatch(cameras.Intro, 0.5f, () => cameras.Game.TweenToResetPosition(0.5f, () => done = true));
        Seconds(0.5f);
        // After the first 0.5 s tween, the two cameras face the same way to within 0.01.
        Assert.True((intro.forward - cameras.Game.Active.transform.forward).magnitude < 0.01f);
        // The chained 0.5 s reset tween runs inside the callback; 0.6 s leaves a margin for it to
        // finish and set the flag.
        Seconds(0.6f);
        Assert.True(done);
        NoExceptions();
    }

    [Fact]
    public void BossLevelCountdownPlaysTheBossTrack()
    {
        // The level index is the area's level count minus 2, and 2 s after the tap the countdown
        // has started its track.
        Play(LevelAreaData.NUM_LEVELS_PER_AREA - 2);
        Seconds(2f);
        Assert.Equal("Boss", MasterAudio.LastClipPlayed);
        NoExceptions();
    }

    [Fact]
    public void LevelSceneRunAloneStartsItself()
    {
        PlayerPrefs.SetInt("NEXT_TUTORIAL", (int)TutorialData.Type.NumTypes);
        LoadSystems();
        // The level scene is loaded directly, with no level set and no intro shown. The scene
        // still picks up the first area's first level and starts itself.
        SceneManager.LoadScene("A_01");
        Seconds(TO_PLAY + 0.5f);
        Assert.Same(Game.GameData.Areas[0].Levels[0], Game.CurrentLevel.Data);
        Assert.True(Game.CurrentLevel.Running);
        Assert.IsType<HUDScreen>(ActiveScreen);
        NoExceptions();
    }
}
