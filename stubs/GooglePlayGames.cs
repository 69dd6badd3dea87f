// Stands in for Google Play Games sign-in: Authenticate signs a local player in.
using System;
using UnityEngine;

namespace GooglePlayGames.BasicApi
{
	public class PlayGamesClientConfiguration
	{
		public class Builder
		{
			public PlayGamesClientConfiguration Build()
			{
				return new PlayGamesClientConfiguration();
			}
		}
	}
}

namespace GooglePlayGames
{
	public class PlayGamesPlatform
	{
		public static bool DebugLogEnabled;
		public static PlayGamesPlatform Instance { get; } = new PlayGamesPlatform();
		static bool authenticated;

		public static void InitializeInstance(BasicApi.PlayGamesClientConfiguration config)
		{
		}

		public static PlayGamesPlatform Activate()
		{
			return Instance;
		}

		/// <summary>
		/// Always succeeds at once, where Play Games signs in asynchronously and can report
		/// failure.
		/// </summary>
		public void Authenticate(Action<bool> callback)
		{
			Debug.Log("[play games] local player signed in");
			authenticated = true;
			callback(true);
		}

		public bool IsAuthenticated()
		{
			return authenticated;
		}
	}
}
