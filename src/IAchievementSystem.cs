using System;
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Base of the achievement systems: holds the achievements built from the catalogue
/// (Achievements.Init), passes every logged action to them and raises UnlockedEvent when one
/// unlocks.
/// </summary>
public abstract class IAchievementSystem
{
    private readonly bool _withPoints;
    private readonly List<BaseAchievement> _achievements = new List<BaseAchievement>();
    private readonly Dictionary<string, BaseAchievement> _achievementsById = new Dictionary<string, BaseAchievement>();

    public event Action<BaseAchievement> UnlockedEvent;

    protected IAchievementSystem(bool withPoints)
    {
        _withPoints = withPoints;
    }

    /// <summary>
    /// True when the achievements earn the service's points rather than gold.
    /// </summary>
    public bool WithPoints
    {
        get { return _withPoints; }
    }

    public int Count
    {
        get { return _achievements.Count; }
    }

    public abstract int UnclaimedGold { get; }

    public abstract int MaxEarnedGold { get; }

    public void AddAchievement(string id, string name, string desc)
    {
        BaseAchievement achiv = CreateAchievement(id, name, desc);
        achiv.LockChangedEvent += TriggerUnlocked;
        _achievements.Add(achiv);
        _achievementsById[id] = achiv;
    }

    public BaseAchievement GetAchievement(int index)
    {
        return _achievements[index];
    }

    /// <summary>
    /// Null for an unknown id.
    /// </summary>
    public BaseAchievement GetAchievement(string id)
    {
        BaseAchievement achiv;
        _achievementsById.TryGetValue(id, out achiv);
        return achiv;
    }

    public virtual void LogAction(string action)
    {
        foreach (BaseAchievement achiv in _achievements)
        {
            achiv.LogAction(action);
        }
    }

    /// <summary>
    /// Locks every achievement again and drops its progress.
    /// </summary>
    public void ClearData()
    {
        foreach (BaseAchievement achiv in _achievements)
        {
            achiv.ClearData();
        }
    }

    /// <summary>
    /// Dev tool: unlocks the first locked achievement.
    /// </summary>
    public void DebugUnlocked()
    {
        foreach (BaseAchievement achiv in _achievements)
        {
            if (!achiv.Unlocked)
            {
                Log.Info("debug unlock: " + achiv.Id);
                achiv.Unlocked = true;
                return;
            }
        }
    }

    public void ShowDevStats()
    {
        string unlocked = string.Empty;
        foreach (BaseAchievement achiv in _achievements)
        {
            if (achiv.Unlocked)
            {
                unlocked += " " + achiv.Id;
            }
        }
        Log.Info("achievements: " + Count + ", unclaimed gold: " + UnclaimedGold + ", unlocked:" + unlocked);
    }

    public abstract void InitAchievementView(string id, Transform anchor);

    protected abstract BaseAchievement CreateAchievement(string id, string name, string desc);

    /// <summary>
    /// Runs on every lock change of an achievement (an unlock, or a lock again when its gold is
    /// collected or ClearData runs); UnlockedEvent goes out only for an unlock.
    /// </summary>
    protected virtual void TriggerUnlocked(BaseAchievement achievement)
    {
        if (achievement.Unlocked && UnlockedEvent != null)
        {
            UnlockedEvent(achievement);
        }
    }
}
