/*
 * In-game HUD. Each frame it pushes food and rage fractions into two sliced indicators. Lives
 * update on the session's LifeUpdated event. A BonusCollectionView it owns lays out the active
 * bonus icons. Start creates and subscribes everything, and OnDestroy unsubscribes and tears down
 * the bonus view.
 */
using UnityEngine;

public class StatusBarBehaviour : BaseUIBehaviour {
    [SerializeField]
    private SlicedIndicatorBehaviour _boostIndicator;

    [SerializeField]
    private SlicedIndicatorBehaviour _rageIndicator;

    [SerializeField]
    private LifeIndicatorBehaviour _lifeIndicator;

    [SerializeField]
    private GameObject _bonusIconProto;

    [SerializeField]
    private float _bonusIconStep;

    private BonusCollectionView _bonusCollectionView;

    protected override void Start() {
        base.Start();
        _bonusIconProto.SetActive(false);
        _bonusCollectionView = new BonusCollectionView(_bonusIconProto, _bonusIconStep);

        GameSession session = GameSession.Instance;
        // Sprites for all lives must exist before the first UpdateLifeView, which only recolours
        // existing sprites.
        _lifeIndicator.InitSprites(session.TotalLifes);
        session.Events.LifeUpdated += UpdateLifeView;
        UpdateLifeView();
    }

    protected override void OnDestroy() {
        GameSession.Instance.Events.LifeUpdated -= UpdateLifeView;
        _bonusCollectionView.Destroy();
        base.OnDestroy();
    }

    protected override void Update() {
        base.Update();
        GameSession session = GameSession.Instance;
        _boostIndicator.Percent = session.GetFoodPercent();
        // A float constant makes the division fractional, so 15 souls out of 30 gives 0.5.
        const float MaxRage = GameBalance.MaxSouls;
        _rageIndicator.Percent = session.RageState.Souls / MaxRage;
    }

    private void UpdateLifeView() {
        _lifeIndicator.LifesLeft = GameSession.Instance.LifesLeft;
    }

    private void SetIndicatorValue(tk2dClippedSprite sprite, float percent) {
        Rect rect = sprite.ClipRect;
        rect.height = percent;
        sprite.ClipRect = rect;
    }

    private void OnClickPause() {
        Log.Info(this + " click pause");
        PausePopup.Open();
    }
}
