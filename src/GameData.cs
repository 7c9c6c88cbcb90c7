/*
 * Awake loads every LevelAreaData resource, sorted by name, and treats the first ten as the
 * original section and the rest as the black section. Each area is initialised with its
 * predecessor in the same section and the shared PlayerProgress, and its unlock events are raised
 * again through this object's own events. The other methods are lookups over the loaded list.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class GameData : MonoBehaviour
{
	/// <summary>
	/// Original areas are at list indices 0 to 9 and black areas at 10 to 13, and the index
	/// arithmetic below depends on this.
	/// </summary>
	public const int NUM_ORIGINAL_AREAS = 10;

	public const int BLACK_AREAS_START_IDX = 10;

	public const int NUM_BLACK_AREAS = 4;

	private PlayerProgress m_playerProgress;

	private TutorialData m_tutorialData;

	private List<LevelAreaData> m_areas = new List<LevelAreaData>();

	public enum SECTION
	{
		ORIGINAL,

		BLACK,

		NUM_SECTIONS
	}

	public event Action<LevelAreaData> OnAreaUnlocked;

	public event Action<LevelData> OnLevelUnlocked;


	public List<LevelAreaData> Areas
	{
		get
		{
			return m_areas;
		}
	}

	public PlayerProgress PlayerProgress
	{
		get
		{
			return m_playerProgress;
		}
	}

	public TutorialData TutorialData
	{
		get
		{
			return m_tutorialData;
		}
	}

	protected void Awake()
	{
		m_playerProgress = new PlayerProgress();
		m_tutorialData = new TutorialData();

		List<TypeSafe.Resource<LevelAreaData>> resources = SRResources.Gameplay.GetContents<LevelAreaData>();
		// Sorting by name fixes the list order, which decides the section each area falls into.
		List<TypeSafe.Resource<LevelAreaData>> sortedResources = (from data in resources
														 orderby data.Name
														 select data).ToList();

		LevelAreaData previousArea = null;
		for (int j = 0; j < sortedResources.Count; j++)
		{
			LevelAreaData area = sortedResources[j].Load();
			SECTION sectionIndex = (j < BLACK_AREAS_START_IDX) ? SECTION.ORIGINAL : SECTION.BLACK;
			// For example, j = 12 gives section BLACK and index 2 within it.
			int index = (j < BLACK_AREAS_START_IDX) ? j : (j - BLACK_AREAS_START_IDX);
			area.Init(previousArea, j, sectionIndex, index, m_playerProgress);
			area.OnAreaUnlocked += HandleAreaUnlocked;
			area.OnLevelUnlocked += HandleLevelUnlocked;
			m_areas.Add(area);
			// The chain is cut after index 9, so the first black area is initialised with no
			// previous area.
			previousArea = IsLastAreaInSection(j) ? null : area;
		}
	}

	public void Reset()
	{
		m_playerProgress.Reset();
		m_tutorialData.Reset();
	}

	public LevelData NextLevel(LevelData level)
	{
		// Returns the next level in the same area, or else the first level of the next loaded
		// area, even across the section boundary where NextArea stops. It returns null otherwise.
		if (level != null)
		{
			for (int i = 0; i < m_areas.Count; i++)
			{
				LevelData[] levels = m_areas[i].Levels;
				for (int j = 0; j < levels.Length; j++)
				{
					if (level == levels[j])
					{
						if (j <= levels.Length - 2)
						{
							return levels[j + 1];
						}
						if (i <= m_areas.Count - 2)
						{
							return m_areas[i + 1].Levels[0];
						}
					}
				}
			}
		}
		return null;
	}

	public LevelAreaData NextArea(LevelAreaData area)
	{
		LevelAreaData result = null;
		if (area != null)
		{
			for (int i = 0; i < m_areas.Count; i++)
			{
				if (area == m_areas[i])
				{
					// Indices 9 and 13 end the two sections, so no next area is given across a
					// section boundary or past the last area loaded.
					bool atSectionEnd = i == 9 || i == 13 || i == m_areas.Count - 1;
					if (!atSectionEnd)
					{
						result = m_areas[i + 1];
					}
					break;
				}
			}
		}
		return result;
	}

	public LevelAreaData MostRecentlyUnlockedArea(SECTION section)
	{
		int sectionStartIdx = (section != SECTION.BLACK) ? 0 : BLACK_AREAS_START_IDX;
		// BLACK maps to start index 10 with 4 areas, and any other section maps to start index 0
		// with 10 areas.
		int numAreasInSection = (section != SECTION.BLACK) ? NUM_ORIGINAL_AREAS : NUM_BLACK_AREAS;
		return MostRecentlyUnlockedArea(sectionStartIdx, numAreasInSection);
	}

	public SECTION SectionFromLevel(LevelData level)
	{
		return (level == null || AreaIndex(level.Area) < BLACK_AREAS_START_IDX) ? SECTION.ORIGINAL : SECTION.BLACK;
	}

	private LevelAreaData MostRecentlyUnlockedArea(int sectionStartIdx, int numAreasInSection)
	{
		// Shrinks the section to the areas actually loaded. With 12 areas, the black section gives
		// 10 + 4 - 12 = 2 missing, so only indices 10 and 11 are scanned.
		int missingAreas = sectionStartIdx + numAreasInSection - m_areas.Count;
		numAreasInSection = ((missingAreas > 0) ? (numAreasInSection - missingAreas) : numAreasInSection);
		int sectionEndIdx = sectionStartIdx + numAreasInSection;
		for (int i = sectionStartIdx; i < sectionEndIdx; i++)
		{
			LevelAreaData levelAreaData = (i < 0 || i >= sectionEndIdx) ? null : m_areas[i];
			LevelAreaData nextAreaData = (i < 0 || i >= sectionEndIdx - 1) ? null : m_areas[i + 1];
			// Picks the first unlocked area whose next area in the section is locked or absent.
			// With areas 0 to 3 unlocked and area 4 locked, the result is area 3. The last area of
			// the section qualifies whenever it is unlocked.
			if (levelAreaData != null && !levelAreaData.IsLocked() && (nextAreaData == null || nextAreaData.IsLocked()))
			{
				return levelAreaData;
			}
		}
		return null;
	}

	public int AreaIndex(LevelAreaData areaData)
	{
		// This is a linear search using ==, and an area not in the list yields m_areas.Count.
		int index = 0;
		foreach (LevelAreaData current in m_areas)
		{
			if (current == areaData)
			{
				break;
			}
			index++;
		}
		return index;
	}

	public LevelAreaData AreaData(SECTION section, int indexInSection)
	{
		// The computed index is not range-checked, so it must fall within the loaded areas.
		int index = (section != SECTION.ORIGINAL) ? (indexInSection + BLACK_AREAS_START_IDX) : indexInSection;
		return m_areas[index];
	}

	public int AreaIndexInSection(LevelAreaData areaData)
	{
		int index = AreaIndex(areaData);
		return (index >= BLACK_AREAS_START_IDX) ? (index - BLACK_AREAS_START_IDX) : index;
	}

	public LevelData LevelDataForScene(SceneData sceneData)
	{
		foreach (LevelAreaData current in m_areas)
		{
			LevelData[] levels = current.Levels;
			for (int i = 0; i < levels.Length; i++)
			{
				LevelData levelData = levels[i];
				if (levelData.SceneData == sceneData)
				{
					return levelData;
				}
			}
		}
		return null;
	}

	public void CountPlayerMedals(ref int gold, ref int silver, ref int bronze, ref int noMedal)
	{
		// All four totals start from zero. A level for which CurrentMedalForLevel returns false
		// adds to none of them.
		gold = silver = bronze = noMedal = 0;
		foreach (LevelAreaData current in m_areas)
		{
			LevelData[] levels = current.Levels;
			for (int i = 0; i < levels.Length; i++)
			{
				LevelData levelData = levels[i];
				LevelData.Medal medal = LevelData.Medal.NoMedal;
				if (m_playerProgress.CurrentMedalForLevel(levelData, ref medal))
				{
					switch (medal)
					{
					case LevelData.Medal.Gold:
						gold++;
						break;
					case LevelData.Medal.Silver:
						silver++;
						break;
					case LevelData.Medal.Bronze:
						bronze++;
						break;
					case LevelData.Medal.NoMedal:
						noMedal++;
						break;
					default:
						break;
					}
				}
			}
		}
	}

	private void HandleAreaUnlocked(LevelAreaData area)
	{
		if (OnAreaUnlocked != null)
		{
			OnAreaUnlocked(area);
		}
	}

	private void HandleLevelUnlocked(LevelData level)
	{
		if (OnLevelUnlocked != null)
		{
			OnLevelUnlocked(level);
		}
	}

	private bool IsLastAreaInSection(int areaIdx)
	{
		// Only this index ends the chain in Awake, and the black section simply ends with the
		// list.
		return areaIdx == 9;
	}
}
