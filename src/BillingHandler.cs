/*
 * Carries out the effect of each store event for the game's item ids. The gold packs add to the
 * profile's money, and the full game item sets or clears the profile's unlock flag. Purchases,
 * refunds and restores with ids that are not matched here do nothing.
 */
using UnityEngine;

public static class BillingHandler
{
	public static void OnItemPurchased(string itemId)
	{
		switch(itemId) {
		case BillingItems.SmallPack: 
			// The small pack is worth 100,000 gold and the big pack 300,000.
			AddPaidGold(100 * 1000);
			break;
			
		case BillingItems.BigPack:
			AddPaidGold(300 * 1000);
			break;
			
		case BillingItems.FullGame:
			UnlockGame();
			break;
		}
	}
	
	public static void OnItemCanceled (string itemId)
	{
		MessagePopup.ShowInfo("Billing", "The purchase was canceled!");
	}
	
	/// <summary>
	/// Only the full game is taken back on a refund, and gold that was already added stays in the
	/// profile.
	/// </summary>
	public static void OnItemRefunded(string itemId)
	{
		if(itemId == BillingItems.FullGame) {
			GameSession.Instance.Profile.UnlockedGame.Value = 0;
		}
	}
	
	public static void OnItemRestore (string itemId)
	{
		if(itemId == BillingItems.FullGame) {
			GameSession.Instance.Profile.UnlockedGame.Value = 1;
		}
	}
	
	/// <summary>
	/// Plays a sound, adds the amount to the profile and shows a popup that names the amount.
	/// </summary>
	private static void AddPaidGold(int amount)
	{
		SoundManager.PlaySound("gold_buy");
		GameSession.Instance.Profile.TotalMoney.Value += amount;
		MessagePopup.ShowInfo("Congratulations!", string.Format("You got ^Cffff00ff{0} ^cffffgold", amount));
	}
	
	private static void UnlockGame()
	{
		SoundManager.PlaySound("update_buy");
		MessagePopup.ShowInfo("Congratulations!", "Full game is unlocked!\nThank you!");
		GameSession.Instance.Profile.UnlockedGame.Value = 1;
	}
}
