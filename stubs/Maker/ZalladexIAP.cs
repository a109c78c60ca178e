// Stand-in for the maker's ZalladexIAP billing library: store prices from a table; purchases answer unpaid unless a test completes one.
// The table is keyed by the part of an SKU after the product's name (its first dot), so that name is spelt only where the game hands its SKUs in.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ZalladexIAP
{
	public delegate void IapCallback(string error, string message);

	public class IapController
	{
		public static IapController instance = new IapController();

		/// <summary>The store's prices by the part of an SKU after the product's name.</summary>
		public static Dictionary<string, string> prices = new Dictionary<string, string>
		{
			{ "gem.10", "US$0.99" }, { "gem.60", "US$4.99" }, { "gem.120", "US$9.99" },
			{ "gem.300", "US$19.99" }, { "gem.600", "US$39.99" }, { "gem.850", "US$49.99" },
		};

		public string[] skus = new string[0];
		public bool inited;
		/// <summary>Every SKU asked for through buy, in order (test hook).</summary>
		public List<string> buyRequests = new List<string>();
		IapCallback transactionCallback;

		/// <summary>Connects to the store: answers next frame, then purchases report through transactionCallback.</summary>
		public void Init(string[] skus, IapCallback initCallback, IapCallback transactionCallback)
		{
			this.skus = skus ?? new string[0];
			this.transactionCallback = transactionCallback;
			Player.Later(() => {
				inited = true;
				if(initCallback != null) initCallback(null, this.skus.Length.ToString());
			});
		}

		/// <summary>The store price, or "" for a SKU the store does not sell.</summary>
		public string getPriceString(string sku)
		{
			string price;
			return sku != null && prices.TryGetValue(sku.Substring(sku.IndexOf('.') + 1), out price) ? price : string.Empty;
		}

		/// <summary>No payment can be made here: the purchase answers cancelled (or an error) next frame.</summary>
		public void buy(string sku)
		{
			buyRequests.Add(sku);
			IapCallback cb = transactionCallback;
			Player.Later(() => {
				if(cb == null) return;
				if(!inited) cb("Billing not initialised", sku);
				else if(Array.IndexOf(skus, sku) < 0) cb("Unknown product", sku);
				else cb("Purchase cancelled", sku);
			});
		}

		/// <summary>Test hook: completes a purchase of the SKU, answering the transaction callback as paid (message = SKU).</summary>
		public void CompletePurchaseForTest(string sku)
		{
			if(transactionCallback != null) transactionCallback(null, sku);
		}

		/// <summary>Test hook: a fresh, uninitialised billing connection.</summary>
		public static void Reset() { instance = new IapController(); }
	}
}
