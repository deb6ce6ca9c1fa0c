// Stand-in for the Android ChartBoost plug-in: interstitials are printed.
using UnityEngine;

public static class ChartBoostAndroid
{
	static string appId;

	public static void init(string id, string appSignature)
	{
		appId = id;
	}

	public static void loadInterstitial(string location)
	{
		Debug.Log("ChartBoost (app " + appId + "): interstitial at '" + location + "'");
	}
}
