// Stand-in for the Google Analytics plug-in: builds each hit as text and hands it to the
// game's own logger (GAEmptyLogger), so nothing is sent anywhere.
public class Google
{
	public static GoogleAnalytics analytics = new GoogleAnalytics();
}

public class GoogleAnalytics
{
	internal IGALogger logger = new GAEmptyLogger();

	void Hit(string kind, params object[] fields)
	{
		logger.log(kind + ": " + string.Join(" / ", fields));
	}

	public void logPageView(string page)
	{
		Hit("pageview", page);
	}

	public void logEvent(string category, string action, string label)
	{
		Hit("event", category, action, label);
	}

	public void logEvent(string category, string action, string label, string detail)
	{
		Hit("event", category, action, label, detail);
	}

	public void logEvent(string category, string action, string label, string detail, int value)
	{
		Hit("event", category, action, label, detail, value);
	}
}
