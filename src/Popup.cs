/*
 * Show and Hide toggle the GameObject together with the flag read by IsShowing. Initialise does
 * nothing unless it is overridden.
 */
using UnityEngine;

public class Popup : MonoBehaviour
{
	private bool	m_showing = false;
	
	public virtual void Initialise()
	{
	}
	
	public virtual void Show()
	{
		gameObject.SetActive(true);
		m_showing = true;
	}
	
	public virtual void Hide()
	{
		gameObject.SetActive(false);
		m_showing = false;
	}
	
	public bool IsShowing()
	{
		return m_showing;
	}
}
