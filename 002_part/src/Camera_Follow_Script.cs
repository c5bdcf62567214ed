using UnityEngine;

[System.Serializable]
public class Camera_Follow_Script : MonoBehaviour
{
	public float WantedOrthoSize = 65f;
	[System.NonSerialized]
	public static bool Cam_Shake_Boost;
	[System.NonSerialized]
	public static int Death_Cam_Status;
	[System.NonSerialized]
	public static float Shake_Boost_Speed;
}
