using System;
using UnityEngine;

/// <summary>
/// Loads levels through the transition, if one is set, and runs a callback once the new scene is
/// loaded (through the persistent LevelBehaviour).
/// </summary>
public class LevelDirector
{
	private static LevelDirector _instance;

	private ILevelTransition _transition;
	private LevelBehaviour _level;

	public static LevelDirector Instance
	{
		get { return _instance ?? (_instance = new LevelDirector()); }
	}

	private LevelDirector()
	{
		_level = CreateLevelBehaviour();
	}

	public void SetTransition(ILevelTransition transition)
	{
		_transition = transition;
	}

	/// <summary>
	/// While a transition runs, further requests are dropped unless forced.
	/// </summary>
	public void RunLevel(string name, Action onLoaded = null, bool force = false)
	{
		if (_transition != null && _transition.IsActive() && !force)
		{
			Log.Info("transition is active, level skipped: " + name);
			return;
		}
		Log.Info("run level: " + name);
		TimeManager.Instance.ResetScales();

		if (_level == null)
		{
			_level = CreateLevelBehaviour();
		}
		_level.OnLoaded = onLoaded;

		if (_transition != null)
		{
			_transition.StartTransition(name);
		}
		else
		{
			Application.LoadLevel(name);
		}
	}

	private static LevelBehaviour CreateLevelBehaviour()
	{
		var go = new GameObject("LevelDirector");
		UnityEngine.Object.DontDestroyOnLoad(go);
		return go.AddComponent<LevelBehaviour>();
	}
}
