/*
 * Plays full-screen movies on devices and, in the editor, calls VideoOver at once instead; both
 * playVideo and VideoOver set the static PlayingVideo flag to false. It also shows an update alert
 * through NativeAlert, and Start sets the static instance.
 */
using UnityEngine;

public class videoPlayer : MonoBehaviour {

    public static videoPlayer instance;
    public static bool PlayingVideo;
  
    void Start()
    {
        instance = this;
        PlayingVideo = false;

    }



    public void ClearIconBadge()
    {
			Debug.Log ("IconBadgeNumberCleared");
    }

    public void playVideo(string name)
{
        if (!Application.isEditor)
        {
			PlayingVideo = false;
            // CancelOnInput lets a touch end the movie early.
            Handheld.PlayFullScreenMovie(name, Color.black, FullScreenMovieControlMode.CancelOnInput);
		}
	    
        else
        {
			VideoOver("done");
		}

		Debug.Log (name);
}
		
	



public void GameCenterMessgage(string message)
{
	}

public void GameUpdateMessage(string message ,string ituneslink)
{
        // The phone's own alert shows the message and the link, and answers through
        // GameUpdateMessageCallBack on this object.
        NativeAlert.show(message, ituneslink, gameObject.name, "GameUpdateMessageCallBack");
	}

public void VideoOver(string msg)
{

			PlayingVideo = false;
			Debug.Log ("Video Over");
	}
	
public void GameUpdateMessageCallBack(string msg)
{
			 
			 Debug.Log("update");
	}

}
