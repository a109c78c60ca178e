// Stand-in for the Tapjoy SDK: connection, user ID, placements (the offerwall) and the virtual currency account kept
// on Tapjoy's side, all in memory; every answer comes through its event at the start of the next frame (Player.Later).
// Test hooks: `Tapjoy.requests` (calls made, e.g. "Connect", "SetUserID:123", "RequestContent:Offerwall",
// "ShowContent:Offerwall", "GetCurrencyBalance"), `Tapjoy.EarnForTest(amount)`
// (an offer completed: the next GetCurrencyBalance answer raises OnEarnedCurrency),
// `Tapjoy.CloseContentForTest()` (the player closes the shown placement: OnContentDismiss next frame).
using System;
using System.Collections.Generic;
using UnityEngine;

namespace TapjoyUnity
{
	public static class Tapjoy
	{
		public static event Action OnConnectSuccess;
		public static event Action<string, int> OnEarnedCurrency;

		public static List<string> requests = new List<string>();
		public static string currencyName = "Gems";
		public static string userID;
		static int earnedUnseen;
		static bool connecting;

		public static bool IsConnected { get; private set; }

		public static void Connect() { Connect(null); }
		public static void Connect(string sdkKey)
		{
			requests.Add("Connect");
			if (connecting) return;
			connecting = true;
			Player.Later(() => { connecting = false; IsConnected = true; OnConnectSuccess?.Invoke(); });
		}

		public static void SetUserID(string id)
		{
			requests.Add("SetUserID:" + id);
			userID = id;
		}

		public static void GetCurrencyBalance()
		{
			requests.Add("GetCurrencyBalance");
			Player.Later(() =>
			{
				if (!IsConnected) return;
				if (earnedUnseen > 0)
				{
					int e = earnedUnseen;
					earnedUnseen = 0;
					OnEarnedCurrency?.Invoke(currencyName, e);
				}
			});
		}

		public static void EarnForTest(int amount)
		{
			earnedUnseen += amount;
		}

		public static void CloseContentForTest() { TJPlacement.Dismiss(); }

		internal static void Reset()
		{
			requests.Clear();
			earnedUnseen = 0;
			userID = null;
			IsConnected = connecting = false;
			TJPlacement.shown = null;
		}
	}

	public class TJPlacement
	{
		public static event Action<TJPlacement> OnContentDismiss;

		// The placement on screen now (null when none).
		public static TJPlacement shown;

		readonly string name;
		bool ready;

		TJPlacement(string aName) { name = aName; }

		public static TJPlacement CreatePlacement(string eventName) { return new TJPlacement(eventName); }
		public bool IsContentReady() { return ready; }

		public void RequestContent()
		{
			Tapjoy.requests.Add("RequestContent:" + name);
			Player.Later(() =>
			{
				if (!Tapjoy.IsConnected) return;
				ready = true;
			});
		}

		public void ShowContent()
		{
			Tapjoy.requests.Add("ShowContent:" + name);
			if (!ready || shown != null) return;
			ready = false;
			shown = this;
		}

		internal static void Dismiss()
		{
			TJPlacement p = shown;
			if (p == null) return;
			shown = null;
			Player.Later(() => OnContentDismiss?.Invoke(p));
		}
	}
}
