/*
 * Fades an eye sprite from opaque white to transparent in a loop driven by the base
 * TweenLoopSpriteBehaviour. ShineAlways can pin it fully visible instead.
 */
using UnityEngine;

public class BlinkEyesBehaviour : TweenLoopSpriteBehaviour {
    private bool _shine;

    protected override void RemoveTweens() {
        Holoville.HOTween.HOTween.Kill(Sprite);
    }

    protected override void AddTweens() {
        Sprite.color = Color.white;
        Holoville.HOTween.HOTween.To(Sprite, 0.5f, new Holoville.HOTween.TweenParms()
            .NewProp("color", new Color(1, 1, 1, 0))
            .Ease(Holoville.HOTween.EaseType.EaseInQuad)
            .UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate)
            .OnComplete(OnTweenCompleted));
    }

    protected override void OnDestroy() {
        Holoville.HOTween.HOTween.Kill(Sprite);
        base.OnDestroy();
    }

    public override void SingleTween() {
        // While shining, single blinks are ignored, so the sprite stays opaque.
        if (!_shine) {
            base.SingleTween();
        }
    }

    public void ShineAlways(bool value) {
        // The loop is stopped before the flag changes, so ShineAlways(true) leaves the sprite
        // active and white with no tween running.
        StopLoop();
        _shine = value;
        if (_shine) {
            TheObject.SetActive(true);
            Sprite.color = Color.white;
        }
    }
}
