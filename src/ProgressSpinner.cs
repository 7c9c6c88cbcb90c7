/*
 * Turns its RectTransform in fixed steps of -30 degrees about Z, one step each time m_rotatePeriod
 * seconds have built up.
 */
using UnityEngine;

public class ProgressSpinner : MonoBehaviour
{
	private RectTransform m_transform = null;

	[SerializeField]
	private float m_rotatePeriod = 0.1f;
	private float m_rotateTimer = 0.0f;

	#region MonoBehaviour
	protected void Awake()
	{
		m_transform = gameObject.GetComponent<RectTransform>();
	}

	protected void Update()
	{
		m_rotateTimer += Time.deltaTime;

		if(m_rotateTimer >= m_rotatePeriod)
		{
			m_transform.localRotation *= Quaternion.Euler(0f, 0f, -30f);
			// Resetting to zero drops any overshoot, so at most one step happens per frame.
			m_rotateTimer = 0f;
		}
	}
	#endregion
}
