/*
 * Slides a gold level's button and its connecting line into view once that level is unlocked. An
 * unlock event only sets a flag, and the slide plays later when Show(delay) is called. Init and
 * Refresh place the button straight in or out from the level's lock state. The shown positions are
 * read from the layout in Awake. A change to the option that allows locked levels slides hidden
 * buttons in, or hides them again.
 */
using UnityEngine;
using DG.Tweening;
using Scripts.Core.Tools.UIShapes;

public class GoldLevelUnlockAnimation : MonoBehaviour {
    private const float TOTAL_ANIM_TIME = 1.5f;
    private const float TEXT_BOX_ANIM_TIME_PROP = 0.6f;
    private const float LINE_VISIBLE_ANIM_PROP = 0.3f;
    private const float OUT_X = 0f;
    private const float TEXT_BLOCK_OUT_X = 230f;
    [SerializeField] private RectTransform m_textBlockTransform;

    private RectTransform m_rectTransform;
    private LevelData m_levelData;
    private UILine m_line;
    private float m_inX;
    private float m_textBlockInX;
    /// <summary>
    /// Set by the unlock event and cleared once Show(delay) has played the slide.
    /// </summary>
    private bool m_unlockedSinceLastShow = false;

	/// <summary>
	/// False while the level is locked. IsHidden and the locked-level option handler read it.
	/// </summary>
	private bool m_shouldBeShown = true;

	public bool IsHidden {
		get { return !m_shouldBeShown; }
	}

    protected void Awake () {
        m_rectTransform = gameObject.GetComponent<RectTransform> ();
        // The authored positions are the shown positions, and the OUT constants are the hidden
        // ones.
        m_inX = m_rectTransform.anchoredPosition.x;
        m_textBlockInX = m_textBlockTransform.anchoredPosition.x;
    }

    public void Init (LevelData levelData, UILine goldLine) {
        m_levelData = levelData;
        m_line = goldLine;
        m_levelData.OnLevelUnlocked += HandleOnLevelUnlocked;
        m_levelData.OnReset += Hide;
		if (m_levelData.IsLocked ()) {
			Hide ();
			m_shouldBeShown = false;
		}

		SROptions.Current.OnLockedLevelsCanBeAccessed += HandleLockedLevelsCanBeAccessedChanged;
    }

    public void Refresh (LevelData levelData) {
        m_levelData.OnLevelUnlocked -= HandleOnLevelUnlocked;
        m_levelData.OnReset -= Hide;
        m_levelData = levelData;
		m_levelData.OnLevelUnlocked += HandleOnLevelUnlocked;
		m_levelData.OnReset += Hide;
		m_shouldBeShown = !m_levelData.IsLocked ();
		// An unlocked level is shown at once unless its unlock is still waiting for the slide. In
		// that case, if the option is off, the button is hidden so that Show(delay) can slide it
		// in.
		if (m_levelData.IsLocked () == false && m_unlockedSinceLastShow == false) {
			Show ();
		} else if (SROptions.Current.LockedLevelsCanBeAccessed) {
			Show ();
		} else {
			Hide ();
		}
    }
    
    public void Show (float animDelay) {
        if (m_unlockedSinceLastShow) {
            AnimateIn (animDelay);
			m_unlockedSinceLastShow = false;
			m_shouldBeShown = true;
        }
    }
    
    private void HandleOnLevelUnlocked (LevelData levelData) {
        m_unlockedSinceLastShow = true;
    }
    
    private void AnimateIn (float delay) {
        AnimateIn (delay, m_rectTransform, m_inX, m_textBlockTransform, m_textBlockInX, m_line);
    }
    
    private void AnimateIn (float delay, RectTransform root, float rootIn, RectTransform textBlock, float textBlockIn, UILine line) {
        root.gameObject.SetActive (true);
        // With the 1.5 s total, the text block arrives after 0.9 s and the line appears 0.45 s
        // after the delay.
        root.DOAnchorPosX (rootIn, TOTAL_ANIM_TIME).SetDelay(delay);
        textBlock.DOAnchorPosX (textBlockIn, TOTAL_ANIM_TIME * TEXT_BOX_ANIM_TIME_PROP).SetDelay(delay);
        Timer.DelayedCall (TOTAL_ANIM_TIME * LINE_VISIBLE_ANIM_PROP + delay, delegate {
            // Not if the button was hidden again in the meantime.
            if (root.gameObject.activeSelf) {
                line.gameObject.SetActive(true);
            }
        });
    }
    
    private void Hide () {
        Hide (m_rectTransform, OUT_X, m_textBlockTransform, TEXT_BLOCK_OUT_X, m_line);
    }
    
    private void Hide (RectTransform root, float rootOut, RectTransform textBlock, float textBlockOut, UILine line) {
        // A running slide in is stopped so it does not move the hidden button back.
        root.DOKill ();
        textBlock.DOKill ();
        root.gameObject.SetActive (false);
        root.anchoredPosition = new Vector2 (rootOut, root.anchoredPosition.y);
        textBlock.anchoredPosition = new Vector2 (textBlockOut, textBlock.anchoredPosition.y);
        line.gameObject.SetActive (false);
    }
    
    private void Show () {
        Show (m_rectTransform, m_inX, m_textBlockTransform, m_textBlockInX, m_line);
    }
    
    private void Show (RectTransform root, float rootIn, RectTransform textBlock, float textBlockIn, UILine line) {
        root.gameObject.SetActive (true);
        root.anchoredPosition = new Vector2 (rootIn, root.anchoredPosition.y);
        textBlock.anchoredPosition = new Vector2 (textBlockIn, textBlock.anchoredPosition.y);
        line.gameObject.SetActive (true);
    }

    private void HandleLockedLevelsCanBeAccessedChanged (bool canBeAccessed) {
        // Only buttons of still-locked levels react, and the handler reads the option's current
        // value rather than the argument.
        if (SROptions.Current.LockedLevelsCanBeAccessed && m_shouldBeShown == false) {
            AnimateIn (0f);
        } else if (SROptions.Current.LockedLevelsCanBeAccessed == false && m_shouldBeShown == false) {
            Hide ();
        }
    }
}
