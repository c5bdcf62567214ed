/*
 * Draws an invisible IMGUI button over the OK_Button child of a 3D popup, sized to its on-screen
 * footprint. Tapping it or pressing Escape clears the menu's PGP_Flag, plays the tap sound if
 * sound is on, and destroys the popup.
 */
using UnityEngine;

[System.Serializable]
public class PGP_Menu_Script:MonoBehaviour
{
	
	public Texture2D Transparent_Tex ;
	private GUIStyle ButtonsGUIStyle ;
	public GUIStyleState ButtonsGUIStyleState ;
	private GUIStyle ButtonsGUIStyle2 ;
	private GUIStyleState ButtonsGUIStyleState2 ;
	private Menu_UI_Script Menu_UI_Script_H ;
	private Transform OK_Button_T ;
	private Camera Cam_cam ;
	private AudioSource Button_Tap_Sound_AS ;
	
	
	
	public virtual void  Start (){
		ButtonsGUIStyle = new GUIStyle();
		ButtonsGUIStyle.active = ButtonsGUIStyleState;
		ButtonsGUIStyle2 = new GUIStyle();
		
		Menu_UI_Script_H = GameObject.Find("Menu_UI_GO").GetComponent(typeof(Menu_UI_Script)) as Menu_UI_Script;
		Cam_cam = Camera.main;
		Button_Tap_Sound_AS = GameObject.Find("Menu_UI_GO").GetComponent(typeof(AudioSource)) as AudioSource;
		
		OK_Button_T = this.transform.Find("OK_Button") ;
		
	}
	
	public virtual void  OnGUI (){
		PGP_GUI();
	}
	
	public virtual void  PGP_GUI (){
		Vector3 pos;
		
		Vector2 size;
		
		// The 1.5 factor makes the hit rect half again larger than the button's projected size.
		size = WhatSize(OK_Button_T)*1.5f;
		pos = Cam_cam.WorldToScreenPoint(OK_Button_T.position) ;
		// WorldToScreenPoint measures y from the bottom of the screen while GUI rects measure from
		// the top, so y is flipped.
		pos.y = Screen.height - (pos.y);
		if (GUI.Button(new Rect(pos.x-size.x*0.5f,pos.y-size.y*0.5f,size.x,size.y), Transparent_Tex, ButtonsGUIStyle)) {
			Menu_UI_Script_H.PGP_Flag = false;
			play_tap_sound();
			Object.Destroy(this.gameObject);
		}
		if (Input.GetKeyDown(KeyCode.Escape)) {
			Menu_UI_Script_H.PGP_Flag = false;
			play_tap_sound();
			Object.Destroy(this.gameObject);
		}
	}
	
	public virtual Vector2 WhatSize (Transform target ){
		float scale;
		
		var result = default(Vector2);
		// Pixels per unit of lossyScale are screen height / field of view / camera distance * 600;
		// a 600 px screen, 60° field of view and distance 10 give 600/60/10*600 = 600.
		scale = Screen.height / Cam_cam.fieldOfView/((Cam_cam.transform.position-target.position).magnitude)*600;
		result.y = target.lossyScale.y*scale;
		result.x = target.lossyScale.x*scale;
		return result;
	}
	
	public virtual void  play_tap_sound (){
		if (Game_Controller_Script.SoundEnabled) {
			Button_Tap_Sound_AS.Play();
		}
	}
}
