// Stand-in for the Android Twitter plug-in: login succeeds at once, tweets are printed.
using UnityEngine;

public static class TwitterAndroid
{
	static bool loggedIn;

	public static void init(string consumerKey, string consumerSecret)
	{
		if (TwitterAndroidManager.twitterInitializedEvent != null)
			TwitterAndroidManager.twitterInitializedEvent();
	}

	public static bool isLoggedIn()
	{
		return loggedIn;
	}

	public static void showLoginDialog()
	{
		// No dialog is shown; the login succeeds with the fixed user name player.
		loggedIn = true;
		if (TwitterAndroidManager.loginDidSucceedEvent != null)
			TwitterAndroidManager.loginDidSucceedEvent("player");
	}

	public static void postUpdate(string status)
	{
		Debug.Log("Tweet: " + status);
		if (TwitterAndroidManager.requestSucceededEvent != null)
			TwitterAndroidManager.requestSucceededEvent(status);
	}
}
