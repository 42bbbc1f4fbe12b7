// Stand-ins for the ad and billing services the game calls: Unity Ads (Advertisement, UnityAdsHelper,
// vg_interstitial's ad id) and Unibill's Unibiller. Written from the game's calls; not the vendors'
// code. No video plays and nothing is ever bought.
using System;
using System.Collections.Generic;
using UnityEngine;

namespace UnityEngine.Advertisements
{
	public static class Advertisement
	{
		public static string gameId;
		public static bool isInitialized { get { return gameId != null; } }
		public static void Initialize(string appId, bool testMode) { gameId = appId; Debug.Log("Ads stand-in: initialised with " + appId); }
	}
}

public static class UnityAdsHelper
{
	/// <summary>Plays no video: once ads are initialised the ad counts as watched to the end.</summary>
	public static void ShowAd(string zone, Action onFinished)
	{
		if (!UnityEngine.Advertisements.Advertisement.isInitialized) { Debug.Log("Ads stand-in: not initialised, no " + zone + " ad"); return; }
		Debug.Log("Ads stand-in: " + zone + " ad finished");
		onFinished();
	}
}

public class vg_interstitial
{
	public static string unityAdsid = "ads-stand-in";
}

/// <summary>Billing stand-in: every purchase stays unpaid.</summary>
public static class Unibiller
{
	public static readonly List<string> Requests = new List<string>();
	public static void initiatePurchase(string productId)
	{
		Requests.Add(productId);
		Debug.Log("Billing stand-in: " + productId + " was not bought (unpaid)");
	}
}
