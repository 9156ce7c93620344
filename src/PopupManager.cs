using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// Stack of open popups, each over its own overlay, under a persistent object. They survive a scene
/// load until LevelBehaviour calls DestroyAll.
/// </summary>
public class PopupManager : MonoBehaviour
{
	private static PopupManager _instance;

	private IPopupConfig _config;
	private readonly List<PopupEntry> _popups = new List<PopupEntry>();

	public static PopupManager Instance
	{
		get
		{
			if (_instance == null)
			{
				_instance = UGameObject.CreatePersistent<PopupManager>("PopupManager");
			}
			return _instance;
		}
	}

	public bool IsActive
	{
		get { return _popups.Count > 0; }
	}

	public void Configure(IPopupConfig config)
	{
		_config = config;
	}

	/// <summary>
	/// Creates the popup (its Awake has run on return) above the ones already open.
	/// </summary>
	public GameObject OpenPopup(string path)
	{
		Log.Info("open popup: " + path);
		var entry = new PopupEntry();
		float step = _config.PopupDepthStep();
		float depth = _config.StartDepth() - _popups.Count * 2 * step;
		entry.Back = _config.CreateWindowBack();
		Place(entry.Back, depth);
		entry.Popup = UGameObject.Instantiate(path);
		Place(entry.Popup, depth - step);
		_popups.Add(entry);
		if (_popups.Count == 1)
		{
			_config.OnActivate();
		}
		return entry.Popup;
	}

	public void ClosePopup(BasePopup popup)
	{
		for (int i = 0; i < _popups.Count; i++)
		{
			PopupEntry entry = _popups[i];
			if (entry.Popup == popup.gameObject)
			{
				_popups.RemoveAt(i);
				entry.Destroy();
				if (_popups.Count == 0)
				{
					_config.OnDeactivate();
				}
				return;
			}
		}
	}

	public void DestroyAll()
	{
		if (_popups.Count == 0)
		{
			return;
		}
		foreach (PopupEntry entry in _popups)
		{
			entry.Destroy();
		}
		_popups.Clear();
		_config.OnDeactivate();
	}

	private void Place(GameObject obj, float depth)
	{
		Vector2 center = _config.ScreenCenter();
		obj.transform.parent = transform;
		obj.transform.localPosition = new Vector3(center.x, center.y, depth);
	}

	private class PopupEntry
	{
		public GameObject Popup;
		public GameObject Back;

		public void Destroy()
		{
			Object.Destroy(Popup);
			Object.Destroy(Back);
		}
	}
}
