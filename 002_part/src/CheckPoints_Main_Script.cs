using UnityEngine;

[System.Serializable]
public class CheckPoints_Main_Script : MonoBehaviour
{
	public float CurrentAngle;
	public Vector3 CurrentDir;
	public Vector2 Current_MidPoint;
	public float Tut_CurrentAngle;
	public Vector3 Tut_SideDir;

	public Vector3 GetWSPointBasedOnDistance(float distance)
	{
		return Vector3.zero;
	}

	public float SetNextMidPointandRotation(float distance, float speed)
	{
		return distance;
	}

	public void SetTutAngleAndDirBasedOnDistance(float distance)
	{
	}
}
