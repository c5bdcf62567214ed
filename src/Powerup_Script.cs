using UnityEngine;

/// <summary>
/// An orb of the tutorial's orb chain lesson, on a Coin_PF instance that Tut_Script places on the
/// path. Init() makes it collectible again; the runner coming within reach of it (squared reach
/// Powerups_Main_Script.Orb_Magnetism_Radius, over its way in a physics step) collects it like the
/// run's orbs: it goes, and it counts for the boost chain and the coins.
/// </summary>
[System.Serializable]
public class Powerup_Script : MonoBehaviour
{
	private bool Armed;
	private Transform Ball_T;
	private Controller_Script Controller_Script_H;
	private Powerups_Main_Script Powerups_Main_Script_H;
	private Vector3 Last_Ball_Pos;

	public void Init()
	{
		GameObject ball = GameObject.Find("Ball");
		Ball_T = ball.transform;
		Controller_Script_H = ball.GetComponent(typeof(Controller_Script)) as Controller_Script;
		Powerups_Main_Script_H = ball.GetComponent(typeof(Powerups_Main_Script)) as Powerups_Main_Script;
		Last_Ball_Pos = Ball_T.position;
		Armed = true;
	}

	public virtual void FixedUpdate()
	{
		if(!Armed || InGame_Script.GamePaused)
			return;
		Vector3 ballPos = Ball_T.position;
		// A restart's jump back along the path sweeps nothing.
		bool near = Elements_Generator_Script.SweptDistance2(transform.position, ballPos.x > Last_Ball_Pos.x ? Last_Ball_Pos : ballPos, ballPos) < Powerups_Main_Script.Orb_Magnetism_Radius;
		Last_Ball_Pos = ballPos;
		if(near)
		{
			Armed = false;
			gameObject.SetActive(false);
			Controller_Script_H.orb_collected();
			Powerups_Main_Script_H.PU_Collected(3);
		}
	}
}
