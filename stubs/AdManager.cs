// Stand-in for the ad networks (banners, launch content and interstitials): no network; it keeps
// which banner shows and logs what it would show.
using UnityEngine;

public static class AdManager
{
	public static bool Islaunched;
	public static bool isTopBannerLoaded;
	public static bool isBottomBannerLoaded;
	public static string bannerView;
	public static string bannerViewAtBottom;
	public static string shownBanner;

	public static void LoadMopubInterstitial ()
	{
		Debug.Log("Ads: interstitial loaded");
	}

	public static void ShowMopubInterstitial ()
	{
		Debug.Log("Ads: showing the interstitial");
	}

	public static void ShowPHContent (string placement)
	{
		Debug.Log("Ads: showing " + placement);
	}

	public static void RequestAdmobBanner ()
	{
		bannerView = "top banner";
		isTopBannerLoaded = true;
	}

	public static void ShowAdmobBanner (string banner)
	{
		shownBanner = banner;
		Debug.Log("Ads: showing the " + banner);
	}

	public static void HideAdmobBanner (string banner)
	{
		if (shownBanner == banner)
			shownBanner = null;
		Debug.Log("Ads: hiding the " + banner);
	}
}
