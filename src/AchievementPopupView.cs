/*
 * Shows one unlocked achievement as a sliding icon. Init sets the sprite, slides the popup in, and
 * schedules Dismiss after _showTime seconds. Dismiss slides it back to X zero, then calls the
 * owner's callback and destroys the object. All tweens target Origin and run on unscaled time, so
 * a changed time scale does not slow them. OnDestroy kills any tween still running.
 */
using UnityEngine;

public class AchievementPopupView : BaseUIBehaviour {
    [SerializeField]
    private tk2dSprite _icon;

    [SerializeField]
    private float _showDistance;

    [SerializeField]
    private float _showTime;

    /// <summary>
    /// Set by Init and invoked once, when the dismiss tween completes.
    /// </summary>
    private System.Action _onDissmissed;

    public void Init(BaseAchievement item, System.Action onDismissed) {
        // fill values
        _icon.SetSprite(item.Id);
        _onDissmissed = onDismissed;

        // Resetting first makes the slide always start from zero, wherever the cloned prototype
        // was placed.
        Origin.Pos = new Vector2(0, 0);
        // Slides left by _showDistance over 0.5 seconds, on unscaled time like the other tweens here.
        Holoville.HOTween.HOTween.To(Origin, 0.5f, new Holoville.HOTween.TweenParms()
            .NewProp("PosX", -_showDistance)
            .Ease(Holoville.HOTween.EaseType.EaseOutQuad)
            .UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate));
        CallLater(_showTime, Dismiss);
    }

    public void TweenUp(float pos) {
        Holoville.HOTween.HOTween.To(Origin, 0.5f, new Holoville.HOTween.TweenParms()
            .NewProp("PosY", pos)
            .Ease(Holoville.HOTween.EaseType.EaseOutQuad)
            .UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate));
    }

    protected override void OnDestroy() {
        Holoville.HOTween.HOTween.Kill(Origin);
        base.OnDestroy();
    }

    private void Dismiss() {
        Holoville.HOTween.HOTween.To(Origin, 0.5f, new Holoville.HOTween.TweenParms()
            .NewProp("PosX", 0)
            .Ease(Holoville.HOTween.EaseType.EaseOutQuad)
            .UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate)
            .OnComplete(() => {
                // The callback runs before Destroy, so the owner can start the next popup while
                // this one still exists.
                _onDissmissed();
                Object.Destroy(TheObject);
            }));
    }
}
