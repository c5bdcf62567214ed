using UnityEngine;

/// <summary>
/// A disc of the tutorial's dodge lesson, on "Disc_Center" of a Disc_PF instance that Tut_Script
/// places on the path (in its middle or 12 to a side). Init() arms it; the runner
/// passing it in a physics step within Radius sideways and not jumped clear of it is a hit, once
/// per arming: Tut_Script.CollidedWithObstacles (the lesson starts again) and the knock of
/// Controller_Script.CollidedWithObstacle().
/// </summary>
[System.Serializable]
public class Disc_Script : MonoBehaviour
{
	private bool Armed;
	private float Radius = 9;
	private float Height = 6;
	private Transform Ball_T;
	private Controller_Script Controller_Script_H;
	private float Last_Ball_X;

	public void Init()
	{
		GameObject ball = GameObject.Find("Ball");
		Ball_T = ball.transform;
		Controller_Script_H = ball.GetComponent(typeof(Controller_Script)) as Controller_Script;
		Last_Ball_X = Ball_T.position.x;
		Armed = true;
	}

	public virtual void FixedUpdate()
	{
		if(!Armed || InGame_Script.GamePaused)
			return;
		Vector3 ballPos = Ball_T.position;
		Vector3 discPos = transform.position;
		// Crossed going forward along the path (x); a restart's jump back crosses nothing.
		if(discPos.x - 2 <= ballPos.x && discPos.x + 2 >= Last_Ball_X && Mathf.Abs(ballPos.z - discPos.z) < Radius && ballPos.y - discPos.y < Height)
		{
			Armed = false;
			Tut_Script.CollidedWithObstacles = true;
			Controller_Script_H.CollidedWithObstacle();
		}
		Last_Ball_X = ballPos.x;
	}
}
