/*
 * Shows one achievement row: name, description and an icon sprite picked by the achievement id.
 * The icon is tinted white when unlocked and with the lock colour otherwise. It subscribes to the
 * achievement's lock-change event so the tint follows later changes, and it unsubscribes on
 * destroy.
 */
using UnityEngine;

public class AchivItemBehaviour : BaseUIBehaviour
{
    [SerializeField]
    private tk2dSprite _icon;
    [SerializeField]
    private tk2dTextMesh _name;
    [SerializeField]
    private tk2dTextMesh _desc;
    [SerializeField]
    private Transform _anchorAward;
    [SerializeField]
    private Color _lockColor;

    private BaseAchievement _item;

    public void Init(BaseAchievement item, bool withPoints)
    {
        _name.text = item.Name;
        _desc.text = item.Desc;
        _icon.SetSprite(item.Id);

        _item = item;
        _item.LockChangedEvent += OnLockChangedEvent;
        UpdateLockView();
    }

    private void OnLockChangedEvent(BaseAchievement baseAchievement)
    {
        UpdateLockView();
    }

    private void UpdateLockView()
    {
        _icon.color = _item.Unlocked ? Color.white : _lockColor;
    }

    protected override void OnDestroy()
    {
        // _item stays null if Init never ran, in which case there is no handler to remove.
        if (_item != null)
        {
            _item.LockChangedEvent -= OnLockChangedEvent;
        }
        base.OnDestroy();
    }

    public Transform AnchorAward { get{ return _anchorAward; } }
}
