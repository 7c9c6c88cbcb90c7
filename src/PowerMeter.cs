/*
 * Shows a charge level on a row of meshes: Reset turns current over max into a fraction, and
 * RefreshLights gives each renderer the on or off shared material.
 */
using UnityEngine;
using System.Collections.Generic;

public class PowerMeter : MonoBehaviour
{
	[SerializeField]
	private	Material				m_onMaterial;

	[SerializeField]
	private	Material				m_offMaterial;

	[SerializeField]
	private	List<MeshRenderer>		m_lightMeshes = new List<MeshRenderer>();

	public void Reset(float current, float max)
	{
		RefreshLights(current / max);
	}

	private void RefreshLights(float chargeProp)
	{
		// Flooring lights a mesh only once fully reached: with 5 lights and a fraction of 0.59,
		// 2.95 floors to 2 lit.
		int numActive = Mathf.FloorToInt(chargeProp * m_lightMeshes.Count);

		for(int i = 0; i < m_lightMeshes.Count; ++i)
		{
			m_lightMeshes[i].sharedMaterial = (i < numActive ? m_onMaterial : m_offMaterial);
		}
	}
}
