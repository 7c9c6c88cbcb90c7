using DarkTonic.MasterAudio;
using Scripts.Core.Tools.UIShapes;
using System;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

/// <summary>
/// Use to manage level select screen itself
/// </summary>
public class LevelSelectScreen : GameScreen
{
	private const float INTRO_TRANSITION_DURATION = 1.0f;
	private const float SHOW_TRANSITION_DURATION = 0.75f;

	/// <summary>
	/// Use to show the UI for a world when necessary
	/// </summary>
	[SerializeField]
	private LevelAreaUI m_areaUI = null;

	/// <summary>
	/// Use to move the highlight around for each world
	/// </summary>
	[SerializeField]
	private BackgroundImage m_backgroundImage = null;

	/// <summary>
	/// Use to control all the lines in the UI
	/// </summary>
	[SerializeField]
	private LevelSelectLines m_lines = null;

	/// <summary>
	/// Use to animate the title
	/// </summary>
	[SerializeField]
	private Text m_areaTitleText = null;

	/// <summary>
	/// Use to show the buttons at the side of the screen
	/// </summary>
	[SerializeField]
	private LevelSelectMenuButtons m_buttonsRoot = null;

	/// <summary>
	/// Use to fade out while transitioning
	/// </summary>
	[SerializeField]
	private Image m_transitionFadeImage = null;

	/// <summary>
	/// Use to move the whole level select screen when going to the level intro
	/// </summary>
	[SerializeField]
	private RectTransform m_transitionRoot = null;

	/// <summary>
	/// Use to move pause menu when it's opened and closed
	/// </summary>
	[SerializeField]
	private RectTransform m_popupTransitionRoot = null;

	/// <summary>
	/// Use to access the canvas scale for coordinate translation
	/// </summary>
	[SerializeField]
	private CanvasScaler m_canvasScaler;

	/// <summary>
	/// Use to show progress on device supplied things
	/// </summary>
	[SerializeField]
	private LevelSelectScreenProgress m_bootProgress = null;

	/// <summary>
	/// Use to override the background sprite on the black section
	/// </summary>
	[SerializeField]
	private Sprite m_blackBackgroundSprite = null;

	/// <summary>
	/// Use to set the number on the continue button
	/// </summary>
	[SerializeField]
	private GameObject m_continuesButton;

	/// <summary>
	/// Use to colour the background differently on the black section
	/// </summary>
	[SerializeField]
	private Color m_blackSectionBackgroundColour = Color.white;


	/// <summary>
	/// Use to handle scrolling between world UIs
	/// </summary>
	private LevelSelectScreenScrollController m_scrollController = null;

	/// <summary>
	/// Use to handle the transition animations into the level
	/// </summary>
	private LevelSelectToIntroTransition m_introTransition = null;

	/// <summary>
	/// Use to handle the transition animations as level select is shown
	/// </summary>
	private LevelSelectShowTransition m_showTransition = null;

	/// <summary>
	/// Use to manage and align all the areas
	/// </summary>
	private LevelSelectAreaUIs m_areaUIs = null;

	/// <summary>
	/// Use to return the player to a particular area on the next showing of level select
	/// </summary>
	private LevelAreaData m_areaToScrollTo = null;

	/// <summary>
	/// Use to animate transition between showing area titles and buttons
	/// </summary>
	private LevelSelectScreenIdleAnimation m_idleTransition = null;

	/// <summary>
	/// Cache of the world section that's currently in play
	/// </summary>
	private GameData.SECTION m_currentSection = GameData.SECTION.ORIGINAL;

	/// <summary>
	/// Use to restore the popup root x to after it's been to somewhere else
	/// </summary>
	private float m_popupRootX = 0.0f;

	/// <summary>
	/// Use to remember to reset scroller when it's next shown
	/// </summary>
	private bool m_scrollerResetRequired = false;

	/// <summary>
	/// Use to remember original section background colour
	/// </summary>
	private Color m_originalSectionColour = Color.white;


	/// <summary>
	/// Use to store the area the screen was on when level intro was entered
	/// </summary>
	public LevelAreaData AreaToScrollToOnShow
	{
		set
		{
			m_areaToScrollTo = value;
		}
	}

	/// <summary>
	/// Use to control access to back button
	/// </summary>
	public bool Transitioning
	{
		get
		{
			// True while either the level intro or the show animation runs; the idle animation
			// also reads this to keep the side buttons out.
			return m_introTransition.Transitioning || m_showTransition.Transitioning;
		}
	}

	/// <summary>
	/// Setting this tailors the appearance of the menu to the particular section, stored so the screen can be returned to later
	/// </summary>
	public GameData.SECTION Section
	{
		get
		{
			return m_currentSection;
		}
		set
		{
			m_currentSection = value;
			// Changing section forces a scroller reset on the next Show and targets the most
			// recently unlocked area in that section.
			m_scrollerResetRequired = true;
			m_areaToScrollTo = GameController.Instance.GameData.MostRecentlyUnlockedArea(m_currentSection);
		}
	}


	/// <summary>
	/// Use to initialise the level select screen
	/// </summary>
	protected void Awake()
	{
		// Captured once so Show can restore the colour after the black section has overridden it.
		m_originalSectionColour = m_backgroundImage.gameObject.GetComponent<Image>().color;
	}

	/// <summary>
	/// Use to initialise run time stuff
	/// </summary>
	protected void Start()
	{
		//Setup scroller controller
		var areaLinesTrans = m_areaUI.GetComponent<RectTransform>().parent.GetComponent<RectTransform>();
		var areaHeight = m_areaUI.GetComponent<RectTransform>().sizeDelta.y;

		m_scrollController = gameObject.AddComponent<LevelSelectScreenScrollController>();
		// One scroll page per area across all sections, each as tall as the area template.
		m_scrollController.Init(areaLinesTrans, m_backgroundImage, GameController.Instance.GameData.Areas.Count, areaHeight);
		m_idleTransition = new LevelSelectScreenIdleAnimation(m_areaTitleText, m_buttonsRoot.GetComponent<RectTransform>(), m_scrollController, this, m_continuesButton.GetComponent<CanvasGroup>());

		//Setup various transition animations
		var levelIntroScreen = GameController.Instance.UIController.FindScreen(UIController.ScreenType.LevelIntro).GetComponent<LevelIntroScreen>();
		m_introTransition = new LevelSelectToIntroTransition(
			levelIntroScreen,
			m_transitionRoot,
			m_transitionFadeImage,
			m_lines,
			m_canvasScaler,
			ShowLevelIntro);
		m_showTransition = new LevelSelectShowTransition(m_transitionFadeImage, m_lines, OnShowAnimationComplete);
		m_popupRootX = m_popupTransitionRoot.anchoredPosition.x;

		//Ensure section is properly initialised
		Section = GameData.SECTION.ORIGINAL;

		// The handler returns false while this screen is inactive, so back presses then fall
		// through to other listeners.
		HardwareBackButton.RegisterListener(HandleBackPressed);

		//Instantiate all the areas
		m_areaUIs = new LevelSelectAreaUIs(m_areaUI, m_lines, areaHeight, GameController.Instance.GameData);

		//React to continues changes
		GameController.Instance.ContinueController.NumContinuesChanged += RefreshContinuesText;
	}

	/// <summary>
	/// Called when this is updated
	/// </summary>
	protected void Update()
	{
		//Update the idle state so the title and buttons animate correctly
		m_idleTransition.Update();
	}

	/// <summary>
	/// Use to release the idle animation, which is made in Start
	/// </summary>
	protected void OnDestroy()
	{
		if (m_idleTransition != null)
		{
			m_idleTransition.Destroy();
		}
	}

	/// <summary>
	/// Use to set up the appearance of the level select screen for a particular section
	/// </summary>
	public override void Show()
	{
		//Reset the sub screen animations
		m_introTransition.Reset();
		m_showTransition.Reset();
		// Starts with the title, continues and buttons hidden so the idle animation brings them in
		// once scrolling is idle.
		m_idleTransition.SetOut();

		GameController.Instance.UIController.FadeUpUI(null, INTRO_TRANSITION_DURATION);
		m_areaUIs.Reset(m_currentSection, () => GotoPopup(Popups.Type.DemoFeatureDisabled));

		//Remove background image if showing the original section, otherwise set it
		m_backgroundImage.SetOveriddeSprite(m_currentSection == GameData.SECTION.BLACK ? m_blackBackgroundSprite : null);
		m_backgroundImage.gameObject.GetComponent<Image>().color = m_currentSection == GameData.SECTION.BLACK ? m_blackSectionBackgroundColour : m_originalSectionColour;

		//Check to see if the reset is required, otherwise it jumps when the player has scrolled offscreen
		if (m_scrollerResetRequired)
		{
			// Only reset when the section changed, so returning from a level keeps the page the
			// player left.
			m_scrollController.Reset(m_areaUIs.UIs.Count);
			m_scrollerResetRequired = false;
		}

		//Move to the correct area
		m_scrollController.Unlock();

		//Show the area after unlocking, otherwise it won't move to the correct position after showing
		foreach (LevelAreaUI ui in m_areaUIs.UIs)
		{
			// Only the current page's area is shown as active; Page is read after Unlock so it
			// reflects the correct position.
			ui.Show(m_areaUIs.UIs[m_scrollController.Page] == ui);
		}

		//Restore the lines' appearance to fully opaque, otherwise multiple screen visits simply shows less and less of them
		m_lines.ResetAlpha();
		// Transition targets the current page's area; OnShowAnimationComplete runs when it ends.
		m_showTransition.StartTransition(m_areaUIs.UIs[m_scrollController.Page], SHOW_TRANSITION_DURATION);

		//Show menu buttons
		m_buttonsRoot.Show();

		RefreshContinuesText();

		//If on the boss level switch back to SecondTwo music
		SwitchFromBossMusicIfPlaying();

		//Provide progress element with things to do when complete, initialising it after in case it completes its stuff immediately
		m_bootProgress.Initialise(OnBootProgressComplete);

		//Lock the scroller and don't allow unlocking until the boot progress is complete
		if (!m_bootProgress.Complete)
		{			
			// Stays locked until OnBootProgressComplete unlocks it after the consent popups.
			m_scrollController.Lock();
		}
	}

	/// <summary>
	/// Use to allow scrolling once progress element is complete
	/// </summary>
	protected void OnBootProgressComplete()
	{
		m_scrollController.Unlock();
	}

	/// <summary>
	/// Use to update text of continue button
	/// </summary>
	private void RefreshContinuesText()
	{
		m_continuesButton.GetComponentInChildren<Text>().text = GameController.Instance.ContinueController.NumContinues.ToString();
	}

	/// <summary>
	/// Use to switch back to SecondTwo music from the Boss playlist
	/// </summary>
	private void SwitchFromBossMusicIfPlaying()
	{
		// Assumes a single playlist controller with a clip playing; only the clip named "Boss"
		// triggers the switch.
		if (MasterAudio.OnlyPlaylistController.CurrentPlaylistClip.name == "Boss")
		{
			MasterAudio.OnlyPlaylistController.TriggerPlaylistClip("SecondTwo");
		}
	}

	/// <summary>
	/// When level chosen, player enters level intro, store the level so that when player returns the same page is shown
	/// </summary>
	public void GotoLevelIntro(LevelData levelData, AreaLevelButton triggeringButton)
	{
		//Take control away from the scroller when entering a level
		m_scrollController.Lock();

		GameController.Instance.SetLevel(levelData);
		m_introTransition.StartTransition(triggeringButton, m_areaUIs.UIs[m_scrollController.Page], INTRO_TRANSITION_DURATION);
	}

	/// <summary>
	/// Use to go to the settings popup
	/// </summary>
	public void GotoSettings()
	{
		GotoPopup(Popups.Type.Settings);
	}

	/// <summary>
	/// Use to go to the info popup
	/// </summary>
	public void GotoInfo()
	{
		GotoPopup(Popups.Type.Info);
	}

	/// <summary>
	/// Use to go to the store popup
	/// </summary>
	public void GotoStore()
	{
		//Popup is better than level select due to control loss
		GotoPopup(Popups.Type.Store);
	}

	/// <summary>
	/// Use to go to the achievements screen
	/// </summary>
	public void GotoAchievements()
	{
		MasterAudio.PlaySound("Pressed", 1.0f);
		GameController.Instance.GameServices.ShowAchievements();
	}

	/// <summary>
	/// Use to go to a particular popup
	/// </summary>
	private void GotoPopup(Popups.Type popupType)
	{
		//Take control away from the scroller when entering and holding on pause menu
		m_scrollController.Lock();

		// The popup's close callback unlocks the scroller, pairing with the Lock above.
		GameController.Instance.UIController.ShowPopup(popupType, m_popupTransitionRoot, m_popupRootX, m_scrollController.Unlock);
	}

	/// <summary>
	/// Called when the UI shows, returns the section to the one that was last shown
	/// </summary>
	private void OnShowAnimationComplete()
	{
		// Gold is shown only for the current page, and only after the show animation has ended.
		m_areaUIs.UIs[m_scrollController.Page].ShowGold();

		//If there's a request to return to a previous area apply it, otherwise ignore it
		if (m_areaToScrollTo != null)
		{
			// The index is within the current section, and the request is cleared so it applies to
			// one showing only.
			m_scrollController.ScrollToArea(GameController.Instance.GameData.AreaIndexInSection(m_areaToScrollTo));
			m_areaToScrollTo = null;
		}
	}

	/// <summary>
	/// Use to go to the first level
	/// </summary>
	private void GotoFirstLevel()
	{
		// Assumes at least one area with at least one level button.
		m_areaUIs.UIs[0].LevelButtons[0].OnPressed();
	}

	/// <summary>
	/// Use to finalise entering level intro
	/// </summary>
	private void ShowLevelIntro()
	{
		GameController.Instance.UIController.ShowScreen(UIController.ScreenType.LevelIntro);
	}

	/// <summary>
	/// Handle back being pressed
	/// </summary>
	private bool HandleBackPressed()
	{
		// Not while the level intro transition runs, which shows the level intro when it ends.
		if (gameObject.activeInHierarchy && !m_introTransition.Transitioning)
		{
			GameController.Instance.UIController.FadeDownUIAndThenShowScreen(UIController.ScreenType.SectionSelect, INTRO_TRANSITION_DURATION);
			MasterAudio.PlaySound("Pressed", 1.0f);
			return true;
		}

		return false;
	}
}
