/*
 * Animates the level intro screen's elements with DOTween. The constructor records each element's
 * current position as its in position, so it must be built while the layout is in its shown state.
 * Reset places everything at its out position and turns back on what the closing transition turned
 * off. The opening, post-load and closing transitions then move elements between the recorded in
 * positions and the constant out positions.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using System;

public class LevelIntroScreenTransition {
    /// <summary>
    /// Out positions: the line moves on y and the other elements move on x.
    /// </summary>
    private const float TEXT_BACKGROUND_OUT = -800f;
    private const float LINE_OUT = 110f;
    private const float TEXT_OUT = 0f;
    private const float START_BUTTON_OUT = 230f;
    private const float CIRCLE_OUT = -675f;
    private const float VIDEO_OUT = -130f;

    private Text m_nameText;
    private Text m_nickNameText;
    private Button m_startLevelButton;
    private Image m_loadFadeImage;
    private Image m_circleImage;
    private RectTransform m_lineTransform;
    private RectTransform m_textBox;
    private Image m_background;
    private RectTransform m_videoButtons;

    private RectTransform m_nameTextTransform;
    private RectTransform m_startButtonTransform;
    private RectTransform m_circleTransform;

    private MoveTransition m_videoMoveTransition;

    private float m_textBoxIn;
    private float m_lineIn;
    private float m_textIn;
    private float m_startButtonIn;
    private float m_circleIn;

    public LevelIntroScreenTransition (Text nameText, Text nicknameText, Button startLevelButton, Image loadFadeImage, Image circleImage,
                                       RectTransform lineTransform, RectTransform textBox, Image background, RectTransform videoButtons) {
        m_nameText = nameText;
        m_nickNameText = nicknameText;
        m_startLevelButton = startLevelButton;
        m_loadFadeImage = loadFadeImage;
        m_circleImage = circleImage;
        m_lineTransform = lineTransform;
        m_textBox = textBox;
        m_background = background;
        m_videoButtons = videoButtons;

        m_nameTextTransform = m_nameText.GetComponent<RectTransform> ();
        m_startButtonTransform = m_startLevelButton.GetComponent<RectTransform> ();
        m_circleTransform = m_circleImage.GetComponent<RectTransform> ();

        m_textBoxIn = m_textBox.anchoredPosition.x;
        // The line's in value is a y coordinate, unlike the other captured values, which are x.
        m_lineIn = m_lineTransform.anchoredPosition.y;
        m_textIn = m_nameTextTransform.anchoredPosition.x;
        m_startButtonIn = m_startButtonTransform.anchoredPosition.x;
        m_circleIn = m_circleTransform.anchoredPosition.x;

        m_videoMoveTransition = new MoveTransition(m_videoButtons, 0f, VIDEO_OUT, true);
    }

    public void Reset () {
        m_lineTransform.gameObject.SetActive (true);
        m_textBox.gameObject.SetActive (true);
        m_nameText.SetAlpha (0f);
        m_nickNameText.SetAlpha (0f);
        m_circleImage.SetAlpha (1f);
        m_loadFadeImage.SetAlpha (1f);
        m_background.SetAlpha (1f);
        m_textBox.anchoredPosition = new Vector2 (TEXT_BACKGROUND_OUT, m_textBox.anchoredPosition.y);
        // The name text starts at TEXT_OUT and slides to its captured "in" x during the opening.
        m_nameTextTransform.anchoredPosition = new Vector2 (TEXT_OUT, m_nameTextTransform.anchoredPosition.y);
        m_lineTransform.anchoredPosition = new Vector2 (m_lineTransform.anchoredPosition.x, LINE_OUT);
        m_startButtonTransform.anchoredPosition = new Vector2 (START_BUTTON_OUT, m_startButtonTransform.anchoredPosition.y);
        // The circle is put back at its in position, undoing the slide out of the closing
        // transition.
        m_circleTransform.anchoredPosition = new Vector2 (m_circleIn, m_circleTransform.anchoredPosition.y);

        m_videoMoveTransition.SetOut();
    }

    public void DoPostLevelLoadTransition (float duration, Action onComplete) {
        // onComplete runs when the load fade ends. By then the line, start button and video
        // buttons have arrived, since they move in the first quarter of the duration.
        m_loadFadeImage.DOFade (0f, duration).OnComplete (delegate { onComplete (); });
        m_lineTransform.DOAnchorPos (new Vector2 (m_lineTransform.anchoredPosition.x, m_lineIn), duration * 0.25f);
        m_startButtonTransform.DOAnchorPos (new Vector2 (m_startButtonIn, m_startButtonTransform.anchoredPosition.y), duration * 0.25f);
        m_videoMoveTransition.MoveIn(duration * 0.25f);
    }

    public void DoScreenOpeningTransition (float duration, Action onComplete) {
        m_textBox.DOAnchorPos (new Vector2 (m_textBoxIn, m_textBox.anchoredPosition.y), duration);
        // The text box slides for the whole duration, while the name and nickname slide and fade
        // in its second half. With duration 1 they run from 0.5 s to 1 s, and onComplete fires
        // when the name fade ends.
        m_nameTextTransform.DOAnchorPos (new Vector2 (m_textIn, m_nameTextTransform.anchoredPosition.y), duration / 2f).SetDelay(duration / 2f);
        m_nickNameText.DOFade (1f, duration / 2f).SetDelay (duration / 2f);
        m_nameText.DOFade (1f, duration / 2f).SetDelay (duration / 2f).OnComplete (delegate { onComplete (); });
    }

    public void DoScreenClosingTranstion (float duration) {
        // The circle slides out over the whole duration but fades only in the second half.
        m_circleImage.DOFade (0f, duration * 0.5f).SetDelay (duration * 0.5f);
        m_circleTransform.DOAnchorPos (new Vector2 (CIRCLE_OUT, m_circleTransform.anchoredPosition.y), duration);
        // The text box and the line are turned off when their slides end, and Reset turns them
        // back on.
        m_textBox.DOAnchorPos (new Vector2 (TEXT_BACKGROUND_OUT, m_textBox.anchoredPosition.y), duration * 0.50f).OnComplete (delegate { m_textBox.gameObject.SetActive (false); });
        m_nameTextTransform.DOAnchorPos (new Vector2 (TEXT_OUT, m_nameTextTransform.anchoredPosition.y), duration * 0.25f);
        m_nameText.DOFade (0f, duration * 0.25f);
        m_nickNameText.DOFade (0f, duration * 0.50f);
        // The line leaves first, in 15 percent of the duration.
        m_lineTransform.DOAnchorPos (new Vector2 (m_lineTransform.anchoredPosition.x, LINE_OUT), duration * 0.15f).OnComplete (delegate { m_lineTransform.gameObject.SetActive (false); });
        m_startButtonTransform.DOAnchorPos (new Vector2 (START_BUTTON_OUT, m_startButtonTransform.anchoredPosition.y), duration * 0.25f);
        m_background.DOFade (0f, duration);
        m_videoMoveTransition.MoveOut (duration * 0.25f);
    }
}
