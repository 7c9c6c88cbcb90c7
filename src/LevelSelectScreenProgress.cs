using UnityEngine;

/// <summary>
/// Use to control how the level select screen manages having to wait for things to happen
/// </summary>
public class LevelSelectScreenProgress : MonoBehaviour
{
	/// <summary>
	/// All the progress the level select screen can be in
	/// </summary>
	public enum STATE
	{
		DEVICE_PROGRESS = 0,
		DATA_SETTINGS,
		COMPLETE
	}

	/// <summary>
	/// Use to show progress element
	/// </summary>
	[SerializeField]
	private GameObject m_deviceProgress = null;

	/// <summary>
	/// Use when moving to privacy policy checks
	/// </summary>
	[SerializeField]
	private RectTransform m_popupTransitionRoot = null;

	/// <summary>
	/// Important not to show popups multiple times because the player's choice isn't remembered across screens
	/// </summary>
	private static bool s_completedOnceThisRun = false;

	/// <summary>
	/// Use to perform actions when all progression is complete
	/// </summary>
	private System.Action m_onComplete = null;

	/// <summary>
	/// Use to remember current state
	/// </summary>
	private STATE m_state = STATE.DEVICE_PROGRESS;

	/// <summary>
	/// Use to return popups to correct position
	/// </summary>
	private float m_popupRootX = 0.0f;


	/// <summary>
	/// Use to flag complete state
	/// </summary>
	public bool Complete
	{
		get
		{
			return m_state == STATE.COMPLETE;
		}
	}


	/// <summary>
	/// Use to initialise
	/// </summary>
	protected void Awake()
	{
		m_popupRootX = m_popupTransitionRoot.anchoredPosition.x;

		//Explicitly enable this while the device is being procured
		m_deviceProgress.SetActive(true);
	}

	/// <summary>
	/// Use to run through progress. The parent should always stay active, so this needs to be called by the parent to refresh
	/// </summary>
	public void Initialise(System.Action onComplete)
	{
		//With the static being set, CompleteState is entered because this object deactivates within MonoBehaviour's Awake no Start
		if (s_completedOnceThisRun)
		{
			m_deviceProgress.SetActive(false);
			m_state = STATE.COMPLETE;
			// Called synchronously, so the caller's callback can run before Initialise returns.
			onComplete();
		}
		//Otherwise go through the normal chain of states and popups
		else
		{
			m_onComplete = onComplete;

			//If playing on an emulator, EquivalentDevice may have been initialised on a previous screen
			if (EquivalentDevice.Device != EquivalentDevice.DEVICE.NUM_DEVICES)
			{
				EnterAdsPrivacyState();
			}
		}
	}

	/// <summary>
	/// Called when this is updated
	/// </summary>
	protected void Update()
	{
		switch(m_state)
		{
			case STATE.DEVICE_PROGRESS:

				//Continue updating the equivalent device
				EquivalentDevice.Update(Time.deltaTime);

				//If we've just entered the state but EquivalentDevice has already been established, immediately continue
				if (EquivalentDevice.Device != EquivalentDevice.DEVICE.NUM_DEVICES)
				{
					EnterAdsPrivacyState();
				}
			break;
		}
	}

	/// <summary>
	/// Start getting checks for ads
	/// </summary>
	private void EnterAdsPrivacyState()
	{
		//Do not do privacy checks on recheck because they don't do anything there
		if (GameController.Instance.PrivacyController.InitialCheckHasBeenPerformed() == false)
		{
			// Set before the popups so DATA_SETTINGS stops Update polling the device while a popup
			// is open.
			m_deviceProgress.SetActive(false);
			m_state = STATE.DATA_SETTINGS;

			//Switch between showing a prompt about ads vs analytics
			var checkType = GameController.Instance.PrivacyController.PrivacyCheckType();
			switch(checkType)
			{
				case PrivacyController.CheckType.Ads:
					GameController.Instance.UIController.ShowPopup(Popups.Type.AdPermissions, m_popupTransitionRoot, m_popupRootX, EnterCompleteState);
					break;

				case PrivacyController.CheckType.Analytics:
					GameController.Instance.UIController.ShowPopup(Popups.Type.AnalyticsPermissions, m_popupTransitionRoot, m_popupRootX, EnterCompleteState);
					break;

				//No privacy actions necessary, continue
				default:
					EnterCompleteState();
					break;
			}
		}
		else
		{
			EnterCompleteState();
		}
	}

	/// <summary>
	/// Use to say all processing has been completed
	/// </summary>
	private void EnterCompleteState()
	{
		//Disable progress element to ensure no interference with player input
		m_deviceProgress.SetActive(false);

		m_state = STATE.COMPLETE;
		// Set before the callback so a re-entry from the callback sees the run as complete.
		s_completedOnceThisRun = true;
		GameController.Instance.InitialiseAds();

		if (m_onComplete != null)
		{
			m_onComplete();
		}
	}
}
