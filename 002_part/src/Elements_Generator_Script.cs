using UnityEngine;

[System.Serializable]
public class Elements_Generator_Script : MonoBehaviour
{
	[System.NonSerialized]
	public static int MaxDifficulty;
	[System.NonSerialized]
	public static bool SomeOrbActivated;
}
