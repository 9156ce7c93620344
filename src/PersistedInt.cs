using System;
using UnityEngine;

/// <summary>
/// An int kept in PlayerPrefs under a name. The value is read from PlayerPrefs each time, so
/// several instances over the same name agree; a change notifies this instance's handlers.
/// </summary>
public class PersistedInt
{
    private readonly string _name;
    private readonly int _defaultValue;

    public event Action ChangeHandlers;

    public PersistedInt(string name, int defaultValue)
    {
        _name = name;
        _defaultValue = defaultValue;
    }

    public int Value
    {
        get { return PlayerPrefs.GetInt(_name, _defaultValue); }
        set
        {
            PlayerPrefs.SetInt(_name, value);
            if (ChangeHandlers != null)
            {
                ChangeHandlers();
            }
        }
    }
}
