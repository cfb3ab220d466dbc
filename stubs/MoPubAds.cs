// Stand-in for the MoPub ads plug-in: no ad network here, each call prints what the real one would
// do.
using UnityEngine;

public enum MoPubAdPosition { Bottom }

public static class MoPubAds
{
	public static string _bannerAdUnitId = "banner ad unit";
	public static string _interstitialOnStartId = "start interstitial ad unit";
	public static string _interstitialOnGpEndId = "gameplay end interstitial ad unit";

	public static void initBanner(string adUnitId, MoPubAdPosition position) { Debug.Log("MoPubAds: would create the " + adUnitId + " banner at " + position); }
	public static void showBanner() { Debug.Log("MoPubAds: would show the banner"); }
	public static void hideBanner() { Debug.Log("MoPubAds: would hide the banner"); }
	public static void destroyBanner() { Debug.Log("MoPubAds: would destroy the banner"); }
	public static void loadAd(string adUnitId) { Debug.Log("MoPubAds: would load the " + adUnitId + " interstitial"); }
	public static void showAd(string adUnitId) { Debug.Log("MoPubAds: would show the " + adUnitId + " interstitial"); }
}
