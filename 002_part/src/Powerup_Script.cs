using UnityEngine;

[System.Serializable]
public class Powerup_Script : MonoBehaviour
{
	public void Init()
	{
	}
}
