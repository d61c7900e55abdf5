// Plain stand-ins of the ad networks (AdMob through AdNetwork, StartApp, Unity Ads): they show no
// ads, they print what they would show.
using UnityEngine;

public static class AdNetwork
{
	private static bool loaded;

	public static void PreLoad_AdMobInterstitial ()
	{
		loaded = true;
	}

	public static void showAdMobInterstitial ()
	{
		Host.Say (loaded ? "AdMob interstitial shown" : "AdMob interstitial not loaded");
		loaded = false;
	}
}

public static class StartAppManager
{
	public static void ShowStartApp_Interstitial ()
	{
		Host.Say ("StartApp interstitial shown");
	}
}

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		// Whether its ad is loaded; the host sets it.
		public static bool loaded;

		public static bool isReady ()
		{
			return loaded;
		}

		public static void Show ()
		{
			Host.Say ("Unity Ads video shown");
			loaded = false;
		}
	}
}
