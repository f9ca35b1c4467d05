// Stand-ins for the three ad networks (Unity Ads, AdMob, Chartboost). No network is reached: each
// prints what it would show or cache.
using System;
using System.Collections.Generic;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static bool IsReady() => true;
		public static void Show() => Console.WriteLine("Unity Ads: ad shown");
	}
}

namespace ChartboostSDK
{
	public class CBLocation
	{
		public static readonly CBLocation Default = new();
	}

	/// <summary>Has an interstitial only once one was cached; showing one uses it up.</summary>
	public static class Chartboost
	{
		internal static readonly HashSet<CBLocation> cached = new();

		public static bool hasInterstitial(CBLocation location) => cached.Contains(location);

		public static void showInterstitial(CBLocation location)
		{
			cached.Remove(location);
			Console.WriteLine("Chartboost: interstitial shown");
		}

		public static void cacheInterstitial(CBLocation location)
		{
			cached.Add(location);
			Console.WriteLine("Chartboost: interstitial cached");
		}
	}
}

public class AdmobAds : UnityEngine.MonoBehaviour
{
	public void ShowInterstitial() => Console.WriteLine("AdMob: interstitial shown");
}
