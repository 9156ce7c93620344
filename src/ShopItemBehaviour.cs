/*
 * One shop row. Init copies a ShopItemDesc into the two labels, and the buy button runs its
 * action, so Init must run before any click.
 */
using UnityEngine;

public class ShopItemBehaviour : BaseUIBehaviour {
    [SerializeField]
    private tk2dTextMesh _desc;

    [SerializeField]
    private tk2dTextMesh _buttonLabel;

    private ShopItemDesc _item;

    public void Init(ShopItemDesc item) {
        _item = item;
        _desc.text = _item.Desc;
        _buttonLabel.text = _item.ButtonLabel;
    }

    public void OnBuyClick() {
        _item.BuyAction();
    }
}
