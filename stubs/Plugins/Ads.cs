// Stand-ins for the ad plug-ins (Chartboost, Vungle, AdMob) on a phone with no ad service:
// they keep their cache and banner state, and no video is ever available unless a test says so.
using UnityEngine;

public static class Chartboost
{
	public static bool cached;

	public static void init(string appId, string appSignature, string unused1, string unused2, bool shouldRequestInterstitialsInFirstSession)
	{
		Engine.Log("Chartboost: init");
	}
	public static bool hasCachedInterstitial(string location) { return cached; }
	public static void cacheInterstitial(string location) { cached = true; }
	public static void showInterstitial(string location)
	{
		Engine.Log("Chartboost: interstitial " + (cached ? "shown" : "not cached"));
		cached = false;
	}
}

public static class VungleAndroid
{
	/// <summary>Set only by a test: whether a video can play.</summary>
	public static bool videoAvailable;

	public static void init(string appId) { Engine.Log("Vungle: init"); }
	public static bool isVideoAvailable() { return videoAvailable; }
	public static void displayAdvert() { Engine.Log("Vungle: advert shown"); }
	public static void displayIncentivizedAdvert(bool showCloseButton) { Engine.Log("Vungle: incentivized advert shown"); }
}

public enum AdMobAndroidAd { banner, smartBanner }
public enum AdMobAdPlacement { top, bottom }

public static class AdMobAndroid
{
	public static bool bannerShown;

	public static void init(string publisherId) { Engine.Log("AdMob: init"); }
	public static void createBanner(AdMobAndroidAd type, AdMobAdPlacement placement)
	{
		bannerShown = true;
		Engine.Log("AdMob: banner " + type + " at " + placement);
	}
	public static void destroyBanner()
	{
		bannerShown = false;
		Engine.Log("AdMob: banner removed");
	}
}
