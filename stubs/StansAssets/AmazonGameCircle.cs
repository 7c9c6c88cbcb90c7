// Stand-in for Stan's Assets Amazon Native GameCircle (SA_AmazonGameCircleManager, AMN_* results, settings): plain stand-in; connects locally and keeps what is submitted.
using System;
using System.Collections.Generic;
using SA.Common;
using SA.Common.Pattern;
using UnityEngine;

/// <summary>
/// Nothing reaches Amazon's service. Connect and the requests answer with success through
/// SA_Runner.Later, each leaderboard keeps only its highest submitted score, each achievement keeps
/// its highest progress, and the overlays are only logged and remembered.
/// </summary>
public class AmazonNativeSettings : ScriptableObject { }

public class AMN_Result
{
	public bool isSuccess { get; }
	public AMN_Result(bool success) { isSuccess = success; }
}

public class AMN_InitializeResult : AMN_Result { public AMN_InitializeResult(bool success) : base(success) { } }

public class AMN_SubmitLeaderboardResult : AMN_Result { public AMN_SubmitLeaderboardResult(bool success) : base(success) { } }

public class AMN_RequestAchievementsResult : AMN_Result { public AMN_RequestAchievementsResult(bool success) : base(success) { } }

public class SA_AmazonGameCircleManager : Singleton<SA_AmazonGameCircleManager>
{
	sealed class S
	{
		public readonly Dictionary<string, long> scores = new Dictionary<string, long>();
		public readonly Dictionary<string, float> achievements = new Dictionary<string, float>();
		public string shown;
	}
	static S St => SA_Runner.State<S>();

	// What the service holds, for tests: the best score per leaderboard, achievement progress (percent) by id, and the last overlay shown.
	public static Dictionary<string, long> SubmittedScores => St.scores;
	public static Dictionary<string, float> AchievementProgress => St.achievements;
	public static string LastShownUI => St.shown;

	public event Action<AMN_InitializeResult> OnInitializeResult;
	public event Action<AMN_SubmitLeaderboardResult> OnSubmitLeaderboardReceived;
	public event Action<AMN_RequestAchievementsResult> OnRequestAchievementsReceived;

	public bool IsInitialized { get; private set; }

	public void Connect() => SA_Runner.Later(() =>
	{
		IsInitialized = true;
		Debug.Log("GameCircle: player connected");
		OnInitializeResult?.Invoke(new AMN_InitializeResult(true));
	});

	public void Disconnect() => IsInitialized = false;

	public void SubmitLeaderBoardProgress(string leaderboardId, long score)
	{
		if (!St.scores.TryGetValue(leaderboardId, out long best) || score > best) St.scores[leaderboardId] = score;
		SA_Runner.Later(() => OnSubmitLeaderboardReceived?.Invoke(new AMN_SubmitLeaderboardResult(true)));
	}

	public void UpdateAchievementProgress(string achievementId, float progress)
	{
		if (!St.achievements.TryGetValue(achievementId, out float held) || progress > held) St.achievements[achievementId] = progress;
	}

	public void RequestAchievements() => SA_Runner.Later(() => OnRequestAchievementsReceived?.Invoke(new AMN_RequestAchievementsResult(true)));

	public void ShowAchievementsOverlay() => Show("achievements");
	public void ShowLeaderboardsOverlay() => Show("leaderboards");

	void Show(string ui)
	{
		St.shown = ui;
		Debug.Log("GameCircle: showing " + ui);
	}
}
