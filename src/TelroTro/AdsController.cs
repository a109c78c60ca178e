using System;
using Score_Fever_Modified;
using UnityEngine;
using ChartboostSDK;
using TelroTro;

namespace TelroTro
{
	public class AdsController
	{
		static bool inited = false;
		static bool interstitialReady;

		static GoogleMobileAdBanner banner;

		public static float	cooldownTimer;

		static string AdColonyZone;
		
		public static void init(string appKey)
		{
			if (inited) return;


			UM_AdManager.Init();


			UnityEngine.Advertisements.Advertisement.Initialize(appKey);


			ChartboostSDK.Chartboost.didInitialize += CBInit;

			ChartboostSDK.Chartboost.didDismissInterstitial += ChartBoostDismissed;

			
			CacheChartboost();

			AppLovin.SetSdkKey ("YOUR_APPLOVIN_SDK_KEY");
			AppLovin.InitializeSdk();

			cooldownTimer = Time.time - 120;
			inited = true;
		}

		static void ChartBoostDismissed(CBLocation location)
		{
			GoUtil.Delay(new GenericTrigger(CacheChartboost), 2);
		}
		
		static void CBInit(bool success)
		{
			CacheChartboost();
		}

		static void CacheChartboost()
		{
			ChartboostSDK.Chartboost.cacheInterstitial(CBLocation.Default);
		}

		static int bID = -1;

		public static void prepareBanner(bool showOnLoad = true, int x = 0, int y = 0)
		{
			bID = UM_AdManager.CreateAdBanner(TextAnchor.UpperCenter, GADBannerSize.BANNER);
		}

		static void OnBannerLoaded(GoogleMobileAdBanner b)
		{
		}

		public static void showBanner()
		{
			if(bID == -1 || !UM_AdManager.IsBannerLoaded(bID) ||
			   UM_AdManager.IsBannerOnScreen(bID)) return;
			
			UM_AdManager.ShowBanner(bID);
		}
		
		public static void hideBanner()
		{
			if(bID == -1 || !UM_AdManager.IsBannerLoaded(bID) ||
			   !UM_AdManager.IsBannerOnScreen(bID)) return;
			
			UM_AdManager.HideBanner(bID);
		}
		
		public static void refreshBanner()
		{
			if(bID == -1 || !UM_AdManager.IsBannerLoaded(bID)) return;
			
			if(!UM_AdManager.IsBannerOnScreen(bID))
				UM_AdManager.ShowBanner(bID);
			//need to do this for the ads to refresh on screen
			UM_AdManager.RefreshBanner(bID);
		}

		public static void SyviRixShowADS(bool _chartboost = false, bool _admob = false, bool _applovin = false)
		{
			if (_chartboost) 
			{
				showChartboost();
			}
			else if (_admob)
			{
				showAdmob();
			}
			else if (_applovin)
			{
				showApplovin();
			}
			else
			{
				float cbRate = 0.1f;
				if(TextLocalization.Language.text("cbrate") != "cbrate")
				{
					float.TryParse(TextLocalization.Language.text("cbrate"), out cbRate);
				}
				
				float admobRate = 0.9f;
				if(TextLocalization.Language.text("admobRate") != "admobRate")
				{
					float.TryParse(TextLocalization.Language.text("admobRate"), out admobRate);
				}
				admobRate += cbRate;
				
				float choose = UnityEngine.Random.value; //Upperbound is 1
				if(choose < cbRate) showChartboost(); //0 to cbRate
				else if(choose < admobRate ) showAdmob(); //cbRate to admobRate
				else showApplovin();
			}
		}

		public static void showAdmob()
		{
			if(Time.time - cooldownTimer < 1) return;
			cooldownTimer = Time.time;
			
			Debug.Log("============= Show Admob");
			
			#if UNITY_STANDALONE || UNITY_WEBPLAYER || UNITY_XBOX360 || UNITY_PS3
			if(interstitialReady)
			{
				banner.Show();
			}
			#else
			
			UM_AdManager.StartInterstitialAd();
			
			#endif
		}

		public static void showApplovin()
		{
			if(Time.time - cooldownTimer < 1) return;
			cooldownTimer = Time.time;
			
			Debug.Log("============= Show Applovin");
			
			#if UNITY_STANDALONE || UNITY_WEBPLAYER || UNITY_XBOX360 || UNITY_PS3
			if(interstitialReady)
			{
				banner.Show();
			}
			#else
			
			AppLovin.ShowInterstitial();
			
			#endif
		}

		public static void showChartboost()
		{
			if(Time.time - cooldownTimer < 1) return;
			cooldownTimer = Time.time;
			
			if(ChartboostSDK.Chartboost.hasInterstitial(CBLocation.Default))
			{
				ChartboostSDK.Chartboost.showInterstitial(CBLocation.Default);
				return;
			}
			else
			{
				CacheChartboost();
			}
			
			Debug.Log("============= Show ChartBoost");
			ChartboostSDK.Chartboost.showInterstitial(CBLocation.Default);
		}
		
		public static void showInterstitial()
		{
			if(UnityEngine.Time.time - cooldownTimer < 120) return;
			cooldownTimer = Time.time;
			
			if(UnityEngine.Random.value > 0.5f)
			{
				if(ChartboostSDK.Chartboost.hasInterstitial(CBLocation.Default))
				{
					ChartboostSDK.Chartboost.showInterstitial(CBLocation.Default);
					return;
				}
				else
				{
					CacheChartboost();
					ChartboostSDK.Chartboost.showInterstitial(CBLocation.Default);
				}
			}
			else
			{
				UM_AdManager.StartInterstitialAd();
			}
		}

		public static void showRewardedAd()
		{
			UnityEngine.Advertisements.ShowOptions o = new UnityEngine.Advertisements.ShowOptions();
			o.gamerSid = ZallaDexLogin.GameServer.GameID+'.'+ZallaDexLogin.GameServer.IMEI;
			
			#if UNITY_EDITOR
			{
				Debug.Log("==== Editor: Mock Video Reward");
				PxSave.earnCurrency(UIDriver.videoRewardCurrency,1);
			}
			#else
			{
				UnityEngine.Advertisements.Advertisement.Show("rewardedVideoZone", o);
			}
			#endif
		}
		
	}
}
