// Stand-in for the MoPub ad service's plug-in, not the service: no ad is fetched or shown. It
// remembers what the game asked for, so a run or a test can see it.
using System.Collections.Generic;
using UnityEngine;

public enum MoPubAdPosition { BottomCenter }

public static class MoPubAds {
	public const string _bannerAdUnitId = "banner-ad-unit";
	public const string _interstitialOnGpEndId = "interstitial-game-end";
	public const string _interstitialOnSelectionId = "interstitial-selection";
	public const string _interstitialOnGpExitId = "interstitial-game-exit";

	public static string bannerAdUnitId;
	public static MoPubAdPosition bannerPosition;
	public static bool bannerShown;
	public static readonly List<string> loaded = new List<string>();
	public static readonly List<string> shown = new List<string>();

	public static void initBanner(string adUnitId, MoPubAdPosition position) {
		bannerAdUnitId = adUnitId;
		bannerPosition = position;
	}

	public static void loadAd(string adUnitId) { loaded.Add(adUnitId); }

	public static void showAd(string adUnitId) {
		Debug.Log("Ad shown: " + adUnitId);
		shown.Add(adUnitId);
	}

	public static void showBanner() { bannerShown = true; }
	public static void hideBanner() { bannerShown = false; }
}
