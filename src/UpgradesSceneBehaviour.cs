using System;
using UnityEngine;

/// <summary>
/// Upgrades scene: one panel per upgrade cloned from a prototype, the gold balance, Play and the
/// way to the gold shop.
/// </summary>
public class UpgradesSceneBehaviour : BaseUIBehaviour
{
    [SerializeField]
    private tk2dTextMesh _fieldMoney;

    [SerializeField]
    private GameObject _panelProto;

    [SerializeField]
    private float _panelStep;

    private PlayerProfile _profile;

    protected override void Start()
    {
        base.Start();

        _profile = GameSession.Instance.Profile;
        // Panels go down from the prototype's place, one step apart.
        _panelProto.SetActive(false);
        Vector3 pos = _panelProto.transform.localPosition;
        foreach (UpgradeMeta meta in _profile.Upgrades)
        {
            GameObject panel = UGameObject.CloneInParent(_panelProto);
            panel.transform.localPosition = pos;
            pos.y -= _panelStep;
            panel.GetComponent<UpgradePanelBehaviour>().Init(meta);
        }

        _profile.TotalMoney.ChangeHandlers += UpdateFieldMoney;
        UpdateFieldMoney();

        IPlatform.Instance.OnSceneStarted(this);
    }

    protected override void OnDestroy()
    {
        _profile.TotalMoney.ChangeHandlers -= UpdateFieldMoney;
        base.OnDestroy();
    }

    private void UpdateFieldMoney()
    {
        _fieldMoney.text = Convert.ToString(_profile.TotalMoney.Value);
    }

    private void OnClickPlay()
    {
        LevelDirector.Instance.RunLevel("GameScene");
    }

    private void OnClickMoney()
    {
        MoneySceneBehaviour.Open();
    }
}
