// Stands in for the Flurry analytics plugin: nothing is sent; each event is printed.
using System.Collections.Generic;
using UnityEngine;

public static class FlurryAnalytics
{
	public static void logEvent(string eventName, bool isTimed)
	{
		Debug.Log("Flurry event: " + eventName + (isTimed ? " (timed)" : ""));
	}

	public static void logEventWithParameters(string eventName, Dictionary<string, string> parameters, bool isTimed)
	{
		List<string> pairs = new List<string>();
		foreach (KeyValuePair<string, string> pair in parameters)
			pairs.Add(pair.Key + "=" + pair.Value);
		Debug.Log("Flurry event: " + eventName + " {" + string.Join(", ", pairs) + "}" + (isTimed ? " (timed)" : ""));
	}

	/// <summary>
	/// Only prints the name; no duration of the timed event is measured.
	/// </summary>
	public static void endTimedEvent(string eventName)
	{
		Debug.Log("Flurry event ended: " + eventName);
	}
}
