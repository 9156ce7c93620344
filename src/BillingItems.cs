/*
 * Lists the store item ids and marks which of them are consumable: the two gold packs are
 * consumable and the full game is not.
 */
using System.Collections.Generic;

public static class BillingItems
{
	public struct ItemInfo
	{
		public string Id;
		public bool Consumable;
		
		public ItemInfo(string id, bool consumable)
		{
			Id = id;
			Consumable = consumable;
		}
	}

	public const string SmallPack = "small_pack";
	public const string BigPack = "big_pack";
	public const string FullGame = "fullgame";

	/// <summary>
	/// Builds a new dictionary keyed by item id on each call, so callers can change the result
	/// without affecting other callers.
	/// </summary>
	public static Dictionary<string, ItemInfo> All()
	{
		var result = new Dictionary<string, ItemInfo>();
		result.Add(SmallPack, new ItemInfo(SmallPack, true));
		result.Add(BigPack, new ItemInfo(BigPack, true));
		result.Add(FullGame, new ItemInfo(FullGame, false));
		return result;
	}
}
