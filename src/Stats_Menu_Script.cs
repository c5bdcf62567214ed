/*
 * Drives a world-space statistics panel drawn with TextMeshes and lays invisible IMGUI buttons
 * over its child objects, sizing and placing each button from that object's projected screen
 * position. Start picks the in-game or main-menu context by whether an object named "Ball" exists,
 * and that choice sets the camera, the flag cleared on close and the tap-sound path. Start fills
 * the labels in the active language and the stat values from static fields of
 * Game_Controller_Script. Scrolling runs as a small state machine: OnGUI arms STM_Scroller_Flag
 * while the scroller is held, and Update records the drag start, then eases the stats group toward
 * a clamped target with momentum.
 */
using UnityEngine;

[System.Serializable]
public class Stats_Menu_Script : MonoBehaviour
{
	public Texture2D	Transparent_Tex;
	GUIStyle	ButtonsGUIStyle;
	public GUIStyleState	ButtonsGUIStyleState;
	GUIStyle	ButtonsGUIStyle2;
	GUIStyleState	ButtonsGUIStyleState2;
	Game_Controller_Script	Game_Controller_Script_H;
	Menu_UI_Script	Menu_UI_Script_H;
	InGame_Script	InGame_Script_H;
	int	STM_Scroller_Flag;
	float	Scroll_St_MOOG_M_Pos;
	float	Scroll_St_MOOG;
	float	Wanted_MOOG;
	float	Scroll_Prev_MOOG;
	float	MOOG_Scroll_Curr_Velocity;
	bool	MM_STM_Flag;
	Transform	STM_Back_B_T;
	Transform	STM_Scroller_T;
	Transform	STM_SG_T;
	Transform	STM_GC_T;
	Camera	Cam_cam;
	float	STM_MenuSpeedFactor = 1f;
	SoundManager_Script	SM_Script_H;
	AudioSource	Button_Tap_Sound_AS;

	public virtual void  Start (){
		ButtonsGUIStyle = new GUIStyle();
		ButtonsGUIStyle.active = ButtonsGUIStyleState;
		ButtonsGUIStyle2 = new GUIStyle();
		Game_Controller_Script_H = GameObject.Find("Controller").GetComponent(typeof(Game_Controller_Script)) as Game_Controller_Script;
		if (GameObject.Find("Ball")){
			InGame_Script_H = GameObject.Find("Ball").GetComponent(typeof(InGame_Script)) as InGame_Script;
			Cam_cam = GameObject.Find("HUD_Camera").GetComponent(typeof(Camera)) as Camera;
			// In the main menu this stays 1; in game it divides both easing rates in STM_Update.
			STM_MenuSpeedFactor = InGame_Script.MenuSpeedFactor;
			SM_Script_H = GameObject.Find("Sound_Manager").GetComponent(typeof(SoundManager_Script)) as SoundManager_Script;
		}else{
			Menu_UI_Script_H = GameObject.Find("Menu_UI_GO").GetComponent(typeof(Menu_UI_Script)) as Menu_UI_Script;
			Cam_cam = Camera.main;
			Button_Tap_Sound_AS = GameObject.Find("Menu_UI_GO").GetComponent(typeof(AudioSource)) as AudioSource;
		}
		STM_Back_B_T = transform.Find("STM_Back_Button");
		STM_GC_T = transform.Find("STM_GC");
		STM_Scroller_T = transform.Find("STM_Scroller");
		STM_SG_T = transform.Find("STM_Stats_Group");
		// Only the world y of STM_GC is overwritten; x and z keep their scene values, and STM_GUI
		// projects this position each frame to place the leaderboard button.
		Vector3 v3 = STM_GC_T.position;
		v3.y = 1000;
		STM_GC_T.position = v3;
		setButtonLocalization();
		STM_Init();
	}

	public virtual void  setButtonLocalization (){
		// Any other language leaves the prefab's existing texts unchanged.
		if ((Localization.activeLanguage == Language.ENGLISH)){
			((transform.Find("STM_Back_Button/STM_Back_Button_Text")).GetComponent(typeof(TextMesh)) as TextMesh).text = ">back";
			((transform.Find("STM_Stats_Group/STM_LT_SubTitles")).GetComponent(typeof(TextMesh)) as TextMesh).text = "TOTAL RUNS\nTOTAL DISTANCE\nTOTAL %\nTOTAL SCORE";
			((transform.Find("STM_Stats_Group/STM_LT_Title")).GetComponent(typeof(TextMesh)) as TextMesh).text = "lifetime";
			((transform.Find("STM_Stats_Group/STM_M_DMG/STM_MPL_Title")).GetComponent(typeof(TextMesh)) as TextMesh).text = "MULTIPLIER";
			((transform.Find("STM_Stats_Group/STM_SR_SubTitles")).GetComponent(typeof(TextMesh)) as TextMesh).text = "HIGHEST SCORE\nLONGEST RUN\nMOST %";
			((transform.Find("STM_Stats_Group/STM_SR_Title")).GetComponent(typeof(TextMesh)) as TextMesh).text = "single run";
		}else if ((Localization.activeLanguage == Language.FRENCH)){
			((transform.Find("STM_Back_Button/STM_Back_Button_Text")).GetComponent(typeof(TextMesh)) as TextMesh).text = ">retour";
			((transform.Find("STM_Stats_Group/STM_LT_SubTitles")).GetComponent(typeof(TextMesh)) as TextMesh).text = "PARCOURS TOTAL\nDISTANCE TOTALE\nTOTAL %\nSCORE TOTAL";
			((transform.Find("STM_Stats_Group/STM_LT_Title")).GetComponent(typeof(TextMesh)) as TextMesh).text = "duree de vie";
			((transform.Find("STM_Stats_Group/STM_M_DMG/STM_MPL_Title")).GetComponent(typeof(TextMesh)) as TextMesh).text = "MULTIPLICATEUR";
			((transform.Find("STM_Stats_Group/STM_SR_SubTitles")).GetComponent(typeof(TextMesh)) as TextMesh).text = "SCORE MAXIMAL\nPARCOURS LE PLUS LONG\nPLUS %";
			((transform.Find("STM_Stats_Group/STM_SR_Title")).GetComponent(typeof(TextMesh)) as TextMesh).text = "parcours simple";
		}else if ((Localization.activeLanguage == Language.SPANISH)){
			((transform.Find("STM_Back_Button/STM_Back_Button_Text")).GetComponent(typeof(TextMesh)) as TextMesh).text = ">atras";
			((transform.Find("STM_Stats_Group/STM_LT_SubTitles")).GetComponent(typeof(TextMesh)) as TextMesh).text = "RECORRIDA TOTAL\nDISTANCIA TOTAL\nTOTAL %\nPUNTAJE TOTAL";
			((transform.Find("STM_Stats_Group/STM_LT_Title")).GetComponent(typeof(TextMesh)) as TextMesh).text = "toda una vida";
			((transform.Find("STM_Stats_Group/STM_M_DMG/STM_MPL_Title")).GetComponent(typeof(TextMesh)) as TextMesh).text = "MULTIPLICADOR";
			((transform.Find("STM_Stats_Group/STM_SR_SubTitles")).GetComponent(typeof(TextMesh)) as TextMesh).text = "PUNTAJE MÁS ALTO\nCORRIDA MÁS LARGA\nMOST %";
			((transform.Find("STM_Stats_Group/STM_SR_Title")).GetComponent(typeof(TextMesh)) as TextMesh).text = "corrida sola";
		}
	}

	public virtual void  Update (){
		 this.STM_Update();
	}

	public virtual void  OnGUI (){
		 this.STM_GUI();
	}


	// * * * * *  * * * * *  * * * * *
	// Stats Menu Functions
	// * * * * *  * * * * *  * * * * *

	public virtual void  STM_GUI (){
		Vector3 Pos = new Vector3();
		Vector2 BoundingBox = new Vector2();
		BoundingBox = WhatSize(STM_GC_T);
		Pos = Cam_cam.WorldToScreenPoint(STM_GC_T.position);
		// WorldToScreenPoint puts the origin at the bottom left while GUI rects use the top left,
		// so y is flipped.
		Pos.y = Screen.height - Pos.y;
		// The rect is centred on the projected point: with Pos.x 400 and width 100 it spans x 350
		// to 450.
		if (GUI.Button(new Rect(Pos.x - (BoundingBox.x * 0.5f), Pos.y - (BoundingBox.y * 0.5f),
		BoundingBox.x, BoundingBox.y), Transparent_Tex, ButtonsGUIStyle)){
			play_tap_sound();
			print("GameCenter");
			// Authentication is attempted before the leaderboard is shown.
			Game_Controller_Script.instance.GCAuthTry();
			GameCenter_Script.instance.ShowLeaderboard();
		}
		// The back button's hit area is 1.5 times its projected size.
		BoundingBox = WhatSize(STM_Back_B_T) * 1.5f;
		Pos = Cam_cam.WorldToScreenPoint(STM_Back_B_T.position);
		Pos.y = Screen.height - Pos.y;
		if (GUI.Button(new Rect(Pos.x - (BoundingBox.x * 0.5f), Pos.y - (BoundingBox.y * 0.5f),
		BoundingBox.x, BoundingBox.y), Transparent_Tex, ButtonsGUIStyle)){
			play_tap_sound();
			// The context is found again by name, and only the owner's flag for that context is
			// cleared.
			if(GameObject.Find("Ball")) InGame_Script_H.STM_Flag = false; else Menu_UI_Script_H.MM_STM_Flag = false;
			// Deactivating stops Update and OnGUI; the scroll target and the group offset are
			// reset to 0 so the panel reopens unscrolled.
			gameObject.SetActive(false);
			Wanted_MOOG = 0;
			{
				Vector3 v3 = STM_SG_T.localPosition;
				v3.y = 0;
				STM_SG_T.localPosition = v3;
			}
		}
		// Escape closes the panel the same way as the back button.
		if (Input.GetKeyUp(KeyCode.Escape)){
			play_tap_sound();
			if(GameObject.Find("Ball")) InGame_Script_H.STM_Flag = false; else Menu_UI_Script_H.MM_STM_Flag = false;
			gameObject.SetActive(false);
			Wanted_MOOG = 0;
			{
				Vector3 v4 = STM_SG_T.localPosition;
				v4.y = 0;
				STM_SG_T.localPosition = v4;
			}
		}
		BoundingBox = WhatSize(STM_Scroller_T);
		Pos = Cam_cam.WorldToScreenPoint(STM_Scroller_T.position);
		Pos.y = Screen.height - Pos.y;
		// RepeatButton is true on each GUI event while held; the flag only moves from 0 to 1, so a
		// drag already in state 2 is not restarted.
		if (GUI.RepeatButton(new Rect(Pos.x - (BoundingBox.x * 0.5f), Pos.y - (BoundingBox.y * 0.5f),
		BoundingBox.x, BoundingBox.y), Transparent_Tex, ButtonsGUIStyle2) && STM_Scroller_Flag == 0)
				STM_Scroller_Flag = 1;
	}

	public virtual void play_tap_sound() {
		// Nothing plays when sound is disabled; in game the sound manager is used, otherwise the
		// AudioSource on Menu_UI_GO.
		if(Game_Controller_Script.SoundEnabled)
			if(GameObject.Find("Ball")) SM_Script_H.PlaySound(Sounds_List.Tap); else Button_Tap_Sound_AS.Play();
	}

	/// <summary>
	/// STM_Scroller_Flag is 0 when idle, 1 when armed by STM_GUI, and 2 while dragging.
	/// </summary>
	void  STM_Update (){
		Vector3 mouseP = new Vector3();
		float mouse_Axis_Y = 0;
		if (Input.GetMouseButton(0))
		{
			// The first held frame only records the mouse y and group offset, then returns without
			// moving anything.
			if (STM_Scroller_Flag == 1)
			{
				STM_Scroller_Flag = 2;
				mouseP = Input.mousePosition;
				Scroll_St_MOOG_M_Pos = mouseP.y;
				Scroll_St_MOOG = STM_SG_T.localPosition.y;
				Scroll_Prev_MOOG = Scroll_St_MOOG;
				return;
			}
			else if (STM_Scroller_Flag == 2)
			{
				mouseP = Input.mousePosition;
				mouse_Axis_Y = mouseP.y;
				// The drag is measured in screen heights times 5: with Screen.height 1000,
				// starting at mouse y 600 and now at 800 from offset 0, the target is 0 - (-200 *
				// 5 / 1000) = 1.
				Wanted_MOOG = Scroll_St_MOOG -((Scroll_St_MOOG_M_Pos - mouse_Axis_Y) * 5f / Screen.height);
				Vector3 v3 = STM_SG_T.localPosition;
				// This eases toward the unclamped target just computed; the momentum and clamp
				// below take visible effect only after release, because the next drag frame
				// recomputes the target from the mouse.
				v3.y = Mathf.Lerp(STM_SG_T.localPosition.y, Wanted_MOOG, Time.deltaTime * (15f / STM_MenuSpeedFactor));
				STM_SG_T.localPosition = v3;
				// The velocity is the change in raw target since the last frame; a change of 0.02
				// adds 0.5 to the target.
				MOOG_Scroll_Curr_Velocity = Wanted_MOOG - Scroll_Prev_MOOG;
				Scroll_Prev_MOOG = Wanted_MOOG;
				Wanted_MOOG += MOOG_Scroll_Curr_Velocity * 25;
				// The scroll target is kept between 0 and 3.
				Wanted_MOOG = Mathf.Clamp(Wanted_MOOG, 0f, 3f);
			}
		}else
		{
			// After release the group eases toward the last clamped target at the slower rate 3 /
			// STM_MenuSpeedFactor, and the state returns to idle.
			Vector3 v33 = STM_SG_T.localPosition;
			v33.y = Mathf.Lerp(STM_SG_T.localPosition.y, Wanted_MOOG, Time.deltaTime * (3f / STM_MenuSpeedFactor));
			STM_SG_T.localPosition = v33;
			STM_Scroller_Flag = 0;
		}
	}

	/// <summary>
	/// This runs from Start, which Unity calls once per component, so re-enabling the panel does
	/// not refresh these values unless this public method is called again.
	/// </summary>
	public virtual void  STM_Init (){
		(transform.Find("STM_Stats_Group/STM_CC_DMG/D_Text").GetComponent(typeof(TextMesh)) as TextMesh).text = string.Empty + Game_Controller_Script.Current_Currency;
		Vector3 v3 = transform.Find("STM_Stats_Group/STM_CC_DMG").localPosition;
		// Each extra digit shifts the block by -0.21: a value of 1234 has 4 digits, giving 0.2 + 3
		// * -0.21 = -0.43.
		v3.x = 0.2f + (((string.Empty + Game_Controller_Script.Current_Currency).Length) - 1) * (-0.21f);
		transform.Find("STM_Stats_Group/STM_CC_DMG").localPosition = v3;
		(transform.Find("STM_Stats_Group/STM_M_DMG/D_Text").GetComponent(typeof(TextMesh)) as TextMesh).text = string.Empty + (Game_Controller_Script.NumObjectiveCompleted + 1);
		(transform.Find("STM_Stats_Group/STM_HS_DMG/D_Text").GetComponent(typeof(TextMesh)) as TextMesh).text = string.Empty + Game_Controller_Script.Highest_Score;
		(transform.Find("STM_Stats_Group/STM_HM_DMG/D_Text").GetComponent(typeof(TextMesh)) as TextMesh).text = string.Empty + Game_Controller_Script.Highest_Mileage;
		(transform.Find("STM_Stats_Group/STM_HC_DMG/D_Text").GetComponent(typeof(TextMesh)) as TextMesh).text = string.Empty + Game_Controller_Script.Highest_Currency;
		(transform.Find("STM_Stats_Group/STM_TG_DMG/D_Text").GetComponent(typeof(TextMesh)) as TextMesh).text = string.Empty + Game_Controller_Script.Total_Games;
		(transform.Find("STM_Stats_Group/STM_TM_DMG/D_Text").GetComponent(typeof(TextMesh)) as TextMesh).text = string.Empty + Game_Controller_Script.Total_Mileage;
		(transform.Find("STM_Stats_Group/STM_TC_DMG/D_Text").GetComponent(typeof(TextMesh)) as TextMesh).text = string.Empty + Game_Controller_Script.Total_Currency;
		(transform.Find("STM_Stats_Group/STM_TS_DMG/D_Text").GetComponent(typeof(TextMesh)) as TextMesh).text = string.Empty + Game_Controller_Script.Total_Score;
	}

	public virtual Vector2 WhatSize(Transform target)
	{
		// This is an approximate pixel size per unit of scale: with height 1000, field of view 60
		// and distance 10, the factor is 1000 / 60 / 10 * 600 = 1000, so a scale of 0.2 gives 200
		// pixels.
		float Frust_Workaround = (Screen.height / Cam_cam.fieldOfView / ((Cam_cam.transform.position - target.position).magnitude)) * 600;
		Vector2 Returned_Vector = new Vector2  ();
		Returned_Vector.y = target.lossyScale.y * Frust_Workaround;
		Returned_Vector.x = target.lossyScale.x * Frust_Workaround;
		return Returned_Vector;
	}
}
