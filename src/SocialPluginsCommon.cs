using UnityEngine;

/// <summary>
/// Twitter and Facebook for the death menu's share buttons, on "Controller". Game_Controller_Script
/// posts the queued messages once the service is logged in.
/// </summary>
[System.Serializable]
public class SocialPluginsCommon : MonoBehaviour
{
	[System.NonSerialized]
	public static SocialPluginsCommon instance;

	// Set when Facebook reports its session open, by any login in the game.
	private bool Facebook_Session_Opened;

	public virtual void Awake()
	{
		instance = this;
	}

	public virtual void OnEnable()
	{
		FacebookManager.sessionOpenedEvent += sessionOpenedEvent;
	}

	public virtual void OnDisable()
	{
		FacebookManager.sessionOpenedEvent -= sessionOpenedEvent;
	}

	private void sessionOpenedEvent()
	{
		Facebook_Session_Opened = true;
	}

	public virtual bool IsTwitterLoggedIn()
	{
		return TwitterCombo.isLoggedIn();
	}

	public virtual void PostOnTwitter(string message)
	{
		TwitterCombo.postStatusUpdate(message);
	}

	public virtual void showTwitterLoginDialog()
	{
		TwitterCombo.showLoginDialog();
	}

	public virtual bool IsFacebookLoggedIn()
	{
		return FacebookCombo.isSessionValid();
	}

	public virtual bool FacebookSessionOpened()
	{
		return Facebook_Session_Opened;
	}

	public virtual void PostOnFacebook(string message)
	{
		FacebookCombo.postMessage(message);
	}

	public virtual void showFacebookLoginDialog()
	{
		FacebookCombo.loginWithReadPermissions(new string[] { "email", "user_likes" });
	}
}
