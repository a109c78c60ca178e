// Stand-in for the Unity Ads SDK (UnityEngine.Advertisements): no ad service; requests are recorded and answered on the next frame through Player.Later.
//
// Not Unity: `requests` (placement ids asked to show, in order), `nextResult` (what the viewer does with the next ad, default Finished),
// `Reset()` (not initialized, nothing recorded).
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public enum ShowResult { Failed, Skipped, Finished }

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
		public string gamerSid;
	}

	public static class Advertisement
	{
		public static readonly List<string> requests = new List<string>();
		public static ShowResult nextResult = ShowResult.Finished;

		public static bool isInitialized { get; private set; }
		public static bool isShowing { get; private set; }

		// The service answers a frame later, as the real SDK does after its first contact.
		public static void Initialize(string appId, bool testMode = false)
		{
			Player.Later(() => isInitialized = true);
		}

		public static bool IsReady(string placementId = null) { return isInitialized && !isShowing; }

		// An ad that can't be shown (not initialized, or one is on screen) fails; else the viewer's result comes back when it closes.
		public static void Show(string placementId = null, ShowOptions options = null)
		{
			requests.Add(placementId ?? "");
			ShowResult result = IsReady(placementId) ? nextResult : ShowResult.Failed;
			if (result != ShowResult.Failed) isShowing = true;
			Player.Later(() =>
			{
				if (result != ShowResult.Failed) isShowing = false;
				if (options != null && options.resultCallback != null) options.resultCallback(result);
			});
		}

		public static void Reset()
		{
			requests.Clear();
			nextResult = ShowResult.Finished;
			isInitialized = false;
			isShowing = false;
		}
	}
}
