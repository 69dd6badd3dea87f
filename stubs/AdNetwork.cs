// Stands in for the ad network: ads show at once; interstitials close, rewarded videos complete.
using System;
using UnityEngine;

namespace AdNetwork
{
	public static class Ads
	{
		public static void Initialize(string appId)
		{
			Debug.Log("[ads] init " + appId);
		}

		public static void ShowBanner(string adUnitId)
		{
			Debug.Log("[ads] banner " + adUnitId + " shown");
		}

		public static void HideBanner(string adUnitId)
		{
			Debug.Log("[ads] banner " + adUnitId + " hidden");
		}

		public static void ShowInterstitial(string adUnitId, Action onClosed)
		{
			Debug.Log("[ads] interstitial " + adUnitId + " shown, closed");
			onClosed();
		}

		public static void ShowRewardedVideo(string adUnitId, Action onCompleted)
		{
			Debug.Log("[ads] rewarded video " + adUnitId + " shown, completed");
			onCompleted();
		}
	}
}
