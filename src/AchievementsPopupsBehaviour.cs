/*
 * Queues achievement unlocks from the platform's achievement system and shows them one popup at a
 * time by cloning a hidden prototype. The head of _itemsQueue is the popup on screen. Its dismiss
 * callback removes it and shows the next one, if any.
 */
using System.Collections.Generic;
using UnityEngine;

public class AchievementsPopupsBehaviour : BaseUIBehaviour {
    [SerializeField]
    private GameObject _achivProto;

    [SerializeField]
    private float _itemStep;

    private readonly List<BaseAchievement> _itemsQueue = new List<BaseAchievement>();

    protected override void Start() {
        base.Start();
        _achivProto.SetActive(false);
        IPlatform.AchivSystem.UnlockedEvent += OnUnlocked;
    }

    protected override void OnDestroy() {
        IPlatform.AchivSystem.UnlockedEvent -= OnUnlocked;
        base.OnDestroy();
    }

    private void OnUnlocked(BaseAchievement item) {
        _itemsQueue.Add(item);
        // A count of one means no popup was showing, so this unlock starts the chain. Otherwise
        // the running popup's callback picks it up later.
        if (_itemsQueue.Count == 1) {
            ShowNextAchievement();
        }
    }

    private void ShowNextAchievement() {
        BaseAchievement item = _itemsQueue[0];

        AchievementPopupView behaviour = UGameObject.CloneInParent(_achivProto).GetComponent<AchievementPopupView>();
        behaviour.Init(item, () => {
            _itemsQueue.RemoveAt(0);
            if (_itemsQueue.Count > 0) {
                ShowNextAchievement();
            }
        });
    }
}
