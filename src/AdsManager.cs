/*
 * Wraps AdNetwork calls with the ids from AdsIds. The static constructor initializes the network
 * before any method here first runs, and a finished rewarded video adds 1500 coins.
 */
using System;
using AdNetwork;

public static class AdsManager
{
	static AdsManager()
	{
		Ads.Initialize(AdsIds.appId);
	}

	// The action runs when the interstitial closes.
	public static void ShowFullAds(Action action)
	{
		Ads.ShowInterstitial(AdsIds.admobFullId, () =>
		{
			if (action != null)
			{
				action();
			}
		});
	}

	public static void HideBanner()
	{
		Ads.HideBanner(AdsIds.admobBannerId);
	}

	public static void GetFreeCoins()
	{
		Ads.ShowRewardedVideo(AdsIds.admobRewardId, () => GameInterface.gameInterface.AddCoins(1500));
	}
}
