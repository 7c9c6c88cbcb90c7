/*
 * Holds the six level buttons of one area page and passes init, refresh, show and gold calls on to
 * each button.
 */
using UnityEngine;

public class LevelAreaUI : MonoBehaviour {
    [SerializeField] private AreaLevelButton[] m_levelButtons = new AreaLevelButton[6];

    public AreaLevelButton[] LevelButtons {
        get { return m_levelButtons; }
    }

    public void Init (LevelAreaData areaData, Scripts.Core.Tools.UIShapes.UILine goldLine, RectTransform sourceTransform, float yOffset, System.Action showDemoLockedMessage) {
        RectTransform rect = GetComponent<RectTransform> ();
        rect.SetParent (sourceTransform.parent);
        // Each page takes the source page's parent, size and scale, and its y position is offset
        // by yOffset, so pages stack by area page size.
        rect.anchoredPosition = new Vector2 (sourceTransform.anchoredPosition.x, sourceTransform.anchoredPosition.y + yOffset);
        rect.sizeDelta = new Vector2 (sourceTransform.sizeDelta.x, sourceTransform.sizeDelta.y);
        rect.localScale = sourceTransform.localScale;

        // Exactly six buttons and six levels are read, so both the array and areaData.Levels need
        // at least six entries.
        for (int i = 0; i < 6; i++) {
            m_levelButtons [i].Init (areaData.Levels [i], goldLine, i, showDemoLockedMessage);
        }
    }
    
    public void Refresh (LevelAreaData areaData) {
        for (int i = 0; i < 6; i++) {
            m_levelButtons [i].Refresh (areaData.Levels [i]);
        }
    }
    
    public void Show (bool visible) {
        foreach(AreaLevelButton levelButton in m_levelButtons) {
            levelButton.Show(visible);
        }
    }
    
    public void ShowGold () {
        foreach(AreaLevelButton levelButton in m_levelButtons) {
            levelButton.ShowGold();
        }
    }
}
