using UnityEngine;

[System.Serializable]
public class Energy_Main_Script : MonoBehaviour
{
	[System.NonSerialized]
	public static float CurrentEnergy = 100f;
	[System.NonSerialized]
	public static int Lives = 1;
}
