/*
 * Points at a named scene element and completes once that element's colour type changes while the
 * tutorial shows. Show looks the element up, places the overlay over it and records its type.
 * Update checks the type each frame, refreshes the red or blue indicator, and sets completion on
 * the first change.
 */
using UnityEngine;
using UnityEngine.UI;

public class ColourTutorial : Tutorial
{
    [SerializeField] private string m_targetName = string.Empty;
    [SerializeField] private CanvasScaler m_canvasScaler = null;
    [SerializeField] private Image m_iPhoneRed = null;
    [SerializeField] private Image m_iPhoneBlue = null;
    [SerializeField] private Image m_iPadRed = null;
    [SerializeField] private Image m_iPadBlue = null;

    /// <summary>
    /// NumTypes marks that no type has been recorded yet.
    /// </summary>
    private InteractiveElement.InteractiveElementType m_elementType = InteractiveElement.InteractiveElementType.NumTypes;

    private InteractiveElement m_target = null;
    private bool m_complete = false;

    public override void Initialise()
    {
       
    }

    public override void Show(LevelCameras cameras)
    {
        gameObject.SetActive(true);

        // GameObject.Find returns only active objects; when nothing matches, m_target keeps its
        // value, which is null after Hide.
        RefreshTarget();

        if (m_target != null)
         {
            CenterTutorialAtTarget(m_target.gameObject);
            m_elementType = m_target.ElementType;
            RefreshIndicatorElement(m_target);
        }
        
        m_complete = false;
    }

    public override void Hide()
    {
        gameObject.SetActive(false);

        m_target = null;
        m_complete = false;
    }

    private void RefreshTarget()
    {
        GameObject target = GameObject.Find(m_targetName);

        if (target != null)
        {
            m_target = target.GetComponent<InteractiveElement>();
        }
    }

    /// <summary>
    /// Converts the target's viewport position, 0 to 1, into an offset from the canvas centre.
    /// Example: viewport x 0.75 on a 1000-unit-wide canvas gives 750 - 500 = 250.
    /// </summary>
    private void CenterTutorialAtTarget(GameObject target)
    {
        Vector3 viewportPosition = Camera.main.WorldToViewportPoint(target.transform.position);
        RectTransform scalerTransform = m_canvasScaler.GetComponent<RectTransform>();

        float xPos = viewportPosition.x * scalerTransform.sizeDelta.x - scalerTransform.sizeDelta.x / 2f;
        float yPos = viewportPosition.y * scalerTransform.sizeDelta.y - scalerTransform.sizeDelta.y / 2f;

        GetComponent<RectTransform>().anchoredPosition = new Vector2(xPos, yPos);
    }

    public override bool IsComplete()
    {
        return m_complete;
    }

    protected void Update()
    {
        if (m_target != null && m_elementType != m_target.ElementType)
        {
            m_elementType = m_target.ElementType;
            RefreshIndicatorElement(m_target);
            // Stays true until Hide or the next Show, even if the type changes back.
            m_complete = true;
        }
    }

    /// <summary>
    /// Shows at most one of the four images: the aspect check picks the pair, the element type
    /// picks red or blue, and any other type hides all four.
    /// </summary>
    private void RefreshIndicatorElement(InteractiveElement element)
    {
        m_iPhoneRed.gameObject.SetActive(!EquivalentDevice.DeviceHasIPadAspect() && element.ElementType == InteractiveElement.InteractiveElementType.Red);
        m_iPhoneBlue.gameObject.SetActive(!EquivalentDevice.DeviceHasIPadAspect() && element.ElementType == InteractiveElement.InteractiveElementType.Blue);
        m_iPadRed.gameObject.SetActive(EquivalentDevice.DeviceHasIPadAspect() && element.ElementType == InteractiveElement.InteractiveElementType.Red);
        m_iPadBlue.gameObject.SetActive(EquivalentDevice.DeviceHasIPadAspect() && element.ElementType == InteractiveElement.InteractiveElementType.Blue);
    }
}
