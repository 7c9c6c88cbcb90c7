/*
 * Builds and runs the tweened animations of the level complete screen. The constructor finds named
 * children under the screen and wraps each one in an alpha, move, scale or match transition, and
 * the public methods drive those wrappers. Reset puts everything in its out state.
 * DoPostLevelTransition animates the screen in and passes DoPostLevelTransitionPart2 as the
 * completion callback of the levels transition. The other two Do methods animate the screen away
 * toward the intro screen or the level select screen. The intro transition changes the transition
 * root's position and scale, and only Reset restores them, so Reset should run before the screen
 * is shown again.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Transitions for the <see cref="LevelCompleteScreen"/>.
/// </summary>
public class LevelCompleteScreenTransition
{
    /// <summary>
    /// Canvas-space position of the level select levels panel. It is taken once in the constructor
    /// and later handed to the levels transition when returning to level select.
    /// </summary>
    Vector2 m_levelSelectCanvasSpaceInPosition = Vector2.zero;

    /// <summary>
    /// Out offsets for the MoveTransition wrappers below. Each is passed as the second constructor
    /// argument, with zero as the third.
    /// </summary>
    const float LEFT_BUTTONS_OUT = -240;
    const float NEXT_BUTTON_OUT = 450;
    const float BLACK_PURCHASE_BUTTON_OUT = 520;
    const float TITLE_OUT = 600;
    const float TIME_OUT = 100;

    /// <summary>
    /// Passed to the medal ScaleTransition as its out value.
    /// </summary>
    const float MEDAL_OUT = 2;

    MedalPanel m_bigMedal;
    LevelCompleteLevels m_levels;

    CanvasScaler m_canvasScaler;

    RectTransform m_transitionRoot;

    AlphaTransition m_background;
    AlphaTransition m_transitionBackground;

    MoveTransition m_leftButtons;
    MoveTransition m_nextLevelButton;
    MoveTransition m_blackPurchaseButton;

    MoveTransition m_title;
    MoveTransition m_time;

    ScaleTransition m_bigMedalScale;
    AlphaTransition m_bigMedalAlpha;
    MatchTransition m_bigMedalMove;

    LevelCompleteLevelsTransition m_levelsTransition;

    public LevelCompleteScreenTransition(LevelCompleteScreen screen, RectTransform levelSelectLevels, CanvasScaler scaler)
    {
        m_levelSelectCanvasSpaceInPosition = levelSelectLevels.GetComponent<RectTransform>().CanvasSpacePosition(scaler);
        m_canvasScaler = scaler;

        Image background = screen.gameObject.FindChild("Background", true).GetComponent<Image>();
        Image transitionBackground = screen.gameObject.FindChild("TransitionBackground", true).GetComponent<Image>();

        m_transitionRoot = screen.gameObject.FindChild("TransitionRoot", false).GetComponent<RectTransform>();

        RectTransform leftButtons = m_transitionRoot.gameObject.FindChild("LeftButtons", false).GetComponent<RectTransform>();
        RectTransform nextLevelButton = m_transitionRoot.gameObject.FindChild("NextLevelButton", false).GetComponent<RectTransform>();
        RectTransform blackPurchaseButton = m_transitionRoot.gameObject.FindChild("BlackPurchaseButton", false).GetComponent<RectTransform>();

        Text title = m_transitionRoot.gameObject.FindChild("LevelCompleteText", false).GetComponent<Text>();
        // TimeText is looked up under the title text, not directly under the transition root.
        Text time = title.gameObject.FindChild("TimeText", false).GetComponent<Text>();

        CanvasGroup medalRoot = m_transitionRoot.gameObject.FindChild("CurrentMedalPanel", false).GetComponent<CanvasGroup>();
        // The MedalPanel is read from the same object as the CanvasGroup, so CurrentMedalPanel
        // must carry both components.
        m_bigMedal = medalRoot.GetComponent<MedalPanel>();

        m_levels = m_transitionRoot.gameObject.FindChild("LevelProgression", false).GetComponent<LevelCompleteLevels>();

        transitionBackground.SetAlpha(1); // Have this in do not always transition out

        m_background = new AlphaTransition(background);
        m_transitionBackground = new AlphaTransition(transitionBackground);

        m_leftButtons = new MoveTransition(leftButtons, LEFT_BUTTONS_OUT, 0, true);
        m_nextLevelButton = new MoveTransition(nextLevelButton, NEXT_BUTTON_OUT, 0, true);
        m_blackPurchaseButton = new MoveTransition(blackPurchaseButton, BLACK_PURCHASE_BUTTON_OUT, 0, true);

        m_title = new MoveTransition(title, TITLE_OUT, 0, true);
        m_time = new MoveTransition(time, TIME_OUT, 0, true);

        // The scale, alpha and match transitions all act on the same medal object, so they can
        // animate it in parallel.
        m_bigMedalScale = new ScaleTransition(medalRoot.GetComponent<RectTransform>(), MEDAL_OUT);
        m_bigMedalAlpha = new AlphaTransition(medalRoot);
        m_bigMedalMove = new MatchTransition(medalRoot.GetComponent<RectTransform>(), scaler);

        m_levelsTransition = new LevelCompleteLevelsTransition(m_levels);
    }

    /// <summary>
    /// Resets the transition to the "out" position.
    /// </summary>
    public void Reset()
    {
        m_background.SetOut();
        m_transitionBackground.SetOut();

        m_leftButtons.SetOut();
        m_nextLevelButton.SetOut();
        m_blackPurchaseButton.SetOut();

        m_title.SetOut();
        m_time.SetOut();

        m_bigMedalMove.SetOut();
        m_bigMedalScale.SetOut();
        m_bigMedalAlpha.SetOut();


        m_levelsTransition.Reset();


        // The intro transition tweens the transition root directly with DOTween, so its offset is
        // put back to zero and its scale to one here.
        m_transitionRoot.anchoredPosition = Vector2.zero;
        m_transitionRoot.transform.localScale = Vector3.one;
    }

    /// <summary>
    /// Perform the post level transition.
    /// </summary>
    /// <param name="duration">Duration of the animation.</param>
    public void DoPostLevelTransition(float duration, LevelData level, LevelData.Medal oldMedal, LevelData.Medal newMedal)
    {
        // The big medal panel is reset with the new medal before it scales and fades in.
        m_bigMedal.GetComponent<MedalPanel>().Reset(true, newMedal);

        m_background.MoveIn(duration);

        // Timings are fractions of duration. With duration 2, the background gets 2 and the title
        // 0.5, and the time text gets 0.5 with 0.2 as its second argument.
        m_title.MoveIn(duration * 0.25f);
        m_time.MoveIn(duration * 0.25f, duration * 0.1f);


        RectTransform bigMedalMoveTarget = null; // Will be set if the level is passed and the medal is upgraded

        // Only a strictly better medal sets a move target. For an equal or lower medal the target
        // stays null, and Part2 then fades the big medal out instead of flying it.
        if (newMedal > oldMedal)
        {
            bigMedalMoveTarget = m_levels.LevelCompleteLevel(level).GetComponent<RectTransform>();

			// As we will be moving the medal out and into the level data we will be using update while rotating the transition root which creates a small problem.
			// At the least UnityTween does NOT update the position of the level complete target (where the medal is shown when it goes into place).
			// Therefore, we need to hide the prior medal (which is practically the same) and whoosh the medal into place. This is controlled in a callback of the tween.
			bigMedalMoveTarget.gameObject.GetComponentInChildren<CanvasGroup>().alpha = 0;
		}

        // The sound uses the same 0.4 fraction as the medal scale-in, so it plays in step with the
        // medal.
        Timer.DelayedCall(duration * 0.4f, () => DarkTonic.MasterAudio.MasterAudio.PlaySound("LevelComplete"));

        m_bigMedalScale.MoveIn(duration * 0.4f, duration * 0.1f);
        m_bigMedalAlpha.MoveIn(duration * 0.1f, duration * 0.1f);

        // Part2 runs only when the levels transition calls back. The lambda captures duration and
        // the move target so both halves use the same values.
        m_levelsTransition.MoveIn(duration * 0.4f, duration * 0.25f, () => DoPostLevelTransitionPart2(duration, bigMedalMoveTarget));
    }

    private void DoPostLevelTransitionPart2(float duration, RectTransform bigMedalMoveTarget)
    {
        // With duration 2, the medal resolves over 0.5 and each button transition lasts 0.4.
        float levelResolveDuration = duration * 0.25f;
        float buttonTransitionDuration = duration * 0.20f;

        if (bigMedalMoveTarget != null)
        {
            // On arrival the flying medal is hidden and the level's own medal is shown again, so
            // the swap happens exactly when the flight ends.
            m_bigMedalMove.MoveIn(levelResolveDuration, bigMedalMoveTarget, 0, () =>
                {
                    m_bigMedalAlpha.SetOut();
                    bigMedalMoveTarget.gameObject.GetComponentInChildren<CanvasGroup>().alpha = 1;
                });
        }
        else
        {
            m_bigMedalAlpha.MoveOut(levelResolveDuration);
        }

        // The purchase button gets the resolve duration as its second argument, so it waits on the
        // medal. The side buttons use duration * 0.15.
        m_blackPurchaseButton.MoveIn(buttonTransitionDuration, levelResolveDuration);
        m_leftButtons.MoveIn(buttonTransitionDuration, duration * 0.15f);
        m_nextLevelButton.MoveIn(buttonTransitionDuration, duration * 0.15f);
    }

    public void DoIntroScreenTransition(float duration, LevelCompleteLevel levelToTransitionTo, RectTransform introScreenCircle, System.Action onComplete)
    {
        // Every button and text leaves over 0.15 of duration, while the transition background
        // fades in over half of it.
        m_leftButtons.MoveOut(duration * 0.15f);
        m_nextLevelButton.MoveOut(duration * 0.15f);
        m_blackPurchaseButton.MoveOut(duration * 0.15f);

        m_title.MoveOut(duration * 0.15f);
        m_time.MoveOut(duration * 0.15f);

        m_transitionBackground.MoveIn(duration * 0.5f);

        m_levelsTransition.MoveOut(duration, levelToTransitionTo, introScreenCircle, 0f);

        RectTransform levelToTransitionToRect = levelToTransitionTo.GetComponent<RectTransform>();
      
        // Scale that makes the chosen level as wide on screen as the intro circle, using
        // sizeDelta.x times lossyScale.x for each. A circle 200 wide at scale 1 and a level 100
        // wide at scale 1 give 2.
        float newScale = (introScreenCircle.sizeDelta.x * introScreenCircle.lossyScale.x) / (levelToTransitionToRect.sizeDelta.x * levelToTransitionToRect.lossyScale.x);

        // The root is set to the target scale for a moment, so the level's canvas-space position
        // is measured in the scaled layout. It is put back to one before the tweens start.
        m_transitionRoot.transform.localScale = new Vector3(newScale, newScale, newScale);
        Vector2 targetPosition = introScreenCircle.CanvasSpacePosition(m_canvasScaler) - levelToTransitionToRect.CanvasSpacePosition(m_canvasScaler);
        // The canvas-space offset is turned into a world vector through the canvas scaler's
        // transform. It is then turned into the root parent's space so it can be added to
        // anchoredPosition.
        targetPosition = m_canvasScaler.transform.TransformVector(targetPosition);
        targetPosition = m_transitionRoot.parent.transform.InverseTransformVector(targetPosition);
        m_transitionRoot.transform.localScale = Vector3.one;
        // Position and scale tween together over the full duration. Only the scale tween's
        // completion invokes onComplete, so a null callback would throw there.
        m_transitionRoot.DOAnchorPos(m_transitionRoot.anchoredPosition + targetPosition, duration);
        m_transitionRoot.DOScale(new Vector3(newScale, newScale, newScale), duration).OnComplete(()=> onComplete());
    }

    public void DoLevelSelectScreenTransition(float duration, System.Action onComplete)
    {
        m_leftButtons.MoveOut(duration * 0.15f);
        m_nextLevelButton.MoveOut(duration * 0.15f);
        m_blackPurchaseButton.MoveOut(duration * 0.15f);

        m_title.MoveOut(duration * 0.15f);
        m_time.MoveOut(duration * 0.15f);

        // This is deceiving, it really just fades the BG the screen's background will darken.
        m_transitionBackground.MoveIn(duration * 0.5f, duration * 0.5f);

        // Here the levels transition owns completion: onComplete is handed to it together with the
        // stored level select position.
        m_levelsTransition.MoveOutToLevelSelect(duration, m_levelSelectCanvasSpaceInPosition, m_canvasScaler, onComplete);
    }
}
