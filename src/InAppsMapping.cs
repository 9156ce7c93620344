/*
 * Pairs game product ids with store product ids and looks them up in either direction by a linear
 * search. The first matching pair wins, and a lookup that finds nothing logs a warning and returns
 * null.
 */
using System.Collections.Generic;

public class InAppsMapping
{
	private class Product {
		public readonly string GameId;
		public readonly string StoreId;
		
		public Product(string gameId, string storeId) {
			GameId = gameId;
			StoreId = storeId;
		}
	}
	
	private List<Product> _mappingList = new List<Product>();
	
	public void AddMapping (string productGameId, string productStoreId)
	{
		_mappingList.Add(new Product(productGameId, productStoreId));
	}
	
	public string ToStoreId (string productGameId)
	{
		foreach(var p in _mappingList) {
			if(p.GameId == productGameId) {
				return p.StoreId;
			}
		}
		Log.Waning("Can't find product with game id: " + productGameId);
		return null;
	}
	
	public string ToGameId (string productStoreId)
	{
		foreach(var p in _mappingList) {
			if(p.StoreId == productStoreId) {
				return p.GameId;
			}
		}
		Log.Waning("Can't find product with store id: " + productStoreId);
		return null;
	}
}
