/*
 * Uses the same charge model as ChargeableLights, but colours the lit lamps by the type of the
 * InteractiveElement on the same object.
 */
using System.Collections.Generic;
using UnityEngine;

public class ChargeableRedBlueLights : MonoBehaviour, IChargeable
{
	[SerializeField]
	private List<MeshRenderer> m_lightMeshes = new List<MeshRenderer>();

	[SerializeField]
	private Material m_onRedMaterial;

	[SerializeField]
	private Material m_onBlueMaterial;

	[SerializeField]
	private Material m_offMaterial;

	[SerializeField]
	private float m_timeToChargeUp = 1f;

	[SerializeField]
	private float m_timeToUseCharge = 3f;

	private float m_chargeLeft = 1f;

	private InteractiveElement m_interactiveElement;

	private bool m_chargeUsedSinceLastUpdate;

	/// <summary>
	/// RefreshLights reads this element every frame, so the object needs an InteractiveElement
	/// component.
	/// </summary>
	protected void Awake()
	{
		m_interactiveElement = GetComponent<InteractiveElement>();
	}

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
			// With the default 3 s use time, draining from full charge to empty takes 3 s.
			// Refilling with the default 1 s charge-up time takes 1 s, and the charge is clamped
			// to 0..1 in both directions.
			m_chargeLeft = Mathf.Max(m_chargeLeft - Time.deltaTime / m_timeToUseCharge, 0f);
		}
		else
		{
			m_chargeLeft = Mathf.Min(m_chargeLeft + Time.deltaTime / m_timeToChargeUp, 1f);
		}

		RefreshLights(m_chargeLeft);
		// Charge keeps draining only while UseCharge is called again every frame. Otherwise it
		// starts refilling on the next Update.
		m_chargeUsedSinceLastUpdate = false;
	}

	private void RefreshLights(float charge)
	{
		// Blue elements get the blue material and any other type red, read again each frame so a
		// change of type recolours the lights straight away.
		Material material = (m_interactiveElement.ElementType != InteractiveElement.InteractiveElementType.Blue) ? m_onRedMaterial : m_onBlueMaterial;
		// Rounds down, so a charge of 0.5 with 4 lamps lights the first 2.
		int numLightsOn = Mathf.FloorToInt(charge * m_lightMeshes.Count);

		for (int i = 0; i < m_lightMeshes.Count; i++)
		{
			m_lightMeshes[i].sharedMaterial = ((i < numLightsOn) ? material : m_offMaterial);
		}
	}
}
