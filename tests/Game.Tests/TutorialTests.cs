using System;
using UnityEngine;
using Xunit;

// The tutorials of the first area's first five levels: each shown when the countdown ends, waiting for its condition, then
// moving on and starting play; once only, also after a restart of the program, until GameData.Reset.
public class TutorialTests : World
{
    static GameController Game => GameController.Instance;

    // Level n of the first area from its intro's start button to the end of the countdown.
    static void Play(int level)
    {
        Game.SetLevel(Game.GameData.Areas[0].Levels[level]);
        Game.UIController.ShowScreen(UIController.ScreenType.LevelIntro);
        Seconds(1f);
        Tap("StartLevel");
        Seconds(4.5f);
    }

    static bool Showing(string tutorial) => GameObject.Find(tutorial) != null;

    // Shown at least 0.85 of the 3 s tutorial time, a tutorial waits for its condition, then fades out and play starts.
    static void ShownUntil(string tutorial, Action condition)
    {
        Assert.True(Showing(tutorial));
        Assert.False(Game.CurrentLevel.Running);
        Seconds(3f);
        Assert.True(Showing(tutorial));
        condition();
        Seconds(1f);
        Assert.False(Showing(tutorial));
        Assert.True(Game.CurrentLevel.Running);
    }

    [Fact]
    public void EachTutorialWaitsForItsConditionThenMovesOnAndStartsPlay()
    {
        LoadSystems();
        Play(0);
        ShownUntil("RedButtonTutorial", () => Commands.Press("RedButton", true));
        Assert.Equal((int)TutorialData.Type.BlueButton, PlayerPrefs.GetInt("NEXT_TUTORIAL"));
        Play(1);
        ShownUntil("BlueButtonTutorial", () => Commands.Press("BlueButton", true));
        Play(2);
        ShownUntil("PowerTutorial", () => Tap("Tap"));
        // The colour tutorial ends when its element, the level's fan, is touched and so turns blue.
        Play(3);
        ShownUntil("ColourTutorial", () => Input.AddTouch(Camera.main.WorldToScreenPoint(Find<Fan>().transform.position)));
        Assert.Equal(InteractiveElement.InteractiveElementType.Blue, Find<Fan>().ElementType);
        Play(4);
        ShownUntil("ColourReminderTutorial", () => Tap("Tap"));
        Assert.Equal(TutorialData.Type.NumTypes, Game.GameData.TutorialData.NextTutorial);
        NoExceptions();
    }

    [Fact]
    public void AShownTutorialDoesNotComeAgainAlsoAfterARestartUntilGameDataReset()
    {
        LoadSystems();
        Play(0);
        Commands.Press("RedButton", true);
        Seconds(3f);
        Restart();
        LoadSystems();
        Play(0);
        Assert.False(Showing("RedButtonTutorial"));
        Assert.True(Game.CurrentLevel.Running);

        Game.GameData.Reset();
        Play(0);
        Assert.True(Showing("RedButtonTutorial"));
        NoExceptions();
    }
}
