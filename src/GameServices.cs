using UnityEngine;
using System;

using SocialPlatforms = UnityEngine.SocialPlatforms;

#if GAME_SERVICES
public interface IGameServices
{
    bool SignedIn { get; }
    void Initialise(LeaderboardBase[] leaderBoardData, Achievement[] achievementData, Action onSignedIn, Action onSignInFailed, Action onSignedOut);
    void ShowLeaderboard(string leaderboadID);
    void ShowAllLeaderboards();
    void ShowAchievements();
    void SubmitScore(int score, string leaderboardId);
    void SubmitScore(long score, string leaderboardId);
    void SubmitScore(float score, string leaderboardId);
    void SubmitAchievement(string id, long value, long target);
    void ResetAchievements();
    void SignIn();
    void SignOut();
}

public class GameServices_iOS : IGameServices
{
    private static string ALL_LEADERBOARDS = "all";
    LeaderboardBase[] m_leaderboardData;
    Achievement[] m_achievementData;

    Action m_onSignInSuceeded;
    Action m_onSignInFailed;

    bool m_pendingAchievementsShow = false;

    string m_leaderboardToShow = string.Empty;

    public bool SignedIn
    {
        get { return Social.localUser.authenticated; }
    }

    public void Initialise(LeaderboardBase[] leaderBoardData, Achievement[] achievementData, Action onSignedIn, Action onSignInFailed, Action onSignedOut)
    {
        m_leaderboardData = leaderBoardData;
        m_achievementData = achievementData;


        m_onSignInSuceeded = onSignedIn;
        m_onSignInFailed = onSignInFailed;
    }

    public void ShowLeaderboard(string leaderboadID)
    {
        _Show(leaderboadID);
    }

    public void ShowAllLeaderboards()
    {
        _Show(ALL_LEADERBOARDS);
    }

    public void ShowAchievements()
    {
        if(Social.localUser.authenticated)
        {
            Social.ShowAchievementsUI();
        }
        else
        {
            m_pendingAchievementsShow = true;
            Social.localUser.Authenticate(HandleAuthenticationComplete);
        }
    }

    public void SubmitScore(int score, string leaderboardId)
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(score, leaderboardId, HandleScoreSubmited);
        }
    }

    public void SubmitScore(long score, string leaderboardId)
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportScore(score, leaderboardId, HandleScoreSubmited);
        }
    }

    public void SubmitScore(float score, string leaderboardId)
    {
        if (Social.localUser.authenticated)
        {
            Social.ReportScore((long)score, leaderboardId, HandleScoreSubmited);
        }
    }

    public void SubmitAchievement(string id, long value, long target)
    {
        if (Social.localUser.authenticated)
        {
            if (value > 0)
            {
                double progress = Mathf.Min(((float)value / (float)target) * 100.0f, 100.0f);
                Social.ReportProgress(id, progress, HandleAchievementSubmited);
            }
        }
    }

    public void ResetAchievements()
    {
        if(Social.localUser.authenticated)
        {
        }
    }

    public void SignIn()
    {
        if(!Social.localUser.authenticated)
        {
            Social.localUser.Authenticate(HandleAuthenticationComplete);
        }
    }

    public void SignOut()
    {
    }

    void _Show(string leaderboard)
    {
        m_leaderboardToShow = leaderboard;

        if (Social.localUser.authenticated)
        {
            _ShowLeaderboard(m_leaderboardToShow);
        }
        else
        {
            Social.localUser.Authenticate(HandleAuthenticationComplete);
        }
    }

    void _ShowLeaderboard(string leaderboard)
    {
        if(!string.IsNullOrEmpty(leaderboard))
        {
            Social.ShowLeaderboardUI();
        }

        Reset();
    }

    void Reset()
    {
        m_leaderboardToShow = string.Empty;
    }

    void SubmitScores()
    {
        if (m_leaderboardData != null)
        {
            for (int i = 0; i < m_leaderboardData.Length; i++)
            {
                LeaderboardBase leaderboard = m_leaderboardData[i];

                leaderboard.SubmitScore();
            }
        }
    }

    void SubmitAchievements()
    {
        if (m_achievementData != null)
        {
            for (int i = 0; i < m_achievementData.Length; i++)
            {
                Achievement achievement = m_achievementData[i];

                achievement.Submit();
            }
        }

        if (m_pendingAchievementsShow)
        {
            m_pendingAchievementsShow = false;
            Social.ShowAchievementsUI();
        }
    }

    void HandleAuthenticationComplete(bool success)
    {
        if(success)
        {
            SubmitScores();
            SubmitAchievements();
            if (m_onSignInSuceeded != null)
            {
                m_onSignInSuceeded();
            }
        }
        else
        {
            Reset();
            m_pendingAchievementsShow = false;
            if (m_onSignInFailed != null)
            {
                m_onSignInFailed();
            }
        }
    }

    void HandleScoreSubmited(bool success)
    {
        if(success)
        {
            ShowLeaderboard(m_leaderboardToShow);
        }
    }

    void HandleAchievementSubmited(bool success)
    {
    }
}

#if (UNITY_ANDROID || UNITY_AMAZON) && !SKIP_GAME_SERVICES
public class GameServices_Amazon : IGameServices
{
    private static string ALL_LEADERBOARDS = "all";
    bool m_showAchievements = false;
    LeaderboardBase[] m_leaderboardData;
    Achievement[] m_achievementData;

    Action m_onSignInSuceeded;
    Action m_onSignInFailed;

    string m_leaderboardToShow = string.Empty;
    bool m_firstConnection = false;

    public bool SignedIn
    {
        get { return SA_AmazonGameCircleManager.Instance.IsInitialized; }
    }

    public void Initialise(LeaderboardBase[] leaderBoardData, Achievement[] achievementData, Action onSignedIn, Action onSignInFailed, Action onSignedOut)
    {
        // Listen to SA_AmazonGameCircleManager events
        
        SA_AmazonGameCircleManager.Instance.OnInitializeResult += OnInitializeResult;
        SA_AmazonGameCircleManager.Instance.OnSubmitLeaderboardReceived += OnSubmitLeaderboardReceived;
        SA_AmazonGameCircleManager.Instance.OnRequestAchievementsReceived += OnRequestAchievementsReceived;
        

        m_leaderboardData = leaderBoardData;
        m_achievementData = achievementData;

        // Callback
        m_onSignInSuceeded = onSignedIn;
        m_onSignInFailed = onSignInFailed;
    }

    public void ShowLeaderboard(string leaderboadID)
    {
        _Show(leaderboadID);
    }

    public void ShowAllLeaderboards()
    {
        _Show(ALL_LEADERBOARDS);
    }

    public void ShowAchievements()
    {
        if (SA_AmazonGameCircleManager.Instance.IsInitialized)
        {
            SA_AmazonGameCircleManager.Instance.ShowAchievementsOverlay();
        }
        else
        {
            m_showAchievements = true;
            SA_AmazonGameCircleManager.Instance.Connect();
        }
    }

    public void SubmitScore(int score, string leaderboardId)
    {
        if (SA_AmazonGameCircleManager.Instance.IsInitialized)
        {
            SA_AmazonGameCircleManager.Instance.SubmitLeaderBoardProgress(leaderboardId, score);
        }
    }

    public void SubmitScore(long score, string leaderboardId)
    {
        if (SA_AmazonGameCircleManager.Instance.IsInitialized)
        {
            SA_AmazonGameCircleManager.Instance.SubmitLeaderBoardProgress(leaderboardId, score);
        }
    }

    public void SubmitScore(float score, string leaderboardId)
    {
        if (SA_AmazonGameCircleManager.Instance.IsInitialized)
        {
            SA_AmazonGameCircleManager.Instance.SubmitLeaderBoardProgress(leaderboardId, Mathf.RoundToInt(score));
        }
    }

    public void SubmitAchievement(string id, long value, long target)
    {
        if (SA_AmazonGameCircleManager.Instance.IsInitialized)
        {
            float progress = Mathf.Min(((float)value / (float)target) * 100.0f, 100.0f);
            SA_AmazonGameCircleManager.Instance.UpdateAchievementProgress(id, progress);
        }
    }

    public void ResetAchievements()
    {
        DEBUG.ERROR("GameServices::ResetAchievements - Not possible to reset achievements for amazon game circle");
    }

    public void SignIn()
    {
        SA_AmazonGameCircleManager.Instance.Connect();
    }

    public void SignOut()
    {
        SA_AmazonGameCircleManager.Instance.Disconnect();
    }

    void _Show(string leaderboard)
    {
        m_leaderboardToShow = leaderboard;

        if (SA_AmazonGameCircleManager.Instance.IsInitialized)
        {
            _ShowLeaderboard(m_leaderboardToShow);
        }
        else
        {
            SA_AmazonGameCircleManager.Instance.Connect();
        }
    }

    void _ShowLeaderboard(string leaderboard)
    {
        if (!string.IsNullOrEmpty(leaderboard))
        {
            SA_AmazonGameCircleManager.Instance.ShowLeaderboardsOverlay();
        }

        Reset();
    }

    void Reset()
    {
        m_leaderboardToShow = string.Empty;
    }

    void SubmitScores()
    {
        if (m_leaderboardData != null)
        {
            for (int i = 0; i < m_leaderboardData.Length; i++)
            {
                LeaderboardBase leaderboard = m_leaderboardData[i];

                leaderboard.SubmitScore();
            }
        }
    }

    void SubmitAchievements()
    {
        if (m_achievementData != null)
        {
            for (int i = 0; i < m_achievementData.Length; i++)
            {
                Achievement achievement = m_achievementData[i];

                achievement.Submit();
            }
        }
    }

    #region Actions

    void OnInitializeResult(AMN_InitializeResult result)
    {
        if (result.isSuccess)
        {
            if(!m_firstConnection)
            {
                // Submit all local cached records
                // The scores will be submited before the game logic is loaded but this is not a problem

                SubmitScores();
                SA_AmazonGameCircleManager.Instance.RequestAchievements();
                m_firstConnection = true;
            }

            if(m_showAchievements)
            {
                SA_AmazonGameCircleManager.Instance.ShowAchievementsOverlay();
                m_showAchievements = false;
            }

            if (m_onSignInSuceeded != null)
            {
                m_onSignInSuceeded();
            }
        }
        else
        {
            if(m_onSignInFailed != null)
            {
                m_onSignInFailed();
            }
        }
    }

    void OnSubmitLeaderboardReceived(AMN_SubmitLeaderboardResult result)
    {
        if (result.isSuccess == true && !string.IsNullOrEmpty(m_leaderboardToShow))
        {
            _Show(m_leaderboardToShow);
        }
    }

    void OnRequestAchievementsReceived(AMN_RequestAchievementsResult result)
    {
        if (result.isSuccess == true)
        {
            SubmitAchievements();
        }
    }

    #endregion
}
#endif

#endif // GAME_SERVICES
