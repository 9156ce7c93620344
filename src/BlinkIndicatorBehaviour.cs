/*
 * Pulses an indicator in a loop. Each pass resets it to white at scale 1, then over one second
 * grows it to 1.5 and fades it out.
 */
using UnityEngine;

public class BlinkIndicatorBehaviour : TweenLoopSpriteBehaviour {
    protected override void RemoveTweens() {
        Holoville.HOTween.HOTween.Kill(Origin);
        Holoville.HOTween.HOTween.Kill(Sprite);
    }

    protected override void AddTweens() {
        Sprite.color = Color.white;
        Origin.Scale = new Vector2(1, 1);
        Holoville.HOTween.HOTween.To(Origin, 1, new Holoville.HOTween.TweenParms()
            .NewProp("Scale", new Vector2(1.5f, 1.5f))
            .Ease(Holoville.HOTween.EaseType.EaseOutQuad)
            .UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate));
        // Only the fade reports completion to the base loop. Both tweens last one second, so they
        // finish together.
        Holoville.HOTween.HOTween.To(Sprite, 1, new Holoville.HOTween.TweenParms()
            .NewProp("color", new Color(1, 1, 1, 0))
            .Ease(Holoville.HOTween.EaseType.EaseInQuad)
            .UpdateType(Holoville.HOTween.UpdateType.TimeScaleIndependentUpdate)
            .OnComplete(OnTweenCompleted));
    }
}
