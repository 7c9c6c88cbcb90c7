/*
 * Chooses one of five quality tiers from the equivalent device model and the low-power state. It
 * then applies that tier's decal, antialiasing and post-effect flags, its Unity quality level and
 * its frame-rate target. The user's low-power choice and the saved device model persist in
 * PlayerPrefs. Refresh recomputes the tier whenever either of them or the system power mode
 * changes. Listeners hear of every applied tier and every manual flag change through
 * OnDeviceQualitySettingsChanged.
 */
using UnityEngine;

public class DeviceQuality : MonoBehaviour 
{
	const string LOW_POWER_KEY = "LOW_POWER";
	const string EQUIVALENT_DEVICE_KEY = "EQ_DEVICE";

	public event System.Action OnDeviceQualitySettingsChanged;

	bool m_systemIsInInLowPowerMode;
	
	bool m_decalsEnabled = true;
	bool m_antialiasingEnabled = true;
	bool m_additionalPostfxEnabled = true;
	bool m_sixtyFps = true;
	bool m_lowPowerMode = true;
	
	// quality settings based on EquivalentDevice.DEVICE enum
	DeviceQualitySettings[] m_settings = new DeviceQualitySettings[]
	{
		// DECALS AA ADD'L_POST_FX UNITY_QUALITY_LEVEL SIXTY_FPS

		new DeviceQualitySettings(	false,	false,	false,	"Simple",	false ), // device low
		new DeviceQualitySettings(	false,	false,	true,	"Simple",	false ), // device medium_low
		new DeviceQualitySettings(	false,	false,	true,	"Simple",	false ), // device medium
		new DeviceQualitySettings(	false,	false,	true,	"Good",		false ), // device medium_high
		new DeviceQualitySettings(	true,	true,	true,	"Beautiful",true )  // device high
	};

	protected void Awake()
	{
		// Registers the PlayerPrefs-backed loader and saver, so EquivalentDevice can reuse a
		// stored model and have a newly set one persisted.
		EquivalentDevice.SetSavedDeviceFunctions(GetSavedDevice, HandleEquivalentDeviceSet);
		m_systemIsInInLowPowerMode = IOSPowerModeUtility.Instance.IsLowPowerModeEnabled;

		IOSPowerModeUtility.Instance.OnPowerModeChanged += ( bool inLowPowerMode ) =>
		{
			m_systemIsInInLowPowerMode = inLowPowerMode;
			Refresh();
		};

		// A missing key reads as 0, so low-power mode starts off until the user enables it.
		m_lowPowerMode = PlayerPrefs.GetInt(LOW_POWER_KEY, 0) == 1;
		
		Refresh();
	}

	void Refresh()
	{
		// The tier drops one step if either the user's choice or the system's low-power mode is
		// on.
		DeviceQualityLevel level = DetermineDeviceQualityLevel( EquivalentDevice.Device, m_lowPowerMode || m_systemIsInInLowPowerMode );
		ApplyDeviceQualityLevel( level );
	}

	void HandleEquivalentDeviceSet( EquivalentDevice.DEVICE device )
	{
		Debug.Log( "Setting saved device to - " + device.ToString() );
		PlayerPrefs.SetInt(EQUIVALENT_DEVICE_KEY, (int)device);
		Refresh();
	}

	EquivalentDevice.DEVICE GetSavedDevice( EquivalentDevice.DEVICE current )
	{
		// Without a stored value, the current device passed in is returned unchanged.
		return (EquivalentDevice.DEVICE)PlayerPrefs.GetInt(EQUIVALENT_DEVICE_KEY, (int)current);
	}
	
	DeviceQualityLevel DetermineDeviceQualityLevel( EquivalentDevice.DEVICE device, bool lowPowerMode )
	{
		// For now, simply see if the device is ipad3 or below.
		DeviceQualityLevel newQuality = DeviceQualityLevel.HIGH;

		// Tiers follow the ordinal position of EquivalentDevice.Device: models up to IPAD_3 are
		// LOW, up to IPHONE_5 MEDIUM, up to IPHONE_5S MEDIUM_HIGH, and later ones HIGH.
		if( (int)EquivalentDevice.Device <= (int)EquivalentDevice.DEVICE.IPAD_3 )
		{
			newQuality = DeviceQualityLevel.LOW;
		}
		else if( (int)EquivalentDevice.Device <= (int)EquivalentDevice.DEVICE.IPHONE_5 )
		{
			newQuality = DeviceQualityLevel.MEDIUM;
		}
		else if( (int)EquivalentDevice.Device <= (int)EquivalentDevice.DEVICE.IPHONE_5S )
		{
			newQuality = DeviceQualityLevel.MEDIUM_HIGH;
		}

		// modify our level using the low power mode if needed
		if( lowPowerMode && newQuality > DeviceQualityLevel.LOW )
		{
			// Low power steps the tier down by one and never below LOW. For example HIGH becomes
			// MEDIUM_HIGH, and MEDIUM becomes MEDIUM_LOW, which is the only way to reach that row.
			newQuality = (DeviceQualityLevel)((int)newQuality - 1);
		}

		return newQuality;
	}
	
	void ApplyDeviceQualityLevel( DeviceQualityLevel level )
	{
		// Rows of m_settings are indexed by the tier's int value, so their order must stay LOW
		// through HIGH; for example MEDIUM_HIGH (3) selects the "Good" row.
		DeviceQualitySettings settings = m_settings[(int)level];
		
		m_decalsEnabled = settings.DecalsEnabled;
		m_antialiasingEnabled = settings.AntiAliasingEnabled;
		m_additionalPostfxEnabled = settings.AdditionalPostFXEnabled;
		
		SetUnityQualityLevel( settings.QualityLevel );
		// Assigning through the property also sets Application.targetFrameRate to 60 or 30.
		SixtyFps = settings.SixtyFPS;

		if( OnDeviceQualitySettingsChanged != null )
		{
			OnDeviceQualitySettingsChanged();
		}
	}
	
	void SetUnityQualityLevel(string nameToSet)
	{
		int qualityLevelToSet = -1;
		// Names are matched exactly against the project's quality levels; if none matches, the
		// current Unity quality level stays as it was.
		for(int i = 0; i < QualitySettings.names.Length; ++i)
		{
			if(nameToSet == QualitySettings.names[i])
			{
				qualityLevelToSet = i;
				break;
			}
		}
		
		if(qualityLevelToSet != -1)
		{
			QualitySettings.SetQualityLevel(qualityLevelToSet);
		}
	}

	struct DeviceQualitySettings
	{
		public bool DecalsEnabled;
		public bool AntiAliasingEnabled;
		public bool AdditionalPostFXEnabled;
		public string QualityLevel;
		public bool SixtyFPS;
		
		public DeviceQualitySettings( bool decals, bool antialiasing, bool postFX, string quality, bool sixty )
		{
			DecalsEnabled = decals;
			AntiAliasingEnabled = antialiasing;
			AdditionalPostFXEnabled = postFX;
			SixtyFPS = sixty;
			QualityLevel = quality;
		}
	}
	
	enum DeviceQualityLevel
	{
		LOW,
		MEDIUM_LOW,
		MEDIUM,
		MEDIUM_HIGH,
		HIGH,
		
		NUM_SETTINGS,
	}

	public bool DecalsEnabled
	{
		get { return m_decalsEnabled; }
		set 
		{ 
			// This setter doesn't persist anything, and the next Refresh overwrites the flag with
			// the tier's value.
			m_decalsEnabled = value;
			if( OnDeviceQualitySettingsChanged != null )
			{
				OnDeviceQualitySettingsChanged();
			}
		}
	}
	
	public bool AntiAliasingEnabled
	{
		get { return m_antialiasingEnabled; }
		set 
		{
			m_antialiasingEnabled = value;	
			if( OnDeviceQualitySettingsChanged != null )
			{
				OnDeviceQualitySettingsChanged();
			}
		}
	}
	
	public bool AdditionalPostFxEnabled
	{
		get { return m_additionalPostfxEnabled; }
		set 
		{ 
			m_additionalPostfxEnabled = value;
			if( OnDeviceQualitySettingsChanged != null )
			{
				OnDeviceQualitySettingsChanged();
			}
		}
	}

	public bool LowPowerMode
	{
		get { return m_lowPowerMode; }
		set 
		{ 
			m_lowPowerMode = value;

			// The choice is stored as 1 or 0. Refresh then re-applies the whole tier, replacing
			// any decal, antialiasing or post-effect flags set by hand.
			PlayerPrefs.SetInt(LOW_POWER_KEY, value == true ? 1 : 0);
			Refresh();
		}
	}

	public bool SystemIsInLowPowerMode
	{
		get { return m_systemIsInInLowPowerMode; }
	}
	
	public bool SixtyFps
	{
		get { return m_sixtyFps; }
		set 
		{
			m_sixtyFps = value;
			
			if( m_sixtyFps )
			{
				Application.targetFrameRate = 60;
			}
			else
			{
				Application.targetFrameRate = 30;
			}
		}
	}

	public int QualitySetting
	{
		get { return QualitySettings.GetQualityLevel(); }
		// The value goes straight to Unity as an index into its quality levels.
		set { QualitySettings.SetQualityLevel(value); }
	}
}
