// Stand-in for the mobile ad SDK: it logs each request and shows nothing.
using UnityEngine;

public static class MoPubAds
{
	public static string _interstitialOnPause = "interstitial-on-pause";
	public static string _interstitialOnGpEndId = "interstitial-on-gameplay-end";

	/// <summary>
	/// The ad units shown so far, newest last.
	/// </summary>
	public static System.Collections.Generic.List<string> shown = new System.Collections.Generic.List<string>();

	public static void loadAd(string adUnitId)
	{
		Debug.Log("ad load " + adUnitId);
	}

	public static void showAd(string adUnitId)
	{
		shown.Add(adUnitId);
		Debug.Log("ad show " + adUnitId);
	}

	public static void hideBanner()
	{
		Debug.Log("ad hide banner");
	}
}
