/*
 * A generic popup with a caption, a message and a row of buttons described by ButtonInfo. Show
 * opens the popup prefab through PopupManager, fills its text fields, and clones the hidden button
 * prototype once per entry, centred around X zero. ShowInfo is Show with a single OK button.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class ButtonInfo {
	public readonly string Caption;
	public readonly Action OnClick;

	public ButtonInfo(string caption, Action onClick = null) {
		Caption = caption;
		OnClick = onClick;
	}
}

public class MessagePopup : DuckBasePopup {
	[SerializeField]
	private tk2dTextMesh _fieldCaption;

	[SerializeField]
	private tk2dTextMesh _fieldMessage;

	[SerializeField]
	private GameObject _buttonProto;

	[SerializeField]
	private float _buttonsStep;

	protected override void Awake() {
		base.Awake();
		_buttonProto.SetActive(false);
	}

	private void InitButtons(List<ButtonInfo> buttons) {
		// The row starts half its width left of zero, so three buttons with a step of 100 land at
		// -100, 0 and 100.
		float posX = -((buttons.Count - 1) * _buttonsStep / 2);
		Vector3 pos = _buttonProto.transform.localPosition;
		foreach (ButtonInfo buttonInfo in buttons) {
			pos.x = posX;
			AddButton(buttonInfo, pos);
			posX += _buttonsStep;
		}
	}

	private void AddButton(ButtonInfo info, Vector3 pos) {
		GameObject button = UGameObject.InstantiateInParent(_buttonProto, transform, pos);
		button.GetComponentInChildren<tk2dTextMesh>().text = info.Caption;
		// Buttons without an action get no click handler here. A button with one passes it to
		// AddCloseAction rather than calling it directly.
		if (info.OnClick != null) {
			button.GetComponent<tk2dUIItem>().OnClick += () => {
				AddCloseAction(info.OnClick);
			};
		}
	}

	public static void Show(string caption, string message, List<ButtonInfo> buttons) {
		MessagePopup popup = PopupManager.Instance.OpenPopup("UI/MessagePopup").GetComponent<MessagePopup>();
		popup._fieldCaption.text = caption;
		popup._fieldMessage.text = message;
		popup.InitButtons(buttons);
	}

	public static void ShowInfo(string caption, string message, Action onClose = null) {
		List<ButtonInfo> buttons = new List<ButtonInfo>{
			new ButtonInfo("OK", () => {
				if (onClose != null) {
					onClose();
				}
			}),
		};
		Show(caption, message, buttons);
	}
}
