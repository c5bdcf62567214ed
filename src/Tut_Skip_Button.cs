using UnityEngine;

/// <summary>
/// The tutorial's skip button, an invisible GUI button over the object
/// "HUD_Main_Group/Tut_Group/Tut_Skip_Button". Tut_Script parks the object off screen until the first
/// lesson is done, and disables this script in story mode. A tap sets stage 200, which waits for one
/// more tap and then ends the tutorial.
/// </summary>
[System.Serializable]
public class Tut_Skip_Button : MonoBehaviour
{
	public Texture2D Transparent_Tex;

	private GUIStyle ButtonsGUIStyle;

	private Camera Cam_cam;

	public virtual void Start()
	{
		ButtonsGUIStyle = new GUIStyle();
		Cam_cam = (GameObject.Find("HUD_Main_Group/HUD_Camera").GetComponent(typeof(Camera)) as Camera);
	}

	public virtual void OnGUI()
	{
		UnityEngine.Vector3 pos = default(UnityEngine.Vector3);
		UnityEngine.Vector2 Sizes = default(UnityEngine.Vector2);
		Sizes = WhatSize(transform);
		pos = Cam_cam.WorldToScreenPoint(transform.position);
		pos.y = UnityEngine.Screen.height - pos.y;
		if(UnityEngine.GUI.Button(new Rect(pos.x - Sizes.x * 0.5f, pos.y - Sizes.y * 0.5f, Sizes.x, Sizes.y), Transparent_Tex, ButtonsGUIStyle))
		{
			Tut_Script.Tut_Stage = 200;
		}
	}

	public virtual Vector2 WhatSize(Transform target)
	{
		float WTS = Screen.height / Cam_cam.fieldOfView / (Cam_cam.transform.position - target.position).magnitude * 600;
		Vector2 retVal = new Vector2();
		retVal.y = target.lossyScale.y * WTS;
		retVal.x = target.lossyScale.x * WTS;
		return retVal;
	}
}
