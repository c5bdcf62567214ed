/*
 * Shows a popup panel with the hearts count and the time to the next refill, placing invisible GUI
 * buttons over its 3D text objects. Start picks a context: if a "Ball" object exists it uses the
 * in-game script, HUD camera and sound manager, otherwise the menu script, main camera and the
 * menu's audio source. Update rewrites the panel's TextMesh texts each frame from static
 * Game_Controller_Script values. OnGUI projects the back and buy transforms to screen rectangles,
 * and closing clears the owner's flag before destroying the panel. Start must run before OnGUI,
 * since the button array and camera are only set there.
 */
using UnityEngine;

[System.Serializable]
public class Hearts_Menu_Script : MonoBehaviour
{
	public Texture2D Transparent_Tex;
	private GUIStyle ButtonsGUIStyle;
	/// <summary>
	/// Only the active (pressed) state is taken from this; the other states of ButtonsGUIStyle stay
	/// as a new GUIStyle sets them.
	/// </summary>
	public GUIStyleState ButtonsGUIStyleState;

	private GUIStyle ButtonsGUIStyle2;
	private GUIStyleState ButtonsGUIStyleState2;

	/// <summary>
	/// Only one of Menu_UI_Script_H and InGame_Script_H is set, depending on the context Start
	/// finds.
	/// </summary>
	private Menu_UI_Script Menu_UI_Script_H;
	private InGame_Script InGame_Script_H;

	/// <summary>
	/// Slots 0 and 3 (back, buy) are click targets in HM_GUI; slots 1 and 2 are text fields that
	/// Update fills.
	/// </summary>
	private Transform[] HM_Buttons_T;

	private Camera Cam_cam;

	private SoundManager_Script SM_Script_H;
	private AudioSource Button_Tap_Sound_AS;

	private Transform Info_text_2;

	public virtual void Start()
	{
		ButtonsGUIStyle = new GUIStyle();
		ButtonsGUIStyle.active = ButtonsGUIStyleState;

		ButtonsGUIStyle2 = new GUIStyle();

		// The same Ball test is repeated in HM_GUI, HM_Init and play_tap_sound, so each picks the
		// references that Start set for that context.
		if(GameObject.Find("Ball") != null)
		{
			InGame_Script_H = (InGame_Script) GameObject.Find("Ball").GetComponent(typeof(InGame_Script));
			Cam_cam = (Camera) GameObject.Find("HUD_Camera").GetComponent(typeof(Camera));
			SM_Script_H = (SoundManager_Script) GameObject.Find("Sound_Manager").GetComponent(typeof(SoundManager_Script));
		}
		else
		{
			Menu_UI_Script_H = (Menu_UI_Script) GameObject.Find("Menu_UI_GO").GetComponent(typeof(Menu_UI_Script));
			Cam_cam = Camera.main;
			Button_Tap_Sound_AS = (AudioSource) GameObject.Find("Menu_UI_GO").GetComponent(typeof(AudioSource));
		}

		HM_Buttons_T = new Transform[4];
		HM_Buttons_T[0] = transform.Find("HM_Back_Button");
		HM_Buttons_T[1] = transform.Find("Info_text_3");
		HM_Buttons_T[2] = transform.Find("Timer");
		HM_Buttons_T[3] = transform.Find("HM_Buy");

		Info_text_2 = transform.Find("Info_text_2");

		// Sets the static labels once; Update keeps overwriting Info_text_2 afterwards.
		setButtonLocalization();

		HM_Init();
	}

	private void setButtonLocalization() {
		// A language index other than 0, 1 or 2 leaves the texts as they are in the scene.
		if (Localization.activeLanguage == 0) {
			((TextMesh) transform.Find("HM_Back_Button/HM_Back_Button_Text").GetComponent(typeof(TextMesh))).text = "@BACK";
			((TextMesh) transform.Find("Info_text_1").GetComponent(typeof(TextMesh))).text = "The Hearts are the tries you have in the\nStory Mode";
			((TextMesh) transform.Find("Info_text_2").GetComponent(typeof(TextMesh))).text = "Next Refill";
		} else if (Localization.activeLanguage == 1) {
			((TextMesh) transform.Find("HM_Back_Button/HM_Back_Button_Text").GetComponent(typeof(TextMesh))).text = "@RETOUR";
			((TextMesh) transform.Find("Info_text_1").GetComponent(typeof(TextMesh))).text = "Les Cœurs représentent tes essais dans le\nMode Histoire";
			((TextMesh) transform.Find("Info_text_2").GetComponent(typeof(TextMesh))).text = "Prochaine Recharge";
		} else if (Localization.activeLanguage == 2) {
			((TextMesh) transform.Find("HM_Back_Button/HM_Back_Button_Text").GetComponent(typeof(TextMesh))).text = "@ATRAS";
			((TextMesh) transform.Find("Info_text_1").GetComponent(typeof(TextMesh))).text = "Los Corazones son los intentos que\ntienes en el Modo de Historia";
			((TextMesh) transform.Find("Info_text_2").GetComponent(typeof(TextMesh))).text = "Siguiente Recarga";
		}
	}

	public virtual void Update()
	{
		((TextMesh) transform.Find("HM_HeartsLeft").GetComponent(typeof(TextMesh))).text = string.Empty + Game_Controller_Script.HeartsLeft;

		// The countdown is shown only below the limit; at or above it the timer is blank and the
		// limit is explained instead.
		if(Game_Controller_Script.HeartsLeft < Game_Controller_Script.HeartsTimerStartLimit)
		{
			// elapsed is the time since HeartCharge, built as a time of day. timeLeft is the time left. For
			// example, a charge time of 600 s with 150 s elapsed gives 0:7:30. Fields are not
			// zero-padded.
			System.DateTime elapsed = ToTime(ToSeconds(System.DateTime.Now) - Game_Controller_Script.HeartCharge);
			// Both values share the base date from ToTime, so their difference is just the time of
			// day left, e.g. 0:10:00 minus 0:02:30.
			System.DateTime chargeTime = ToTime(Game_Controller_Script.HeartsChargeTime);
			System.TimeSpan timeLeft = chargeTime.Subtract(elapsed);

			// Info_text_3 sits at x -1.6 while counting and at -2.3 otherwise.
			Vector3 P = HM_Buttons_T[1].localPosition;
			P.x = -1.6f;
			HM_Buttons_T[1].localPosition = P;

			if(Game_Controller_Script.TimeReward == 1)
				((TextMesh) transform.Find("Info_text_2").GetComponent(typeof(TextMesh))).text = "Claim " + Game_Controller_Script.TimeReward + " Heart after";
			else
				((TextMesh) transform.Find("Info_text_2").GetComponent(typeof(TextMesh))).text = "Claim " + Game_Controller_Script.TimeReward + " Hearts after";

			((TextMesh) HM_Buttons_T[1].GetComponent(typeof(TextMesh))).text = string.Empty;
			((TextMesh) HM_Buttons_T[2].GetComponent(typeof(TextMesh))).text = timeLeft.Hours + ":" + timeLeft.Minutes + ":" + timeLeft.Seconds;

			// Picks the label by language, with singular or plural wording only in language 0.
			if (Localization.activeLanguage == 0) {
				((TextMesh) Info_text_2.GetComponent(typeof(TextMesh))).text = "Claim " + Game_Controller_Script.TimeReward + (Game_Controller_Script.TimeReward == 1 ? " Heart after" : " Hearts after");
			} else if (Localization.activeLanguage == 1) {
				((TextMesh) Info_text_2.GetComponent(typeof(TextMesh))).text = "Prénez " + Game_Controller_Script.TimeReward + " coeurs après";
			} else if (Localization.activeLanguage == 2) {
				((TextMesh) Info_text_2.GetComponent(typeof(TextMesh))).text = "Reclama " + Game_Controller_Script.TimeReward + " corazones después de";
			}
		}
		else
		{
			Vector3 P2 = HM_Buttons_T[1].localPosition;
			P2.x = -2.3f;
			HM_Buttons_T[1].localPosition = P2;

			((TextMesh) HM_Buttons_T[1].GetComponent(typeof(TextMesh))).text = string.Empty;
			((TextMesh) HM_Buttons_T[2].GetComponent(typeof(TextMesh))).text = string.Empty;

			if (Localization.activeLanguage == 0) {
				((TextMesh) Info_text_2.GetComponent(typeof(TextMesh))).text = "Counter starts when you\nhave less then " + Game_Controller_Script.HeartsTimerStartLimit + " hearts";
			} else if (Localization.activeLanguage == 1) {
				((TextMesh) Info_text_2.GetComponent(typeof(TextMesh))).text = "Compteur démarre lorsque\nvous avez moins de " + Game_Controller_Script.HeartsTimerStartLimit + " cœurs.";
			} else if (Localization.activeLanguage == 2) {
				((TextMesh) Info_text_2.GetComponent(typeof(TextMesh))).text = "Contador empieza cuando\ntienes menos de " + Game_Controller_Script.HeartsTimerStartLimit + " corazones.";
			}
		}
	}

	public virtual void OnGUI()
	{
		HM_GUI();
	}

	public virtual void HM_GUI()
	{
		Vector3 P;
		P = default(Vector3);

		Vector2 Si;
		Si = default(Vector2);

		// WhatSize gives the on-screen pixel size of the text object; the 1.5 factor enlarges the
		// clickable area around it.
		Si = WhatSize(HM_Buttons_T[0]) * 1.5f;
		P = Cam_cam.WorldToScreenPoint(HM_Buttons_T[0].position);
		// WorldToScreenPoint counts y from the bottom, GUI rectangles from the top, so y is
		// flipped.
		P.y = Screen.height - P.y;

		// The rectangle is centred on the projected point.
		if(GUI.Button(new Rect(P.x - Si.x * 0.5f, P.y - Si.y * 0.5f, Si.x, Si.y), Transparent_Tex, ButtonsGUIStyle) == true)
		{
			play_tap_sound();

			if(GameObject.Find("Ball") != null)
			{
				InGame_Script_H.HM_Flag = false;
			}
			else
			{
				Menu_UI_Script_H.MM_HM_Flag = false;
			}

			// The owner's flag is cleared before the panel object is destroyed.
			Object.Destroy(gameObject);
		}

		// Escape takes the same path as the back button.
		if(Input.GetKeyUp(KeyCode.Escape) == true)
		{
			play_tap_sound();

			if(GameObject.Find("Ball") != null)
			{
				InGame_Script_H.HM_Flag = false;
			}
			else
			{
				Menu_UI_Script_H.MM_HM_Flag = false;
			}

			Object.Destroy(gameObject);
		}

		Si = WhatSize(HM_Buttons_T[3]) * 1.5f;
		P = Cam_cam.WorldToScreenPoint(HM_Buttons_T[3].position);
		P.y = Screen.height - P.y;
		
		if(GUI.Button(new Rect(P.x - Si.x * 0.5f, P.y - Si.y * 0.5f, Si.x, Si.y), Transparent_Tex, ButtonsGUIStyle) == true)
		{
			play_tap_sound();

			if(GameObject.Find("Ball") != null)
			{
				// In game, the shop is opened directly with timeScale set to 1; in the menu, the
				// switch is left to Menu_UI_Script through its static fields.
				Shop_Script.initial_menu = 6;
				Time.timeScale = 1;
				InGame_Script_H.DisplayShopMenu();
				InGame_Script_H.HM_Flag = false;
			}
			else
			{
				Menu_UI_Script.NextMenu = 2;
				Shop_Script.initial_menu = 6;
				Menu_UI_Script.MenuStatus = 1;
				Menu_UI_Script_H.MM_HM_Flag = false;
			}
			
			Object.Destroy(gameObject);
		}
	}

	public virtual void HM_Init()
	{
		((TextMesh) transform.Find("HM_HeartsLeft").GetComponent(typeof(TextMesh))).text = string.Empty + Game_Controller_Script.HeartsLeft;

		if(GameObject.Find("Ball") != null)
		{
			// Keeps the owner's own hearts display in step with this panel.
			InGame_Script_H.UpdateHeartsText();
		}
		else
		{
			((TextMesh)GameObject.Find("MainMenu/MM_HeartsLeft").GetComponent(typeof(TextMesh))).text = string.Empty + Game_Controller_Script.HeartsLeft;
		}
	}

	public virtual Vector2 WhatSize(Transform target)
	{
		// Pixels per unit of scale shrink with field of view and distance: height 1080, fov 60 and
		// distance 10 give 1080 / 60 / 10 * 600 = 1080.
		float scale = (Screen.height / Cam_cam.fieldOfView) / (Cam_cam.transform.position - target.position).magnitude * 600f;
		
		return new Vector2() {y = target.lossyScale.y * scale, x = target.lossyScale.x * scale};
	}

	public virtual int ToSeconds(System.DateTime DT)
	{
		// The result is only used in a difference with HeartCharge, so both must be counted from
		// the same base: the days of the whole years since 2013, leap days included.
		int yearDays = (int)(new System.DateTime(DT.Year, 1, 1) - new System.DateTime(2013, 1, 1)).TotalDays;
		
		// For example, 2 January 2013 at 00:01:00 gives 0 + 2 * 86400 + 60 = 172860.
		return (yearDays * 86400) + (DT.DayOfYear * 86400) + (DT.Hour * 3600) + (DT.Minute * 60) + (DT.Second);
	}

	public virtual System.DateTime ToTime(int sec)
	{
		// This splits seconds into h:m:s. For example, 3725 gives 1:2:5. A day or more, or a
		// negative time, runs on into the next or the previous day.
		int hours = sec / 3600;
		int minutes = (sec - (hours * 3600)) / 60;
		int seconds = sec - ((hours * 3600) + (minutes * 60));
		
		// The fixed base date cancels out when two results are subtracted.
		return new System.DateTime(2012,1,1).AddHours(hours).AddMinutes(minutes).AddSeconds(seconds);
	}

	public virtual void play_tap_sound()
	{
		// When sound is off, nothing plays; otherwise the sound source is chosen by context.
		if(Game_Controller_Script.SoundEnabled)
		{
			if(GameObject.Find("Ball") != null)
				SM_Script_H.PlaySound(Sounds_List.Tap);
			else
				Button_Tap_Sound_AS.Play();
		}
	}
}
