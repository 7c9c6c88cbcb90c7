/*
 * Animates the portal's two active meshes between hidden and shown with a four-state machine
 * driven by one progress value, m_amountIn, from 0 to 1. Each Update call picks a direction from
 * the on flag and steps the progress. Refresh then sets both meshes' scale and local height from
 * it.
 */
using UnityEngine;

public class PortalActiveMeshes
{
	private enum STATE
	{
		ON,
		OFF,
		TURNING_ON,
		TURNING_OFF,
		NUM_STATES
	}

	private const float CHANGE_TIME = 0.2f;

	private const float OUT_DISTANCE = -0.15f;

	private GameObject m_in;

	private GameObject m_out;

	private float m_inDefaultDistance;

	private float m_outDefaultDistance;

	private float m_inDefaultScale;

	private float m_outDefaultScale;

	private STATE m_state = STATE.OFF;

	/// <summary>
	/// At 0 the meshes have scale 0 and sit 0.15 below their defaults; at 1 they have the default
	/// position and scale captured in the constructor.
	/// </summary>
	private float m_amountIn;

	public PortalActiveMeshes(GameObject inMesh, GameObject outMesh)
	{
		m_in = inMesh;
		m_out = outMesh;
		m_inDefaultDistance = inMesh.transform.localPosition.y;
		m_outDefaultDistance = outMesh.transform.localPosition.y;
		m_inDefaultScale = inMesh.transform.localScale.x;
		m_outDefaultScale = outMesh.transform.localScale.x;
		// Progress starts at 0, so both meshes begin hidden.
		Refresh();
	}

	public void Update(float time, bool on)
	{
		if (on)
		{
			if (m_state == STATE.OFF || m_state == STATE.TURNING_OFF)
			{
				m_state = STATE.TURNING_ON;
			}
		}
		if (!on)
		{
			if (m_state == STATE.ON || m_state == STATE.TURNING_ON)
			{
				m_state = STATE.TURNING_OFF;
			}
		}
		if (m_state == STATE.TURNING_ON)
		{
			// A full change takes CHANGE_TIME seconds: with a 0.02 s frame each step adds 0.1, so
			// it takes ten frames, and a reversal midway continues from the current progress.
			if (MoveIn(time / CHANGE_TIME))
			{
				m_state = STATE.ON;
			}
		}
		else if (m_state == STATE.TURNING_OFF && MoveOut(time / CHANGE_TIME))
		{
			m_state = STATE.OFF;
		}
	}

	private bool MoveIn(float amount)
	{
		m_amountIn = Mathf.Min(1f, m_amountIn + amount);
		Refresh();
		return Mathf.Approximately(m_amountIn, 1f);
	}

	private bool MoveOut(float amount)
	{
		m_amountIn = Mathf.Max(0f, m_amountIn - amount);
		Refresh();
		return Mathf.Approximately(m_amountIn, 0f);
	}

	private void Refresh()
	{
		RefreshDistance();
		RefreshScale();
	}

	private void RefreshDistance()
	{
		// At progress 0.5 each mesh sits 0.075 below its default local y.
		SetDistance(m_in, m_inDefaultDistance + (1f - m_amountIn) * OUT_DISTANCE);
		SetDistance(m_out, m_outDefaultDistance + (1f - m_amountIn) * OUT_DISTANCE);
	}

	private void SetDistance(GameObject obj, float distance)
	{
		if (obj != null)
		{
			obj.transform.localPosition = new Vector3(obj.transform.localPosition.x, distance, obj.transform.localPosition.z);
		}
	}

	private void RefreshScale()
	{
		SetScale(m_in, m_amountIn * m_inDefaultScale);
		SetScale(m_out, m_amountIn * m_outDefaultScale);
	}

	private void SetScale(GameObject obj, float scale)
	{
		if (obj != null)
		{
			obj.transform.localScale = new Vector3(scale, scale, scale);
		}
	}
}
