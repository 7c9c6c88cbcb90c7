using System;
#if GAME_SERVICES
/// <summary>
/// An achievement whose progress is read from the game: value against target (a target of 1 is a
/// one-shot achievement). It is submitted on sign-in and each time the game reports a change.
/// </summary>
public class Achievement
{
    public string ID;
    public long Target;

    Func<long> m_valueFromGame;
    Action<string, long, long> m_submitToService;

    public Achievement(string id, long target, Func<long> valueFromGame, Action<string, long, long> submitToService, Action<Action> attachToValueChanged)
    {
        ID = id;
        Target = target;

        m_valueFromGame = valueFromGame;
        m_submitToService = submitToService;

        attachToValueChanged(Submit);
    }

    public void Submit()
    {
        m_submitToService(ID, m_valueFromGame(), Target);
    }
}
#endif
