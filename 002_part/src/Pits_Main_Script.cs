using UnityEngine;

[System.Serializable]
public class Pits_Main_Script : MonoBehaviour
{
	public void SetPitValues()
	{
	}
}
