/*
 * Passes Reset and UseCharge on to each listed ChargeableRedBlueLights. IsEmpty is taken from the
 * first entry alone, so an empty list makes it throw.
 */
using System.Collections.Generic;
using FullInspector;
using UnityEngine;

public class ChargeableRedBlueLightsMulti : BaseBehavior, IChargeable
{
	[SerializeField]
	private List<ChargeableRedBlueLights> m_lights = new List<ChargeableRedBlueLights>();

	public bool IsEmpty
	{
		get
		{
			return m_lights[0].IsEmpty;
		}
	}

	public void Reset()
	{
		m_lights.ForEach(delegate(ChargeableRedBlueLights lights)
		{
			lights.Reset();
		});
	}

	public void UseCharge()
	{
		m_lights.ForEach(delegate(ChargeableRedBlueLights lights)
		{
			lights.UseCharge();
		});
	}
}
