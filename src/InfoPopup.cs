/*
 * An info popup. Initialisation shows the support mail link and hides the other support link, and
 * the button handlers open a mail client or an external privacy page.
 */
using UnityEngine;

public class InfoPopup : Popup
{
	[SerializeField]
	private GameObject	m_supportMailLink	= null;
	[SerializeField]
	private GameObject	m_smartPassSupportLink	= null;

	public override void Initialise()
	{
		m_supportMailLink.SetActive(true);
		m_smartPassSupportLink.SetActive(false);
	}

	public void OpenSupportEmail()
	{
		Application.OpenURL ("mailto:info@studio.example");
	}

	public void OnPrivacyLink()
	{
	}

	public void OnSmartPassPrivacyLink()
	{
		Application.OpenURL("http://www.camobile.com/privacy_policy_nl.html");
	}
}
