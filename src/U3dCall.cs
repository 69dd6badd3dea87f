/*
 * Builds store and mail URLs around GameR.packageName for Application.OpenURL and forwards
 * leaderboard and achievement requests to SocialAndroid.socialAndroid.
 */
using System;
using UnityEngine;

// Platform calls: store pages, sharing, Play Games.
public static class U3dCall
{
	public static bool CheckPackage()
	{
		// True only when the running app's identifier equals GameR.packageName.
		return Application.identifier == GameR.packageName;
	}

	public static void OpenDownload(string p)
	{
		Application.OpenURL("market://details?id=" + p);
	}

	public static void RateGame()
	{
		OpenDownload(GameR.packageName);
	}

	public static void ShareOther()
	{
		// Both parts are percent-escaped so spaces and the store URL survive inside the mailto
		// link.
		Application.OpenURL("mailto:?subject=" + Uri.EscapeDataString("A racing game for you") + "&body=" + Uri.EscapeDataString("market://details?id=" + GameR.packageName));
	}

	public static void ShowLeaderboardsRequested(int maxlevel, int type)
	{
		SocialAndroid.socialAndroid.ShowLeaderboardsRequested(maxlevel, type);
	}

	public static void ShowAchievementsRequested(int maxlevel)
	{
		SocialAndroid.socialAndroid.ShowAchievementsRequested(maxlevel);
	}
}
