/*
 * Animates a level button's rotation and its name text box with DOTween. The constructor records
 * the current rotation and text box size as the shown state, and Reset and the show animation
 * return to it.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class LevelSelectLevelButtonAnimation {
	private RectTransform m_buttonRoot;
	private RectTransform m_textBox;
	private Text m_text;
	private bool m_leftSidedText;
	
	private Quaternion m_showRotation = Quaternion.identity;
	private Vector2 m_showTextBoxSize = Vector2.zero;
	private float m_showTextAlpha = 0f;
	
	public LevelSelectLevelButtonAnimation (RectTransform buttonRoot, RectTransform textBox, Text text, bool leftSidedText) {
		m_buttonRoot = buttonRoot;
		m_textBox = textBox;
		m_text = text;
		m_leftSidedText = leftSidedText;
		
		m_showRotation = m_buttonRoot.rotation;
		m_showTextBoxSize = m_textBox.sizeDelta;
		m_showTextAlpha = m_text.color.a;
	}
	
	public void Reset (bool visible) {
		m_buttonRoot.rotation = m_showRotation;
		// A true argument collapses the text box, and a false one restores it.
		if (visible) {
			HideTextBox ();
		} else {
			ShowTextBox ();
		}
	}
	
	public void ShowTextBox () {
        m_textBox.GetComponent<RectTransform>().sizeDelta = m_showTextBoxSize;
		m_text.SetAlpha (1f);
	}
	
	public void HideTextBox () {
        m_textBox.GetComponent<RectTransform>().sizeDelta = new Vector2(0f, m_textBox.sizeDelta.y);
		m_text.SetAlpha (0f);
	}
	
	public void StartIntroAnimation (float duration) {
        // Turns the button 90 degrees about y: positive for left-sided text, negative otherwise.
        m_buttonRoot.DORotate(new Vector3(0f, (!m_leftSidedText) ? -90f : 90f, 0f), duration, RotateMode.Fast);
	}
	
	public void StartIntroTriggerAnimation (float duration) {
		// The text fades out in the first half while the box narrows to zero width over the whole
		// duration.
		m_text.DOFade (0f, duration * 0.5f);
		m_textBox.DOSizeDelta(new Vector2 (0f, m_textBox.sizeDelta.y), duration);
	}
	
	public void StartShowAnimation (float duration) {
		m_text.DOFade (1f, duration * 0.5f).SetDelay (duration * 0.5f);
		m_textBox.DOSizeDelta(m_showTextBoxSize, duration);
	}
}
