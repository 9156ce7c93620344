using UnityEngine;

/// <summary>
/// Base of the popups opened by PopupManager; its action queue runs on unscaled time, since game
/// time is paused while a popup is open.
/// </summary>
public class BasePopup : MonoBehaviour
{
	private Transform2D _origin;
	private readonly TimeActionsQueue _actionsQueue = new TimeActionsQueue();

	public Transform2D Origin
	{
		get { return _origin ?? (_origin = new Transform2D(gameObject)); }
	}

	protected TimeActionsQueue ActionsQueue
	{
		get { return _actionsQueue; }
	}

	protected virtual void Awake()
	{
	}

	protected virtual void Start()
	{
	}

	protected virtual void Update()
	{
		_actionsQueue.Update(Time.unscaledDeltaTime);
	}

	protected virtual void OnDestroy()
	{
	}

	/// <summary>
	/// Removes the popup and its overlay; buttons call it by message too.
	/// </summary>
	protected virtual void Close()
	{
		PopupManager.Instance.ClosePopup(this);
	}
}
