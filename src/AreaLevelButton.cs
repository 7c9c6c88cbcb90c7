/*
 * Drives one level button on the level select screen. Init binds the button to a level and
 * Refresh(LevelData) rebinds it, and both keep a reset subscription on the current level so a
 * reset redraws the medal, lock icon and cursor. A short tap, but not a swipe, asks the parent
 * screen to open the level intro. Init must run before Show, ShowGold or a press, because those
 * use the level data and the animation object it creates.
 */
using UnityEngine;
using UnityEngine.UI;
using DarkTonic.MasterAudio;
using UnityEngine.EventSystems;

public class AreaLevelButton : MonoBehaviour, IPointerUpHandler {
	private const float GOLD_ANIM_DELAY = 1f;
	
	[SerializeField] private Text m_nameText;
	[SerializeField] private MedalPanel m_medalPanel;
	[SerializeField] private Image m_lockImage;
	[SerializeField] private RectTransform m_textBox;
	[SerializeField] private Animator m_cursor;
	
	private LevelData m_levelData;
	private LevelSelectScreen m_containingScreen;
	private LevelSelectLevelButtonAnimation m_animation;
	private GoldLevelUnlockAnimation m_goldAnim;
	/// <summary>
	/// Set once a press has sent the player to the level intro, so later pointer releases are
	/// ignored until Show clears it.
	/// </summary>
	private bool m_goingToLevel = false;
	private System.Action m_showDemoLockedMessage;
	
	public bool IsHiddenGoldLevel {
		get {
            return m_goldAnim != null && m_goldAnim.IsHidden;
		}
	}
	
	public LevelSelectLevelButtonAnimation Transition {
		get {
			return m_animation;
		}
	}
	
	public MedalPanel Medals {
		get {
			return m_medalPanel;
		}
	}

	protected void Awake () {
		m_goldAnim = gameObject.GetComponent<GoldLevelUnlockAnimation> ();
	}

	protected void Start () {
		m_containingScreen = GetComponentInParent<LevelSelectScreen> ();
	}
	
	public void Init (LevelData levelData, Scripts.Core.Tools.UIShapes.UILine goldLine, int indexInArea, System.Action showDemoLockedMessage) {
		m_levelData = levelData;
        m_showDemoLockedMessage = showDemoLockedMessage;
		RefreshLevelName ();
		if (m_goldAnim != null) {
			m_goldAnim.Init (levelData, goldLine);
		}
		// Buttons at odd positions in an area get left-sided text: index 3 gives true and index 2
		// gives false.
		m_animation = new LevelSelectLevelButtonAnimation (GetComponent<RectTransform> (), m_textBox, m_nameText, (indexInArea % 2 == 0) == false);
		// Subscribes to this level's reset, and Refresh(LevelData) moves the subscription when the
		// button is rebound.
		levelData.OnReset += Refresh;
        LevelData.OnLevelNameRefreshed += RefreshLevelName;
        RefreshLevelNameFontSize();
        SROptions.OnLanguageChanged += RefreshLevelNameFontSize;
	}
	
	public void Refresh (LevelData levelData) {
		// The old level's handler is removed first; otherwise a reset of that level would keep
		// rebinding this button to it.
		m_levelData.OnReset -= Refresh;
		m_levelData = levelData;
		RefreshLevelName ();
		m_levelData.OnReset += Refresh;
        if (m_goldAnim != null) {
			m_goldAnim.Refresh (levelData);
		}
		
		Refresh ();
	}

    private void RefreshLevelName()
    {
        m_nameText.text = m_levelData.Name;
    }
    
    private void RefreshLevelNameFontSize()
    {
        // Only gold boss level names are resized, with a smaller size for languages other than
        // English; all other names keep their authored size.
        if (m_levelData.IsGoldBossLevel())
        {
            if (GameController.Instance.GameLanguageIsEnglish())
            {
                m_nameText.fontSize = 26;
            }
            else
            {
                m_nameText.fontSize = 18;
            }
        }
    }
	
	public void Show (bool visible) {
		Refresh ();
		m_animation.Reset (visible);
		m_goingToLevel = false;
	}
	
	public void ShowGold () {
		if (m_goldAnim != null) {
			m_animation.ShowTextBox ();
			m_goldAnim.Show (GOLD_ANIM_DELAY);
		}
	}
	
	private void Refresh () {
		LevelData.Medal medal = LevelData.Medal.NoMedal;
		bool hasMedal = GameController.Instance.GameData.PlayerProgress.CurrentMedalForLevel (m_levelData, ref medal);
		
		m_medalPanel.Reset (hasMedal, medal);
		m_lockImage.gameObject.SetActive (m_levelData.IsLocked ());
		// The cursor marks an unlocked level that has no medal yet. Its speed is reset here
		// because CompleteCursorAnim may have changed it.
		m_cursor.gameObject.SetActive (m_levelData.IsLocked () == false && hasMedal == false);
		m_cursor.speed = 1f;
	}

    public void OnPressed() {
		// A locked level still opens while the LockedLevelsCanBeAccessed option is on.
		if (!m_levelData.IsLocked () || SROptions.Current.LockedLevelsCanBeAccessed) {
			MasterAudio.PlaySound ("Pressed");
			m_containingScreen.GotoLevelIntro (m_levelData, this);
			m_goingToLevel = true;
		} else {
			MasterAudio.PlaySound ("Locked");
		}
	}
	
	public void OnPointerUp (PointerEventData eventData) {
		if (m_goingToLevel == false) {
            // The drag distance is a fraction of screen height. On a 1080 pixel tall screen the
            // 0.01 limit is about 10.8 pixels, and a longer drag counts as a swipe, not a press.
            float swipeDistance = (eventData.position - eventData.pressPosition).magnitude / Screen.height;
            if (swipeDistance < 0.01f)
            {
				OnPressed ();
			}
		}
	}
	
	public void CompleteCursorAnim (float timeToStop) {
		if (m_cursor.gameObject.activeSelf) {
			AnimatorStateInfo stateInfo = m_cursor.GetCurrentAnimatorStateInfo (0);
			// Sets the speed so the current loop ends after timeToStop seconds. With a 2 s clip at
			// normalized time 3.25, 1.5 s remain, and a timeToStop of 0.5 gives speed 3.
			float timeUntilLoopEnd = (stateInfo.length * (1f - (stateInfo.normalizedTime % 1f)));
			m_cursor.speed = timeUntilLoopEnd / timeToStop;
		}
	}
}
