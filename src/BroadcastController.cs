/*
 * Mirrors the state of the BroadcastSystem singleton into local flags and turns its callbacks into
 * C# events for the rest of the game. Starting takes two asynchronous steps. Setup runs first with
 * the play button's rectangle. A countdown on the broadcast panel then calls StartBroadcasting,
 * and that result comes back through OnBroadcastStart. Pause, mic and front-camera calls update
 * the local flags at once. RefreshSettings re-reads every flag from the system on Awake, after
 * errors and when the app returns to the foreground.
 */
using UnityEngine;
using SA.Common.Models;
using SA.Common.Pattern;

public class BroadcastController : MonoBehaviour 
{
	/// <summary>
	/// These events start with an empty handler, so they are raised below without a null check.
	/// </summary>
	public event System.Action OnStarted = delegate {};
	public event System.Action OnStopped = delegate {};
	public event System.Action<Result> OnBroadcastError = delegate {};
	
	bool m_available;
	bool m_broadcasting;
	bool m_micOn;
	bool m_frontCamOn;
	bool m_isPaused;
	
	public bool Available { get { return m_available; } }
	public bool Broadcasting { get { return m_broadcasting; } }
	public bool MicOn { get { return m_micOn; } }
	public bool FrontCamOn { get { return m_frontCamOn; } }
	public bool Paused { get { return m_isPaused; } }
	
	protected void Awake()
	{
		BroadcastSystem.OnBroadcastStart += HandleBroadcastStartComplete;
		BroadcastSystem.OnBroadcastStop += HandleBroadcastStopComplete;
		BroadcastSystem.OnBroadcastError += HandleBroadcastError;

		RefreshSettings ();
	}
	
	public void StartBroadcast( float playButtonX, float playButtonY, float playButtonWidth, float playButtonHeight )
	{
		// The play button's rectangle goes to Setup, and the countdown appears only after a
		// successful setup result reaches ShowCountdownAndThenStart.
		BroadcastSystem.OnBroadcastSetup += ShowCountdownAndThenStart;
		BroadcastSystem.Instance.Setup(playButtonX, playButtonY, playButtonWidth, playButtonHeight);
	}

	void ShowCountdownAndThenStart(Result result)
	{
		// Each setup result is waited for once.
		BroadcastSystem.OnBroadcastSetup -= ShowCountdownAndThenStart;
		if(result.IsSucceeded) 
		{
			GameController.Instance.UIController.BroadcastPanel.ShowCountdown(BroadcastSystem.Instance.StartBroadcasting);
		} 
		else 
		{
			OnBroadcastError(result);
		}
	}
	
	public void StopBroadcast()
	{
		BroadcastSystem.Instance.StopBroadcasting();
	}

	public void PauseBroadcast()
	{
		m_isPaused = true;
		BroadcastSystem.Instance.PauseBroadcasting();
	}

	public void ResumeBroadcast()
	{
		m_isPaused = false;
		BroadcastSystem.Instance.ResumeBroadcasting();
	}

	public void ToggleMic()
	{
		// The local flag flips before the system call, so MicOn shows what was requested, not a
		// confirmed result.
		if( m_micOn )
		{
			m_micOn = false;
			BroadcastSystem.Instance.DisableMic();
		}
		else
		{
			m_micOn = true;
			BroadcastSystem.Instance.EnableMic();
		}
	}
	
	public void ToggleFrontCam()
	{
		if( m_frontCamOn )
		{
			DisableFrontCam();
		}
		else
		{
			EnableFrontCam();
		}
	}
	
	public void EnableFrontCam()
	{
		Rect rect = GameController.Instance.UIController.BroadcastPanel.FrontCameraRect;
		BroadcastSystem.Instance.EnableFrontCam( rect.x, rect.y, rect.width, rect.height );
		m_frontCamOn = true;
	}

	public void DisableFrontCam()
	{
		BroadcastSystem.Instance.DisableFrontCam();
		m_frontCamOn = false;
	}
			
	void HandleBroadcastStartComplete ( Result result )
	{
		if (result.IsSucceeded) 
		{
			m_broadcasting = true;
			OnStarted();
		}
		else
		{
			OnBroadcastError(result);
		}
	}

	void HandleBroadcastStopComplete ( Result result )
	{
		// The broadcasting flag is cleared and OnStopped raised even when the stop failed; the
		// failure is reported afterwards through OnBroadcastError.
		m_broadcasting = false;
		OnStopped();

		if (result.IsFailed) 
		{
			OnBroadcastError(result);
		}
	}

	void HandleBroadcastError( Result result )
	{
		GameController.Instance.UIController.BroadcastPanel.ShowError(result.Error.Message);
		OnBroadcastError(result);
		// After the error is shown and raised, every flag is re-read so the local state follows
		// whatever state the system is left in.
		RefreshSettings();
	}

	protected void OnApplicationPause( bool appInBackground )
	{
		// False means the app has come back to the foreground. A broadcast that is still running
		// is marked paused, overriding the value just read, and a popup lets the player choose
		// ResumeBroadcast or StopBroadcast.
		if(!appInBackground)
		{
			RefreshSettings();

			if( m_broadcasting )
			{
				m_isPaused = true;
				GameController.Instance.UIController.BroadcastPanel.ShowResumePopup(ResumeBroadcast, StopBroadcast);
			}
		}
	}
	
	void RefreshSettings()
	{
		// When the system reports unavailable, each && short-circuits, so the other queries are
		// skipped and every flag becomes false.
		m_available = BroadcastSystem.Instance.IsAvailable();
		m_broadcasting = m_available && BroadcastSystem.Instance.IsBroadcasting();
		m_micOn = m_available && BroadcastSystem.Instance.IsMicEnabled();
		m_frontCamOn = m_available && BroadcastSystem.Instance.IsFrontCamEnabled();
		m_isPaused = m_available && BroadcastSystem.Instance.IsPaused();
	}
}
