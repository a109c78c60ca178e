// Stand-in for the ad SDKs (Chartboost, AppLovin, Ultimate Mobile's UM_AdManager with its Google banner): nothing is shown;
// each call is recorded in the SDK's `requests` list ("cacheInterstitial:Default", "StartInterstitialAd", "ShowBanner:1", ...).
// Cached ads and banners become ready at the start of the next frame.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new CBLocation("Default");
		readonly string name;
		CBLocation(string aName) { name = aName; }
		public override string ToString() { return name; }
	}

	public static class Chartboost
	{
		public static event Action<bool> didInitialize;
		/// <summary>
		/// Never raised in this stub, unlike Chartboost, which raises it when a shown interstitial
		/// is closed; here `shown` stays set until Reset, so later showInterstitial calls show
		/// nothing.
		/// </summary>
		public static event Action<CBLocation> didDismissInterstitial;

		public static List<string> requests = new List<string>();
		public static CBLocation shown;
		static readonly HashSet<CBLocation> cached = new HashSet<CBLocation>();
		static bool started;

		// The SDK starts on first use and reports it at the start of the next frame.
		static void Start()
		{
			if (started) return;
			started = true;
			Player.Later(() => didInitialize?.Invoke(true));
		}

		public static void cacheInterstitial(CBLocation location)
		{
			Start();
			requests.Add("cacheInterstitial:" + location);
			Player.Later(() => cached.Add(location));
		}

		public static bool hasInterstitial(CBLocation location) { Start(); return cached.Contains(location); }

		public static void showInterstitial(CBLocation location)
		{
			Start();
			requests.Add("showInterstitial:" + location);
			if (shown == null && cached.Remove(location)) shown = location;
		}

		internal static void Reset() { requests.Clear(); cached.Clear(); shown = null; started = false; }
	}
}

public static class AppLovin
{
	public static List<string> requests = new List<string>();

	public static void SetSdkKey(string key) { requests.Add("SetSdkKey:" + key); }
	public static void InitializeSdk() { requests.Add("InitializeSdk"); }
	public static void ShowInterstitial() { requests.Add("ShowInterstitial"); }
}

public enum GADBannerSize { BANNER }

public class GoogleMobileAdBanner
{
	public int id;
	public bool IsLoaded, IsOnScreen;

	public void Show() { if (IsLoaded) IsOnScreen = true; }
	public void Hide() { IsOnScreen = false; }
}

public static class UM_AdManager
{
	public static List<string> requests = new List<string>();
	public static Dictionary<int, GoogleMobileAdBanner> banners = new Dictionary<int, GoogleMobileAdBanner>();
	static int lastID;

	public static void Init() { requests.Add("Init"); }

	public static int CreateAdBanner(TextAnchor anchor, GADBannerSize size)
	{
		GoogleMobileAdBanner b = new GoogleMobileAdBanner { id = ++lastID };
		banners[b.id] = b;
		requests.Add("CreateAdBanner:" + b.id + ":" + anchor + ":" + size);
		Player.Later(() => b.IsLoaded = true);
		return b.id;
	}

	static GoogleMobileAdBanner Get(int id) { GoogleMobileAdBanner b; banners.TryGetValue(id, out b); return b; }
	public static bool IsBannerLoaded(int id) { GoogleMobileAdBanner b = Get(id); return b != null && b.IsLoaded; }
	public static bool IsBannerOnScreen(int id) { GoogleMobileAdBanner b = Get(id); return b != null && b.IsOnScreen; }
	public static void ShowBanner(int id) { requests.Add("ShowBanner:" + id); Get(id)?.Show(); }
	public static void HideBanner(int id) { requests.Add("HideBanner:" + id); Get(id)?.Hide(); }
	public static void RefreshBanner(int id) { requests.Add("RefreshBanner:" + id); }
	public static void StartInterstitialAd() { requests.Add("StartInterstitialAd"); }

	internal static void Reset() { requests.Clear(); banners.Clear(); lastID = 0; }
}
