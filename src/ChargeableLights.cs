/*
 * Keeps a charge between 0 and 1 that drains while UseCharge is called and refills otherwise. It
 * shows the charge as a proportion of lamps switched on.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChargeableLights : MonoBehaviour, IChargeable
{
	[SerializeField]
	private List<MeshRenderer> m_lightMeshes = new List<MeshRenderer>();

	[SerializeField]
	private Material m_onMaterial;

	[SerializeField]
	private Material m_offMaterial;

	[SerializeField]
	private float m_timeToChargeUp = 1f;

	[SerializeField]
	private float m_timeToUseCharge = 3f;

	private float m_chargeLeft = 1f;

	private bool m_chargeUsedSinceLastUpdate;

	public bool IsEmpty
	{
		get
		{
			return m_chargeLeft <= 0f;
		}
	}

	public void Reset()
	{
		m_chargeLeft = 1f;
	}

	public void UseCharge()
	{
		m_chargeUsedSinceLastUpdate = true;
	}

	protected void Update()
	{
		if (m_chargeUsedSinceLastUpdate)
		{
			// A full drain takes m_timeToUseCharge seconds of continuous use, and a full refill
			// takes m_timeToChargeUp seconds.
			m_chargeLeft = Mathf.Max(m_chargeLeft - Time.deltaTime / m_timeToUseCharge, 0f);
		}
		else
		{
			m_chargeLeft = Mathf.Min(m_chargeLeft + Time.deltaTime / m_timeToChargeUp, 1f);
		}

		RefreshLights(m_chargeLeft);
		// The flag is cleared every frame, so UseCharge must be called on each frame that the
		// drain should continue.
		m_chargeUsedSinceLastUpdate = false;
	}

	private void RefreshLights(float charge)
	{
		// Rounds down, so 0.75 charge with 5 lamps gives 3 lamps on, and every lamp is lit only at
		// full charge.
		int numLightsOn = Mathf.FloorToInt(charge * m_lightMeshes.Count);

		for (int i = 0; i < m_lightMeshes.Count; i++)
		{
			m_lightMeshes[i].sharedMaterial = ((i < numLightsOn) ? m_onMaterial : m_offMaterial);
		}
	}
}
