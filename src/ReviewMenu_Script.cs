/*
 * Runs a rate-the-app popup that works both in a level (detected by an object named Ball) and in
 * the main menu. Start picks the camera, tap-sound path and owning script for that context. For
 * activeLanguage 1 or 2 it also replaces the captions and reward text and moves captions, bracket
 * pieces and button objects to fit. OnGUI draws transparent buttons over the Rate, Later and Never
 * objects. Each choice clears the owner's popup flag, plays a tap and destroys the popup; Rate
 * also opens the store review page, and Rate and Never clear ReviewOpen.
 */
using UnityEngine;

[System.Serializable]
public class ReviewMenu_Script:MonoBehaviour
{
	
	public Texture2D Transparent_Tex ;
	private GUIStyle ButtonsGUIStyle ;
	public GUIStyleState ButtonsGUIStyleState ;
	private GUIStyle ButtonsGUIStyle2 ;
	private GUIStyleState ButtonsGUIStyleState2 ;
	private Game_Controller_Script Game_Controller_Script_H ;
	private Menu_UI_Script Menu_UI_Script_H ;
	private InGame_Script InGame_Script_H ;
	/// <summary>
	/// Filled in Start in a fixed order (0 Rate, 1 Later, 2 Never), and RM_GUI relies on these
	/// indices.
	/// </summary>
	private Transform[] RM_Buttons_T ;
	private Camera Cam_cam ;
	private SoundManager_Script SM_Script_H ;
	private AudioSource Button_Tap_Sound_AS ;
	
	
	
	public virtual void  Start (){
		ButtonsGUIStyle = new GUIStyle();
		ButtonsGUIStyle.active = ButtonsGUIStyleState;
		ButtonsGUIStyle2 = new GUIStyle();
		
		// The controller handle is fetched only when the level was entered from the menu; the Rate
		// and Never handlers use it under the same condition, so both guards must stay matched.
		if (InGame_Script.LoadedFromMenu) {
			Game_Controller_Script_H = GameObject.Find("Controller").GetComponent(typeof(Game_Controller_Script)) as Game_Controller_Script;
		}
		
		// In game, the HUD camera projects the buttons and taps go through the sound manager.
		// Otherwise the main camera and the menu's AudioSource are used, and the in-game handles
		// stay null.
		if (GameObject.Find("Ball")) {
			InGame_Script_H = GameObject.Find("Ball").GetComponent(typeof(InGame_Script)) as InGame_Script;
			Cam_cam = GameObject.Find("HUD_Camera").GetComponent(typeof(Camera)) as Camera;
			SM_Script_H = GameObject.Find("Sound_Manager").GetComponent(typeof(SoundManager_Script)) as SoundManager_Script;
		} else {
			Menu_UI_Script_H = GameObject.Find("Menu_UI_GO").GetComponent(typeof(Menu_UI_Script)) as Menu_UI_Script;
			Cam_cam = Camera.main;
			Button_Tap_Sound_AS = GameObject.Find("Menu_UI_GO").GetComponent(typeof(AudioSource)) as AudioSource;
		}
		// Lookups are by child name, so a renamed button child leaves a null entry that RM_GUI
		// dereferences.
		RM_Buttons_T = new Transform[3];
		RM_Buttons_T[0] = this.transform.Find("Rate_Button") ;
		RM_Buttons_T[1] = this.transform.Find("Later_Button") ;
		RM_Buttons_T[2] = this.transform.Find("Never_Button") ;
		
		// Only language values 1 and 2 are rewritten; any other value keeps the prefab's own text
		// and layout. Value 1 sets French captions.
		if (Localization.activeLanguage == 1) {
			
			((TextMesh)this.transform.Find("Rate_Text/Text_1").GetComponent(typeof(TextMesh))).text = "classer";
			((TextMesh)this.transform.Find("Later_Text/Text_1").GetComponent(typeof(TextMesh))).text = "ensuite";
			((TextMesh)this.transform.Find("Never_Text/Text_1").GetComponent(typeof(TextMesh))).text = "jamais";
			((TextMesh)this.transform.Find("FreeOrbs_text").GetComponent(typeof(TextMesh))).text = "obtenir gratuitement \ndes 500 orbes de rêve";
			
			
			
			{
				// Each block copies localPosition, changes only x and writes it back, since
				// Transform.localPosition returns a struct copy whose fields cannot be assigned in
				// place.
				var localPos = this.transform.Find("Rate_Text/Text_1").transform.localPosition;
				localPos.x = -0.4f;
				this.transform.Find("Rate_Text/Text_1").transform.localPosition = localPos;
			}
			{
				var localPos = this.transform.Find("Rate_Text/Text_braket_L").transform.localPosition;
				localPos.x = -22.5f;
				this.transform.Find("Rate_Text/Text_braket_L").transform.localPosition = localPos;
			}
			{
				var localPos = this.transform.Find("Rate_Text/Text_braket_R").transform.localPosition;
				localPos.x = 22.5f;
				this.transform.Find("Rate_Text/Text_braket_R").transform.localPosition = localPos;
			}
			
			
			
			//Later
			{
				var localPos = this.transform.Find("Later_Text/Text_1").transform.localPosition;
				localPos.x = -6.73f;
				this.transform.Find("Later_Text/Text_1").transform.localPosition = localPos;
			}
			{
				var localPos = this.transform.Find("Later_Text/Text_braket_L").transform.localPosition;
				localPos.x = -29.63f;
				this.transform.Find("Later_Text/Text_braket_L").transform.localPosition = localPos;
			}
			{
				var localPos = this.transform.Find("Later_Text/Text_braket_R").transform.localPosition;
				localPos.x = 16.31f;
				this.transform.Find("Later_Text/Text_braket_R").transform.localPosition = localPos;
			}
			
			
			
			//Never
			{
				var localPos = this.transform.Find("Never_Text/Text_1").transform.localPosition;
				localPos.x = 1.52f;
				this.transform.Find("Never_Text/Text_1").transform.localPosition = localPos;
			}
			{
				var localPos = this.transform.Find("Never_Text/Text_braket_L").transform.localPosition;
				localPos.x = -20.1f;
				this.transform.Find("Never_Text/Text_braket_L").transform.localPosition = localPos;
			}
			{
				var localPos = this.transform.Find("Never_Text/Text_braket_R").transform.localPosition;
				localPos.x = 21;
				this.transform.Find("Never_Text/Text_braket_R").transform.localPosition = localPos;
			}
			
			//buttons position
			{
				var localPos = this.transform.Find("Rate_Button").transform.localPosition;
				localPos.x = 1;
				this.transform.Find("Rate_Button").transform.localPosition = localPos;
			}
			// Button objects are moved and rescaled too, because RM_GUI places each hit rect at
			// the object's screen position and sizes it from its lossyScale.
			this.transform.Find("Rate_Button").transform.localScale = new Vector3(0.2f, 0.05f, 1);
			{
				var localPos = this.transform.Find("Never_Button").transform.localPosition;
				localPos.x = 0;
				this.transform.Find("Never_Button").transform.localPosition = localPos;
			}
			this.transform.Find("Never_Button").transform.localScale = new Vector3(0.18f, 0.04f, 1);
			
			{
				var localPos = this.transform.Find("Later_Button").transform.localPosition;
				localPos.x = -1.3f;
				this.transform.Find("Later_Button").transform.localPosition = localPos;
			}
			this.transform.Find("Later_Button").transform.localScale = new Vector3(0.2f, 0.06f, 1);
		} else if (Localization.activeLanguage == 2) {
			((TextMesh)this.transform.Find("Rate_Text/Text_1").GetComponent(typeof(TextMesh))).text = "calificar";
			((TextMesh)this.transform.Find("Later_Text/Text_1").GetComponent(typeof(TextMesh))).text = "después";
			((TextMesh)this.transform.Find("Never_Text/Text_1").GetComponent(typeof(TextMesh))).text = "jamás";
			((TextMesh)this.transform.Find("FreeOrbs_text").GetComponent(typeof(TextMesh))).text = "obtener gratis 500 \norbes sueño";
			
			
			
			//spanish
			//rate_texts
			{
				// Bracket offsets differ per language to frame captions of different widths around
				// Text_1.
				var localPos = this.transform.Find("Rate_Text/Text_1").transform.localPosition;
				localPos.x = 5.05f;
				this.transform.Find("Rate_Text/Text_1").transform.localPosition = localPos;
			}
			{
				var localPos = this.transform.Find("Rate_Text/Text_braket_L").transform.localPosition;
				localPos.x = -21;
				this.transform.Find("Rate_Text/Text_braket_L").transform.localPosition = localPos;
			}
			{
				var localPos = this.transform.Find("Rate_Text/Text_braket_R").transform.localPosition;
				localPos.x = 33.75f;
				this.transform.Find("Rate_Text/Text_braket_R").transform.localPosition = localPos;
			}
			
			
			
			//Later
			{
				var localPos = this.transform.Find("Later_Text/Text_1").transform.localPosition;
				localPos.x = 0;
				this.transform.Find("Later_Text/Text_1").transform.localPosition = localPos;
			}
			{
				var localPos = this.transform.Find("Later_Text/Text_braket_L").transform.localPosition;
				localPos.x = -21.82f;
				this.transform.Find("Later_Text/Text_braket_L").transform.localPosition = localPos;
			}
			{
				var localPos = this.transform.Find("Later_Text/Text_braket_R").transform.localPosition;
				localPos.x = 22.5f;
				this.transform.Find("Later_Text/Text_braket_R").transform.localPosition = localPos;
			}
			
			
			
			//Never
			{
				var localPos = this.transform.Find("Never_Text/Text_1").transform.localPosition;
				localPos.x = 0;
				this.transform.Find("Never_Text/Text_1").transform.localPosition = localPos;
			}
			{
				var localPos = this.transform.Find("Never_Text/Text_braket_L").transform.localPosition;
				localPos.x = -18.9f;
				this.transform.Find("Never_Text/Text_braket_L").transform.localPosition = localPos;
			}
			{
				var localPos = this.transform.Find("Never_Text/Text_braket_R").transform.localPosition;
				localPos.x = 19.7f;
				this.transform.Find("Never_Text/Text_braket_R").transform.localPosition = localPos;
			}
			
			//positions
			{
				var localPos = this.transform.Find("Rate_Button").transform.localPosition;
				localPos.x = 1.25f;
				this.transform.Find("Rate_Button").transform.localPosition = localPos;
			}
			this.transform.Find("Rate_Button").transform.localScale = new Vector3(0.2f, 0.05f, 1);
			{
				var localPos = this.transform.Find("Never_Button").transform.localPosition;
				localPos.x = 0;
				this.transform.Find("Never_Button").transform.localPosition = localPos;
			}
			this.transform.Find("Never_Button").transform.localScale = new Vector3(0.18f, 0.04f, 1);
			
			{
				var localPos = this.transform.Find("Later_Button").transform.localPosition;
				localPos.x = -1.3f;
				this.transform.Find("Later_Button").transform.localPosition = localPos;
			}
			this.transform.Find("Later_Button").transform.localScale = new Vector3(0.2f, 0.06f, 1);
		}
	}
	
	public virtual void  OnGUI (){
		RM_GUI();
	}
	
	public virtual void  RM_GUI (){
		Vector3 pos;
		
		Vector2 size;
		
		// The Rate hit rect is enlarged 1.5 times; Later and Never use their projected size
		// unchanged.
		size = WhatSize(RM_Buttons_T[0])*1.5f;
		pos = Cam_cam.WorldToScreenPoint(RM_Buttons_T[0].position) ;
		pos.y = Screen.height - (pos.y);
		if (GUI.Button(new Rect(pos.x-size.x*0.5f,pos.y-size.y*0.5f,size.x,size.y), Transparent_Tex, ButtonsGUIStyle)) {
			// The owner is found again through the Ball object, matching the context Start chose,
			// and the in-game or menu flag is cleared accordingly.
			if (GameObject.Find("Ball")) {
				InGame_Script_H.RM_Flag = false;
			} else {
				Menu_UI_Script_H.MM_RM_Flag = false;
			}
			play_tap_sound();
			// Opens the app's review page in the store through the itms-apps scheme.
			Application.OpenURL("itms-apps://ax.itunes.apple.com/WebObjects/MZStore.woa/wa/viewContentsUserReviews?type=Purple+Software&id=APP_STORE_ID");
			// Rate and Never reset the static ReviewOpen; Later and Escape leave it unchanged.
			Game_Controller_Script.ReviewOpen = false;
			if (InGame_Script.LoadedFromMenu) {
				// The 500-currency credit, ResetStatsVariables(2) and SaveData run only for a
				// level entered from the menu, where the controller handle exists.
				Game_Controller_Script.Current_Currency += 500;
				Game_Controller_Script_H.ResetStatsVariables(2);
				Game_Controller_Script_H.SaveData();
			}
			// Destroy takes effect at the end of the frame, so the remaining buttons are still
			// evaluated in this OnGUI pass.
			Object.Destroy(this.gameObject);
		}
		
		size = WhatSize(RM_Buttons_T[1])*1f;
		pos = Cam_cam.WorldToScreenPoint(RM_Buttons_T[1].position) ;
		pos.y = Screen.height - (pos.y);
		if (GUI.Button(new Rect(pos.x-size.x*0.5f,pos.y-size.y*0.5f,size.x,size.y), Transparent_Tex, ButtonsGUIStyle)) {
			if (GameObject.Find("Ball")) {
				InGame_Script_H.RM_Flag = false;
			} else {
				Menu_UI_Script_H.MM_RM_Flag = false;
			}
			play_tap_sound();
			
			Object.Destroy(this.gameObject);
		}
		// Escape behaves like Later, firing on key release.
		if (Input.GetKeyUp(KeyCode.Escape)) {
			if (GameObject.Find("Ball")) {
				InGame_Script_H.RM_Flag = false;
			} else {
				Menu_UI_Script_H.MM_RM_Flag = false;
			}
			play_tap_sound();
			
			Object.Destroy(this.gameObject);
		}
		size = WhatSize(RM_Buttons_T[2])*1f;
		pos = Cam_cam.WorldToScreenPoint(RM_Buttons_T[2].position) ;
		pos.y = Screen.height - (pos.y);
		if (GUI.Button(new Rect(pos.x-size.x*0.5f,pos.y-size.y*0.5f,size.x,size.y), Transparent_Tex, ButtonsGUIStyle)) {
			if (GameObject.Find("Ball")) {
				InGame_Script_H.RM_Flag = false;
			} else {
				Menu_UI_Script_H.MM_RM_Flag = false;
			}
			play_tap_sound();
			Game_Controller_Script.ReviewOpen = false;
			// Never saves data for a menu-entered level but grants no currency.
			if (InGame_Script.LoadedFromMenu) {
				Game_Controller_Script_H.SaveData();
			}
			
			Object.Destroy(this.gameObject);
		}
	}
	
	public virtual Vector2 WhatSize (Transform target ){
		float scale;
		
		var result = default(Vector2);
		// Uses the same projection as the other popup; at 1080 px height, 60° field of view and
		// distance 18 it gives 1080/60/18*600 = 600 pixels per unit of scale.
		scale = Screen.height / Cam_cam.fieldOfView/((Cam_cam.transform.position-target.position).magnitude)*600;
		result.y = target.lossyScale.y*scale;
		result.x = target.lossyScale.x*scale;
		return result;
	}
	
	public virtual void  play_tap_sound (){
		if (Game_Controller_Script.SoundEnabled) {
			// In game, the tap goes through SoundManager_Script; in the menu, the Menu_UI_GO
			// AudioSource plays directly, matching the handles Start filled for each context.
			if (GameObject.Find("Ball")) {
				SM_Script_H.PlaySound(Sounds_List.Tap);
			} else {
				Button_Tap_Sound_AS.Play();
			}
		}
	}
	
}
