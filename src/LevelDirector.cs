using System;

/// <summary>
/// Loads levels through the transition and runs a callback once the new scene is loaded (through
/// the persistent LevelBehaviour).
/// </summary>
public class LevelDirector
{
	private static LevelDirector _instance;

	private readonly LevelBehaviour _level = UGameObject.CreatePersistent<LevelBehaviour>("LevelDirector");
	private ILevelTransition _transition;

	public static LevelDirector Instance
	{
		get { return _instance ?? (_instance = new LevelDirector()); }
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
		if (_transition.IsActive() && !force)
		{
			Log.Info("transition is active, level skipped: " + name);
			return;
		}
		Log.Info("run level: " + name);
		TimeManager.Instance.ResetScales();
		_level.OnLoaded = onLoaded;
		_transition.StartTransition(name);
	}
}
