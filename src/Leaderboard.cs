using System;
#if GAME_SERVICES
public abstract class LeaderboardBase
{
    public string ID;
    public abstract void SubmitScore();
}

public class Leaderboard<ScoreType> : LeaderboardBase
{
    Func<ScoreType> m_scoreFromGame;
    Action<ScoreType> m_setScoreInGameIfGreater;
    Action<ScoreType, string> SubmitScoreToService;

    public Leaderboard(string id, Func<ScoreType> scoreFromGame, Action<ScoreType> setScoreInGameIfGreater, Action<ScoreType, string> submitScoreToService, Action<Action<ScoreType, ScoreType>> attachToScoreChanged)
    {
        ID = id;

        m_scoreFromGame = scoreFromGame;
        m_setScoreInGameIfGreater = setScoreInGameIfGreater;
        SubmitScoreToService = submitScoreToService;

        attachToScoreChanged(DummyParameterSubmit);
    }

    public override void SubmitScore()
    {
        SubmitScoreToService(m_scoreFromGame(), ID);
    }

    public void Refresh(ScoreType serviceScore)
    {
        m_setScoreInGameIfGreater(serviceScore);
    }

    void DummyParameterSubmit(ScoreType dummy, ScoreType dummy2)
    {
        SubmitScore();
    }
}
#endif
