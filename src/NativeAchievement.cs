using UnityEngine;

/// <summary>
/// An achievement counted on the device by its strategy; the description's {0} is the count the
/// strategy asks for, and the progress is kept in PlayerPrefs under "Achievement." + id + ".Count".
/// </summary>
public class NativeAchievement : BaseAchievement
{
    private readonly AchievementStrategy _strategy;

    public NativeAchievement(string id, string name, string desc, AchievementStrategy strategy, int points)
        : base(id, name, string.Format(desc, strategy.UnlockActionCount), points)
    {
        _strategy = strategy;
        _strategy.Count = PlayerPrefs.GetInt(CountKey, 0);
        _strategy.UnlockEvent += OnStrategyUnlocked;
    }

    private string CountKey
    {
        get { return PrefsKey + ".Count"; }
    }

    private void OnStrategyUnlocked()
    {
        Unlocked = true;
    }

    public override void LogAction(string action)
    {
        int count = _strategy.Count;
        _strategy.ProcessAction(action);
        if (_strategy.Count != count)
        {
            PlayerPrefs.SetInt(CountKey, _strategy.Count);
        }
    }

    public override void ClearData()
    {
        base.ClearData();
        if (_strategy.Count != 0)
        {
            _strategy.Count = 0;
            PlayerPrefs.SetInt(CountKey, 0);
        }
    }
}
