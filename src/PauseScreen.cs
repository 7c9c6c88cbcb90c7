/*
 * The pause screen and a global pause flag; setting Paused switches Time.timeScale between 0 and 1
 * and notifies OnPauseToggled. Show fades the UI up without its panel and restarts the text
 * animation when done. Resume fades back to the HUD. The main-menu path unpauses, resets the level
 * and returns to level select, moving to the next area after a gold boss level. The back button
 * takes that path while this screen is active.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins.Options;
using DarkTonic.MasterAudio;

public class PauseScreen : GameScreen
{
	public static System.Action<bool> OnPauseToggled;

	private static bool s_paused = false;
	public static bool Paused
	{ 
		get { return s_paused; } 
		set
		{
			s_paused = value;
			
			Time.timeScale = s_paused ? 0f : 1f;

			OnPauseToggled(s_paused);
		}
	}
	
	private const float TRANSITION_TIME = 1f;

	[SerializeField]
	private Text m_text;
	[SerializeField]
	private DOTweenAnimation m_textAnimator;
	[SerializeField]
	private RectTransform m_popupTransitionRoot;

	private CanvasGroup m_canvasGroup;
	private float m_popupTransitionRootX;

	protected void Awake()
	{
		m_canvasGroup = GetComponent<CanvasGroup>();
		m_popupTransitionRootX = m_popupTransitionRoot.anchoredPosition.x;
	}
	
	protected void Start()
	{
		HardwareBackButton.RegisterListener(HandleBackPressed);
	}
	
	public override void Show()
	{
		m_canvasGroup.alpha = 0f;

		// The text animation is paused and the text made opaque first, so it restarts from a known
		// state after the fade.
		m_textAnimator.DOPause();
		m_text.SetAlpha(1f);

		GameController.Instance.UIController.FadeUpUIWithoutPanel(
			()=> {
					m_textAnimator.DORestart();
				}
				, 0.5f);
	}
	
	public void GotoMainMenu()
	{
		Paused = false;

		GameController.Instance.CurrentLevel.Reset();

		// Stays null unless the current level is a gold boss level.
		LevelAreaData nextArea = null;

		if(GameController.Instance.CurrentLevelData.IsGoldBossLevel())
		{
			nextArea = GameController.Instance.GameData.NextArea(GameController.Instance.CurrentLevelData.Area);
		}

		GameController.Instance.UIController.FadeDownUIAndThenShowLevelSelectScreen(nextArea, 1f);

		MasterAudio.PlaySound("Pressed");
	}

	public void GotoSettings()
	{
		GameController.Instance.UIController.ShowPopup(Popups.Type.Settings, m_popupTransitionRoot, m_popupTransitionRootX, null);
	}

	public void ResumeLevel()
	{
		m_textAnimator.DOPause();
		GameController.Instance.UIController.FadeDownUIWithoutPanelAndThenShowScreen(UIController.ScreenType.HUD, 0.5f);
		MasterAudio.PlaySound("Pressed");
	}
	
	private bool HandleBackPressed()
	{
		// Returning true claims the back press; returning false leaves it to other listeners.
		if(gameObject.activeInHierarchy)
		{
			GotoMainMenu();
			return true;
		}
		
		return false;
	}
}
