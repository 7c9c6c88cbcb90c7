/*
 * Sends coloured button presses to every registered element of the matching type and records which
 * types are held. Level and pause events lock or unlock input, and while input is locked Pressed,
 * Released and touch toggling do nothing. Each frame, every new touch casts a ray onto the
 * clickable layer and toggles the colour of the element it hits. That element is then pressed or
 * released so that it matches the held state of its new type. Elements get none of these calls
 * unless they are registered.
 */
using System.Collections.Generic;
using UnityEngine;

public class InteractiveElementController : MonoBehaviour
{
    #region Variables

    /// <summary>
    /// Input starts locked, so nothing is accepted until a countdown start event unlocks it.
    /// </summary>
    private bool m_inputLocked = true;

    /// <summary>
    /// One flag per element type, indexed by the enum value; NumTypes itself has no flag and would
    /// overflow this array.
    /// </summary>
    private bool[] m_pressed = new bool[(int)InteractiveElement.InteractiveElementType.NumTypes];

    private List<InteractiveElement> m_elements = new List<InteractiveElement>();

    public bool InputLocked { get { return m_inputLocked; } set { m_inputLocked = value; } }

    #endregion

    #region Methods

    protected void Awake()
    {
        for (int i = 0; i < m_pressed.Length; ++i)
        {
            m_pressed[i] = false;
        }

        Level.OnCountdownStart += HandleOnCountdownStart;
        Level.OnLevelContinueCountdownStart += HandleOnCountdownStart;
        Level.OnLevelEnd += ReleaseButtonsAndLockInput;
        Level.OnLevelFail += ReleaseButtonsAndLockInput;
        Level.OnLevelReset += HandleLevelReset;
        PauseScreen.OnPauseToggled += OnPauseToggled;
    }

    private void OnPauseToggled(bool paused)
    {
        if( paused )
        {
            InputLocked = true;
        }
        else
        {
            // Resuming clears every held flag and releases active elements, so no button stays
            // held after the pause.
            InputLocked = false;
            ReleaseAllButtons();
        }
    }

    private void HandleLevelReset(Level level)
    {
        // Input is locked first; ReleaseAllButtons does not check the lock, so the releases still
        // reach the elements.
        m_inputLocked = true;
        ReleaseAllButtons();

        ResetElementColours();

        foreach (InteractiveElement element in m_elements)
        {
            element.OnForceReset();
        }
    }

    private void ResetElementColours()
    {
        foreach(InteractiveElement element in m_elements)
        {
            element.ResetElementType();
        }
    }

    private void HandleOnCountdownStart(Level level)
    {
        m_inputLocked = false;
    }

    private void ReleaseButtonsAndLockInput(Level level)
    {
        m_inputLocked = true;
        ReleaseAllButtons();
    }

    public void Register(InteractiveElement element)
    {
        m_elements.Add(element);
    }

    public void UnRegister(InteractiveElement element)
    {
        m_elements.Remove(element);
    }

    public void Pressed(InteractiveElement.InteractiveElementType type)
    {
        if (!m_inputLocked)
        {
            // The flag is set even when no element has this type yet, so an element toggled to
            // this type later is pressed at once.
            m_pressed[(int) type] = true;

            foreach (InteractiveElement element in m_elements)
            {
                if (element.ElementType == type)
                {
                    element.OnControllingButtonPressed();
                }
            }
        }
    }

    public void Released(InteractiveElement.InteractiveElementType type)
    {
        if (!m_inputLocked)
        {
            // Clearing the flag means elements toggled to this type afterwards are not pressed.
            m_pressed[(int) type] = false;

            foreach (InteractiveElement element in m_elements)
            {
                if (element.ElementType == type)
                {
                    element.OnControllingButtonReleased();
                }
            }
        }
    }

    private void ReleaseAllButtons()
    {
        for (int i = 0; i < m_pressed.Length; ++i)
        {
            m_pressed[i] = false;
        }

        foreach (InteractiveElement element in m_elements)
        {
            // Elements that are not Activated get no release call.
            if (element.Activated)
            {
                element.OnControllingButtonReleased();
            }
        }
    }

    #region Input Methods
    protected void Update()
    {
        UpdateElementToggling();
    }

    /// <summary>
    /// Handle toggling between element colour types.
    /// </summary>
    private void UpdateElementToggling()
    {
        if (!m_inputLocked)
        {
            foreach (Touch touch in Input.touches)
            {
                // Only the first frame of a touch counts, so holding a finger down toggles the
                // element once.
                if (touch.phase == TouchPhase.Began)
                {
                    ToggleElementTypeOfElementAtPosition(touch.position);
                }
            }
        }
    }

    // Performs a raycast on the clickable layer and toggles the colour of the first found clickable.
    protected void ToggleElementTypeOfElementAtPosition(Vector2 pixelPosition)
    {
        RaycastHit hit;
        Ray ray = Camera.main.ScreenPointToRay(new Vector3(pixelPosition.x, pixelPosition.y, 0));

        // The mask has only the Clickable layer bit set, and hits farther than 1000 units are
        // ignored.
        if (Physics.Raycast(ray, out hit, 1000f, 1 << SRLayers.Clickable.index))
        {
            ClickableElement clickableCollider = hit.collider.gameObject.GetComponent<ClickableElement>();
            ToggleTypeOfElement(clickableCollider.Element);
        }
    }

    protected void ToggleTypeOfElement(InteractiveElement element)
    {
        InteractiveElement.InteractiveElementType oldType = element.ElementType;

        element.ToggleElementType();
        InteractiveElement.InteractiveElementType newType = element.ElementType;

        // For example, with Red held and Blue not, toggling a Red element to Blue releases it, and
        // toggling a Blue element to Red presses it. When both types or neither are held, no call
        // is made.
        if (m_pressed[(int) oldType] && !m_pressed[(int) newType])
        {
            // This element was pressed but we just switched to a colour that isn't pressed.
            element.OnControllingButtonReleased();
        }
        else if (!m_pressed[(int) oldType] && m_pressed[(int) newType])
        {
            // Youre element wasn't pressed, but you switched to one that is.
            element.OnControllingButtonPressed();
        }
    }
    #endregion
    #endregion
}
