/*
 * A button showing an achievement's gold points that switches between locked and unlocked views as
 * its lock state changes. Its static helpers form the claim flow. For an unlocked achievement, the
 * player is offered an ad in return for all unclaimed gold. For a locked one, an info popup names
 * its points. Once an ad is shown, every achievement is relocked and the total is added to the
 * player's money.
 */
using System.Collections.Generic;
using UnityEngine;

public class AchivRedeemGoldButton : BaseUIBehaviour
{
    [SerializeField]
    private tk2dTextMesh _goldValue;
    [SerializeField]
    private GameObject _unlockedView;
    [SerializeField]
    private GameObject _lockedView;

    private NativeAchievement _item;

    public void Init(NativeAchievement item)
    {
        _item = item;
        _goldValue.text = item.Points.ToString();
        _item.LockChangedEvent += UpdateLock;
        UpdateLock(_item);
    }

    private void UpdateLock(BaseAchievement baseAchievement)
    {
        _unlockedView.SetActive(_item.Unlocked);
        _lockedView.SetActive(!_item.Unlocked);
    }

    private void OnClick()
    {
        TryCollectGold(_item);
    }

    protected override void OnDestroy()
    {
        if (_item != null)
        {
            _item.LockChangedEvent -= UpdateLock;
        }
        base.OnDestroy();
    }

    public static void TryCollectGold(BaseAchievement item)
    {
        if (item.Unlocked)
        {
            TryCollectAllGold();
        }
        else
        {
            MessagePopup.ShowInfo("Achievement", string.Format("Get an achievement in the game and\nearn ^Cffff00ff{0}^cffff gold!", item.Points));
        }
    }

    public static void TryCollectAllGold()
    {
        var allGold = IPlatform.AchivSystem.UnclaimedGold;
        // With no unclaimed gold, no offer popup is shown at all.
        if(allGold == 0)return;
        
        var caption = "Gold";
        var text = string.Format("Watch an ad and get ^Cffff00ff{0}^cffff gold for your achievements?", allGold);
        var list = new List<ButtonInfo>();
        list.Add(new ButtonInfo("Watch", () =>
        {
            // If no ad can be shown, the player only sees the no-ads warning; nothing is relocked
            // and the gold stays unclaimed.
            if (!InterstitialAdManager.ShowAd(true, false))
            {
                IPlatform.Instance.ShowWarningNoAds();
                return;
            }
            // The unlocked achievements are locked again before the gold is added, so the same
            // gold cannot be claimed twice; progress toward the next unlocks stays.
            var system = IPlatform.AchivSystem;
            for (int i = 0; i < system.Count; i++)
            {
                system.GetAchievement(i).Unlocked = false;
            }
            // allGold was captured when the offer opened, so the amount added matches the figure
            // shown in the popup text.
            GameSession.Instance.Profile.TotalMoney.Value += allGold;
            SoundManager.PlaySound("gold_buy");
            MessagePopup.ShowInfo("Congratulations!", string.Format("You collected ^Cffff00ff{0}^cffff gold!", allGold));
        }));
        list.Add(new ButtonInfo("Cancel"));
        MessagePopup.Show(caption, text, list);
    }
}
