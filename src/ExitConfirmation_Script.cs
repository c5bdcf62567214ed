/*
 * Shows a two-button quit dialog that sits over 3D button objects in either the in-game scene or
 * the menu scene. Start picks the camera and tap-sound source based on whether a "Ball" object
 * exists, then rewrites the button and message texts for French or Spanish. OnGUI then runs CM_GUI
 * every GUI pass, which projects each 3D button to the screen and lays an invisible GUI button
 * over it. No plays a tap, clears the static main-menu flag and destroys the dialog, while Yes
 * plays a tap and asks the application to quit.
 */
using System;
using UnityEngine;

[Serializable]
public class ExitConfirmation_Script : MonoBehaviour
{
	public Texture2D Transparent_Tex;

	private GUIStyle ButtonsGUIStyle;

	public GUIStyleState ButtonsGUIStyleState;

	private GUIStyle ButtonsGUIStyle2;

	private GUIStyleState ButtonsGUIStyleState2;

	private Game_Controller_Script Game_Controller_Script_H;

	private Menu_UI_Script Menu_UI_Script_H;

	private InGame_Script InGame_Script_H;

	private Transform[] RM_Buttons_T;

	private Camera Cam_cam;

	private SoundManager_Script SM_Script_H;

	private AudioSource Button_Tap_Sound_AS;

	[NonSerialized]
	public static int Exit_Type;

	public virtual void Start()
	{
		ButtonsGUIStyle = new GUIStyle();
		// Only the pressed-state look comes from the inspector; the rest of the style stays blank,
		// so the buttons draw just Transparent_Tex.
		ButtonsGUIStyle.active = ButtonsGUIStyleState;
		ButtonsGUIStyle2 = new GUIStyle();
		// Game_Controller_Script_H is set only when the scene was loaded from the menu and stays
		// null otherwise.
		if(InGame_Script.LoadedFromMenu)Game_Controller_Script_H = (GameObject.Find("Controller").GetComponent(typeof(Game_Controller_Script)) as Game_Controller_Script);
		// A "Ball" object marks the in-game scene, and only the matching sound reference gets set.
		// play_tap_sound repeats the same test, so the two checks must agree or the sound call
		// hits a null reference.
		if(GameObject.Find("Ball"))
		{
			InGame_Script_H = (GameObject.Find("Ball").GetComponent(typeof(InGame_Script)) as InGame_Script);
			Cam_cam = (GameObject.Find("HUD_Camera").GetComponent(typeof(Camera)) as Camera);
			SM_Script_H = (GameObject.Find("Sound_Manager").GetComponent(typeof(SoundManager_Script)) as SoundManager_Script);
		}
		else
		{
			Menu_UI_Script_H = (GameObject.Find("Menu_UI_GO").GetComponent(typeof(Menu_UI_Script)) as Menu_UI_Script);
			Cam_cam = Camera.main;
			Button_Tap_Sound_AS = (GameObject.Find("Menu_UI_GO").GetComponent(typeof(AudioSource)) as AudioSource);
		}
		// Slot 2 of this three-slot array is never set.
		RM_Buttons_T = new Transform[3];
		// If either child name is missing, Find returns null, and the label code below and CM_GUI
		// then fail on it.
		RM_Buttons_T[0] = transform.Find("SM_Message_No_Button");
		RM_Buttons_T[1] = transform.Find("SM_Message_Yes_Button");
		// English uses the prefab texts unchanged, so only French and Spanish overwrite them.
		if(Localization.activeLanguage == Language.ENGLISH)
		{
			return;
		}
		UnityEngine.Vector3 pos = default(UnityEngine.Vector3);
		UnityEngine.Vector3 pos2 = default(UnityEngine.Vector3);
		if(Localization.activeLanguage == Language.FRENCH)
		{
			(RM_Buttons_T[0].Find("SM_Story_Text_1").GetComponent(typeof(TextMesh)) as TextMesh).text = "!n";
			((RM_Buttons_T[0].Find("SM_Story_Text_2").GetComponent(typeof(TextMesh)) as TextMesh)).text = "on";
			((RM_Buttons_T[0].Find("SM_Story_Text_3").GetComponent(typeof(TextMesh)) as TextMesh)).text = "!";
			// The longer French "non" needs the closing "!" moved to local x 4.5.
			pos = (RM_Buttons_T[0].Find("SM_Story_Text_3").transform.localPosition);
			// localPosition hands back a copy of the vector, so the change only takes effect once
			// it is assigned back on the next line.
			pos.x = 4.5f;
			RM_Buttons_T[0].Find("SM_Story_Text_3").transform.localPosition = pos;
			(RM_Buttons_T[1].Find("SM_Story_Text_1").GetComponent(typeof(TextMesh)) as TextMesh).text = "!o";
			((RM_Buttons_T[1].Find("SM_Story_Text_2").GetComponent(typeof(TextMesh)) as TextMesh)).text = "ui";
			((RM_Buttons_T[1].Find("SM_Story_Text_3").GetComponent(typeof(TextMesh)) as TextMesh)).text = "!";
			((transform.Find("SM_Message_line_01").GetComponent(typeof(TextMesh)) as TextMesh)).text = "Es-tu certain de vouloir quitter ?";
		}
		else
		{
			// Any language other than English, French or Spanish falls through and keeps the
			// prefab texts.
			if(Localization.activeLanguage == Language.SPANISH)
			{
				((RM_Buttons_T[0].Find("SM_Story_Text_1").GetComponent(typeof(TextMesh)) as TextMesh)).text = "!n";
				((RM_Buttons_T[0].Find("SM_Story_Text_2").GetComponent(typeof(TextMesh)) as TextMesh)).text = "o";
				((RM_Buttons_T[0].Find("SM_Story_Text_3").GetComponent(typeof(TextMesh)) as TextMesh)).text = "!";
				((RM_Buttons_T[1].Find("SM_Story_Text_1").GetComponent(typeof(TextMesh)) as TextMesh)).text = "!s";
				((RM_Buttons_T[1].Find("SM_Story_Text_2").GetComponent(typeof(TextMesh)) as TextMesh)).text = "i";
				((RM_Buttons_T[1].Find("SM_Story_Text_3").GetComponent(typeof(TextMesh)) as TextMesh)).text = "!";
				// Spanish "si" is short, so the closing "!" on Yes is moved in to local x 2.31.
				pos2 = (RM_Buttons_T[1].Find("SM_Story_Text_3").transform.localPosition);
				pos2.x = 2.31f;
				RM_Buttons_T[1].Find("SM_Story_Text_3").transform.localPosition = pos2;
				((transform.Find("SM_Message_line_01").GetComponent(typeof(TextMesh)) as TextMesh)).text = "Seguro Que Quieres Dejar El Juego?";
			}
		}
	}

	public virtual void OnGUI()
	{
		CM_GUI();
	}

	/// <summary>
	/// No is 1.5 times its projected size and Yes 1.0, placed over the 3D buttons with screen y
	/// flipped.
	/// </summary>
	public virtual void CM_GUI()
	{
		UnityEngine.Vector3 pos = default(UnityEngine.Vector3);
		UnityEngine.Vector2 Sizes = default(UnityEngine.Vector2);
		Sizes = (WhatSize(RM_Buttons_T[0]) * 1.5f);
		pos = Cam_cam.WorldToScreenPoint(RM_Buttons_T[0].position);
		pos.y = UnityEngine.Screen.height - pos.y;
		// The rect is centred on the projected point by subtracting half the width and half the
		// height.
		if(UnityEngine.GUI.Button(new Rect(pos.x - Sizes.x * 0.5f, pos.y - Sizes.y * 0.5f, Sizes.x, Sizes.y), Transparent_Tex, ButtonsGUIStyle))
		{
			play_tap_sound();
			// Clears the static menu flag so the main menu reacts to input again.
			Menu_UI_Script.MM_CM_Flag = false;
			UnityEngine.Object.Destroy(gameObject);
		}
		Sizes = (WhatSize(RM_Buttons_T[1]) * 1f);
		pos = Cam_cam.WorldToScreenPoint(RM_Buttons_T[1].position);
		pos.y = UnityEngine.Screen.height - pos.y;
		if(UnityEngine.GUI.Button(new Rect(pos.x - Sizes.x * 0.5f, pos.y - Sizes.y * 0.5f, Sizes.x, Sizes.y), Transparent_Tex, ButtonsGUIStyle))
		{
			play_tap_sound();
			// Application.Quit has no effect in the editor and on some platforms, and the dialog
			// stays open.
			UnityEngine.Application.Quit();
		}
	}

	public virtual Vector2 WhatSize(Transform target)
	{
		// Worked example: screen height 1080, field of view 60 and distance 12 give 1080/60/12*600
		// = 900 pixels per unit, so a lossyScale of 0.2 becomes 180 pixels. A zero distance
		// divides by zero.
		float WTS = Screen.height / Cam_cam.fieldOfView / (Cam_cam.transform.position - target.position).magnitude * 600;
		Vector2 retVal = new Vector2();
		retVal.y = target.lossyScale.y * WTS;
		retVal.x = target.lossyScale.x * WTS;
		return retVal;
	}

	public virtual void play_tap_sound()
	{
		// The Ball test below chooses between the sound manager and the menu AudioSource,
		// whichever Start filled in.
		if(Game_Controller_Script.SoundEnabled)
		{
			if(GameObject.Find("Ball"))
			{
				SM_Script_H.PlaySound(Sounds_List.Tap);
			}
			else
			{
				Button_Tap_Sound_AS.Play();
			}
		}
	}
}
