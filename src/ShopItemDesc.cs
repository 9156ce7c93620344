/*
 * Immutable data for one shop row: description text, button label and the action to run on buy.
 */
using System;

public class ShopItemDesc {
	public readonly string Desc;
	public readonly string ButtonLabel;
	public readonly Action BuyAction;

	public ShopItemDesc(string desc, string buttonLabel, Action buyAction) {
		Desc = desc;
		ButtonLabel = buttonLabel;
		BuyAction = buyAction;
	}
}
