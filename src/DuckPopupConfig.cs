/*
 * Supplies fixed popup layout values: start depth -460, depth step 1 and screen centre (384, 512).
 * It instantiates the overlay prefab used as the window back, and it pauses the game through
 * TimeManager while popups are active.
 */
using UnityEngine;

public class DuckPopupConfig : IPopupConfig
{
    public float StartDepth()
    {
        return -460;
    }

    public float PopupDepthStep()
    {
        return 1;
    }

    public Vector2 ScreenCenter()
    {
        return new Vector2(384, 512);
    }

    public Vector2 ScreenSize()
    {
        return new Vector2(Common.ScreenWidth, Common.ScreenHeight);
    }

    public GameObject CreateWindowBack()
    {
        return UGameObject.Instantiate("UI/PopupOverlay");
    }

	public void OnActivate()
	{
        TimeManager.Instance.SetPause(true);
	}

	public void OnDeactivate()
	{
        TimeManager.Instance.SetPause(false);
    }
}
