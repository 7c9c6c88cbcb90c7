/*
 * Builds and refreshes the area pages for the two game sections, which share one pool of
 * LevelAreaUI objects. The first Reset clones the root page until the pool is as large as the
 * largest section. Every Reset then rebinds the front of the pool to the chosen section's areas.
 */
using UnityEngine;
using System.Collections.Generic;

public class LevelSelectAreaUIs {
	private LevelAreaUI m_root;
	private LevelSelectLines m_lines;
    private GameData m_gameData;
	private float m_areaPageSize;
	private GameData.SECTION m_currentSection;
	/// <summary>
	/// Section 0 shows areas 0 to 9 and section 1 shows areas 10 to 13. The pool size is the larger
	/// length, 10.
	/// </summary>
	private readonly UIsConfig[] m_configs = new UIsConfig[] {new UIsConfig (0, 10), new UIsConfig (10, 4)};
	private List<LevelAreaUI>[] m_sectionUis = new List<LevelAreaUI>[2];
	private List<LevelAreaUI> m_allUIs = new List<LevelAreaUI>();

	public List<LevelAreaUI> UIs {
		get { return m_sectionUis [(int)m_currentSection]; }
	}

	public LevelSelectAreaUIs (LevelAreaUI root, LevelSelectLines lines, float areaPageSize, GameData gameData) {
		m_root = root;
		m_lines = lines;
        m_gameData = gameData;
		m_areaPageSize = areaPageSize;

		for (int i = 0; i < 2; i++) {
			m_sectionUis [i] = null;
		}
	}

	public void Reset (GameData.SECTION section, System.Action showDemoLockedMessage) {
		m_currentSection = section;
        if (m_allUIs.Count == 0)
        {
            m_allUIs = CreateUIS(m_root, m_lines, m_areaPageSize, m_gameData, m_configs, showDemoLockedMessage);
            for (int i = 0; i < 2; i++)
            {
                int lastIndex = m_configs[i].Length;
                // Cuts a section's list down to the areas that exist. With 12 areas, section 1
                // gives a surplus of 10 + 4 - 12 = 2 and keeps 2 pages, while section 0 keeps all
                // 10.
                int surplus = m_configs[i].StartIdx + lastIndex - m_gameData.Areas.Count;
                int finalToCut = surplus <= 0 ? lastIndex : lastIndex - surplus;
                // Both sections take pages from index 0, so they reuse the same objects.
                m_sectionUis[i] = m_allUIs.GetRange (0, finalToCut);
            }
        }

        RefreshAreaUIs(m_allUIs, m_configs[(int)section].StartIdx, m_configs[(int)section].Length, m_lines, m_areaPageSize, m_gameData);
	}

	private List<LevelAreaUI> CreateUIS (LevelAreaUI root, LevelSelectLines lines, float areaPageSize, GameData gameData, UIsConfig[] configs, System.Action showDemoLockedMessage) {
		// Find max size.
		int maxSize = 0;
		foreach (UIsConfig config in configs) {
			if (config.Length > maxSize) {
				maxSize = config.Length;
			}
		}
		List<LevelAreaUI> uis = new List<LevelAreaUI> ();
		uis.Add (root);
		for (int i = 1; i < maxSize; i++) {
			LevelAreaUI newUI = UnityEngine.Object.Instantiate (root.gameObject).GetComponent <LevelAreaUI> ();
			uis.Add (newUI);
		}
		
		// Init the lines.
		lines.Init (maxSize, areaPageSize);
		for (int i = 0; i < uis.Count; i++) {
            // Each page is placed relative to the first page, offset by areaPageSize times its
            // index, and bound to area i. The game data therefore needs at least as many areas as
            // the pool size.
            uis[i].Init(gameData.Areas[i], lines.GoldLines[i], uis[0].GetComponent<RectTransform>(), areaPageSize * i, showDemoLockedMessage);
		}

		return uis;
	}

	private void RefreshAreaUIs (List<LevelAreaUI> uis, int areaStartIdx, int numAreas, LevelSelectLines lines, float areaPageSize, GameData gameData) {
        int surplus = areaStartIdx + numAreas - m_gameData.Areas.Count;
        // This is the same clamp as in Reset, so pages past the last area are not refreshed.
        numAreas = surplus <= 0 ? numAreas : numAreas - surplus;

		lines.Refresh (numAreas, areaPageSize);
		for (int i = 0; i < numAreas; i++) {
			int idx = areaStartIdx + i;
            uis[i].Refresh (gameData.Areas [idx]);
		}
	}

	private class UIsConfig {
		private int m_startIDx;
		private int m_length;
		
		public UIsConfig (int startIDx, int length) {
			m_startIDx = startIDx;
			m_length = length;
		}
		
		public int StartIdx {
			get { return m_startIDx; }
		}
		
		public int Length {
			get { return m_length; }
		}
	}
}
