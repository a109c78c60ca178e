using System;
using UnityEngine;
using TapjoyUnity;

/// <summary>
/// The offerwall button: shows Tapjoy's offerwall. Currency earned on it is handed to the gem
/// callback when Tapjoy reports it; closing the offerwall calls the Tapjoy callback.
/// </summary>
public class OfferwallButton : MonoBehaviour
{
	private const string placementName = "Offerwall";
	private static GenericCallback<int> gemCallback;
	private static Action tapjoyCallback;
	private static TJPlacement offerwall;
	private static bool listening;

	void OnClick()
	{
		if(offerwall != null && offerwall.IsContentReady())
		{
			offerwall.ShowContent();
		}
		else
		{
			// Not loaded yet: the player is told to wait and may press again once it is.
			TextEffect.Notice(TextLocalization.Language.text("loading"));
			PreloadTapjoy();
		}
	}

	public static void SetGemCallback(GenericCallback<int> callback)
	{
		gemCallback = callback;
		Listen();
	}

	public static void SetTapjoyCallback(Action callback)
	{
		tapjoyCallback = callback;
		Listen();
	}

	/// <summary>
	/// Loads the offerwall and asks Tapjoy for currency earned since the last check; before Tapjoy
	/// is connected this waits for the connection.
	/// </summary>
	public static void PreloadTapjoy()
	{
		Listen();
		if(!Tapjoy.IsConnected) return;
		if(offerwall == null) offerwall = TJPlacement.CreatePlacement(placementName);
		if(!offerwall.IsContentReady()) offerwall.RequestContent();
		Tapjoy.GetCurrencyBalance();
	}

	static void Listen()
	{
		if(listening) return;
		listening = true;
		Tapjoy.OnConnectSuccess += PreloadTapjoy;
		Tapjoy.OnEarnedCurrency += OnEarnedCurrency;
		TJPlacement.OnContentDismiss += OnContentDismiss;
	}

	static void OnEarnedCurrency(string currencyName, int amount)
	{
		if(gemCallback != null) gemCallback(amount);
	}

	static void OnContentDismiss(TJPlacement placement)
	{
		if(placement != offerwall) return;
		// Without a listener the offerwall is loaded again here, ready for the next press.
		if(tapjoyCallback != null) tapjoyCallback();
		else PreloadTapjoy();
	}
}
