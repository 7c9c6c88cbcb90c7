/*
 * Stands in for the platform game service. It keeps a local signed-in flag, logs each call instead
 * of reaching a service, and fires the callbacks given to Initialise. Score, achievement and reset
 * calls log only while signed in, so SignIn must run first for them to produce output.
 */
using UnityEngine;

public class GameServices_EditorDummy : IGameServices 
{
	System.Action m_onSignInSuceeded;
	System.Action m_onSignInFailed;
	System.Action m_onSignedOut;
	/// <summary>
	/// Starts false. Only SignIn sets it and only SignOut clears it.
	/// </summary>
	bool m_signedIn;

	public bool SignedIn
	{
		get
		{
			return m_signedIn;
		}
	}

	public GameServices_EditorDummy()
	{
	}

	public void Initialise( LeaderboardBase[] leaderBoardData, Achievement[] achievementData, System.Action onSignedIn, System.Action onSignInFailed, System.Action onSignedOut )
	{
		DEBUG.LOG( "GameServices::Initialised" );
		m_onSignInSuceeded		= onSignedIn;
		m_onSignInFailed		= onSignInFailed;
		m_onSignedOut			= onSignedOut;
	}

	public void ShowLeaderboard( string leaderboadID )
	{
		DEBUG.LOG( "GameServices::ShowLeaderboard" );
	}

	public void ShowAllLeaderboards()
	{
		DEBUG.LOG( "GameServices::ShowAllLeaderboards" );
	}

	public void ShowAchievements()
	{
		DEBUG.LOG( "GameServices::ShowAchievements" );
	}

	public void SubmitScore( int score, string leaderboardId )
	{
		_SubmitScore<int>( score, leaderboardId );
	}

	public void SubmitScore( long score, string leaderboardId )
	{
		_SubmitScore<long>( score, leaderboardId );
	}

	public void SubmitScore( float score, string leaderboardId )
	{
		_SubmitScore<float>( score, leaderboardId );
	}

	/// <summary>
	/// All three SubmitScore overloads route here, so int, long and float scores reach the same log
	/// line through string concatenation.
	/// </summary>
	void _SubmitScore<ScoreType>( ScoreType score, string leaderboardId )
	{
		if( m_signedIn )
		{
			DEBUG.LOG( "GameServices::SubmitScore: " + score + " for " + leaderboardId );
		}
	}

	public void SubmitAchievement( string id, long value, long target )
	{
		if( m_signedIn )
		{
			DEBUG.LOG( "GameServices::SubmitAchievement: " + value + "(target " + target + ") for " + id );
		}
	}

	public void ResetAchievements()
	{
		if( m_signedIn )
		{
			DEBUG.LOG( "GameServices::ResetAchievements - success" );
		}
	}

	/// <summary>
	/// A second SignIn while already signed in counts as a failure, so the failure callback runs
	/// rather than the success one.
	/// </summary>
	public void SignIn()
	{
		if( m_signedIn == false )
		{
			m_signedIn = true;

			DEBUG.LOG( "GameServices::SignIn: sign in success" );

			if( m_onSignInSuceeded != null )
			{
				m_onSignInSuceeded.Invoke();
			}
		}
		else
		{
			DEBUG.ERROR( "GameServices::SignIn: trying to sign in when already signed in" );

			if( m_onSignInFailed != null )
			{
				m_onSignInFailed.Invoke();
			}
		}
	}

	/// <summary>
	/// Signing out when not signed in only logs an error, and no callback runs.
	/// </summary>
	public void SignOut()
	{
		if( m_signedIn == true )
		{
			m_signedIn = false;

			DEBUG.LOG( "GameServices::SignOut: sign out success" );

			if( m_onSignedOut != null )
			{
				m_onSignedOut.Invoke();
			}
		}
		else
		{
			DEBUG.ERROR( "GameServices::SignOut: trying to sign out when not signed in" );
		}
	}
}
