/*
 * The settings button fetches the analytics privacy URL. On success it marks analytics data use as
 * checked and opens the URL; success and failure both close the popup stack.
 */
using UnityEngine;
using UnityEngine.Analytics;

public class AnalyticsPermissionsPopup : Popup
{
	public void OnSettingsButtonPressed()
	{
		DataPrivacy.FetchPrivacyUrl(OnPrivacyUrlFetchSuccess, OnPrivacyUrlFetchFailed);
	}

	private void Exit()
	{
		GetComponentInParent<Popups>().Hide();
	}

	private void OnPrivacyUrlFetchSuccess(string url)
	{
		GameController.Instance.PrivacyController.AnalyticsDataUseChecked = true;
		Application.OpenURL(url);
		Exit();
	}

	private void OnPrivacyUrlFetchFailed(string error)
	{
		Exit();
	}
}
