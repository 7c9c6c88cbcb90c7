/*
 * Settings popup that keeps its controls in step with stored settings. It covers music and effects
 * sliders, a low power toggle, an ad data toggle and an analytics privacy button. Each refresh
 * loads volumes from PlayerPrefs into the sliders and the audio mixer, and reads the toggles from
 * the game's controllers. It also shows only the privacy control that the current privacy check
 * type needs. Slider changes are saved to PlayerPrefs and sent to the mixer under the same name.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Analytics;
using UnityEngine.Audio;
using DarkTonic.MasterAudio;

public class SettingsPopup : Popup
{
	/// <summary>
	/// Each name is both a PlayerPrefs key and an exposed mixer parameter.
	/// </summary>
	private const string MUSIC_PARAMETER_NAME = "MusicVolume";
	private const string SFX_PARAMETER_NAME = "SFXVolume";
	private const string ANALYTICS_KEY = "COLLECTING_DATA";
	private const float MIN_VOLUME = -80.0f;
	private const float DEFAULT_VOLUME = 0.0f;
	private const float MAX_VOLUME = 0.0f;

	[SerializeField]
	private Slider m_musicSlider = null;
	[SerializeField]
	private Slider m_sfxSlider = null;
	[SerializeField]
	private Toggle m_lowPowerToggle = null;
	[SerializeField]
	private Toggle m_dataCollectionToggle = null;
	[SerializeField]
	private AudioMixer m_mixer = null;
	[SerializeField]
	private GameObject m_systemPowerCheckMark = null;
	[SerializeField]
	private GameObject m_analyticssDataSettingsButton = null;
	[SerializeField]
	private GameObject m_restorePurchasesButton = null;

	// Don't play sound when toggle called at startup.
	private bool m_initialised = false;

	#region Overriden Methods
	public override void Initialise()
	{
		RefreshUIFromSettings ();

		m_initialised = true;
	}
	public override void Show()
	{
		base.Show();
		RefreshUIFromSettings();
	}
	#endregion

	private void HandlePowerModeChanged(bool inLowPowerMode)
	{
		// Keeps the system low power mark current while the popup is subscribed.
		m_systemPowerCheckMark.SetActive(inLowPowerMode);
	}

	private void RefreshUIFromSettings()
	{
		// Loading each slider here also pushes the stored volume into the mixer.
		SetAudioSliderValue(MUSIC_PARAMETER_NAME, m_musicSlider);
		SetAudioSliderValue(SFX_PARAMETER_NAME, m_sfxSlider);

		// Set UI values
		m_lowPowerToggle.isOn = GameController.Instance.DeviceQuality.LowPowerMode;
		m_dataCollectionToggle.isOn = GameController.Instance.PrivacyController.AdDataUseAllowed;

		m_systemPowerCheckMark.SetActive(GameController.Instance.DeviceQuality.SystemIsInLowPowerMode);
		// Refreshed on every Show, so the handler is taken off before it is added again.
		IOSPowerModeUtility.Instance.OnPowerModeChanged -= HandlePowerModeChanged;
		IOSPowerModeUtility.Instance.OnPowerModeChanged += HandlePowerModeChanged;

		// Toggle appropriate controls
		m_dataCollectionToggle.gameObject.SetActive(GameController.Instance.PrivacyController.PrivacyCheckType() == PrivacyController.CheckType.Ads);
		m_analyticssDataSettingsButton.SetActive(GameController.Instance.PrivacyController.PrivacyCheckType() == PrivacyController.CheckType.Analytics);
	}

	public void OnMusicValueChanged(float useless)
	{
		// The argument is ignored; the slider's own value is read.
		SetMusicDataValue(MUSIC_PARAMETER_NAME, m_musicSlider.value);
	}

	public void OnSFXValueChanged(float useless)
	{
		SetMusicDataValue(SFX_PARAMETER_NAME, m_sfxSlider.value);
	}

	public void OnLowPowerValueChanged(bool value)
	{
		// Reads the toggle itself rather than the argument.
		GameController.Instance.DeviceQuality.LowPowerMode = m_lowPowerToggle.isOn;
		if (m_initialised)
		{
			DarkTonic.MasterAudio.MasterAudio.PlaySound("Toggle");
		}
	}

	public void OnDataCollectionValueChanged(bool value)
	{
		// Changes arriving while the popup is not showing are neither stored nor sounded.
		if ( IsShowing() ) {
			GameController.Instance.PrivacyController.AdDataUseAllowed = m_dataCollectionToggle.isOn;
			DarkTonic.MasterAudio.MasterAudio.PlaySound("Toggle");
		}
	}

	public void OnAnalyticsDataButtonPressed()
	{
		// Only success is handled, by opening the fetched URL.
		DataPrivacy.FetchPrivacyUrl(OnPrivacyUrlFetchSuccess, null);
	}

	public void RestorePurchases()
	{
		GameController.Instance.BillingController.RestorePurchases ();
	}

#region Private Methods

	void SetAudioSliderValue(string parameterName, Slider slider)
	{
		// Falls back to 0 when no value was saved.
		float vol = PlayerPrefs.GetFloat(parameterName, DEFAULT_VOLUME);
		slider.value = vol;
		SetMixerVolume(m_mixer, parameterName, vol);
	}

	void SetMusicDataValue(string parameterName, float volume)
	{
		PlayerPrefs.SetFloat(parameterName, volume);
		// Saved at once on every slider change.
		PlayerPrefs.Save();

		SetMixerVolume(m_mixer, parameterName, volume);
	}

	void SetMixerVolume(AudioMixer mixer, string parameterName, float volume)
	{
		mixer.SetFloat(parameterName, volume);
	}

	private void OnPrivacyUrlFetchSuccess(string url)
	{
		Application.OpenURL(url);
	}
#endregion
}
