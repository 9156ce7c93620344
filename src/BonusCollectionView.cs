/*
 * Keeps one icon per active time bonus in a vertical stack, driven by the session's bonus
 * collected and completed events. The constructor subscribes, and Destroy must be called to
 * unsubscribe. Each event adds or removes an entry in _viewMap and re-lays out every icon starting
 * from the prototype's position.
 */
using System.Collections.Specialized;
using UnityEngine;

public class BonusCollectionView {
	private readonly GameObject _bonusIconProto;

	private readonly float _iconStep;

	private readonly Vector2 _startPos;

	/// <summary>
	/// OrderedDictionary keeps insertion order, so icons stay in the order the bonuses were
	/// collected. Keys must be unique: Add throws if the same policy is collected again before it
	/// completes.
	/// </summary>
	private readonly OrderedDictionary _viewMap = new OrderedDictionary();

	public BonusCollectionView(GameObject bonusIconProto, float iconStep) {
		_bonusIconProto = bonusIconProto;
		_iconStep = iconStep;
		_startPos = _bonusIconProto.transform.localPosition;

		BonusCollection bonuses = GameSession.Instance.Bonuses;
		bonuses.BonusCollectedHanders += OnBonusCollected;
		bonuses.BonusCompletedHandlers += OnBonusCompleted;
	}

	public void Destroy() {
		BonusCollection bonuses = GameSession.Instance.Bonuses;
		bonuses.BonusCollectedHanders -= OnBonusCollected;
		bonuses.BonusCompletedHandlers -= OnBonusCompleted;

	}

	private void OnBonusCollected(ITimeBonusPolicy timeBonusPolicy) {
		BonusViewBehaviour view = UGameObject.CloneInParent(_bonusIconProto).GetComponent<BonusViewBehaviour>();
		view.Init(timeBonusPolicy);
		_viewMap.Add(timeBonusPolicy, view);
		UpdateLayout();
	}

	private void OnBonusCompleted(ITimeBonusPolicy timeBonusPolicy) {
		BonusViewBehaviour view = (BonusViewBehaviour) _viewMap[timeBonusPolicy];
		_viewMap.Remove(timeBonusPolicy);
		Object.Destroy(view.TheObject);
		UpdateLayout();
	}

	private void UpdateLayout() {
		Vector2 pos = _startPos;
		foreach (BonusViewBehaviour view in _viewMap.Values) {
			view.Origin.Pos = pos;
			// Each following icon sits _iconStep lower. With a step of 40, the third icon is at
			// the start y minus 80.
			pos.y -= _iconStep;
		}
	}
}
