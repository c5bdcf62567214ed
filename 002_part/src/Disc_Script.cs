using UnityEngine;

[System.Serializable]
public class Disc_Script : MonoBehaviour
{
	public void Init()
	{
	}
}
