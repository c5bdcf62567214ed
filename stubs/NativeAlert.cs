// Stands in for the phone's native alert plugin: a system message box that shows a message with a link. Nothing is
// drawn and no one answers it: the message and its link are printed, and nothing is sent back to the named object's
// callback.
using UnityEngine;

public static class NativeAlert
{
	public static void show(string message, string link, string objectName, string callback)
	{
		Debug.Log("Alert: " + message);
		Debug.Log("Alert link: " + link);
	}
}
