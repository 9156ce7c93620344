using System;

/// <summary>
/// Counts one action toward an unlock: at unlockActionCount of them UnlockEvent is raised and the
/// count starts again. Any of the negative actions (e.g. "session_start", "damage") resets it, so
/// with "session_start" among them the count must be reached within one game.
/// </summary>
public class AchievementStrategy
{
    private readonly string _unlockAction;
    private readonly int _unlockActionCount;
    private readonly string[] _negativeActions;
    private int _count;

    public event Action UnlockEvent;

    public AchievementStrategy(string unlockAction, int unlockActionCount, string[] negativeActions)
    {
        _unlockAction = unlockAction;
        _unlockActionCount = unlockActionCount;
        _negativeActions = negativeActions;
    }

    public int UnlockActionCount
    {
        get { return _unlockActionCount; }
    }

    /// <summary>
    /// Actions counted so far, kept by the achievement between runs.
    /// </summary>
    public int Count
    {
        get { return _count; }
        set { _count = value; }
    }

    public virtual void ProcessAction(string action)
    {
        if (_negativeActions != null && Array.IndexOf(_negativeActions, action) >= 0)
        {
            _count = 0;
        }
        else if (action == _unlockAction)
        {
            _count++;
            if (_count >= _unlockActionCount)
            {
                _count = 0;
                if (UnlockEvent != null)
                {
                    UnlockEvent();
                }
            }
        }
    }
}
