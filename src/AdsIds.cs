/// <summary>
/// Holds fixed identifiers for the developer and five package names, plus ad, analytics and app
/// keys, as class-level values that other code reads directly without creating an instance.
/// </summary>
public class AdsIds
{
	public const string developer = "obdeLin+Games";

	public const string game1 = "com.street.racing.car.traffic.speed.obdelin";
	public const string game2 = "com.racing.moto.fever.obdelin";
	public const string game3 = "com.street.racing.car.traffic.speed.obdelin";
	public const string game4 = "com.racing.moto.fever.obdelin";
	public const string game5 = "com.racing.car.driving.city.obdelin";


	/// <summary>
	/// Unlike the constants above, these keys are writable static fields, so any code can reassign
	/// them at runtime and later readers see the new value.
	/// </summary>
	public static string admobBannerId = "ADMOB_BANNER_ID";
	public static string admobFullId = "ADMOB_INTERSTITIAL_ID";
	public static string admobRewardId = "ADMOB_REWARDED_ID";
	public static string appId = "ADMOB_APP_ID";
	public static string unityId = "UNITY_ADS_GAME_ID";

	public static string googleAnalysisId = "GOOGLE_ANALYTICS_ID";

	public static string chartboostAppId = "CHARTBOOST_APP_ID";
	public static string chartboostAppSign = "CHARTBOOST_APP_SIGNATURE";

}
