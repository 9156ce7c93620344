/*
 * Slides popups in and out vertically. On start the popup is raised by one camera height; after
 * 0.2 s it plays the open sound and slides back to its place with an overshoot ease. Closing plays
 * the close sound and slides it one camera height down. Only when that tween completes do the
 * registered close actions run, in order, followed by the base close. All tweens use
 * time-scale-independent updates.
 */
using System;
using System.Collections.Generic;
using Holoville.HOTween;
using UnityEngine;

public class DuckBasePopup : BasePopup
{
    private const float PopupTime = 0.2f;

    private readonly List<Action> _closeActions = new List<Action>();

    protected string _openSound = "popup_open";
    protected string _closeSound = "popup_close";

    protected override void Start()
    {
        base.Start();

        var pos = Origin.Pos;
        Origin.Pos = new Vector2(pos.x, pos.y + GameCamera.Instance.Height);

        ActionsQueue.AddAction(new TimeActionDeferred(PopupTime, () =>
        {
            SoundManager.PlaySound(_openSound);
            HOTween.To(Origin, PopupTime,
                new TweenParms().Prop("Pos", pos).Ease(EaseType.EaseOutBack).UpdateType(UpdateType.TimeScaleIndependentUpdate));
        }));
    }

    protected override void Close()
    {
        var inPos = Origin.Pos;
        inPos.y -= GameCamera.Instance.Height;

        SoundManager.PlaySound(_closeSound);
        HOTween.To(Origin, PopupTime, new TweenParms().Prop("Pos", inPos).Ease(EaseType.EaseInQuad).UpdateType(UpdateType.TimeScaleIndependentUpdate).OnComplete(() =>
            {
                foreach (var action in _closeActions)
                {
                    action();
                }
                
                base.Close();
            }));
    }

    public void AddCloseAction(Action action)
    {
        _closeActions.Add(action);
    }

    protected override void OnDestroy()
    {
        // Kills any tween still moving Origin so that it stops touching an object being destroyed.
        HOTween.Kill(Origin);
        base.OnDestroy();
    }
}
