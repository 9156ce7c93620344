using UnityEngine;

/// <summary>
/// One upgrade: its texts, the PlayerPrefs name of its level (0..GameBalance.MaxUpgradeValue) and
/// the value range the level spreads over linearly.
/// </summary>
public class UpgradeMeta
{
    private readonly string _id;
    private readonly string _name;
    private readonly string _desc;
    private readonly string _persistentName;
    private readonly float _costFactor;
    private readonly float _minValue;
    private readonly float _maxValue;
    private readonly PersistedInt _level;

    public UpgradeMeta(string id, string name, string desc, string persistentName, float costFactor, float minValue, float maxValue)
    {
        _id = id;
        _name = name;
        _desc = desc;
        _persistentName = persistentName;
        _costFactor = costFactor;
        _minValue = minValue;
        _maxValue = maxValue;
        _level = new PersistedInt(persistentName, 0);
    }

    /// <summary>
    /// Also the icon's sprite name.
    /// </summary>
    public string Id { get { return _id; } }
    public string Name { get { return _name; } }
    public string Desc { get { return _desc; } }
    public string PersistentName { get { return _persistentName; } }
    public float CostFactor { get { return _costFactor; } }

    /// <summary>
    /// The bought level.
    /// </summary>
    public int UnitValue()
    {
        return _level.Value;
    }

    /// <summary>
    /// Level 0 gives the minimum, GameBalance.MaxUpgradeValue the maximum.
    /// </summary>
    public float ComputeValue()
    {
        return Mathf.Lerp(_minValue, _maxValue, (float)UnitValue() / GameBalance.MaxUpgradeValue);
    }

    public bool IsMax()
    {
        return UnitValue() >= GameBalance.MaxUpgradeValue;
    }

    public int ComputeNextCost()
    {
        return GameBalance.ComputeNextUpgradeCost(UnitValue(), _costFactor);
    }
}
