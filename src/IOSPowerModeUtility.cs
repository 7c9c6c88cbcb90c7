/*
 * Lazily creates one persistent GameObject carrying this component and forwards power-mode change
 * messages, parsed from a string, to subscribers of OnPowerModeChanged.
 */
using UnityEngine;

public class IOSPowerModeUtility : MonoBehaviour
{
	private static IOSPowerModeUtility s_instance;
	public static IOSPowerModeUtility Instance
	{
		get 
		{
			// The first access builds the GameObject, and its Awake keeps it alive across scene
			// loads.
			if( s_instance == null )
			{
				GameObject powerModeInstance = new GameObject( "IOSPowerModeUtility", typeof(IOSPowerModeUtility) );

				s_instance = powerModeInstance.GetComponent<IOSPowerModeUtility>();
			}

			return s_instance;
		}
	}

	public event System.Action<bool> OnPowerModeChanged = delegate {};
	
	void Awake()
	{
        DontDestroyOnLoad( gameObject );
	}
	
	public bool IsLowPowerModeEnabled
	{
		get
		{
			return false;
		}
	}
	
	// Called on iOS when the power mode changes between low power mode and regular mode.
	void HandlePowerModeChanged( string data )
	{
		// Convert.ToBoolean accepts "True" or "False" in any letter case and throws a
		// FormatException for other text.
		bool lowPowerModeEnabled = System.Convert.ToBoolean( data );

		if( OnPowerModeChanged != null )
		{
			OnPowerModeChanged( lowPowerModeEnabled );
		}
	}
}
