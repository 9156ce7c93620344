using UnityEngine;

/// <summary>
/// The game's popup layout and hooks: depths, the screen centre, the overlay behind each popup, and
/// what to do when the first popup opens and the last one closes.
/// </summary>
public interface IPopupConfig
{
	float StartDepth();
	float PopupDepthStep();
	Vector2 ScreenCenter();
	GameObject CreateWindowBack();
	void OnActivate();
	void OnDeactivate();
}
