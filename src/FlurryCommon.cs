using System.Collections.Generic;

/// <summary>
/// The game's analytics calls, all static; each goes straight to the Flurry plugin.
/// </summary>
public class FlurryCommon
{
	public static void logEvent(string eventName, bool isTimed)
	{
		FlurryAnalytics.logEvent(eventName, isTimed);
	}

	public static void logEventWithParameters(string eventName, Dictionary<string, string> parameters, bool isTimed)
	{
		FlurryAnalytics.logEventWithParameters(eventName, parameters, isTimed);
	}

	public static void endTimedEvent(string eventName)
	{
		FlurryAnalytics.endTimedEvent(eventName);
	}
}
