using UnityEngine;

/// <summary>
/// Base of the popups opened by PopupManager; its action queue runs on unscaled time, since game
/// time is paused while a popup is open.
/// </summary>
public class BasePopup : BaseBehaviour
{
	private readonly TimeActionsQueue _actionsQueue = new TimeActionsQueue();

	protected TimeActionsQueue ActionsQueue
	{
		get { return _actionsQueue; }
	}

	protected override void Update()
	{
		base.Update();
		_actionsQueue.Update(Time.unscaledDeltaTime);
	}

	/// <summary>
	/// Removes the popup and its overlay; buttons call it by message too.
	/// </summary>
	protected virtual void Close()
	{
		PopupManager.Instance.ClosePopup(this);
	}
}
