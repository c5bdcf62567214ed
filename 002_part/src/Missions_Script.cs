using UnityEngine;

[System.Serializable]
public class Missions_Script : MonoBehaviour
{
	[System.NonSerialized]
	public static int CurrentMission_CW = 1;
	[System.NonSerialized]
	public static int Curr_World = 1;
	[System.NonSerialized]
	public static int FTB_Status;
	[System.NonSerialized]
	public static bool Display_DGs;
	[System.NonSerialized]
	public static float CM_Mileage;
	[System.NonSerialized]
	public static int NUM_Collecables;
	[System.NonSerialized]
	public static int Crystal_collected;

	public bool CheckPostEndingType()
	{
		return false;
	}

	public void MissionComplete()
	{
	}
}
