/*
 * One upgrade row. Init binds it to an UpgradeMeta, loads the upgrade's level from a PersistedInt
 * named by the meta, and listens to that value and to the profile's UnlockedGame flag. Buying
 * checks the level cap and the player's gold, then deducts the cost and raises the level. The
 * value's change handler redraws the level pips and shows the next cost, or MAX at the cap.
 * Without enough gold, the row offers a popup that can open the gold shop.
 */
using System.Collections.Generic;
using UnityEngine;

public class UpgradePanelBehaviour : BaseUIBehaviour {
    [SerializeField]
    private tk2dSprite _icon;

    [SerializeField]
    private tk2dTextMesh _name;

    [SerializeField]
    private tk2dTextMesh _desc;

    [SerializeField]
    private GameObject[] _indicator;

    [SerializeField]
    private tk2dTextMesh _fieldCost;

    [SerializeField]
    private GameObject _lockView;

    private PersistedInt _updagradeValue;

    private GameSession _session;

    private UpgradeMeta _meta;

    public void Init(UpgradeMeta meta) {
        _session = GameSession.Instance;
        _meta = meta;
        _icon.SetSprite(meta.Id);
        _name.text = meta.Name;
        _desc.text = meta.Desc;
        _updagradeValue = new PersistedInt(meta.PersistentName, 0);
        _updagradeValue.ChangeHandlers += OnUpgrateValueChanged;
        OnUpgrateValueChanged();
        _session.Profile.UnlockedGame.ChangeHandlers += UpdateLockView;
        UpdateLockView();
    }

    protected override void OnDestroy() {
        // _session is only set by Init, so a panel destroyed before Init skips unsubscribing.
        if (_session != null) {
            _updagradeValue.ChangeHandlers -= OnUpgrateValueChanged;
            _session.Profile.UnlockedGame.ChangeHandlers -= UpdateLockView;
        }
        base.OnDestroy();
    }

    private void UpdateLockView() {
        _lockView.SetActive(false);
    }

    public void RemoveUpgrade() {
        _updagradeValue.Value = 0;
        UpdateLockView();
    }

    private void OnClickBuy() {
        Log.Info("Buy Click");
        // At MaxUpgradeValue a click does nothing, matching the MAX label.
        if (_updagradeValue.Value < GameBalance.MaxUpgradeValue) {
            int cost = GameBalance.ComputeNextUpgradeCost(_updagradeValue.Value, _meta.CostFactor);
            if (cost <= _session.Profile.TotalMoney.Value) {
                SoundManager.PlaySound("update_buy");
                _session.Profile.TotalMoney.Value -= cost;
                _updagradeValue.Value++;
                UpdateLockView();
            } else {
                string caption = "Warning!";
                string message = "Not enough gold!";
                List<ButtonInfo> buttons = new List<ButtonInfo> {
                    new ButtonInfo("AddGold", MoneySceneBehaviour.Open), 
                    new ButtonInfo("Close", null), 
                };
                MessagePopup.Show(caption, message, buttons);
            }
        }
    }

    private void SetProgressValue(int value) {
        for (int i = 0; i < _indicator.Length; i++) {
            // Pip i is lit when i is below the level, so level 2 lights pips 0 and 1.
            _indicator[i].SetActive(i < value);
        }
    }

    private void OnUpgrateValueChanged() {
        SetProgressValue(_updagradeValue.Value);
        if (_updagradeValue.Value < GameBalance.MaxUpgradeValue) {
            int cost = GameBalance.ComputeNextUpgradeCost(_updagradeValue.Value, _meta.CostFactor);
            _fieldCost.text = System.Convert.ToString(cost);
        } else {
            _fieldCost.text = "MAX";
        }
    }
}
