// Stands in for the Prime31 social plugins the game calls: Facebook (FacebookCombo, FacebookAndroid, the
// FacebookManager events, Facebook.getLikes and facebookPageLiked), Twitter (TwitterCombo), P31Error and
// Prime31.Utils.logObject. Nothing leaves the machine. Both services start logged out; a login dialog logs straight
// in (Facebook raises sessionOpenedEvent); posts are printed. The page-like check answers "not liked" unless a test
// calls Facebook.setPageLikedForTest(true).
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

#pragma warning disable 0067 // events the game listens to but the stand-in never raises

public class P31Error
{
}

public static class FacebookManager
{
	public static event Action sessionOpenedEvent;
	public static event Action<P31Error> loginFailedEvent;
	public static event Action<string> dialogCompletedWithUrlEvent;
	public static event Action<P31Error> dialogFailedEvent;
	public static event Action<object> graphRequestCompletedEvent;
	public static event Action<P31Error> graphRequestFailedEvent;
	public static event Action<P31Error> reauthorizationFailedEvent;
	public static event Action reauthorizationSucceededEvent;
	public static event Action<P31Error> shareDialogFailedEvent;
	public static event Action<Dictionary<string, object>> shareDialogSucceededEvent;
	public static event Action<bool> facebookComposerCompletedEvent;

	internal static void raiseSessionOpened()
	{
		if (sessionOpenedEvent != null)
			sessionOpenedEvent();
	}
}

public static class FacebookAndroid
{
	public static void init(bool printDebug)
	{
	}
}

public static class FacebookCombo
{
	private static bool loggedIn;

	public static void init()
	{
	}

	public static bool isSessionValid()
	{
		return loggedIn;
	}

	// The login dialog always succeeds.
	public static void loginWithReadPermissions(string[] permissions)
	{
		Debug.Log("Facebook login dialog (" + string.Join(",", permissions) + "): logged in");
		loggedIn = true;
		FacebookManager.raiseSessionOpened();
	}

	public static void postMessage(string message)
	{
		if (!loggedIn)
		{
			Debug.Log("Facebook post refused, logged out: " + message);
			return;
		}
		Debug.Log("Facebook post: " + message);
	}
}

public class Facebook
{
	public static readonly Facebook instance = new Facebook();

	public static event Action<bool> facebookPageLiked;

	private static bool pageLiked;

	// Test hook: what the next like checks answer.
	public static void setPageLikedForTest(bool liked)
	{
		pageLiked = liked;
	}

	// Answers the handler with {"liked": bool}, then raises facebookPageLiked with the same answer.
	public void getLikes(Action<string, object> completionHandler)
	{
		Dictionary<string, object> result = new Dictionary<string, object>();
		result["liked"] = pageLiked;
		completionHandler(null, result);
		if (facebookPageLiked != null)
			facebookPageLiked(pageLiked);
	}
}

public static class TwitterCombo
{
	private static bool loggedIn;

	public static bool isLoggedIn()
	{
		return loggedIn;
	}

	// The login dialog always succeeds.
	public static void showLoginDialog()
	{
		Debug.Log("Twitter login dialog: logged in");
		loggedIn = true;
	}

	public static void postStatusUpdate(string status)
	{
		if (!loggedIn)
		{
			Debug.Log("Twitter post refused, logged out: " + status);
			return;
		}
		Debug.Log("Twitter post: " + status);
	}
}

namespace Prime31
{
	public static class Utils
	{
		// Prints the answer (a dictionary) on one line.
		public static void logObject(object obj)
		{
			List<string> parts = new List<string>();
			foreach (DictionaryEntry entry in (IDictionary)obj)
				parts.Add(entry.Key + ": " + entry.Value);
			Debug.Log("{" + string.Join(", ", parts) + "}");
		}
	}
}
