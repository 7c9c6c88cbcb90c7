using UnityEngine;

/// <summary>
/// Base of the components that lay a UI element out differently on an iPad-shaped screen. Awake
/// applies the iPad or the default layout by the screen's aspect.
/// </summary>
public abstract class LayoutModifier : MonoBehaviour
{
	private bool m_configuredForIPad = false;

	/// <summary>
	/// Which layout was applied last.
	/// </summary>
	public bool ConfiguredForIPad { get { return m_configuredForIPad; } }

	protected void Awake()
	{
		Configure();
	}

	/// <summary>
	/// The editor's Reset: a subclass resets its values, then the layout is applied again.
	/// </summary>
	protected virtual void Reset()
	{
		Configure();
	}

	protected virtual void ConfigureForIPad()
	{
		m_configuredForIPad = true;
	}

	protected virtual void ConfigureForDefault()
	{
		m_configuredForIPad = false;
	}

	private void Configure()
	{
		if(EquivalentDevice.DeviceHasIPadAspect())
		{
			ConfigureForIPad();
		}
		else
		{
			ConfigureForDefault();
		}
	}
}
