/*
 * Lights a row of lamp meshes one by one by swapping their shared material between on and off. It
 * can also blink every lamp for a set time, using a Timer that Awake adds and configures with
 * StopAnimation as its callback. Reset must run before a new round so that counting starts again
 * from the first lamp.
 */
using System.Collections.Generic;
using UnityEngine;

public class BallGoalLights : MonoBehaviour
{
	[SerializeField]
	private List<MeshRenderer> m_lightMeshes = new List<MeshRenderer>();

	[SerializeField]
	private Material m_onMaterial;

	[SerializeField]
	private Material m_offMaterial;

	private Timer m_animationTimer;

	private int m_numLightsOn;

	protected void Awake()
	{
		m_animationTimer = gameObject.AddComponent<Timer>();
		m_animationTimer.Reset(3f, false, true, StopAnimation);
		m_lightMeshes.ForEach(TurnOff);
	}

	protected void Update()
	{
		if (m_animationTimer.IsRunning)
		{
			// This is the fractional part of the elapsed time, so the lamps are on for the first
			// half of each second. For example, 1.3 s gives 0.3 and the lamps are on, while 1.7 s
			// gives 0.7 and they are off.
			float blinkTime = m_animationTimer.Elapsed - Mathf.Floor(m_animationTimer.Elapsed);
			if (blinkTime <= 0.5f)
			{
				m_lightMeshes.ForEach(TurnOn);
			}
			else
			{
				m_lightMeshes.ForEach(TurnOff);
			}
		}
	}

	public void Reset()
	{
		m_lightMeshes.ForEach(TurnOff);
		m_animationTimer.Reset();
		m_numLightsOn = 0;
	}

	public void StartLightAnimation()
	{
		m_animationTimer.StartTimer();
	}

	public void TurnOnNextLight()
	{
		if (m_numLightsOn < m_lightMeshes.Count)
		{
			// Blinking is stopped first so that Update does not overwrite the lamps being lit one
			// by one. Calls beyond the lamp count are ignored.
			if (m_animationTimer.IsRunning)
			{
				StopAnimation();
			}
			TurnOn(m_lightMeshes[m_numLightsOn]);
			m_numLightsOn++;
		}
	}

	private void TurnOff(MeshRenderer lightMesh)
	{
		lightMesh.sharedMaterial = m_offMaterial;
	}

	private void TurnOn(MeshRenderer lightMesh)
	{
		lightMesh.sharedMaterial = m_onMaterial;
	}

	private void Toggle(MeshRenderer lightMesh)
	{
		lightMesh.sharedMaterial = (lightMesh.sharedMaterial == m_offMaterial) ? m_onMaterial : m_offMaterial;
	}

	private bool LightIsOn(MeshRenderer lightMesh)
	{
		return lightMesh.sharedMaterial == m_onMaterial;
	}

	public void StopAnimation()
	{
		m_lightMeshes.ForEach(TurnOff);
		m_animationTimer.StopTimer();
	}
}
