using UnityEngine;

/// <summary>
/// Animates the entry and exit meshes growing and rising in while the portal is on, and shrinking
/// and sinking out while it is off.
/// </summary>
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

	/// <summary>
	/// Seconds for a full transition; Update divides frame time by this, so at 60 fps each frame
	/// moves about 0.083 of the way.
	/// </summary>
	private const float CHANGE_TIME = 0.2f;

	private const float OUT_DISTANCE = -0.15f;

	private GameObject m_in;

	private GameObject m_out;

	private float m_inDefaultDistance;

	private float m_outDefaultDistance;

	private float m_inDefaultScale;

	private float m_outDefaultScale;

	private PortalActiveMeshes.STATE m_state = PortalActiveMeshes.STATE.OFF;

	private float m_amountIn;

	public PortalActiveMeshes(GameObject inMesh, GameObject outMesh)
	{
		this.m_in = inMesh;
		this.m_out = outMesh;
		// Rest positions and scales are read once here, so later changes to these transforms in
		// the editor are not picked up.
		this.m_inDefaultDistance = inMesh.transform.localPosition.y;
		this.m_outDefaultDistance = outMesh.transform.localPosition.y;
		this.m_inDefaultScale = inMesh.transform.localScale.x;
		this.m_outDefaultScale = outMesh.transform.localScale.x;
		this.Refresh();
	}

	public void Update(float time, bool on)
	{
		if (on)
		{
			// Reversing mid-transition keeps m_amountIn, so the animation turns back from where it
			// is instead of jumping.
			if (this.m_state == PortalActiveMeshes.STATE.OFF || this.m_state == PortalActiveMeshes.STATE.TURNING_OFF)
			{
				this.m_state = PortalActiveMeshes.STATE.TURNING_ON;
			}
		}
		if (!on)
		{
			if (this.m_state == PortalActiveMeshes.STATE.ON || this.m_state == PortalActiveMeshes.STATE.TURNING_ON)
			{
				this.m_state = PortalActiveMeshes.STATE.TURNING_OFF;
			}
		}
		if (this.m_state == PortalActiveMeshes.STATE.TURNING_ON)
		{
			if (this.MoveIn(time / CHANGE_TIME))
			{
				this.m_state = PortalActiveMeshes.STATE.ON;
			}
		}
		else if (this.m_state == PortalActiveMeshes.STATE.TURNING_OFF && this.MoveOut(time / CHANGE_TIME))
		{
			this.m_state = PortalActiveMeshes.STATE.OFF;
		}
	}

	private bool MoveIn(float amount)
	{
		// Clamped to 1, so an overshoot on a long frame still ends exactly at ON.
		this.m_amountIn = Mathf.Min(1f, this.m_amountIn + amount);
		this.Refresh();
		return Mathf.Approximately(this.m_amountIn, 1f);
	}

	private bool MoveOut(float amount)
	{
		this.m_amountIn = Mathf.Max(0f, this.m_amountIn - amount);
		this.Refresh();
		return Mathf.Approximately(this.m_amountIn, 0f);
	}

	private void Refresh()
	{
		this.RefreshDistance();
		this.RefreshScale();
	}

	private void RefreshDistance()
	{
		// At m_amountIn 0 each mesh sits 0.15 below its rest height, and at 1 it is back at rest.
		this.SetDistance(this.m_in, this.m_inDefaultDistance + (1f - this.m_amountIn) * OUT_DISTANCE);
		this.SetDistance(this.m_out, this.m_outDefaultDistance + (1f - this.m_amountIn) * OUT_DISTANCE);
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
		// Uniform scale from the x rest scale alone; at 0 the meshes are invisible, and
		// non-uniform rest scales are not kept.
		this.SetScale(this.m_in, this.m_amountIn * this.m_inDefaultScale);
		this.SetScale(this.m_out, this.m_amountIn * this.m_outDefaultScale);
	}

	private void SetScale(GameObject obj, float scale)
	{
		if (obj != null)
		{
			obj.transform.localScale = new Vector3(scale, scale, scale);
		}
	}
}
