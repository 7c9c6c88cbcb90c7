using DG.Tweening;
using UnityEngine;
using UnityEngine.Assertions;
using UnityEngine.UI;

/// <summary>
/// Use to control the swapping between title and button display
/// </summary>
public class LevelSelectScreenIdleAnimation
{
	/// <summary>
	/// All states the screen can be in
	/// </summary>
	private enum STATE
	{
		IN = 0,		//Title is area title, buttons are where they should be
		OUT,		//Title is number of trophies, buttons are off to the right
		MOVING_IN,	//Animation to insert is in progress
		MOVING_OUT,	//Animation to remove is in progress

		NUM_STATES	//Not a state, purely used to identify how many states there are
	};

	/// <summary>
	/// Use to define how long the button transition takes
	/// </summary>
	private const float BUTTON_TRANSITION_TIME = 0.2f;

	/// <summary>
	/// Use to define how long the text transition takes
	/// </summary>
	private const float TEXT_TRANSITION_TIME = 0.5f;

	/// <summary>
	/// Use to control how much the buttons move off screen
	/// </summary>
	private const float BUTTONS_OUT_MOVEMENT = -240.0f;


	/// <summary>
	/// Use to switch between trophies and area title text
	/// </summary>
	private Text m_areaTitleText = null;

	/// <summary>
	/// Use to show and hide buttons on the side
	/// </summary>
	private RectTransform m_buttonsRoot = null;

	/// <summary>
	/// Use to check whether the scroller is idle or not
	/// </summary>
	private LevelSelectScreenScrollController m_scrollController = null;

	/// <summary>
	/// Reference to the container, need to check state of the transition animations
	/// </summary>
	private LevelSelectScreen m_levelSelectScreen;

	/// <summary>
	/// Use to animate between in and out
	/// </summary>
	private CanvasGroup m_continuesButton = null;

	/// <summary>
	/// Use to remember the world title state
	/// </summary>
	private STATE m_state = STATE.IN;

	/// <summary>
	/// Cache of current text tweener
	/// </summary>
	private Tweener m_areaTitleTweener = null;

	/// <summary>
	/// Cache of current buttons tweener
	/// </summary>
	private Tweener m_buttonsTweener = null;

	/// <summary>
	/// Cache of current continues tweener
	/// </summary>
	private Tweener m_continuesTweener = null;

	/// <summary>
	/// Use to return buttons to a default
	/// </summary>
	private float m_buttonsInitialX = 0.0f;


	/// <summary>
	/// Use to initialise references
	/// </summary>
	public LevelSelectScreenIdleAnimation(Text areaTitleText, RectTransform buttonsRoot, LevelSelectScreenScrollController scrollController, LevelSelectScreen levelSelectScreen, CanvasGroup continuesButton)
	{
		m_areaTitleText = areaTitleText;
		m_buttonsRoot = buttonsRoot;
		m_scrollController = scrollController;
		m_levelSelectScreen = levelSelectScreen;
		m_continuesButton = continuesButton;
		m_buttonsInitialX = buttonsRoot.anchoredPosition.x;

		//React to area names being updated
		LevelAreaData.OnAreaNameRefreshed += RefreshAreaTitleText;
	}

	/// <summary>
	/// Called when this is updated
	/// </summary>
	public void Update()
	{
		switch (m_state)
		{
			//Move to OUT once scrolling begins
			case STATE.IN:
				// Any scroll movement or screen transition sends the title and buttons out;
				// MOVING_OUT has no case and is left by its tween's completion.
				if (m_scrollController.Idle == false || m_levelSelectScreen.Transitioning == true)
				{
					MoveOut();
				}
				break;

			//Move to IN when idle
			case STATE.OUT:
				if (m_scrollController.Idle == true && m_levelSelectScreen.Transitioning == false)
				{
					MoveIn();
				}
				break;

			//If moving in, move back out when the scroller starts
			case STATE.MOVING_IN:
				// A scroll during the move-in reverses it at once rather than waiting for it to
				// finish.
				if (m_scrollController.Idle == false || m_levelSelectScreen.Transitioning == true)
				{
					MoveOut();
				}
				break;
		}

		//While in OUT or MOVING states the title is constantly updated
		if (m_state == STATE.MOVING_IN || m_state == STATE.OUT)
		{
			// The title is rewritten every frame while hidden or fading in so it matches the page
			// when it becomes visible.
			m_areaTitleText.text = GameController.Instance.GameData.AreaData(m_levelSelectScreen.Section, m_scrollController.Page).Name;
		}
	}

	/// <summary>
	/// Use to stop reacting to area names once the screen is destroyed
	/// </summary>
	public void Destroy()
	{
		LevelAreaData.OnAreaNameRefreshed -= RefreshAreaTitleText;
	}

	/// <summary>
	/// Called when area name is refreshed to update the title if it's appropriate
	/// </summary>
	private void RefreshAreaTitleText()
	{
		m_areaTitleText.text = GameController.Instance.GameData.AreaData(m_levelSelectScreen.Section, m_scrollController.Page).Name;
	}

	/// <summary>
	/// Kill current transition and set the state to be as it is when the buttons are off the screen, this is used when the level select screen is resetting
	/// </summary>
	public void SetOut()
	{
		KillActiveTweens();
		m_areaTitleText.SetAlpha(0.0f);
		m_continuesButton.alpha = 0.0f;
		// Snaps straight to the out position without a tween so Show starts from a known state.
		m_buttonsRoot.anchoredPosition = new Vector2(m_buttonsInitialX + BUTTONS_OUT_MOVEMENT, m_buttonsRoot.anchoredPosition.y);

		m_state = STATE.OUT;
	}

	/// <summary>
	/// Use to animate button and title transition to OUT state
	/// </summary>
	private void MoveOut()
	{
		KillActiveTweens();
		m_areaTitleTweener = m_areaTitleText.DOFade(0.0f, TEXT_TRANSITION_TIME).SetEase(Ease.InOutQuad);
		m_continuesTweener = m_continuesButton.DOFade(0.0f, TEXT_TRANSITION_TIME).SetEase(Ease.InOutQuad);
		m_buttonsTweener = m_buttonsRoot.DOAnchorPosX(m_buttonsInitialX + BUTTONS_OUT_MOVEMENT, BUTTON_TRANSITION_TIME).SetEase(Ease.InOutQuad);
		// The state changes only when the title fade ends; the button tween is shorter, 0.2s
		// against 0.5s, so it finishes first.
		m_areaTitleTweener.OnComplete
		(
			delegate
			{
				m_state = STATE.OUT;
			}
		);
		m_state = STATE.MOVING_OUT;
	}

	/// <summary>
	/// Use to animate button and title transition to IN state
	/// </summary>
	private void MoveIn()
	{
		KillActiveTweens();
		m_areaTitleTweener = m_areaTitleText.DOFade(1.0f, TEXT_TRANSITION_TIME).SetEase(Ease.InOutQuad);
		m_continuesTweener = m_continuesButton.DOFade(1.0f, TEXT_TRANSITION_TIME).SetEase(Ease.InOutQuad);
		m_buttonsTweener = m_buttonsRoot.DOAnchorPosX(m_buttonsInitialX, BUTTON_TRANSITION_TIME).SetEase(Ease.InOutQuad);
		m_areaTitleTweener.OnComplete
		(
			delegate
			{
				m_state = STATE.IN;
			}
		);
		m_state = STATE.MOVING_IN;
	}

	/// <summary>
	/// If the tweeners have been assigned, kill them and reset them to null
	/// </summary>
	private void KillActiveTweens()
	{
		// Killed before new tweens start so two opposing fades never run at once on the same
		// target.
		if (m_areaTitleTweener != null)
		{
			m_areaTitleTweener.Kill();
			m_areaTitleTweener = null;
		}

		if (m_buttonsTweener != null)
		{
			m_buttonsTweener.Kill();
			m_buttonsTweener = null;
		}

		if (m_continuesTweener != null)
		{
			m_continuesTweener.Kill();
			m_continuesTweener = null;
		}
	}
}
