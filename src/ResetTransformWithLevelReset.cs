/*
 * Puts an object back to the local position, rotation and scale it had at Awake each time Level
 * raises its reset event. Awake stores the pose and subscribes, and OnDestroy unsubscribes so the
 * static event no longer calls a destroyed object.
 */
using UnityEngine;

public class ResetTransformWithLevelReset : MonoBehaviour
{
	Vector3 m_resetPosition;
	Quaternion m_resetRotation;
	Vector3 m_resetScale;

	protected void Awake()
	{
		// Local values are kept, so the restored pose is relative to whatever the parent is at
		// reset time.
		m_resetPosition = gameObject.transform.localPosition;
		m_resetRotation = gameObject.transform.localRotation;
		m_resetScale = gameObject.transform.localScale;

		Level.OnLevelReset += HandleLevelReset;
	}

	protected void OnDestroy()
	{
		Level.OnLevelReset -= HandleLevelReset;
	}

	void HandleLevelReset(Level level)
	{
		gameObject.transform.localPosition = m_resetPosition;
		gameObject.transform.localRotation = m_resetRotation;
		gameObject.transform.localScale = m_resetScale;
	}
}
