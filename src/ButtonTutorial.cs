/*
 * Lifts a button into the tutorial overlay while the tutorial shows, and marks the tutorial done
 * once that button is pressed down. Initialise records the button's parent. Show subscribes to the
 * press event and reparents the button under the overlay root, and Hide undoes both.
 */
using UnityEngine;
using UnityEngine.UI;
using TMPro;
using DG.Tweening;

public class ButtonTutorial : Tutorial
{
    [SerializeField] private RectTransform m_button = null;
    [SerializeField] private RectTransform m_buttonRoot = null;
    private RectTransform m_originalButtonParent = null;

    private bool m_buttonPressed = false;

    public override void Initialise()
    {
        // Must run before Hide, which puts the button back under this parent.
        m_originalButtonParent = m_button.gameObject.transform.parent.GetComponent<RectTransform>();
    }
    
    public override void Show(LevelCameras cameras)
    { 
        m_buttonPressed = false;

        m_button.GetComponent<InteractiveElementButton>().OnDownNotify += HandleTutorialButtonPressed;

        gameObject.SetActive(true);
        m_button.gameObject.transform.SetParent(m_buttonRoot);
        // This is read after reparenting, and SetParent keeps the world position by default, so
        // the value is the button's position within m_buttonRoot.
        GetComponent<RectTransform>().anchoredPosition = m_button.GetComponent<RectTransform>().anchoredPosition;
    }

    public override void Hide()
    {
        m_buttonPressed = false;

        m_button.GetComponent<InteractiveElementButton>().OnDownNotify -= HandleTutorialButtonPressed;

        gameObject.SetActive(false);
        m_button.gameObject.transform.SetParent(m_originalButtonParent);
    }

    public override bool IsComplete()
    {
        return m_buttonPressed;
    }

    private void HandleTutorialButtonPressed()
    {
        m_buttonPressed = true;
    }
}
