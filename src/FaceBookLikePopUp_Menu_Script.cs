/*
 * Draws a popup in the menu with OK and Like buttons, made by placing invisible GUI buttons over
 * two child 3D objects on each OnGUI call. Any way of closing it clears Menu_UI_Script's PGP_Flag,
 * plays the tap sound and destroys the popup. Like also sends "StartFacebookRutine" to Menu_UI_GO
 * before closing.
 */
using System;
using UnityEngine;

[Serializable]
public class FaceBookLikePopUp_Menu_Script : MonoBehaviour
{
	public Texture2D Transparent_Tex;

	private GUIStyle ButtonsGUIStyle;

	public GUIStyleState ButtonsGUIStyleState;

	private GUIStyle ButtonsGUIStyle2;

	private GUIStyleState ButtonsGUIStyleState2;

	private Menu_UI_Script Menu_UI_Script_H;

	private Transform OK_Button_T;

	private Transform Like_Button_T;

	private Camera Cam_cam;

	private AudioSource Button_Tap_Sound_AS;

	public virtual void Start()
	{
		ButtonsGUIStyle = new GUIStyle();
		ButtonsGUIStyle.active = ButtonsGUIStyleState;
		ButtonsGUIStyle2 = new GUIStyle();
		Menu_UI_Script_H = (GameObject.Find("Menu_UI_GO").GetComponent(typeof(Menu_UI_Script)) as Menu_UI_Script);
		Cam_cam = Camera.main;
		Button_Tap_Sound_AS = (GameObject.Find("Menu_UI_GO").GetComponent(typeof(AudioSource)) as AudioSource);
		OK_Button_T = transform.Find("OK_Button");
		Like_Button_T = transform.Find("Like_Button");
	}

	public virtual void OnGUI()
	{
		PGP_GUI();
	}

	public virtual void PGP_GUI()
	{
		UnityEngine.Vector3 pos = default(UnityEngine.Vector3);
		UnityEngine.Vector2 Sizes = default(UnityEngine.Vector2);
		// The button is sized from its scale and distance, enlarged 1.5 times, and centred on its
		// screen point. The y value is flipped because screen coordinates count up from the bottom
		// and GUI coordinates count down from the top.
		Sizes = (WhatSize(OK_Button_T) * 1.5f);
		pos = Cam_cam.WorldToScreenPoint(OK_Button_T.position);
		pos.y = UnityEngine.Screen.height - pos.y;
		if(UnityEngine.GUI.Button(new Rect(pos.x - Sizes.x * 0.5f, pos.y - Sizes.y * 0.5f, Sizes.x, Sizes.y), Transparent_Tex, ButtonsGUIStyle))
		{
			Menu_UI_Script_H.PGP_Flag = false;
			play_tap_sound();
			UnityEngine.Object.Destroy(gameObject);
		}
		Sizes = (WhatSize(Like_Button_T) * 1.5f);
		pos = Cam_cam.WorldToScreenPoint(Like_Button_T.position);
		pos.y = UnityEngine.Screen.height - pos.y;
		if(UnityEngine.GUI.Button(new Rect(pos.x - Sizes.x * 0.5f, pos.y - Sizes.y * 0.5f, Sizes.x, Sizes.y), Transparent_Tex, ButtonsGUIStyle))
		{
			Menu_UI_Script_H.PGP_Flag = false;
			play_tap_sound();
			// SendMessage calls StartFacebookRutine on any component of Menu_UI_GO that has that
			// method.
			GameObject.Find("Menu_UI_GO").SendMessage("StartFacebookRutine", string.Empty);
			UnityEngine.Object.Destroy(gameObject);
		}
		// Escape closes the popup the same way OK does.
		if(Input.GetKeyDown("escape"))
		{
			Menu_UI_Script_H.PGP_Flag = false;
			play_tap_sound();
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual Vector2 WhatSize(Transform target)
	{
		// Pixel scale = screen height / field of view / camera distance * 600, multiplied by the
		// object's lossyScale.
		float WTS = Screen.height / Cam_cam.fieldOfView / (Cam_cam.transform.position - target.position).magnitude * 600;
		Vector2 retVal = new Vector2();
		retVal.y = target.lossyScale.y * WTS;
		retVal.x = target.lossyScale.x * WTS;
		return retVal;
	}

	public virtual void play_tap_sound()
	{
		if(Game_Controller_Script.SoundEnabled)
		{
			Button_Tap_Sound_AS.Play();
		}
	}
}
