// Stands in for the phone's native alert plugin: a system message box that shows a message with a link and answers
// the game through UnitySendMessage (a message sent by name to a named game object). Nothing is drawn: the message
// and its link are printed.
using UnityEngine;

public static class NativeAlert
{
	public static void show(string message, string link, string objectName, string callback)
	{
		Debug.Log("Alert: " + message);
		Debug.Log("Alert link: " + link);
	}
}
