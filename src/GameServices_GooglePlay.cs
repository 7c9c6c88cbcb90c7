/*
 * Adapts the Google Play plugin to IGameServices. Initialise stores the local leaderboard and
 * achievement data and the callbacks, subscribes handlers to plugin events, and runs the connect
 * handler at once if the player is already connected. Requests to show leaderboards or
 * achievements while disconnected are stored and start a connect, and the event handlers fulfil
 * them later. The first connect of a session submits local scores, loads achievements and loads
 * player scores, and the arrival of each of these triggers further work in its handler. Score,
 * achievement and reset calls made while disconnected are dropped.
 */
using UnityEngine;
using SA.Common.Pattern;
using System.Collections.Generic;

public class GameServices_GooglePlay : IGameServices 
{
	/// <summary>
	/// This sentinel leaderboard ID makes _ShowLeaderboard open the all-leaderboards UI rather than
	/// a single board.
	/// </summary>
	private static string ALL_LEADERBOARDS = "all";

	LeaderboardBase[] m_leaderboardData;
	Achievement[] m_achievementData;

	System.Action m_onSignInSuceeded;
	System.Action m_onSignInFailed;
	System.Action m_onSignedOut;

	/// <summary>
	/// Holds the pending leaderboard request, and empty means none. _Show sets it, and Reset clears
	/// it after showing or when a connect fails.
	/// </summary>
	string m_leaderboardToShow = string.Empty;

	/// <summary>
	/// Lets OnConnected tell the first connect of the session from later ones.
	/// </summary>
	bool m_previouslyConnectedThisSession = false;
	/// <summary>
	/// Ensures local achievements are submitted only after the first successful achievements load.
	/// </summary>
	bool m_achievementsLoaded = false;

	GP_ConnectionResultCode m_previousConnectionResultCode = GP_ConnectionResultCode.UNKNOWN;

	/// <summary>
	/// ShowAchievements sets this when it must wait for a connect. OnConnected on a later connect,
	/// OnAchievmentsLoaded on the first connect, or a failed connect clears it.
	/// </summary>
	bool m_pendingAchievementsShow = false;

	Dictionary<string, long> m_achievementValueInService = new Dictionary<string, long>();

	public bool SignedIn
	{
		get
		{
			return GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED;
		}
	}

	public GameServices_GooglePlay()
	{
	}

	public void Initialise( LeaderboardBase[] leaderBoardData, Achievement[] achievementData, System.Action onSignedIn, System.Action onSignInFailed, System.Action onSignedOut )
	{
		m_leaderboardData		= leaderBoardData;
		m_achievementData		= achievementData;
		m_onSignInSuceeded		= onSignedIn;
		m_onSignInFailed		= onSignInFailed;
		m_onSignedOut			= onSignedOut;

		// Each call adds these handlers again, so a second Initialise makes every event reach them
		// twice.
		GooglePlayConnection.ActionPlayerConnected			+= OnConnected;
		GooglePlayConnection.ActionPlayerDisconnected		+= OnDisconnected;
		GooglePlayConnection.ActionConnectionResultReceived	+= OnConnectionResult;
		GooglePlayManager.ActionScoreSubmited				+= OnScoreSubmited;
		GooglePlayManager.ActionAchievementsLoaded			+= OnAchievmentsLoaded;
		GooglePlayManager.ActionScoresListLoaded			+= OnLeaderBoardsLoaded;

		if( GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED )
		{
			OnConnected();
		}
	}

	public void ShowLeaderboard( string leaderboadID )
	{
		_Show( leaderboadID );
	}

	public void ShowAllLeaderboards()
	{
		_Show( ALL_LEADERBOARDS );
	}

	public void ShowAchievements()
	{
		if( GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED )
		{
			Singleton<GooglePlayManager>.Instance.ShowAchievementsUI();
		}
		else
		{
			m_pendingAchievementsShow = true;
			Singleton<GooglePlayConnection>.Instance.Connect();
		}
	}

	public void SubmitScore( int score, string leaderboardId )
	{
		if( GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED )
		{
			Singleton<GooglePlayManager>.Instance.SubmitScoreById( leaderboardId, score );
		}
	}

	public void SubmitScore( long score, string leaderboardId )
	{
		if( GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED )
		{
			Singleton<GooglePlayManager>.Instance.SubmitScoreById( leaderboardId, score );
		}
	}

	public void SubmitScore( float score, string leaderboardId )
	{
		if( GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED )
		{
			// Float scores are sent as rounded hundredths: 12.34 becomes 1234.
			// OnLeaderBoardsLoaded divides by 100 to turn this back into 12.34.
			Singleton<GooglePlayManager>.Instance.SubmitScoreById( leaderboardId, Mathf.RoundToInt( score * 100 ) );
		}
	}

	public void SubmitAchievement( string id, long value, long target )
	{
		if( GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED )
		{
			// A target of 1 is treated as a one-step achievement. It is unlocked and revealed once
			// value reaches 1, and a value of 0 does nothing.
			if( target == 1 )
			{
				if( value >= target )
				{
					Singleton<GooglePlayManager>.Instance.UnlockAchievementById( id );
					Singleton<GooglePlayManager>.Instance.RevealAchievementById( id );
				}
			}
			else
			{
				// Incremental achievements are looked up in the list the service has loaded. If
				// the achievement is not there yet, nothing is sent.
				GPAchievement achievement = Singleton<GooglePlayManager>.Instance.Achievements.Find( data => data.Id == id );

				if( achievement != null )
				{
					// Only the gap to the service's step count is sent. A value of 7 against 4
					// current steps increments by 3, and a value at or below the current steps
					// sends nothing.
					int difference = ((int)value) - achievement.CurrentSteps;

					if( difference > 0 )
					{
						Singleton<GooglePlayManager>.Instance.IncrementAchievementById( id, difference );
					}
				}
			}
		}
	}

	public void ResetAchievements()
	{
		if( GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED )
		{
			Singleton<GooglePlayManager>.Instance.ResetAllAchievements();
		}
	}

	public void SignIn()
	{
		Singleton<GooglePlayConnection>.Instance.Connect();
	}

	public void SignOut()
	{
		Singleton<GooglePlayConnection>.Instance.Disconnect();
	}

	void _Show( string leaderboard )
	{
		// The request is kept until shown. OnScoreSubmited retries it after the first connect's
		// score submissions, and a later connect shows it at once.
		m_leaderboardToShow = leaderboard;

		if( GooglePlayConnection.State == GPConnectionState.STATE_CONNECTED )
		{
			_ShowLeaderboard( m_leaderboardToShow );
		}
		else
		{
			Singleton<GooglePlayConnection>.Instance.Connect();
		}
	}

	void _ShowLeaderboard( string leaderboard )
	{
		if( string.IsNullOrEmpty( leaderboard ) == false )
		{
			if( leaderboard == ALL_LEADERBOARDS )
			{
				Singleton<GooglePlayManager>.Instance.ShowLeaderBoardsUI();
			}
			else
			{
				Singleton<GooglePlayManager>.Instance.ShowLeaderBoardById( leaderboard );
			}
		}

		// The request is cleared even when nothing was shown, so each request is shown at most
		// once.
		Reset();
	}

	void Reset()
	{
		m_leaderboardToShow = string.Empty;
	}

// event handlers

	void OnConnected()
	{
		// The first connect of the session pushes local scores, loads achievements and loads
		// player scores. Later connects only honour a pending achievements or leaderboard request.
		// The success callback fires on every connect.
		if( m_previouslyConnectedThisSession == false )
		{
			SubmitScores();

			Singleton<GooglePlayManager>.Instance.LoadAchievements();

			LoadScores();

			m_previouslyConnectedThisSession = true;
		}
		else if( m_pendingAchievementsShow == true )
		{
			m_pendingAchievementsShow = false;
			Singleton<GooglePlayManager>.Instance.ShowAchievementsUI();
		}
		else if( string.IsNullOrEmpty( m_leaderboardToShow ) == false )
		{
			_ShowLeaderboard( m_leaderboardToShow );
		}

		if( m_onSignInSuceeded != null )
		{
			m_onSignInSuceeded.Invoke();
		}
	}

	void OnDisconnected()
	{
		if( m_onSignedOut != null )
		{
			m_onSignedOut.Invoke();
		}
	}

	void OnConnectionResult( GooglePlayConnectionResult result )
	{
		m_previousConnectionResultCode = result.code;

		if( result.code != GP_ConnectionResultCode.SUCCESS )
		{
			// A failed connect drops the requests that waited on it.
			m_pendingAchievementsShow = false;
			Reset();
			if( m_onSignInFailed != null )
			{
				m_onSignInFailed.Invoke();
			}
		}
	}

	void OnAchievmentsLoaded( GooglePlayResult result )
	{
		if( m_achievementsLoaded == false && result.IsSucceeded == true )
		{
			m_achievementsLoaded = true;

			// Every local achievement is submitted once the service's achievement list is
			// available.
			foreach( Achievement achievement in m_achievementData )
			{
				achievement.Submit();
			}

			// The first-connect branch of OnConnected does not check this flag, so a show request
			// made before the first connect is honoured here once achievements have loaded.
			if( m_pendingAchievementsShow == true )
			{
				m_pendingAchievementsShow = false;
				Singleton<GooglePlayManager>.Instance.ShowAchievementsUI();
			}
		}
	}

	void OnLeaderBoardsLoaded( GooglePlayResult res )
	{
		// This runs for every scores-list load, so each per-board load from the first connect
		// refreshes every known board. Boards the plugin has not loaded yet return null and are
		// skipped.
		foreach( LeaderboardBase leaderboardBase in m_leaderboardData )
		{
			GPLeaderBoard board = Singleton<GooglePlayManager>.Instance.GetLeaderBoard( leaderboardBase.ID );
			
			if( board != null )
			{
				GPScore score = board.GetCurrentPlayerScore( GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL );

					// Only int and float boards are refreshed. The float branch divides by 100 to
					// undo the scaling in SubmitScore, so a stored 1234 becomes 12.34.
					if( leaderboardBase is Leaderboard<int> )
				{
					( leaderboardBase as Leaderboard<int> ).Refresh( (int)score.score );
				}
				else if ( leaderboardBase is Leaderboard<float> )
				{
					float convertedScore = (float)score.score / 100;

					( leaderboardBase as Leaderboard<float> ).Refresh( convertedScore );
				}
			}
		}
	}

	void SubmitScores()
	{
		if( m_leaderboardData != null )
		{
			foreach( LeaderboardBase leaderboardBase in m_leaderboardData )
			{
				leaderboardBase.SubmitScore();
			}
		}
	}

	void LoadScores()
	{
		if( m_leaderboardData != null )
		{
			foreach( LeaderboardBase leaderboardBase in m_leaderboardData )
			{
				Singleton<GooglePlayManager>.Instance.LoadPlayerCenteredScores( leaderboardBase.ID, GPBoardTimeSpan.ALL_TIME, GPCollectionType.GLOBAL );
			}
		}
	}

	/// <summary>
	/// Any score submission result retries a pending leaderboard request through _Show, which shows
	/// it if connected or else asks to connect again.
	/// </summary>
	void OnScoreSubmited( GP_LeaderboardResult result )
	{
		if( string.IsNullOrEmpty( m_leaderboardToShow ) == false )
		{
			_Show( m_leaderboardToShow );
		}
	}
}
