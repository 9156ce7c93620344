using System;
using UnityEngine;

/// <summary>
/// An achievement: texts, its gold (or points) and the unlock state, kept in PlayerPrefs under
/// "Achievement." + id. A change of the state raises LockChangedEvent.
/// </summary>
public class BaseAchievement
{
    private readonly string _id;
    private readonly string _name;
    private readonly string _desc;
    private readonly int _points;

    public event Action<BaseAchievement> LockChangedEvent;

    public BaseAchievement(string id, string name, string desc, int points)
    {
        _id = id;
        _name = name;
        _desc = desc;
        _points = points;
    }

    /// <summary>
    /// Also the icon's sprite name.
    /// </summary>
    public string Id { get { return _id; } }
    public string Name { get { return _name; } }
    public string Desc { get { return _desc; } }
    public int Points { get { return _points; } }

    protected string PrefsKey
    {
        get { return "Achievement." + _id; }
    }

    public virtual bool Unlocked
    {
        get { return PlayerPrefs.GetInt(PrefsKey, 0) != 0; }
        set
        {
            if (value == Unlocked)
            {
                return;
            }
            PlayerPrefs.SetInt(PrefsKey, value ? 1 : 0);
            if (LockChangedEvent != null)
            {
                LockChangedEvent(this);
            }
        }
    }

    public virtual void LogAction(string action)
    {
    }

    /// <summary>
    /// Locks the achievement again when the player erases the achievements.
    /// </summary>
    public virtual void ClearData()
    {
        Unlocked = false;
    }
}
