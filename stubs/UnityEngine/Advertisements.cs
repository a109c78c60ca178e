// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): no ad service; nothing is shown and no result comes back (the game sets no result callback).
namespace UnityEngine.Advertisements
{
	public class ShowOptions
	{
		public string gamerSid;
	}

	public static class Advertisement
	{
		public static void Initialize(string appId, bool testMode = false) { }

		public static void Show(string placementId = null, ShowOptions options = null) { }
	}
}
