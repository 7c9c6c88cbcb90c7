using UnityEngine;
using UnityEngine.UI;
using System;

public class LevelCompleteLevels : MonoBehaviour
{
    // All of the 9 levels. These are there to show the medals for this level.
    [SerializeField]
    private LevelCompleteLevel[] m_levels;

    public LevelCompleteLevel[] Levels { get { return m_levels; } }

    /// <summary>
    /// Entry i shows the area's level i, so the area needs at least as many levels as there are
    /// entries. A null area leaves the previous levels in place.
    /// </summary>
    public void Reset(LevelAreaData areaData, Action<LevelData> loadLevel)
    {
        if(areaData != null)
        {
            for(int i = 0; i<m_levels.Length;i++)
            {
                m_levels[i].Reset(areaData.Levels[i], loadLevel);
            }
        }
    }

    /// <summary>
    /// Gets the LevelCompleteLevel object containing the provided levelData.
    /// </summary>
    public LevelCompleteLevel LevelCompleteLevel(LevelData levelData)
    {
        // Compares by reference, so only the same LevelData instance matches. Returns null when
        // the level is not in this area.
        foreach(LevelCompleteLevel level in m_levels)
        {
            if (level.LevelData == levelData)
            {
                return level;
            }
        }

        return null;
    }

    public void Refresh()
    {
        foreach (LevelCompleteLevel level in m_levels)
        {
            level.Refresh();
        }
    }
}
