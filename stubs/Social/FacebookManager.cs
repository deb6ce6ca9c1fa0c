// Stand-in for the Facebook plug-in's event manager.
using System;

public static class FacebookManager
{
	public static Action loginSucceededEvent;
}
