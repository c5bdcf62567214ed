using UnityEngine;

[System.Serializable]
public class PatchesRandomizer : MonoBehaviour
{
	[System.NonSerialized]
	public static float PreviousTotalDistance;
	[System.NonSerialized]
	public static int Current_P_Type = 1;
	[System.NonSerialized]
	public static int Current_P_TypeChanged;
	[System.NonSerialized]
	public static bool DisableTutorialOnNextCreation;
}
