/*
 * SessionM-backed achievement and its strategy. SMAchievement always reports itself unlocked,
 * ignores writes and formats its description with the required action count. It passes logged
 * actions to an optional strategy, which also reports its own unlock to SessionM as a separately
 * named action.
 */
using UnityEngine;

public class SMAchievement: BaseAchievement
{
    private readonly SMAchievementStrategy _strategy;

    public SMAchievement(string id, string name, string desc, int points, int numActions, SMAchievementStrategy strategy)
        : base(id, name, string.Format(desc, numActions), points)
    {
        _strategy = strategy;
    }

    public override bool Unlocked
    {
        get { return true; }
        set {  }
    }

    public override void ClearData()
    {}

    public override void LogAction(string action)
    {
        // Null for ids that have no strategy in SessionMAchievementSystem.
        if (_strategy != null)
        {
            _strategy.ProcessAction(action);
        }
    }
}

public class SMAchievementStrategy: AchievementStrategy
{
    private readonly string _logUnlockAction;

    public SMAchievementStrategy(string unlockAction, int unlockActionCount, string[] negativeActions, string logUnlockAction) : base(unlockAction, unlockActionCount, negativeActions)
    {
        _logUnlockAction = logUnlockAction;
        // Runs on every raise of UnlockEvent and sends the configured action name, not the counted
        // one.
        UnlockEvent += delegate
        {
            SessionM.GetInstance().LogAction(_logUnlockAction);
        };
    }
}
