using UnityEngine;

/// <summary>
/// The runner's energy, on "Ball": 0 to 100, and 0 ends the run (Controller_Script's death). In an
/// endless run it drains faster on harder patches, a checkpoint refills it (Controller_Script's coin
/// splash) and a hit costs more for a harder obstacle; a story run does not drain and three hits end
/// it. Lives is 1, 2 with an extra life, 0 once dead. The endless healthbar follows the energy.
/// </summary>
[System.Serializable]
public class Energy_Main_Script : MonoBehaviour
{
	[System.NonSerialized]
	public static float CurrentEnergy = 100f;
	[System.NonSerialized]
	public static int Lives = 1;

	private Transform Healthbar_Middle_T;

	// Statics outlive a scene load, so each level starts full here, before any Start reads them.
	public virtual void Awake()
	{
		CurrentEnergy = 100f;
		Lives = 1;
	}

	public virtual void Start()
	{
		Healthbar_Middle_T = GameObject.Find("HUD_Main_Group/HUD_Group/Healthbar/healthbar_middlegroup").transform;
	}

	public virtual void Update()
	{
		if(InGame_Script.GamePaused || InGame_Script.Story_Mode)
			return;
		// Energy per second: 6, 8 and 10 on easy, medium and hard patches; nothing while the start boost
		// runs or a checkpoint pays the energy out.
		if(!Controller_Script.start_boost && !Controller_Script.play_coins && Lives > 0)
			Drain((4 + 2 * PatchesRandomizer.Current_P_Type) * Time.deltaTime);
		Vector3 s = Healthbar_Middle_T.localScale;
		s.x = CurrentEnergy / 100f;
		Healthbar_Middle_T.localScale = s;
	}

	// Elements_Generator_Script: an obstacle of that kind (1 to 5) was hit.
	public void Hit(int kind)
	{
		if(InGame_Script.Story_Mode)
			Drain(34);
		else
			Drain(10 + 5 * kind);
	}

	private void Drain(float amount)
	{
		CurrentEnergy -= amount;
		if(CurrentEnergy < 0)
			CurrentEnergy = 0;
	}
}
