/*
 * Picks the iPad or standard camera by screen aspect, remembers that camera's starting position,
 * rotation and field of view, and moves it either instantly or through a DOTween sequence. At most
 * one sequence is kept: each new move or snap back kills the running one first, and the caller's
 * callback runs when a sequence finishes. Post effects on both cameras follow the device quality
 * settings and are reapplied whenever those change. Init must run first, since every other method
 * uses the active camera it sets.
 */
using UnityEngine;
using DG.Tweening;

public class LevelCamera : MonoBehaviour
{
	[SerializeField] private Camera m_standard;
	[SerializeField] private Camera m_iPad;

	public Camera Standard {
		get {
			return m_standard;
		}

		set {
			m_standard = value;
		}
	}

	public Camera IPad {
		get {
			return m_iPad;
		}

		set {
			m_iPad = value;
		}
	}

	public Camera Active {
		get {
			return m_activeCamera;
		}
	}

	private Camera	m_activeCamera;
	private DG.Tweening.Sequence m_tweenSequence;
	private Quaternion	m_resetRotation = Quaternion.identity;
	private Vector3		m_resetPosition = Vector3.zero;
	private float	m_resetFOV;

	private System.Action m_tweenCompleteCallback;

	private DeviceQuality m_deviceQuality;

	//---------------------------------------------------------------------------------------------
	public void Init()
	{
		// Both cameras are switched off first so only the chosen one ends up active.
		m_standard.gameObject.SetActive(false);
		m_iPad.gameObject.SetActive(false);

		m_activeCamera = EquivalentDevice.DeviceHasIPadAspect() ? m_iPad : m_standard;
		m_activeCamera.gameObject.SetActive(true);
		
		// The pose captured here is where ResetCamera and TweenToResetPosition return to.
		m_resetPosition = m_activeCamera.transform.position;
		m_resetRotation = m_activeCamera.transform.rotation;
		m_resetFOV		= m_activeCamera.fieldOfView;
		
		RefreshQuality();
		// The reference is kept so OnDestroy can unhook the handler; OnDestroy checks it for null
		// in case Init never ran.
		m_deviceQuality = GameController.Instance.DeviceQuality;
		m_deviceQuality.OnDeviceQualitySettingsChanged += RefreshQuality;
	}

	//---------------------------------------------------------------------------------------------
	protected void OnDestroy()
	{
		if (m_deviceQuality != null)
		{
			m_deviceQuality.OnDeviceQualitySettingsChanged -= RefreshQuality;
		}
	}

	//---------------------------------------------------------------------------------------------
	public void ResetCamera()
	{
		// Killing the sequence first stops a running tween from moving the camera away again after
		// the snap.
		ResetTweens();
		
		m_activeCamera.transform.position = m_resetPosition;
		m_activeCamera.transform.rotation = m_resetRotation;
		m_activeCamera.fieldOfView = m_resetFOV;
	}

	//---------------------------------------------------------------------------------------------
	public void TweenToResetPosition(float duration, System.Action tweenCompleteCallback)
	{
		ResetTweens();

		TweenCameraTo( m_activeCamera, m_resetRotation, m_resetPosition, m_resetFOV, duration, false, tweenCompleteCallback );
	}

	//---------------------------------------------------------------------------------------------
	public void TweenToMatch(LevelCamera other, float duration, System.Action tweenCompleteCallback)
	{
		Camera otherCamera = other.m_activeCamera;

		// Passes the other camera's rotation, so it goes to the rotation overload.
		TweenCameraTo( m_activeCamera, otherCamera.transform.rotation, otherCamera.transform.position, otherCamera.fieldOfView, duration, false, tweenCompleteCallback );
	}

	//---------------------------------------------------------------------------------------------
	public void Match(LevelCamera other)
	{
		m_activeCamera.transform.position = other.m_activeCamera.transform.position;
		m_activeCamera.transform.rotation = other.m_activeCamera.transform.rotation;
		m_activeCamera.fieldOfView = other.m_activeCamera.fieldOfView;
	}

	//---------------------------------------------------------------------------------------------
	public void ZoomToTarget( Vector3 zoomTarget, float fov, float duration, bool useUnscaledTime, System.Action tweenCompleteCallback )
	{
		// The current position is passed as the target, so the camera stays in place while it
		// turns to face zoomTarget and changes field of view.
		TweenCameraTo( m_activeCamera,
			   zoomTarget,
			   m_activeCamera.transform.position,
			   fov,
			   duration,
			   useUnscaledTime,
			   tweenCompleteCallback );
	}

	//---------------------------------------------------------------------------------------------
	private void TweenCameraTo( Camera cameraToTween, Vector3 lookAt, Vector3 position, float fov, float duration, bool useUnscaledTime, System.Action tweenCompleteCallback )
	{
		// The new callback replaces any stored one; a killed sequence never calls its callback.
		ResetTweens();
		
		m_tweenCompleteCallback = tweenCompleteCallback;
		
		m_tweenSequence = DOTween.Sequence().SetUpdate(useUnscaledTime).OnComplete( OnTweenComplete );
		// All three tweens are inserted at time 0, so rotation, move and field of view run in
		// parallel with the same duration and OutQuad ease; the sequence's single OnComplete fires
		// once after all of them end.
		m_tweenSequence.Insert(0, cameraToTween.transform.DOLookAt(lookAt, duration, AxisConstraint.None)).SetUpdate(useUnscaledTime).SetEase(Ease.OutQuad);
		m_tweenSequence.Insert(0, cameraToTween.transform.DOMove(position, duration)).SetUpdate(useUnscaledTime).SetEase(Ease.OutQuad);
		m_tweenSequence.Insert(0, cameraToTween.DOFieldOfView(fov, duration)).SetEase(Ease.OutQuad);
	}

	//---------------------------------------------------------------------------------------------
	private void TweenCameraTo( Camera cameraToTween, Quaternion rotation, Vector3 position, float fov, float duration, bool useUnscaledTime, System.Action tweenCompleteCallback )
	{
		// Works like the look-at overload, but rotates to an exact quaternion instead of aiming at
		// a point.
		ResetTweens();

		m_tweenCompleteCallback = tweenCompleteCallback;

		m_tweenSequence = DOTween.Sequence().SetUpdate(useUnscaledTime).OnComplete( OnTweenComplete );
		m_tweenSequence.Insert(0, cameraToTween.transform.DORotateQuaternion(rotation, duration)).SetUpdate(useUnscaledTime).SetEase(Ease.OutQuad);
		m_tweenSequence.Insert(0, cameraToTween.transform.DOMove(position, duration)).SetUpdate(useUnscaledTime).SetEase(Ease.OutQuad);
		m_tweenSequence.Insert(0, cameraToTween.DOFieldOfView(fov, duration)).SetEase(Ease.OutQuad);
	}

	//---------------------------------------------------------------------------------------------
	private void OnTweenComplete()
	{
		// Clearing the finished sequence keeps a later ResetTweens from killing a tween that
		// already ended.
		m_tweenSequence = null;
		if (m_tweenCompleteCallback != null)
		{
			// Cleared before the call, so a callback that starts a new tween keeps its new
			// callback.
			System.Action tweenCompleteCallback = m_tweenCompleteCallback;
			m_tweenCompleteCallback = null;
			tweenCompleteCallback();
		}
	}

	//---------------------------------------------------------------------------------------------
	private void ResetTweens()
	{
		if (m_tweenSequence != null)
		{
			// Kill does not complete the tween, so the killed sequence's OnComplete, and with it
			// the stored callback, does not run.
			m_tweenSequence.Kill();
			m_tweenSequence = null;
		}
	}

	//---------------------------------------------------------------------------------------------
	private void RefreshQuality()
	{
		bool antiAliasingEnabled = GameController.Instance.DeviceQuality.AntiAliasingEnabled;
		bool otherFxEnabled = GameController.Instance.DeviceQuality.AdditionalPostFxEnabled;
		
		RefreshQuality(m_standard, antiAliasingEnabled, otherFxEnabled);
		RefreshQuality(m_iPad, antiAliasingEnabled, otherFxEnabled);
	}
	
	//---------------------------------------------------------------------------------------------
	private void RefreshQuality(Camera camera, bool antiAliasingEnabled, bool otherFxEnabled)
	{
		// Either camera may be unassigned, and each effect component is optional; a missing one is
		// skipped.
		if (camera != null)
		{
			FXAA fxaa = camera.GetComponent<FXAA>();
			if (fxaa != null)
			{
				fxaa.enabled = antiAliasingEnabled;
			}

			FxPro fxPro = camera.GetComponent<FxPro>();
			if (fxPro != null)
			{
				fxPro.enabled = otherFxEnabled;
				// FxPro quality is set to Fastest each time, whatever the quality setting.
				fxPro.Quality = FxProNS.EffectsQuality.Fastest;
			}
		}
	}
}
