using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Modifies the text of the gameobject compared to the default oe.
/// I.e. for iPad, we need to make our buttons slightly bigger.
/// </summary>
[ExecuteInEditMode]
public class TextLayoutModifier : LayoutModifier
{
    private int m_defaultFontSize;

    // The font size to modify this to if the device is an iPad.
    [SerializeField]
    private int m_modifiedFontSize = 22;

    protected void Awake()
    {
        // The font size is read before base.Awake, so the default is stored before any iPad size
        // can overwrite it.
        m_defaultFontSize = gameObject.GetComponent<Text>().fontSize;

        base.Awake();
    }

    protected override void Reset()
    {
        // On Reset the iPad font size matches the default, so the text only changes once a value
        // is entered.
        m_modifiedFontSize = m_defaultFontSize;

        base.Reset();
    }

    protected override void ConfigureForIPad()
    {
        gameObject.GetComponent<Text>().fontSize = m_modifiedFontSize;

        base.ConfigureForIPad();
    }

    protected override void ConfigureForDefault()
    {
        // Restores the size captured in Awake, so switching back from the iPad layout needs no
        // stored copy elsewhere.
        gameObject.GetComponent<Text>().fontSize = m_defaultFontSize;

        base.ConfigureForDefault();
    }
}
