using UnityEngine;
using System;

public class InteractiveElementButton : MonoBehaviour
{

    [SerializeField] private InteractiveElement.InteractiveElementType m_elementType;

    public event Action OnDownNotify;

    public void OnDown() {
        // Presses are ignored while the button is inactive or disabled.
        if (isActiveAndEnabled == true) { 
            GameController.Instance.InteractiveElementController.Pressed(m_elementType);
            if (OnDownNotify != null) {
                OnDownNotify();
            }
        }
    }

    public void OnUp() {
        if (isActiveAndEnabled == true) { 
            GameController.Instance.InteractiveElementController.Released(m_elementType);
        }
    }

    protected void Update()
    {
        // Blue maps to the right arrow and every other type to the left arrow. Keys go through the
        // same OnDown and OnUp as touch.
        KeyCode key = (m_elementType == InteractiveElement.InteractiveElementType.Blue) ? KeyCode.RightArrow : KeyCode.LeftArrow;
        if (Input.GetKeyDown(key))
        {
            OnDown();
        }
        if (Input.GetKeyUp(key))
        {
            OnUp();
        }
    }

}
