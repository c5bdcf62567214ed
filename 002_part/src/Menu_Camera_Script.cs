using UnityEngine;

[System.Serializable]
public class Menu_Camera_Script : MonoBehaviour
{
	public void CameraMove_Setup(int menu)
	{
	}
}
