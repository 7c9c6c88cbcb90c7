// Stand-in for Stan's Assets Android Native Google Play services (connection, leaderboards, achievements): plain stand-in; connects locally (a test may make the player cancel the next attempt) and keeps what is submitted.
using System;
using System.Collections.Generic;
using SA.Common;
using SA.Common.Models;
using SA.Common.Pattern;
using UnityEngine;

public enum GPConnectionState { STATE_CONNECTING, STATE_CONNECTED, STATE_DISCONNECTED }

public enum GP_ConnectionResultCode { UNKNOWN, SUCCESS, CANCELED }

public enum GPBoardTimeSpan { ALL_TIME }

public enum GPCollectionType { GLOBAL }

public class GooglePlayConnectionResult
{
	public GP_ConnectionResultCode code;
}

public class GooglePlayResult : Result { }

public class GP_LeaderboardResult : GooglePlayResult { }

public class GPScore
{
	public long score;
}

public class GPLeaderBoard
{
	readonly GPScore m_playerScore;
	public GPLeaderBoard(long playerScore) { m_playerScore = new GPScore { score = playerScore }; }
	/// <summary>
	/// Both arguments are ignored here, so every time span and collection gives the same stored
	/// score, whereas the real plugin keeps separate scores for each.
	/// </summary>
	public GPScore GetCurrentPlayerScore(GPBoardTimeSpan span, GPCollectionType collection) => m_playerScore;
}

public class GPAchievement
{
	public string Id;
	public int CurrentSteps;
	public bool Unlocked;
	public bool Revealed;
}

public class GooglePlayConnection : Singleton<GooglePlayConnection>
{
	sealed class S { public GPConnectionState state = GPConnectionState.STATE_DISCONNECTED; public bool cancelNext; public Action connected, disconnected; public Action<GooglePlayConnectionResult> result; }
	static S St => SA_Runner.State<S>();

	public static GPConnectionState State => St.state;
	public static event Action ActionPlayerConnected { add { St.connected += value; } remove { St.connected -= value; } }
	public static event Action ActionPlayerDisconnected { add { St.disconnected += value; } remove { St.disconnected -= value; } }
	public static event Action<GooglePlayConnectionResult> ActionConnectionResultReceived { add { St.result += value; } remove { St.result -= value; } }

	// For tests: the player cancels the next connection attempt.
	public static void TestCancelNextConnect() => St.cancelNext = true;

	/// <summary>
	/// No Google Play services are involved: the attempt finishes on a later frame and succeeds
	/// unless a test asked for a cancel, whereas the real plugin signs the player in through Google
	/// Play.
	/// </summary>
	public void Connect()
	{
		if (St.state == GPConnectionState.STATE_CONNECTED || St.state == GPConnectionState.STATE_CONNECTING) return;
		St.state = GPConnectionState.STATE_CONNECTING;
		SA_Runner.Later(() =>
		{
			if (St.state != GPConnectionState.STATE_CONNECTING) return;
			if (St.cancelNext)
			{
				St.cancelNext = false;
				St.state = GPConnectionState.STATE_DISCONNECTED;
				St.result?.Invoke(new GooglePlayConnectionResult { code = GP_ConnectionResultCode.CANCELED });
				return;
			}
			St.state = GPConnectionState.STATE_CONNECTED;
			Debug.Log("Google Play: player connected");
			St.result?.Invoke(new GooglePlayConnectionResult { code = GP_ConnectionResultCode.SUCCESS });
			St.connected?.Invoke();
		});
	}

	public void Disconnect()
	{
		bool wasConnected = St.state == GPConnectionState.STATE_CONNECTED;
		St.state = GPConnectionState.STATE_DISCONNECTED;
		if (wasConnected) St.disconnected?.Invoke();
	}
}

public class GooglePlayManager : Singleton<GooglePlayManager>
{
	sealed class S
	{
		public Action<GP_LeaderboardResult> scoreSubmitted;
		public Action<GooglePlayResult> achievementsLoaded, scoresLoaded;
		public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		public readonly Dictionary<string, GPAchievement> achievements = new Dictionary<string, GPAchievement>();
		public string shown;
	}
	static S St => SA_Runner.State<S>();

	public static event Action<GP_LeaderboardResult> ActionScoreSubmited { add { St.scoreSubmitted += value; } remove { St.scoreSubmitted -= value; } }
	public static event Action<GooglePlayResult> ActionAchievementsLoaded { add { St.achievementsLoaded += value; } remove { St.achievementsLoaded -= value; } }
	public static event Action<GooglePlayResult> ActionScoresListLoaded { add { St.scoresLoaded += value; } remove { St.scoresLoaded -= value; } }

	// What the service holds, for tests: the best score per leaderboard, the achievements by id, and the last UI shown.
	public static Dictionary<string, long> SubmittedScores => St.scores;
	public static Dictionary<string, GPAchievement> SubmittedAchievements => St.achievements;
	public static string LastShownUI => St.shown;

	readonly Dictionary<string, GPLeaderBoard> m_boards = new Dictionary<string, GPLeaderBoard>();
	public List<GPAchievement> Achievements { get; } = new List<GPAchievement>();

	/// <summary>
	/// The best score per board is kept locally, and a frame later the call always reports success
	/// without contacting Google Play; the real plugin's result depends on the service's answer.
	/// </summary>
	public void SubmitScoreById(string leaderboardId, long score)
	{
		if (!St.scores.TryGetValue(leaderboardId, out long best) || score > best) St.scores[leaderboardId] = score;
		SA_Runner.Later(() => St.scoreSubmitted?.Invoke(new GP_LeaderboardResult()));
	}

	// A board is loaded only when the player has a score on it.
	public void LoadPlayerCenteredScores(string leaderboardId, GPBoardTimeSpan span, GPCollectionType collection) => SA_Runner.Later(() =>
	{
		if (St.scores.TryGetValue(leaderboardId, out long score)) m_boards[leaderboardId] = new GPLeaderBoard(score);
		St.scoresLoaded?.Invoke(new GooglePlayResult());
	});

	public GPLeaderBoard GetLeaderBoard(string leaderboardId) => m_boards.TryGetValue(leaderboardId, out var b) ? b : null;

	public void LoadAchievements() => SA_Runner.Later(() =>
	{
		Achievements.Clear();
		Achievements.AddRange(St.achievements.Values);
		St.achievementsLoaded?.Invoke(new GooglePlayResult());
	});

	GPAchievement Held(string id)
	{
		if (!St.achievements.TryGetValue(id, out var a)) St.achievements[id] = a = new GPAchievement { Id = id };
		return a;
	}

	public void UnlockAchievementById(string id) => Held(id).Unlocked = true;
	public void RevealAchievementById(string id) => Held(id).Revealed = true;
	public void IncrementAchievementById(string id, int steps) => Held(id).CurrentSteps += steps;

	public void ResetAllAchievements()
	{
		St.achievements.Clear();
		Achievements.Clear();
	}

	public void ShowAchievementsUI() => Show("achievements");
	public void ShowLeaderBoardsUI() => Show("leaderboards");
	public void ShowLeaderBoardById(string leaderboardId) => Show("leaderboard " + leaderboardId);

	/// <summary>
	/// Only the name of the screen is recorded and logged; the real plugin opens the Google Play
	/// interface instead.
	/// </summary>
	void Show(string ui)
	{
		St.shown = ui;
		Debug.Log("Google Play: showing " + ui);
	}
}
