/*
 * Gold shop scene. Start builds five shop rows (two paid packs, a rewarded ad and two social
 * actions) from a hidden prototype and keeps the gold label in sync with the profile's TotalMoney.
 * Paid packs go to the platform purchase call. Free rewards are granted once per game, tracked by
 * static flags that OnGameStarted clears, and are paid out one second later by AddFreeMoney
 * through TaskManager. Close returns to the upgrades scene.
 */
using System;
using UnityEngine;

public class MoneySceneBehaviour : BaseUIBehaviour {
    /// <summary>
    /// Seconds between a reward action and its payout.
    /// </summary>
    private const float Delay = 1;

    [SerializeField]
    private tk2dTextMesh _fieldMoney;

    [SerializeField]
    private float _itemStep;

    [SerializeField]
    private GameObject _itemProto;

    /// <summary>
    /// Static so the once-per-game limits survive leaving and reopening this scene until
    /// OnGameStarted resets them.
    /// </summary>
    private static bool _liked;

    private static bool _followed;

    private static bool _adShown;

    private PlayerProfile _profile;

    public static void OnGameStarted() {
        _liked = false;
        _followed = false;
        _adShown = false;
    }

    public static void Open() {
        LevelDirector.Instance.RunLevel("MoneyScene");
    }

    private void Close() {
        LevelDirector.Instance.RunLevel("UpgradesScene");
    }

    protected override void Start() {
        base.Start();

        _profile = GameSession.Instance.Profile;
        ShopItemDesc[] items = new ShopItemDesc[] {
            new ShopItemDesc(String.Format("Buy ^Cffff00ff{0} ^cffffgold", GameBalance.GoldSmallPack), String.Format("^Cffff00ff${0}", 0.99f), OnClickBuySmall),
            new ShopItemDesc(String.Format("Buy ^Cffff00ff{0} ^cffffgold", GameBalance.GoldBigPack), String.Format("^Cffff00ff${0}", 1.99f), OnClickBuyBig),
            new ShopItemDesc(String.Format("Watch a video ad and get\n^Cffff00ff{0} ^cffffgold", GameBalance.FreeMoneyForAds), "Watch", OnAdsClick),
            new ShopItemDesc(String.Format("Like us on facebook and get\n^Cffff00ff{0} ^cffffgold", GameBalance.FreeMoneyForSocialAction), "Like", OnFacebookClick),
            new ShopItemDesc(String.Format("Follow us on twitter and get\n^Cffff00ff{0} ^cffffgold", GameBalance.FreeMoneyForSocialAction), "Follow", OnTwitterClick),
        };
        _itemProto.SetActive(false);
        // Rows are spaced by the camera-corrected step, and the first row starts half the total
        // height above the prototype. Five rows with a delta of 20 start 50 higher and end 30
        // below it.
        float delta = GameCamera.Instance.CorrectProportion(_itemStep);
        Vector3 pos = _itemProto.transform.localPosition;
        pos.y += delta * items.Length / 2;
        foreach (ShopItemDesc item in items) {
            GameObject shopItem = UGameObject.CloneInParent(_itemProto);
            shopItem.transform.localPosition = pos;
            pos.y -= delta;
            shopItem.GetComponent<ShopItemBehaviour>().Init(item);
        }

        // Subscribing and then calling once shows the current balance immediately. OnDestroy
        // removes the same handler.
        _profile.TotalMoney.ChangeHandlers += UpdageFieldMoney;
        UpdageFieldMoney();
    }

    protected override void OnDestroy() {
        _profile.TotalMoney.ChangeHandlers -= UpdageFieldMoney;
        base.OnDestroy();
    }

    private void UpdageFieldMoney() {
        _fieldMoney.text = Convert.ToString(_profile.TotalMoney.Value);
    }

    #region Get reward

    private void OnFacebookClick() {
        if (!_liked) {
            // The flag is set before the payout lands, so a second click within the one-second
            // delay already gets the already-got message.
            _liked = true;
            IPlatform.Instance.OpenExternalUrl("http://www.facebook.com/pages/Sample-Studio/100000000000000");
            TaskManager.Instance.AddAction(new TimeActionDeferred(Delay, () => AddFreeMoney(GameBalance.FreeMoneyForSocialAction)));
        } else {
            MessagePopup.ShowInfo("Free gold", "You already got gold for this action!");
        }
    }

    private void OnTwitterClick() {
        if (!_followed) {
            _followed = true;
            IPlatform.Instance.OpenExternalUrl("http://twitter.com/SampleStudio");
            TaskManager.Instance.AddAction(new TimeActionDeferred(Delay, () => AddFreeMoney(GameBalance.FreeMoneyForSocialAction)));
        } else {
            MessagePopup.ShowInfo("Free gold", "You already got gold for this action!");
        }
    }

    private void OnAdsClick() {
        // The ad must actually start for the reward to count. If it does not, or an ad was already
        // rewarded this game, the no-ads warning is shown.
        if (!_adShown && InterstitialAdManager.ShowAd(true, false)) {
            _adShown = true;
            TaskManager.Instance.AddAction(new TimeActionDeferred(Delay, () => AddFreeMoney(GameBalance.FreeMoneyForAds)));
        } else {
            IPlatform.Instance.ShowWarningNoAds();
        }
    }

    private void AddFreeMoney(int amount) {
        SoundManager.PlaySound("gold_buy");
        _profile.TotalMoney.Value += amount;
        MessagePopup.ShowInfo("Congratulations!", String.Format("You got free gold!\n^Cffff00ff{0}", amount));
    }

    private void OnClickBuySmall() {
        // The purchase goes to the platform by product id, and this code adds no gold itself.
        IPlatform.Instance.BuyItem("small_pack");
    }

    private void OnClickBuyBig() {
        IPlatform.Instance.BuyItem("big_pack");
    }

    private void OnClickGift() {
        IPlatform.Instance.OpenGifts();
    }

    #endregion
}
