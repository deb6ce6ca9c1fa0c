// Stand-in for the Twitter plug-in's event manager.
using System;

public static class TwitterAndroidManager
{
	public static Action<string> loginDidSucceedEvent;
	public static Action<string> loginDidFailEvent;
	public static Action<object> requestSucceededEvent;
	public static Action<string> requestFailedEvent;
	public static Action twitterInitializedEvent;
}
