/*
 * Counts app launches in PlayerPrefs to decide when to show a Facebook-like prompt menu, and
 * records a free gift when a page like is reported. Start reads the saved counters and may
 * instantiate the menu. It then schedules the next showing 4 to 7 launches ahead, unless the gift
 * flag already exists. StartFacebookRutine either logs in with read permissions or, with a valid
 * session, goes straight to sessionOpenedEvent. OnEnable and OnDisable attach and detach the same
 * handlers on the static Facebook events, so each subscription is balanced. On pause or resume
 * outside the editor, the script may force landscape and requests likes.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using Prime31;

public class FacebookLikeRutine_Script : MonoBehaviour 
{	
	void Start()
	{
		// The static instance only becomes set in Start, so anything reading it earlier sees null.
		instance = this;
		
		FacebookAndroid.init(true);
		
		
		
		// These objects must exist when Start runs; the slider pivot and its material are used
		// later by the slider coroutine.
		facebookButton = GameObject.Find ("MainMenu/MM_Facebook").transform;
		facebookButtonSliderPivot = facebookButton.Find("Pivot");
		facebookButtonSliderMat =facebookButtonSliderPivot.Find("FacebookSlider").GetComponent<MeshRenderer>().material;
		
		if (PlayerPrefs.HasKey("launchCount")) {
			launchCount = PlayerPrefs.GetInt("launchCount");
			showFrequancy = PlayerPrefs.GetInt("showFrequancy");
		} else {
			// showFrequancy keeps its default of 0 here, so on a first launch it equals
			// launchCount and the menu shows.
			launchCount = 0;
		}

		// Example: on the first launch both values are 0, so the menu shows. If Random.Range
		// returns 5, the next showing is stored as 5, which matches on the sixth launch.
		if (showFrequancy == launchCount && !PlayerPrefs.HasKey("giftGiven")) {
			
			// Random.Range with ints excludes the upper bound, giving a gap of 4 to 7 launches.
			showFrequancy = launchCount + Random.Range(4,8);
			PlayerPrefs.SetInt("showFrequancy",showFrequancy);
			showMenu(string.Empty);
		} 
		// The count is incremented and saved after the comparison, so the stored value is the
		// index of the next launch.
		launchCount ++;
		PlayerPrefs.SetInt("launchCount", launchCount);
		PlayerPrefs.Save();
	}
	
	public Transform facebookLikeMenu;
	public static FacebookLikeRutine_Script instance;
	int launchCount,showFrequancy;
	Transform facebookButton,facebookButtonSliderPivot;
	Material facebookButtonSliderMat;
	public bool showslider;
	
	/// <summary>
	/// Loops forever through four timed phases. It waits 2 s, grows the slider over 1 s, holds it
	/// for 5 s, shrinks it over 1 s, then waits 10 s before growing it again.
	/// </summary>
	IEnumerator startSliderSequance()
	{
		float lerpTime=0.0f;
		int sliderState=-1;
		float duration = 2.0f;
		float startTime = Time.time;
		while(true)
		{
			yield return new WaitForFixedUpdate();
			
			// The phases are separate ifs rather than else-ifs. A phase that ends therefore hands
			// off to the next phase within the same frame, which starts at lerpTime 0.
			if(sliderState == -1)
			{
				lerpTime = (Time.time - startTime)/duration;
				
				if(lerpTime>=1)
				{
					sliderState = 0;
					duration = 1.0f;
					startTime = Time.time;
				}
			}
			
			if(sliderState == 0)
			{
				lerpTime = (Time.time - startTime)/duration;
				// The pivot's x scale and the texture's x tiling move together, so the texture
				// reveals rather than stretches.
				facebookButtonSliderPivot.localScale = new Vector3(lerpTime,1.0f,1.0f);
				facebookButtonSliderMat.mainTextureScale= new Vector2(lerpTime,1.0f);
				
				if(lerpTime>=1)
				{
					
					sliderState = 1;
					duration = 5.0f;
					startTime = Time.time;					
				}
			}
			
			// slide delay
			if(sliderState == 1)
			{
				lerpTime = (Time.time - startTime)/duration;
				
				if(lerpTime>=1)
				{
					sliderState = 2;
					duration = 1.0f;
					startTime = Time.time;
				}				
			}
			
			
			// slide out
			if(sliderState == 2)
			{
				// This phase counts down from 1 to 0 to reverse the grow phase.
				lerpTime = 1.0f - (Time.time - startTime)/duration;
				facebookButtonSliderPivot.localScale = new Vector3(lerpTime,1.0f,1.0f);
				facebookButtonSliderMat.mainTextureScale= new Vector2(lerpTime,1.0f);				

				if(lerpTime<=0)
				{
					sliderState = -1;
					duration = 10.0f;
					startTime = Time.time;
				}
			}
		}
	}
	
	
	/// <summary>
	/// Serves as the callback for getLikes in OnApplicationPause; it only logs the error or the
	/// result.
	/// </summary>
	void completionHandler( string error, object result )
	{
		if( error != null )
		{
			Debug.LogError( error );
		}
		else
		{
			Prime31.Utils.logObject( result );

		}
	}

	/// <summary>
	/// Only a true value grants the gift.
	/// </summary>
	public void pageLiked(bool val){
		print ("alex " + val);
		if (val == true) {
		
			setFreeGift();

				}
		}

	/// <summary>
	/// After a successful login, sessionOpenedEvent is expected to arrive through the subscription
	/// made in OnEnable.
	/// </summary>
	public void StartFacebookRutine(string val){
		if( !FacebookCombo.isSessionValid() )
		{
			var permissions = new string[] { "email","user_likes" };
			FacebookCombo.loginWithReadPermissions( permissions );
		}
		else
			sessionOpenedEvent();


	}
	void setFreeGift(){
		print ("alex setFreeGift ");
		// The giftGiven key stops Start from ever showing the menu again.
		PlayerPrefs.SetInt("giftGiven",1);
		// The UI object is optional; without it, the gift is still saved.
		if(GameObject.Find ("Menu_UI_GO")){
		GameObject.Find ("Menu_UI_GO").SendMessage("setShopFreeTags",string.Empty);
		}
		}

	void OnEnable()
	{
		FacebookManager.sessionOpenedEvent += sessionOpenedEvent;
		FacebookManager.loginFailedEvent += loginFailedEvent;
		FacebookManager.dialogCompletedWithUrlEvent += dialogCompletedWithUrlEvent;
		FacebookManager.dialogFailedEvent += dialogFailedEvent;
		FacebookManager.graphRequestCompletedEvent += graphRequestCompletedEvent;
		FacebookManager.graphRequestFailedEvent += facebookCustomRequestFailed;
		FacebookManager.reauthorizationFailedEvent += reauthorizationFailedEvent;
		FacebookManager.reauthorizationSucceededEvent += reauthorizationSucceededEvent;
		FacebookManager.shareDialogFailedEvent += shareDialogFailedEvent;
		FacebookManager.shareDialogSucceededEvent += shareDialogSucceededEvent;

		FacebookManager.facebookComposerCompletedEvent += facebookComposerCompletedEvent;
		Facebook.facebookPageLiked += pageLiked;
		}
	
	
	void OnDisable()
	{

		// Remove all event handlers

		FacebookManager.sessionOpenedEvent -= sessionOpenedEvent;
		FacebookManager.loginFailedEvent -= loginFailedEvent;
		FacebookManager.dialogCompletedWithUrlEvent -= dialogCompletedWithUrlEvent;
		FacebookManager.dialogFailedEvent -= dialogFailedEvent;
		FacebookManager.graphRequestCompletedEvent -= graphRequestCompletedEvent;
		FacebookManager.graphRequestFailedEvent -= facebookCustomRequestFailed;
		FacebookManager.reauthorizationFailedEvent -= reauthorizationFailedEvent;
		FacebookManager.reauthorizationSucceededEvent -= reauthorizationSucceededEvent;
		FacebookManager.shareDialogFailedEvent -= shareDialogFailedEvent;
		FacebookManager.shareDialogSucceededEvent -= shareDialogSucceededEvent;
		
		FacebookManager.facebookComposerCompletedEvent -= facebookComposerCompletedEvent;

		Facebook.facebookPageLiked -= pageLiked;
		
	}
	
	
	void sessionOpenedEvent()
	{
		// Auto Open the Site
		Debug.Log( "Successfully logged in to Facebook" );

		Application.OpenURL("http://www.studio.example/DR/partner.html" );
	}
	
	
	void loginFailedEvent( P31Error error )
	{
		Debug.Log( "Facebook login failed: " + error );
	}
	
	
	public void showMenu(string val)
	{
	
		Instantiate(facebookLikeMenu);
		
		// Only in the Menu_06 level is the UI told to toggle its flag, sending the text "True".
		if(Application.loadedLevelName == "Menu_06")
		{
			bool send = true;
			GameObject.Find ("Menu_UI_GO").SendMessage ("togglePGP_Flag", send.ToString());
		}
		
	}
	
	
	void OnApplicationPause( bool pause )
	{
		Debug.Log("Application Paused : " + pause);
		
		if(!Application.isEditor)
		{
			
			float screenWidth = Screen.width;
			float screenHeight = Screen.height;
			
			float ratio1 = screenWidth/screenHeight;
			float ratio2 = screenHeight/screenWidth;
			
			print ("screenwidth = "+screenWidth+ " screenheight = "+screenHeight);
			print ("ratio1 = "+ratio1+ " ratio2 = "+ratio2);
			
			// The test matches aspect ratios strictly between 1.3 and 1.4 in either orientation;
			// for example, 1024x768 gives 1.333. Only a portrait screen is then switched to
			// landscape.
			if((ratio1>1.3 && ratio1<1.4) || (ratio2>1.3 && ratio2<1.4))
			{
				if(Screen.orientation == ScreenOrientation.Portrait)
				{
					Screen.orientation = ScreenOrientation.LandscapeRight;
				}
			}
			
			bool isFBValid = FacebookCombo.isSessionValid();
			Debug.Log( "Facebook is session valid: " + isFBValid  );
			
			// The like check runs only with a valid session.
			if( isFBValid )
				Facebook.instance.getLikes( completionHandler );
			
		}
		
	}
	
	void dialogCompletedWithUrlEvent( string url )
	{
		Debug.Log( "dialogCompletedWithUrlEvent: " + url );
	}
	
	
	void dialogFailedEvent( P31Error error )
	{
		Debug.Log( "dialogFailedEvent: " + error );
	}
	
	
	void facebokDialogCompleted()
	{
		Debug.Log( "facebokDialogCompleted" );
	}	
	
	
	void graphRequestCompletedEvent( object obj )
	{
		Debug.Log( "graphRequestCompletedEvent" );
		Prime31.Utils.logObject( obj );
	}
	
	
	void facebookCustomRequestFailed( P31Error error )
	{
		Debug.Log( "facebookCustomRequestFailed failed: " + error );
	}	
	
	
	void facebookComposerCompletedEvent( bool didSucceed )
	{
		Debug.Log( "facebookComposerCompletedEvent did succeed: " + didSucceed );
	}	
	
	
	void reauthorizationSucceededEvent()
	{
		Debug.Log("reauthorizationSucceededEvent" );
	}
	
	
	void reauthorizationFailedEvent( P31Error error )
	{
		Debug.Log( "reauthorizationFailedEvent: " + error );
	}
	
	
	void shareDialogFailedEvent( P31Error error )
	{
		Debug.Log( "shareDialogFailedEvent: " + error );
	}

	
	void shareDialogSucceededEvent( Dictionary<string,object> dict )
	{
		Debug.Log( "shareDialogSucceededEvent" );
		Prime31.Utils.logObject( dict );
	}	
	
}
