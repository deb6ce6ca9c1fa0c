// Stand-in for the Tapjoy plug-in: keeps the tap points and answers the callback handler
// object by message; the ads it would show are printed.
using UnityEngine;

public static class TapjoyPlugin
{
	public static int points;
	static string handlerName;
	static bool logging;

	static void Answer(string method, string message)
	{
		GameObject handler = handlerName == null ? null : GameObject.Find(handlerName);
		if (handler != null)
			handler.SendMessage(method, message);
	}

	static void Print(string text)
	{
		Debug.Log("Tapjoy: " + text);
	}

	static void Log(string text)
	{
		if (logging)
			Print(text);
	}

	public static void EnableLogging(bool enable)
	{
		logging = enable;
	}

	public static void SetCallbackHandler(string name)
	{
		handlerName = name;
	}

	public static void RequestTapjoyConnect(string appId, string secretKey)
	{
		Log("connect " + appId);
	}

	public static void InitVideoAd()
	{
		Log("video ads ready");
	}

	public static void SetEarnedPointsNotifier()
	{
		Log("earned points notifier set");
	}

	public static void SetUserDefinedColorWithIntValue(int color)
	{
		Log("colour " + color);
	}

	public static void InitVirtualGoods()
	{
		Log("virtual goods ready");
	}

	public static void GetTapPoints()
	{
		Answer("TapPointsLoaded", points.ToString());
	}

	public static int QueryTapPoints()
	{
		return points;
	}

	public static void SpendTapPoints(int amount)
	{
		points -= amount;
		// Spending only lowers the kept points with no balance check, so they can go negative, and
		// TapPointsSpent answers at once rather than after a server reply.
		Answer("TapPointsSpent", amount.ToString());
	}

	public static void GetFeaturedApp()
	{
		Answer("FeaturedAppLoaded", "featured app");
	}

	public static void ShowFeaturedAppFullScreenAd()
	{
		Print("shows the featured app full screen");
	}

	public static void ShowDisplayAd()
	{
		Print("shows the display ad banner");
	}

	public static void ShowOffers()
	{
		Print("shows the offer wall");
	}
}
