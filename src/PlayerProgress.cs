/*
 * Keeps the player's best time left for each level in PlayerPrefs, keyed by
 * LevelData.SerialisationId and stored as hundredths of a second, with an in-memory cache in
 * front. The constructor hooks Level.OnLevelEnd. A finished level with time left above zero is
 * saved if it beats the stored value, then announced through OnLevelHasBeenCompleted. Completion
 * and medal queries all read through Load, where a stored time of zero means not completed.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class PlayerProgress {
    // Accessors
    public event  Action<LevelData, float> OnLevelHasBeenCompleted; // OnLevel complete is pushed when a level is COMPLETED... not when a medal is earned...
    public event Action OnProgressReset;

    //-----
    private Dictionary<string, float> m_levelTimeCache = new Dictionary<string, float>();

    //- Constructors

    public PlayerProgress() {
        // HOOK THE EVENT HERE RATHER THAN IN *Level* SCRIPT
        // This means that we can guarantee that players progress is always updated before any level listeners...
        Level.OnLevelEnd +=  HandleOnLevelEnd;
    }

    public void Reset() {
        // Deletes every PlayerPrefs key, not only level times, and empties the cache before
        // subscribers hear OnProgressReset.
        PlayerPrefs.DeleteAll();
        m_levelTimeCache.Clear();
        PlayerPrefs.Save();        


        OnProgressReset();
    }

    public float  RecordTimeForLevel(LevelData levelData) {
        return Load(levelData.SerialisationId);
    }

    public bool CurrentMedalForLevel(LevelData levelData, ref LevelData.Medal medal) {
        var timeLeft = RecordTimeForLevel(levelData);

        medal = levelData.DetermineMedalFromTimeLeft(timeLeft);

        // Completion is judged by time alone. The medal is still set for an uncompleted level.
        return timeLeft > 0f;
    }

    public bool LevelHasBeenCompleted(LevelData levelData) {
        return RecordTimeForLevel(levelData) > 0f;
    }

    public bool LevelRangeHasBeenCompleted(LevelData[] levels, int levelStartIdx, int levelEndIdx) { 
        return LevelRangeCompletedAndMeetsMedalRequirement(levels, levelStartIdx, levelEndIdx, LevelData.Medal.NoMedal);
    }

    public bool LevelRangeCompletedAndMeetsMedalRequirement(LevelData[] levels, int rangeStartIdx, int levelEndIdx, LevelData.Medal minMedal) {         
        // Both ends are inclusive. If the start is past the end, the loop does not run and the
        // result is true.
        for(var i = rangeStartIdx; i <= levelEndIdx; i++) {

            var medal = LevelData.Medal.NoMedal;

            var hasBeenCompleted = CurrentMedalForLevel(levels[i], ref medal);            
            

            // Relies on the enum order NoMedal < Bronze < Silver < Gold, so a minMedal of NoMedal
            // tests completion only.
            if(!hasBeenCompleted || medal < minMedal) {                
                return false;
            } 
        }

        return true;
    }

    //- Private methods

    private void HandleOnLevelEnd(Level level) {
        var levelIsCompleted = level.TimeLeft > 0f;

        if(levelIsCompleted) {
            // Saving first means listeners of the completion event already see the new best time.
            SaveIfBest(level.Data.SerialisationId, level.TimeLeft);  

            OnLevelHasBeenCompleted(level.Data, level.TimeLeft);
        }
    }

    //- Helper methods

    private int ConvertTimeToSerialisedTime(float time) {
        // Truncates toward zero to hundredths: 12.345 becomes 1234, which reads back as 12.34.
        return (int) (time * 100);
    }

    private float ConvertSerialisedTimeToTime(int serialisedTime) { 
        return serialisedTime / 100f;
    }

    //- Cache methods

    private void SaveIfBest(string id, float time) { 
        var current = PlayerPrefs.GetInt(id, 0);
        var serialisedTime = ConvertTimeToSerialisedTime(time);

        // More time left is better. An equal time leaves storage untouched.
        if(serialisedTime > current) {
            PlayerPrefs.SetInt(id, serialisedTime);        
            m_levelTimeCache[id] = ConvertSerialisedTimeToTime(serialisedTime);
            PlayerPrefs.Save();
        }
    }

    private float Load(string id) {
        float val = 0f;

        if (m_levelTimeCache.ContainsKey(id)) {
            val = m_levelTimeCache[id];
        }
        else {
            var serialisedTime = PlayerPrefs.GetInt(id, 0);
            val = ConvertSerialisedTimeToTime(serialisedTime);
            // Absent keys are cached as 0, so later lookups skip PlayerPrefs. SaveIfBest updates
            // the cache on each improvement.
            m_levelTimeCache.Add(id, val);
        }

        return val;
    }

}
