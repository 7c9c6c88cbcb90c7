using UnityEngine;

/// <summary>
/// Modifies the size of the gameobject compared to the default oe.
/// I.e. for iPad, we need to make our buttons slightly bigger.
/// </summary>
[ExecuteInEditMode]
public class SizeLayoutModifier : LayoutModifier
{
    // The size to modify this to if the device is an iPad.
    [SerializeField]
    private Vector2 m_modifiedSize = Vector2.zero;

    // The 'default' size.
    private Vector2 m_defaultSize = Vector2.zero;

    protected void Awake()
    {
        // The size set in the editor is captured before base.Awake, so the default is stored
        // before any iPad size can be applied.
        m_defaultSize = gameObject.GetComponent<RectTransform>().sizeDelta;

        base.Awake();
    }

    protected override void Reset()
    {
        // On Reset the modified size starts equal to the default, so nothing changes until a new
        // value is entered.
        m_modifiedSize = m_defaultSize;

        base.Reset();
    }

    protected override void ConfigureForIPad()
    {
        gameObject.GetComponent<RectTransform>().sizeDelta = m_modifiedSize;

        base.ConfigureForIPad();
    }
    
    protected override void ConfigureForDefault()
    {
        gameObject.GetComponent<RectTransform>().sizeDelta = m_defaultSize;

        base.ConfigureForDefault();
    }
}
