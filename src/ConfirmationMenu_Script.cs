/*
 * Shows a yes/no quit confirmation over either the game scene or the menu scene, and acts on the
 * choice. Start works out which scene it is in by looking for a "Ball" object, then picks the
 * camera, sound source and game script for that scene. It also fills in the localized labels. Each
 * OnGUI call draws invisible GUI buttons over the two 3D button objects. "No" or Escape closes the
 * dialog. "Yes" restarts the level or goes to the menu, depending on the static Exit_Type, which
 * must be set before the dialog is shown.
 */
using System;
using UnityEngine;

[Serializable]
public class ConfirmationMenu_Script : MonoBehaviour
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

	/// <summary>
	/// Chooses what "Yes" does: 1 restarts the level, 2 goes to the menu, and any other value only
	/// closes the dialog. It is static, so whoever opens the dialog sets it first.
	/// </summary>
	[NonSerialized]
	public static int Exit_Type;

	public virtual void Start()
	{
		ButtonsGUIStyle = new GUIStyle();
		ButtonsGUIStyle.active = ButtonsGUIStyleState;
		ButtonsGUIStyle2 = new GUIStyle();
		if(InGame_Script.LoadedFromMenu)Game_Controller_Script_H = (GameObject.Find("Controller").GetComponent(typeof(Game_Controller_Script)) as Game_Controller_Script);
		// A "Ball" object marks the game scene. Without one, the menu's camera and AudioSource on
		// Menu_UI_GO are used, and InGame_Script_H stays null.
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
		// Only slots 0 (No) and 1 (Yes) are filled. CM_GUI reads these two by index.
		RM_Buttons_T = new Transform[3];
		RM_Buttons_T[0] = transform.Find("SM_Message_No_Button");
		RM_Buttons_T[1] = transform.Find("SM_Message_Yes_Button");
		// Each label is split over three TextMesh parts. Languages other than the three below keep
		// the text already on the prefab.
		if(Localization.activeLanguage == Language.ENGLISH)
		{
			((RM_Buttons_T[0].Find("SM_Story_Text_1").GetComponent(typeof(TextMesh)) as TextMesh)).text = "!n";
			((RM_Buttons_T[0].Find("SM_Story_Text_2").GetComponent(typeof(TextMesh)) as TextMesh)).text = "o";
			((RM_Buttons_T[0].Find("SM_Story_Text_3").GetComponent(typeof(TextMesh)) as TextMesh)).text = "!";
			((RM_Buttons_T[1].Find("SM_Story_Text_1").GetComponent(typeof(TextMesh)) as TextMesh)).text = "!y";
			((RM_Buttons_T[1].Find("SM_Story_Text_2").GetComponent(typeof(TextMesh)) as TextMesh)).text = "es";
			((RM_Buttons_T[1].Find("SM_Story_Text_3").GetComponent(typeof(TextMesh)) as TextMesh)).text = "!";
			((transform.Find("SM_Message_line_01").GetComponent(typeof(TextMesh)) as TextMesh)).text = "Are you sure you want to quit?";
			((transform.Find("SM_Message_line_02").GetComponent(typeof(TextMesh)) as TextMesh)).text = "Warning! Scores and coins will be lost.";
		}
		else
		{
			if(Localization.activeLanguage == Language.FRENCH)
			{
				((RM_Buttons_T[0].Find("SM_Story_Text_1").GetComponent(typeof(TextMesh)) as TextMesh)).text = "!n";
				((RM_Buttons_T[0].Find("SM_Story_Text_2").GetComponent(typeof(TextMesh)) as TextMesh)).text = "on";
				((RM_Buttons_T[0].Find("SM_Story_Text_3").GetComponent(typeof(TextMesh)) as TextMesh)).text = "!";
				((RM_Buttons_T[1].Find("SM_Story_Text_1").GetComponent(typeof(TextMesh)) as TextMesh)).text = "!o";
				((RM_Buttons_T[1].Find("SM_Story_Text_2").GetComponent(typeof(TextMesh)) as TextMesh)).text = "ui";
				((RM_Buttons_T[1].Find("SM_Story_Text_3").GetComponent(typeof(TextMesh)) as TextMesh)).text = "!";
				((transform.Find("SM_Message_line_01").GetComponent(typeof(TextMesh)) as TextMesh)).text = "Es-tu certain de vouloir quitter ?";
				((transform.Find("SM_Message_line_02").GetComponent(typeof(TextMesh)) as TextMesh)).text = "Attention ! Les scores et les pièces seront perdus";
			}
			else
			{
				if(Localization.activeLanguage == Language.SPANISH)
				{
					((RM_Buttons_T[0].Find("SM_Story_Text_1").GetComponent(typeof(TextMesh)) as TextMesh)).text = "!n";
					((RM_Buttons_T[0].Find("SM_Story_Text_2").GetComponent(typeof(TextMesh)) as TextMesh)).text = "o";
					((RM_Buttons_T[0].Find("SM_Story_Text_3").GetComponent(typeof(TextMesh)) as TextMesh)).text = "!";
					((RM_Buttons_T[1].Find("SM_Story_Text_1").GetComponent(typeof(TextMesh)) as TextMesh)).text = "!s";
					((RM_Buttons_T[1].Find("SM_Story_Text_2").GetComponent(typeof(TextMesh)) as TextMesh)).text = "i";
					((RM_Buttons_T[1].Find("SM_Story_Text_3").GetComponent(typeof(TextMesh)) as TextMesh)).text = "!";
					((transform.Find("SM_Message_line_01").GetComponent(typeof(TextMesh)) as TextMesh)).text = "Seguro Que Quieres Dejar El Juego?";
					((transform.Find("SM_Message_line_02").GetComponent(typeof(TextMesh)) as TextMesh)).text = "Advertensia! Puntajes y monedas seran perdidas";
				}
			}
		}
	}

	public virtual void OnGUI()
	{
		CM_GUI();
	}

	public virtual void CM_GUI()
	{
		UnityEngine.Vector3 pos = default(UnityEngine.Vector3);
		UnityEngine.Vector2 Sizes = default(UnityEngine.Vector2);
		// Sets the button size in pixels from the object's scale and its distance from the camera.
		// "No" gets a hit area 1.5 times larger, while "Yes" below stays at 1x.
		Sizes = (WhatSize(RM_Buttons_T[0]) * 1.5f);
		pos = Cam_cam.WorldToScreenPoint(RM_Buttons_T[0].position);
		// WorldToScreenPoint counts y from the bottom of the screen and GUI counts it from the
		// top, so y is flipped. The Rect is then centred on the projected point.
		pos.y = UnityEngine.Screen.height - pos.y;
		if(UnityEngine.GUI.Button(new Rect(pos.x - Sizes.x * 0.5f, pos.y - Sizes.y * 0.5f, Sizes.x, Sizes.y), Transparent_Tex, ButtonsGUIStyle))
		{
			play_tap_sound();
			// InGame_Script_H is set only when a "Ball" exists; a menu scene has no flag to clear.
			if(InGame_Script_H)InGame_Script_H.CM_Flag = false;
			UnityEngine.Object.Destroy(gameObject);
		}
		// Escape counts as "No", so it clears the same in-game flag and closes the dialog.
		if(Input.GetKeyUp("escape"))
		{
			play_tap_sound();
			if(InGame_Script_H)InGame_Script_H.CM_Flag = false;
			UnityEngine.Object.Destroy(gameObject);
		}
		Sizes = (WhatSize(RM_Buttons_T[1]) * 1f);
		pos = Cam_cam.WorldToScreenPoint(RM_Buttons_T[1].position);
		pos.y = UnityEngine.Screen.height - pos.y;
		if(UnityEngine.GUI.Button(new Rect(pos.x - Sizes.x * 0.5f, pos.y - Sizes.y * 0.5f, Sizes.x, Sizes.y), Transparent_Tex, ButtonsGUIStyle))
		{
			play_tap_sound();
			// Puts time back to normal speed before any level change, so the next scene does not
			// start frozen.
			Time.timeScale = 1F;
			print(Exit_Type);
			if(Exit_Type == 1)
			{
				// Started from the menu, the level is not loaded here. Instead the controller is
				// told which level to load, as the current index minus one. Otherwise the current
				// scene is simply reloaded by name.
				if(InGame_Script.LoadedFromMenu)
				{
					FlurryCommon.logEvent("Retry clicked", false);
					Game_Controller_Script.LoadGameLevel = UnityEngine.Application.loadedLevel - 1;
				}
				else
				{
					UnityEngine.Application.LoadLevel(UnityEngine.Application.loadedLevelName);
				}
			}
			else
			{
				if(Exit_Type == 2)
				{
					// Started from the menu, the menu is requested through the controller's static
					// flag. Otherwise scene index 1 is loaded directly.
					if(InGame_Script.LoadedFromMenu)
					{
						Game_Controller_Script.LoadGameMenu = 1;
					}
					else
					{
						UnityEngine.Application.LoadLevel(1);
					}
				}
			}
			UnityEngine.Object.Destroy(gameObject);
		}
	}

	public virtual Vector2 WhatSize(Transform target)
	{
		// The pixel scale grows with screen height and shrinks with field of view and camera
		// distance. For example, with a height of 640, a field of view of 60 and a distance of 10,
		// WTS = 640/60/10*600 = 640, so a lossyScale of 0.5 gives 320 pixels.
		float WTS = Screen.height / Cam_cam.fieldOfView / (Cam_cam.transform.position - target.position).magnitude * 600;
		Vector2 retVal = new Vector2();
		retVal.y = target.lossyScale.y * WTS;
		retVal.x = target.lossyScale.x * WTS;
		return retVal;
	}

	public virtual void play_tap_sound()
	{
		// Checks for "Ball" again on every call to choose the in-game sound manager or the menu's
		// AudioSource. This matches the split made in Start.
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
