using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

/// <summary>
/// Handles the transition of the <see cref="LevelFailedScreen"/>.
/// </summary>
public class LevelFailedScreenTransition
{
    const float MAINMENU_OUT = -240;
    const float RESTART_OUT = 410;
    const float CONTINUE_OUT = -240;

    MoveTransition m_mainMenu;
    MoveTransition m_noAds;
    MoveTransition m_restartButton;
    MoveTransition m_videoButtons;
    MoveTransition m_continueButton;
    MoveTransition m_continueText;
    CanvasGroup m_text;

    Image m_backgroundImage;

    /// <summary>
    /// Constructor.
    /// </summary>
    /// <param name="mainMenuButton">The main menu button in the display.</param>
    /// <param name="noAdsButton">The no ads button in the display.</param>
    /// <param name="restartButton">The restart button in the display.</param>
    /// <param name="videoButtons">A holder of video buttons.</param>
    /// <param name="textRoot">The root for various text items in the display.</param>
    /// <param name="backgroundImage">The background image of the display.</param>
    /// <param name="continueButton">The continue button to transition in/out.</param>
    public LevelFailedScreenTransition(RectTransform mainMenuButton, RectTransform noAdsButton, RectTransform restartButton, RectTransform videoButtons, CanvasGroup textRoot, Image backgroundImage, RectTransform continueButton, RectTransform continueText)
    {
        // All share the main menu out offset except restart and the continue items.
        m_mainMenu = new MoveTransition(mainMenuButton, MAINMENU_OUT, 0, false);
        m_noAds = new MoveTransition(noAdsButton, MAINMENU_OUT, 0, false);
        m_restartButton = new MoveTransition(restartButton, RESTART_OUT, 0, false);
        m_videoButtons = new MoveTransition(videoButtons, MAINMENU_OUT, 0, false);
        // The continue button slides on the other axis from the rest, starting from its out
        // offset.
        m_continueButton = new MoveTransition(continueButton, 0, CONTINUE_OUT, false);
        m_continueText = new MoveTransition(continueText, 240, 0, false);

        m_text = textRoot;

        m_backgroundImage = backgroundImage;
    }

    /// <summary>
    /// Resets all transitions to the out position.
    /// </summary>
    public void Reset()
    {
        m_mainMenu.SetOut();
        m_noAds.SetOut();
        m_restartButton.SetOut();
        m_videoButtons.SetOut();
        m_continueButton.SetOut();
        m_continueText.SetOut();

        // Text and background start fully transparent so MoveIn always fades from zero.
        m_text.alpha = 0;
        m_backgroundImage.SetAlpha(0);
    }

    public void MoveIn(float duration, float delay)
    {
        // Buttons wait for 70% of the duration and then slide in during the last 30%, after the
        // text and background fades.
        m_mainMenu.MoveIn(duration * 0.3f, duration * 0.7f);
        m_noAds.MoveIn(duration * 0.3f, duration * 0.7f);
        m_restartButton.MoveIn(duration * 0.3f, duration * 0.7f);
        m_videoButtons.MoveIn(duration * 0.3f, duration * 0.7f);
        m_continueButton.MoveIn(duration * 0.3f, duration * 0.7f);
        m_continueText.MoveIn(duration * 0.3f, duration * 0.7f);

        // SetUpdate(true) keeps these fades running while the game's time scale is paused.
        m_text.DOFade(1, duration).SetEase(Ease.Linear).SetUpdate(true);
        m_backgroundImage.DOFade(1, duration*0.5f).SetEase(Ease.Linear).SetUpdate(true); // 0.5 I feel like fades the BG better than 1 dur, faster too.
    }
}
