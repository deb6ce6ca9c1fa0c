// Stand-in for the Android Facebook plug-in: login opens a session at once, posts are printed.
using UnityEngine;

public static class FacebookAndroid
{
	static string appId;
	static bool sessionValid;

	public static void init(string id)
	{
		appId = id;
	}

	public static bool isSessionValid()
	{
		return sessionValid;
	}

	public static void login()
	{
		sessionValid = true;
		if (FacebookManager.loginSucceededEvent != null)
			FacebookManager.loginSucceededEvent();
	}

	public static void showPostMessageDialogWithOptions(string link, string linkName, string linkToImage, string caption)
	{
		Debug.Log("Facebook post (app " + appId + "): " + caption + " [" + linkName + ": " + link + "]");
	}
}
