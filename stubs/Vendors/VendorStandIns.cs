// Stand-in for the vendor SDKs, their common reset (VendorStandIns is not a vendor name): Reset() clears every vendor recording and
// state (sounds played, ad requests, Tapjoy account and connection, dialogs, web view loads) for a fresh run.
// Event subscriptions are kept, as the SDKs keep them for the life of the process.
public static class VendorStandIns
{
	public static void Reset()
	{
		DarkTonic.MasterAudio.MasterAudio.Reset();
		TapjoyUnity.Tapjoy.Reset();
		ChartboostSDK.Chartboost.Reset();
		AppLovin.requests.Clear();
		UM_AdManager.Reset();
		AndroidDialog.Reset();
		UniWebView.Reset();
	}
}
