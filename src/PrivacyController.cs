using UnityEngine;

/// <summary>
/// The player's data-use answers, kept in PlayerPrefs. While ads are shown the player is asked
/// about ad data; once ads are gone (black bought) only the analytics privacy page is left.
/// </summary>
public class PrivacyController
{
	public enum CheckType
	{
		None,
		Ads,
		Analytics
	}

	private const string AD_DATA_USE_KEY = "AD_DATA_USE_ALLOWED";
	private const string ANALYTICS_DATA_USE_CHECKED_KEY = "ANALYTICS_DATA_USE_CHECKED";

	/// <summary>
	/// No answer yet reads as not allowed.
	/// </summary>
	public bool AdDataUseAllowed
	{
		get { return PlayerPrefs.GetInt(AD_DATA_USE_KEY, 0) == 1; }
		set { PlayerPrefs.SetInt(AD_DATA_USE_KEY, value ? 1 : 0); }
	}

	public bool AnalyticsDataUseChecked
	{
		get { return PlayerPrefs.GetInt(ANALYTICS_DATA_USE_CHECKED_KEY, 0) == 1; }
		set { PlayerPrefs.SetInt(ANALYTICS_DATA_USE_CHECKED_KEY, value ? 1 : 0); }
	}

	/// <summary>
	/// The editor shows no ads and sends no analytics, so there is nothing to ask there.
	/// </summary>
	public CheckType PrivacyCheckType()
	{
		if(Application.isEditor) return CheckType.None;

		return GameController.Instance.CanShowAds() ? CheckType.Ads : CheckType.Analytics;
	}

	/// <summary>
	/// True once the current check type has its answer: any ad answer, yes or no, or the analytics
	/// page having been opened. Buying black after answering about ads asks again, about analytics.
	/// </summary>
	public bool InitialCheckHasBeenPerformed()
	{
		switch(PrivacyCheckType())
		{
			case CheckType.Ads:
				return PlayerPrefs.HasKey(AD_DATA_USE_KEY);

			case CheckType.Analytics:
				return AnalyticsDataUseChecked;

			default:
				return true;
		}
	}
}
