// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): no ad service; what was asked is recorded in `requests` (the game sets no result callback).
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public class ShowOptions
	{
		public string gamerSid;
	}

	public static class Advertisement
	{
		public static readonly List<string> requests = new List<string>();

		public static void Initialize(string appId, bool testMode = false) { requests.Add("Initialize:" + appId); }

		public static void Show(string placementId = null, ShowOptions options = null) { requests.Add("Show:" + placementId + ":" + (options == null ? "" : options.gamerSid)); }
	}
}
