using UnityEngine;

/// <summary>
/// Runs actions that outlive scenes, on unscaled time, from its own persistent object.
/// </summary>
public class TaskManager : MonoBehaviour
{
	private static TaskManager _instance;

	private readonly TimeActions _actions = new TimeActions(false);

	public static TaskManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = UGameObject.CreatePersistent<TaskManager>("TaskManager");
			}
			return _instance;
		}
	}

	public void AddAction(ITimeAction action)
	{
		_actions.AddAction(action);
	}

	private void Update()
	{
		_actions.Update();
	}
}
