using UnityEngine;

/// <summary>
/// Sits on the enlarged trigger child that InteractiveElement makes on the Clickable layer, and
/// leads an input raycast hit back to the element that owns it.
/// </summary>
public class ClickableElement : MonoBehaviour
{
	private InteractiveElement m_element;

	public InteractiveElement Element
	{
		get { return m_element; }
		set { m_element = value; }
	}
}
