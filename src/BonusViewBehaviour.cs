/*
 * Shows one time bonus as an icon whose clipped progress bar shrinks every frame with the bonus's
 * remaining time.
 */
using UnityEngine;

public class BonusViewBehaviour : BaseBehaviour {
    [SerializeField]
    private tk2dSprite _icon;

    [SerializeField]
    private tk2dClippedSprite _progress;

    private ITimeBonusPolicy _bonus;

    public void Init(ITimeBonusPolicy timeBonusPolicy) {
        _bonus = timeBonusPolicy;
        _icon.SetSprite("bonus_" + _bonus.Id);
        UpdateProgress();
    }

    protected override void Update() {
        base.Update();
        UpdateProgress();
    }

    private void UpdateProgress() {
        Rect rect = _progress.ClipRect;
        // Height is the remaining fraction, so 3 of 10 seconds left gives 0.3. Rect is a struct,
        // so it is changed as a copy and assigned back.
        rect.height = _bonus.TimeLeft / _bonus.TotalTime;
        _progress.ClipRect = rect;
    }
}
