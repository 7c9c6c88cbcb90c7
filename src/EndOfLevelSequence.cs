using DG.Tweening;
using UnityEngine;

/// <summary>
/// Sequence that happens at the end of the level
/// </summary>
public class EndOfLevelSequence
{
	private const float ZOOMED_FOV = 10f;

	private const float MAX_SEQUENCE_TIME = 5f;

	public const float DEFAULT_SLOWED_TIME_SCALE = 0.1f;

	private Camera m_camera;

	private Quaternion m_defaultRotation = Quaternion.identity;

	private Tweener m_cameraFovTweener;

	private Tweener m_cameraLookAtTweener;

	private float m_defaultFieldOfView;

	private bool m_sequenceActive;

	private int m_sequenceCount;

	public EndOfLevelSequence(LevelCameras cameras)
	{
		m_camera = cameras.Game.Active;
		m_defaultFieldOfView = m_camera.fieldOfView;
		m_defaultRotation = m_camera.transform.rotation;
	}

	public void Reset()
	{
		KillTweens();
		m_camera.fieldOfView = m_defaultFieldOfView;
		m_camera.transform.rotation = m_defaultRotation;
		// Time scale is global, so Reset must restore it or the whole game stays slowed.
		SetTimeScale(1f);
		m_sequenceActive = false;
	}

	/// <summary>
	/// Transitions out of the game scene
	/// </summary>
	public void StartTransition(Vector3 zoomTarget, float slowedTimeScale, bool zoom, float duration)
	{
		if (!m_sequenceActive)
		{
			if (zoom)
			{
				// SetUpdate(true) runs the tweens on unscaled time, so the zoom keeps its real
				// duration while time is slowed.
				m_cameraLookAtTweener = m_camera.transform.DOLookAt(zoomTarget, duration).SetEase(Ease.OutQuad).SetUpdate(true).OnComplete(delegate
				{
					m_cameraLookAtTweener = null;
				});
				m_cameraFovTweener = m_camera.DOFieldOfView(ZOOMED_FOV, duration).SetEase(Ease.OutQuad).SetUpdate(true).OnComplete(delegate
				{
					m_cameraFovTweener = null;
				});
			}
			SetTimeScale(slowedTimeScale);
			GameController.Instance.InteractiveElementController.InputLocked = true;
			m_sequenceActive = true;
			// Caps the sequence at MAX_SEQUENCE_TIME seconds. A delayed call left from an earlier
			// sequence sees a newer count and does nothing.
			int sequenceCount = ++m_sequenceCount;
			Timer.DelayedCall(MAX_SEQUENCE_TIME, () => { if (sequenceCount == m_sequenceCount) StartTransitionBackAfterMaxDelay(); });
		}
	}

	/// <summary>
	/// Causes the camera to transition back to it's previous state because the user did some action during the sequence
	/// </summary>
	public void StartTransitionBack(float duration)
	{
		if (m_sequenceActive)
		{
			KillTweens();
			// The return tweens are not stored, so a later KillTweens or Reset does not stop them.
			m_camera.DOFieldOfView(m_defaultFieldOfView, duration);
			m_camera.transform.DORotate(m_defaultRotation.eulerAngles, duration);
			SetTimeScale(1f);
			m_sequenceActive = false;
		}
	}

	private void StartTransitionBackAfterMaxDelay()
	{
		StartTransitionBack(Level.END_OF_LEVEL_SEQUENCE_TRANSITION_BACK_TIME);
	}

	private void SetTimeScale(float scale)
	{
		Time.timeScale = scale;
	}

	private void KillTweens()
	{
		if (m_cameraLookAtTweener != null)
		{
			m_cameraLookAtTweener.Kill();
			m_cameraLookAtTweener = null;
		}

		if (m_cameraFovTweener != null)
		{
			m_cameraFovTweener.Kill();
			m_cameraFovTweener = null;
		}
	}
}
