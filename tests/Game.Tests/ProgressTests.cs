/*
 * Checks saved progress through PlayerPrefs and the unlocks that follow from it. EndLevel raises
 * the end-of-level event with a chosen time left, standing in for real play. Medal reads the medal
 * that progress derives from the saved time. The tests then check the best-time keys, the medals,
 * which levels and areas are locked, the unlock events, the gold run shown on level select, and
 * that progress survives a restart until it is reset.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using UnityEngine;
using Xunit;

// Progress: best times and medals kept in PlayerPrefs, the level and area locks, and the gold run's unlock.
public class ProgressTests : LevelsWorld
{
    static LevelData[] Area(int i) => Data.Areas[i].Levels;

    // A level ends with this much time left, as Level raises it.
    static void EndLevel(LevelData data, float timeLeft)
    {
        // The object starts inactive, so Unity runs no Awake on the Level added to it. The private
        // level data and time left are set through SceneBuilder.Set, and the static, non-public
        // OnLevelEnd delegate is called through reflection with this level, as Level itself would
        // raise it.
        var go = new GameObject("Level");
        go.SetActive(false);
        var level = go.AddComponent<Level>();
        SceneBuilder.Set(level, "m_levelData", data);
        SceneBuilder.Set(level, "m_timeLeft", timeLeft);
        ((System.Delegate)typeof(Level).GetField("OnLevelEnd", BindingFlags.Static | BindingFlags.NonPublic).GetValue(null)).DynamicInvoke(level);
        Object.Destroy(go);
    }

    static LevelData.Medal Medal(LevelData level)
    {
        // NoMedal is the starting value passed by ref, and the returned value is whatever the
        // progress call leaves in it.
        var medal = LevelData.Medal.NoMedal;
        Data.PlayerProgress.CurrentMedalForLevel(level, ref medal);
        return medal;
    }

    [Fact]
    public void CompletionKeepsTheBestTimeAndItsMedal()
    {
        LoadSystems();
        EndLevel(Area(0)[0], 25.678f);
        // 25.678 s is stored as hundredths, truncated to 2567, which earns silver.
        Assert.Equal(2567, PlayerPrefs.GetInt("00_00"));
        Assert.Equal(LevelData.Medal.Silver, Medal(Area(0)[0]));
        // A worse time, 12 s, leaves the stored best unchanged. A better one, 30 s, replaces it
        // and reaches gold.
        EndLevel(Area(0)[0], 12f);
        Assert.Equal(2567, PlayerPrefs.GetInt("00_00"));
        EndLevel(Area(0)[0], 30f);
        Assert.Equal(LevelData.Medal.Gold, Medal(Area(0)[0]));
        // Finishing with 0 s left writes no key at all. The key follows area then level index, as
        // 01_02 for Area(1)[2]. At 9.99 s the level counts as completed but earns no medal.
        EndLevel(Area(1)[2], 0f);
        Assert.False(PlayerPrefs.HasKey("01_02"));
        EndLevel(Area(1)[2], 9.99f);
        Assert.Equal(LevelData.Medal.NoMedal, Medal(Area(1)[2]));
        Assert.True(Data.PlayerProgress.LevelHasBeenCompleted(Area(1)[2]));
        NoExceptions();
    }

    [Fact]
    public void LocksOpenByTheirRulesAndSayWhenTheyDo()
    {
        LoadSystems();
        var levels = new List<LevelData>();
        var areas = new List<LevelAreaData>();
        Data.OnLevelUnlocked += levels.Add;
        Data.OnAreaUnlocked += areas.Add;
        // At the start only the first level, area 10 and area 10's first level are open.
        Assert.False(Area(0)[0].IsLocked() || Data.Areas[10].IsLocked() || Area(10)[0].IsLocked());
        Assert.True(Area(0)[1].IsLocked() && Data.Areas[1].IsLocked() && Area(1)[0].IsLocked());

        EndLevel(Area(0)[0], 15f);
        // Finishing level 0 fires the unlock event once, for level 1 only.
        Assert.Equal(new[] { Area(0)[1] }, levels);
        Assert.True(Area(0)[2].IsLocked());
        for (int i = 1; i < 4; i++) EndLevel(Area(0)[i], 15f);
        Assert.False(Area(0)[4].IsLocked());
        EndLevel(Area(0)[4], 15f);
        // Finishing levels 1 to 4 unlocks up to level 4 of area 0. The fifth finish then opens
        // area 1 and its first four levels, which follow the four area 0 unlocks in the event
        // list.
        Assert.Equal(new[] { Data.Areas[1] }, areas);
        Assert.Equal(Area(1).Take(4), levels.Skip(4));
        Assert.True(Area(0)[5].IsLocked() || Area(1)[4].IsLocked());
        // Level 5 opens only once all five of the first levels have gold, given here by 35 s left;
        // four golds are not enough.
        for (int i = 0; i < 4; i++) EndLevel(Area(0)[i], 35f);
        Assert.True(Area(0)[5].IsLocked());
        EndLevel(Area(0)[4], 35f);
        Assert.False(Area(0)[5].IsLocked());
        Assert.Equal(Area(0)[5], levels.Last());
        Assert.True(Data.Areas[2].IsLocked());
        NoExceptions();
    }

    [Fact]
    public void GoldRunSlidesInOnTheNextShowingOnceUnlocked()
    {
        ToOpenLevelSelect();
        Assert.False(Shown("Level5"));
        // Gold is earned on all five while level select is open. The gold level appears only on
        // the next showing: it is hidden 1.1 s after returning and slides in within the following
        // second, with its gold medal still off.
        for (int i = 0; i < 5; i++) EndLevel(Area(0)[i], 35f);
        Commands.Back();
        Seconds(1.1f);
        Tap("MoveToOriginalLevelSelect");
        Seconds(1.1f);
        Assert.False(Shown("Level5"));
        Seconds(1f);
        Assert.True(Shown("Level5"));
        Assert.False(Shown("Level5/MedalPanel/Gold"));
        Seconds(1.5f);
        Assert.True(Find<LevelSelectLines>().GoldLines[0].gameObject.activeSelf);
        NoExceptions();
    }

    [Fact]
    public void ProgressOutlivesARestartAndResetClearsIt()
    {
        LoadSystems();
        for (int i = 0; i < 5; i++) EndLevel(Area(0)[i], 35f);
        // Restart followed by LoadSystems reloads from the saved PlayerPrefs.
        Restart();
        LoadSystems();
        Assert.Equal(LevelData.Medal.Gold, Medal(Area(0)[4]));
        Assert.False(Area(0)[5].IsLocked() || Data.Areas[1].IsLocked());

        // The reset deletes the saved times, so the level reads as not completed and every unlock
        // from the five golds is locked again.
        SROptions.Current.ResetPlayerProgress();
        Assert.False(PlayerPrefs.HasKey("00_04"));
        Assert.False(Data.PlayerProgress.LevelHasBeenCompleted(Area(0)[4]));
        Assert.True(Area(0)[1].IsLocked() && Area(0)[5].IsLocked() && Data.Areas[1].IsLocked() && Area(1)[0].IsLocked());
        NoExceptions();
    }
}
