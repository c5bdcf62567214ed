/*
 * Keeps the menu layout fitted to the screen's aspect ratio and runs the menu's per-frame logic.
 * setInitialButtonPos stores baseline positions and scales, and SetScreenResolution offsets every
 * item from those baselines, so the snapshot must be taken first; because it is never read back
 * from the live transforms, the layout can be re-applied without drifting. Update waits out the
 * loading screen and runs the per-menu update or the transition step chosen by MenuStatus. It also
 * rotates idle animations, drives the heart-count animation through updateHearts, and lets Escape
 * and Menu open or close the main-menu panels. OnGUI sends input to the current menu's GUI only
 * while no transition, overlay or prompt is active.
 */
using UnityEngine;

public partial class Menu_UI_Script : MonoBehaviour
{
	public virtual void setInitialButtonPos()
	{
		// The fixed indices (23 positions, 5 scales) are the keys SetScreenResolution uses to find
		// each baseline.
		itemsPosInit = new Vector3[23];
		itemsScaleInit = new Vector3[5];
		// Vector3 is a struct, so each entry is a copy, and later edits to the source arrays or
		// transforms leave the baseline unchanged.
		itemsPosInit[0] = CS_Buttons_S[2];
		itemsPosInit[1] = CS_Buttons_S[12];
		itemsPosInit[2] = MM_Buttons_S[0];
		itemsPosInit[3] = MM_Buttons_S[1];
		itemsPosInit[4] = MM_Buttons_S[2];
		itemsPosInit[5] = MM_Buttons_S[3];
		itemsPosInit[6] = MM_Buttons_S[4];
		itemsPosInit[7] = MM_Buttons_S[5];
		itemsPosInit[8] = MM_Buttons_S[9];
		itemsPosInit[9] = MM_Buttons_S[10];
		// Transform.Find returns null when the named child is missing, so renaming any of these
		// objects makes this method throw.
		itemsPosInit[10] = CS_Buttons_T[10].Find("CS_World_1/next_button_visual").localPosition;
		itemsPosInit[11] = CS_Buttons_T[10].Find("CS_World_2/next_button_visual").localPosition;
		itemsPosInit[12] = MM_Buttons_T[7].Find("MM_OM_Progress_Group").localPosition;
		itemsPosInit[13] = MM_Buttons_T[7].Find("MM_OM_Back_Button").localPosition;
		itemsPosInit[14] = MM_Buttons_T[7].Find("MM_OM_Endless_Button_Text").localPosition;
		itemsPosInit[15] = MM_Buttons_T[7].Find("MM_OM_Lifetime_Button_Text").localPosition;
		itemsPosInit[16] = MM_Buttons_T[7].Find("MM_OM_Story_Button_Text").localPosition;
		itemsPosInit[17] = MM_Buttons_T[7].Find("MM_OM_Obj_Group").localPosition;
		itemsPosInit[18] = ZSM_Buttons_S[3];
		itemsPosInit[19] = Menus_Group_T[2].localPosition;
		itemsPosInit[20] = MM_Buttons_T[7].Find("MM_OM_Endless_Button_Text").localPosition;
		itemsPosInit[21] = MM_Buttons_T[7].Find("MM_OM_Lifetime_Button_Text").localPosition;
		itemsPosInit[22] = MM_Buttons_T[7].Find("MM_OM_Story_Button_Text").localPosition;
		itemsScaleInit[0] = MM_Buttons_T[7].Find("MM_OM_Endless_Button_Text").localScale;
		itemsScaleInit[1] = MM_Buttons_T[7].Find("MM_OM_Lifetime_Button_Text").localScale;
		itemsScaleInit[2] = MM_Buttons_T[7].Find("MM_OM_Story_Button_Text").localScale;
		itemsScaleInit[3] = MM_Buttons_T[7].Find("MM_OM_Obj_Group").localScale;
		itemsScaleInit[4] = Menus_Group_T[2].localScale;
	}

	public virtual void SetScreenResolution()
	{
		float screenWidth = Screen.width;
		float screenHeight = Screen.height;
		// The offset is zero at a 3:2 aspect and grows with width; at 1920x1080 it is (1.7778 /
		// 1.5 - 1) * 4 = 0.7407, and at 4:3 it is (0.8889 - 1) * 4 = -0.4444.
		float num = screenWidth / screenHeight / 1.5f;
		num -= 1f;
		num *= 4f;
		// Items given +num and items given -num move in opposite directions by the same amount as
		// the aspect ratio changes.
		CS_Buttons_S[2].x = itemsPosInit[0].x + num;
		CS_Buttons_S[12].x = itemsPosInit[1].x - num;
		MM_Buttons_S[0].x = itemsPosInit[2].x - num;
		MM_Buttons_S[1].x = itemsPosInit[3].x - num;
		MM_Buttons_S[2].x = itemsPosInit[4].x + num;
		MM_Buttons_S[3].x = itemsPosInit[5].x + num;
		MM_Buttons_S[4].x = itemsPosInit[6].x + num;
		MM_Buttons_S[5].x = itemsPosInit[7].x + num;
		MM_Buttons_S[9].x = itemsPosInit[8].x + num;
		MM_Buttons_S[10].x = itemsPosInit[9].x + num;
		// localPosition returns a copy, so each transform edit reads the vector, changes x and
		// writes it back.
		Vector3 localPosition = CS_Buttons_T[10].Find("CS_World_1/next_button_visual").localPosition;
		localPosition.x = itemsPosInit[10].x + num * 1f;
		CS_Buttons_T[10].Find("CS_World_1/next_button_visual").localPosition = localPosition;
		Vector3 localPosition2 = CS_Buttons_T[10].Find("CS_World_2/next_button_visual").localPosition;
		localPosition2.x = itemsPosInit[11].x - num * 1f;
		CS_Buttons_T[10].Find("CS_World_2/next_button_visual").localPosition = localPosition2;
		Vector3 localPosition3 = MM_Buttons_T[7].Find("MM_OM_Progress_Group").localPosition;
		// This group moves by three quarters of the offset, for example 0.5556 at 16:9.
		localPosition3.x = itemsPosInit[12].x + (num - num / 4f);
		MM_Buttons_T[7].Find("MM_OM_Progress_Group").localPosition = localPosition3;
		Vector3 localPosition4 = MM_Buttons_T[7].Find("MM_OM_Back_Button").localPosition;
		localPosition4.x = itemsPosInit[13].x - num * 1f;
		MM_Buttons_T[7].Find("MM_OM_Back_Button").localPosition = localPosition4;
		ZSM_Buttons_S[3].x = itemsPosInit[18].x - num * 1f;
		// Only screens narrower than 1.43 take this branch, so num is always negative here. At 4:3
		// (num -0.4444) the mode buttons and labels move +0.2222 in x. The label scales change by
		// -0.0222 in x and -0.0056 in y. The objective group moves -0.0889 in x and its scale
		// drops by 0.1111 on both axes.
		if (!(screenWidth / screenHeight >= 1.43f))
		{
			Vector3 localPosition5 = MM_Buttons_T[7].Find("MM_OM_Endless_Button_Text").localPosition;
			localPosition5.x = itemsPosInit[14].x - num / 2f;
			MM_Buttons_T[7].Find("MM_OM_Endless_Button_Text").localPosition = localPosition5;
			Vector3 localPosition6 = MM_Buttons_T[7].Find("MM_OM_Lifetime_Button_Text").localPosition;
			localPosition6.x = itemsPosInit[15].x - num / 2f;
			MM_Buttons_T[7].Find("MM_OM_Lifetime_Button_Text").localPosition = localPosition6;
			Vector3 localPosition7 = MM_Buttons_T[7].Find("MM_OM_Story_Button_Text").localPosition;
			localPosition7.x = itemsPosInit[16].x - num / 2f;
			MM_Buttons_T[7].Find("MM_OM_Story_Button_Text").localPosition = localPosition7;
			Vector3 localPosition8 = MM_Buttons_T[7].Find("MM_OM_Endless_Button").localPosition;
			localPosition8.x = itemsPosInit[20].x - num / 2f;
			MM_Buttons_T[7].Find("MM_OM_Endless_Button").localPosition = localPosition8;
			Vector3 localPosition9 = MM_Buttons_T[7].Find("MM_OM_Lifetime_Button").localPosition;
			localPosition9.x = itemsPosInit[21].x - num / 2f;
			MM_Buttons_T[7].Find("MM_OM_Lifetime_Button").localPosition = localPosition9;
			Vector3 localPosition10 = MM_Buttons_T[7].Find("MM_OM_Story_Button").localPosition;
			localPosition10.x = itemsPosInit[22].x - num / 2f;
			MM_Buttons_T[7].Find("MM_OM_Story_Button").localPosition = localPosition10;
			Vector3 localPosition11 = MM_Buttons_T[7].Find("MM_OM_Obj_Group").localPosition;
			localPosition11.x = itemsPosInit[17].x + num / 5f;
			MM_Buttons_T[7].Find("MM_OM_Obj_Group").localPosition = localPosition11;
			Vector3 localScale = MM_Buttons_T[7].Find("MM_OM_Endless_Button_Text").localScale;
			localScale.x = itemsScaleInit[0].x + num / 20f;
			MM_Buttons_T[7].Find("MM_OM_Endless_Button_Text").localScale = localScale;
			Vector3 localScale2 = MM_Buttons_T[7].Find("MM_OM_Endless_Button_Text").localScale;
			localScale2.y = itemsScaleInit[0].y + num / 80f;
			MM_Buttons_T[7].Find("MM_OM_Endless_Button_Text").localScale = localScale2;
			Vector3 localScale3 = MM_Buttons_T[7].Find("MM_OM_Lifetime_Button_Text").localScale;
			localScale3.x = itemsScaleInit[1].x + num / 20f;
			MM_Buttons_T[7].Find("MM_OM_Lifetime_Button_Text").localScale = localScale3;
			Vector3 localScale4 = MM_Buttons_T[7].Find("MM_OM_Lifetime_Button_Text").localScale;
			localScale4.y = itemsScaleInit[1].y + num / 80f;
			MM_Buttons_T[7].Find("MM_OM_Lifetime_Button_Text").localScale = localScale4;
			Vector3 localScale5 = MM_Buttons_T[7].Find("MM_OM_Story_Button_Text").localScale;
			localScale5.x = itemsScaleInit[2].x + num / 20f;
			MM_Buttons_T[7].Find("MM_OM_Story_Button_Text").localScale = localScale5;
			Vector3 localScale6 = MM_Buttons_T[7].Find("MM_OM_Story_Button_Text").localScale;
			localScale6.y = itemsScaleInit[2].y + num / 80f;
			MM_Buttons_T[7].Find("MM_OM_Story_Button_Text").localScale = localScale6;
			Vector3 localScale7 = MM_Buttons_T[7].Find("MM_OM_Obj_Group").localScale;
			localScale7.x = itemsScaleInit[3].x + num / 4f;
			MM_Buttons_T[7].Find("MM_OM_Obj_Group").localScale = localScale7;
			Vector3 localScale8 = MM_Buttons_T[7].Find("MM_OM_Obj_Group").localScale;
			localScale8.y = itemsScaleInit[3].y + num / 4f;
			MM_Buttons_T[7].Find("MM_OM_Obj_Group").localScale = localScale8;
		}
		else
		{
			// Wider screens get the snapshot scales back, so a switch from a narrow screen to a
			// wide one does not keep the reduced sizes.
			MM_Buttons_T[7].Find("MM_OM_Endless_Button_Text").localScale = itemsScaleInit[0];
			MM_Buttons_T[7].Find("MM_OM_Lifetime_Button_Text").localScale = itemsScaleInit[1];
			MM_Buttons_T[7].Find("MM_OM_Story_Button_Text").localScale = itemsScaleInit[2];
			MM_Buttons_T[7].Find("MM_OM_Obj_Group").localScale = itemsScaleInit[3];
		}
		// This runs after both branches so the selection background takes the endless button's
		// final x in either case.
		Vector3 localPosition12 = MM_Buttons_T[7].Find("MM_OM_Selected_Button_BG").localPosition;
		localPosition12.x = MM_Buttons_T[7].Find("MM_OM_Endless_Button").localPosition.x;
		MM_Buttons_T[7].Find("MM_OM_Selected_Button_BG").localPosition = localPosition12;
	}

	public virtual void Update()
	{
		// While loading is in any state other than 0 or 10, StartTime stays at the current time,
		// so time measured from it begins once loading ends.
		if (Game_Controller_Script.Loading_Screen_Status != 0 && Game_Controller_Script.Loading_Screen_Status != 10)
		{
			StartTime = Time.time;
			return;
		}
		HeartTimer();
		if (MenuStatus == 0)
		{
			if (CurrentMenu == 1)
			{
				MainMenu_Update();
				// When the shown heart count is out of date, a value above 999 moves both heart
				// elements up 1000 units and marks the count as synced. Otherwise the heart
				// animation starts, but only if it is not already running.
				if (Game_Controller_Script.HeartsLeft != Game_Controller_Script.HeartsUpdate)
				{
					if (Game_Controller_Script.HeartsUpdate > 999)
					{
						Vector3 position = MM_Buttons_T[10].position;
						position.y = MM_Buttons_T[10].position.y + 1000f;
						MM_Buttons_T[10].position = position;
						// The stored position is moved with the transform so that the S array and
						// the scene stay in step.
						MM_Buttons_S[10].y = MM_Buttons_S[10].y + 1000f;
						Vector3 position2 = MM_Buttons_T[9].position;
						position2.y = MM_Buttons_T[9].position.y + 1000f;
						MM_Buttons_T[9].position = position2;
						MM_Buttons_S[9].y = MM_Buttons_S[9].y + 1000f;
						Game_Controller_Script.HeartsLeft = Game_Controller_Script.HeartsUpdate;
					}
					else if (HeartStatus < 0)
					{
						HeartStatus = 0;
					}
				}
			}
			else if (CurrentMenu == 3)
			{
				ZoneSelect_Update();
			}
			else if (CurrentMenu == 4)
			{
				ChaptersSelect_Update();
			}
		}
		else if (MenuStatus == 1)
		{
			// State 1 is a one-frame setup: it records the start time, starts the camera move to
			// NextMenu, blocks clicks and moves to state 2. This method moves no other state
			// forward itself.
			StartTime = Time.time;
			MenuStatus = 2;
			Menu_Camera_Script_H.CameraMove_Setup(NextMenu);
			ClickingEnabled = false;
		}
		else if (MenuStatus == 2)
		{
			ShrinkCurrentButtons();
		}
		else if (MenuStatus != 3)
		{
			if (MenuStatus == 4)
			{
				GrowNewButtons();
			}
		}
		// Once 15 seconds pass since idle_time, outside zone select, a variant 0 to 2 is picked.
		// For example Random.value 0.57 gives 5.7 % 3 = 2.7, which truncates to 2 and plays
		// "idle3". idle_time is reset even when the character is not in "idle", so the next try
		// waits another 15 seconds.
		if (!(Time.time - idle_time < 15f) && CurrentMenu != 3)
		{
			UnityEngine.Random.seed = (int)Time.time;
			int idleVariant = (int)(UnityEngine.Random.value * 10f % 3f);
			if (Character_A.IsPlaying("idle"))
			{
				Character_A.CrossFade("idle" + (idleVariant + 1), 0.5f);
				if (idleVariant == 0)
				{
					// idle1 plays at 0.75 speed and the others at 0.5; the plain idle queued after
					// it also runs at 0.5.
					Character_A["idle" + (idleVariant + 1)].speed = 0.75f;
				}
				else
				{
					Character_A["idle" + (idleVariant + 1)].speed = 0.5f;
				}
				Character_A.CrossFadeQueued("idle", 0.5f);
				Character_A["idle"].speed = 0.5f;
			}
			idle_time = Time.time;
		}
		// HeartStatus -1 means no heart animation is running.
		if (HeartStatus != -1)
		{
			updateHearts();
		}
		if (CurrentMenu == 1)
		{
			// Open panels are checked in a fixed order, and each one returns, so a frame closes at
			// most one panel and never reaches the exit prompt below. Closing a panel sets its x
			// to 10000, and opening one sets x to 5.
			if (MM_OL_Flag)
			{
				if (!Input.GetKeyUp(KeyCode.Escape))
				{
					return;
				}
				play_tap_sound();
				MM_OL_Flag = false;
				Vector3 localPosition = MM_Buttons_T[7].localPosition;
				localPosition.x = 10000f;
				MM_Buttons_T[7].localPosition = localPosition;
				Wanted_MOOG = 0f;
				Vector3 localPosition2 = MM_OM_OG_T.localPosition;
				localPosition2.y = 0f;
				MM_OM_OG_T.localPosition = localPosition2;
				return;
			}
			// While this flag is set, every key is ignored.
			if (MM_STM_Flag)
			{
				return;
			}
			if (MM_OPM_Flag)
			{
				if (!Input.GetKeyUp(KeyCode.Escape))
				{
					return;
				}
				print("hello");
				play_tap_sound();
				MM_OPM_Flag = false;
				Vector3 localPosition3 = MM_Buttons_T[11].localPosition;
				localPosition3.x = 10000f;
				MM_Buttons_T[11].localPosition = localPosition3;
				return;
			}
			if (MM_Credits_Flag)
			{
				// Closing credits or info with Escape goes back to the options panel, not straight
				// to the main menu.
				if (!Input.GetKeyUp(KeyCode.Escape))
				{
					return;
				}
				play_tap_sound();
				MM_Credits_Flag = false;
				MM_OPM_Flag = true;
				Vector3 localPosition4 = MM_Buttons_T[11].localPosition;
				localPosition4.x = 5f;
				MM_Buttons_T[11].localPosition = localPosition4;
				Vector3 localPosition5 = MM_Buttons_T[12].localPosition;
				localPosition5.x = 10000f;
				MM_Buttons_T[12].localPosition = localPosition5;
				return;
			}
			if (MM_Info_Flag)
			{
				if (!Input.GetKeyUp(KeyCode.Escape))
				{
					return;
				}
				play_tap_sound();
				MM_Info_Flag = false;
				MM_OPM_Flag = true;
				Vector3 localPosition6 = MM_Buttons_T[11].localPosition;
				localPosition6.x = 5f;
				MM_Buttons_T[11].localPosition = localPosition6;
				Vector3 localPosition7 = MM_Buttons_T[13].localPosition;
				localPosition7.x = 10000f;
				MM_Buttons_T[13].localPosition = localPosition7;
				return;
			}
			// These flags make the menu ignore both keys until they are cleared.
			if (MM_HM_Flag || MM_CM_Flag)
			{
				return;
			}
			// Opening options sets each checkbox material from the current setting. There is no
			// return, so Escape in the same frame can still open the exit prompt.
			if (Input.GetKeyUp(KeyCode.Menu))
			{
				play_tap_sound();
				MM_OPM_Flag = true;
				MM_OPM_Sound_B_T.GetComponent<Renderer>().material = MM_OPM_CB_OnOff_mat[boolToInt(Game_Controller_Script.SoundEnabled)];
				MM_OPM_Music_B_T.GetComponent<Renderer>().material = MM_OPM_CB_OnOff_mat[boolToInt(Game_Controller_Script.MusicEnabled)];
				MM_OPM_Tut_B_T.GetComponent<Renderer>().material = MM_OPM_CB_OnOff_mat[boolToInt(Game_Controller_Script.Tut_Mode)];
				Vector3 localPosition8 = MM_Buttons_T[11].localPosition;
				localPosition8.x = 5f;
				MM_Buttons_T[11].localPosition = localPosition8;
			}
			// The bool cast uses UnityEngine.Object's test, which is false for a null or destroyed
			// reference. Setting MM_CM_Flag stops key handling here and in OnGUI from the next
			// frame on.
			if (Input.GetKeyUp(KeyCode.Escape) && MenuStatus == 0 && (bool)exitConfirmationMenu)
			{
				UnityEngine.Object.Instantiate(exitConfirmationMenu);
				MM_CM_Flag = true;
			}
		}
	}

	/// <summary>
	/// Turns the flag into 0 or 1 to index the two-entry on/off material array.
	/// </summary>
	public virtual int boolToInt(bool parm)
	{
		return (!parm) ? 0 : 1;
	}

	/// <summary>
	/// Runs a four-step animation, 0 → 1 → 2 → 3 → -1. Step 0 only resets the timers.
	/// </summary>
	private void updateHearts()
	{
		int heartsUpdate = Game_Controller_Script.HeartsUpdate;
		Transform heart = MM_Buttons_T[9].Find("MM_Heart");
		if (HeartStatus == 0)
		{
			Curr_Lerp_ISin_Val = 0f;
			moveTime = Time.time;
			HeartStatus = 1;
		}
		else if (HeartStatus == 1)
		{
			// The phase grows at 2 per second and its sine is the lerp factor, so the heart grows
			// toward 1.3 from its current size. Step 1 ends once the phase passes 1.3, about 0.65
			// s.
			Curr_Lerp_ISin_Val = (Time.time - moveTime) * 2f;
			Curr_Lerp_Val = Mathf.Sin(Curr_Lerp_ISin_Val);
			Vector3 localScale = heart.localScale;
			localScale.x = Mathf.Lerp(heart.localScale.x, 1.3f, Curr_Lerp_Val);
			heart.localScale = localScale;
			Vector3 localScale2 = heart.localScale;
			// y copies x so the heart scales evenly.
			localScale2.y = heart.localScale.x;
			heart.localScale = localScale2;
			if (!(Curr_Lerp_ISin_Val <= 1.3))
			{
				HeartStatus = 2;
				Curr_Lerp_ISin_Val = 0f;
				moveTime = Time.time;
			}
		}
		else if (HeartStatus == 2)
		{
			// Frames come from an 8x8 sprite sheet at 14 per second. At frame 63 the label shows
			// the new count, the sheet rests on frame 35 and the shrink starts.
			SetFrameInSpriteSheet(8, 8, (int)heartFrame, Heart_mat);
			heartFrame += Time.deltaTime * 14f;
			if (!(heartFrame < 63f))
			{
				MM_HeartsLeft_TM.text = string.Empty + heartsUpdate;
				heartFrame = 35f;
				SetFrameInSpriteSheet(8, 8, (int)heartFrame, Heart_mat);
				Curr_Lerp_ISin_Val = 0f;
				moveTime = Time.time;
				HeartStatus = 3;
			}
		}
		else if (HeartStatus == 3)
		{
			// The heart eases back toward scale 1 while frame 64 is shown. This ends when the
			// phase passes 1.54, about 0.77 s, and the count is then marked shown and saved.
			Curr_Lerp_ISin_Val = (Time.time - moveTime) * 2f;
			Curr_Lerp_Val = Mathf.Sin(Curr_Lerp_ISin_Val);
			Vector3 localScale3 = heart.localScale;
			localScale3.x = Mathf.Lerp(heart.localScale.x, 1f, Curr_Lerp_Val);
			heart.localScale = localScale3;
			Vector3 localScale4 = heart.localScale;
			localScale4.y = heart.localScale.x;
			heart.localScale = localScale4;
			SetFrameInSpriteSheet(8, 8, 64, Heart_mat);
			if (!(Curr_Lerp_ISin_Val <= 1.54))
			{
				HeartStatus = -1;
				Curr_Lerp_ISin_Val = 0f;
				moveTime = Time.time;
				Game_Controller_Script.HeartsLeft = heartsUpdate;
				Game_Controller_Script_H.SaveData();
			}
		}
		Game_Controller_Script.HeartsUpdate = heartsUpdate;
	}

	public virtual void OnGUI()
	{
		// Unlike Update, this also returns when the loading status is 10.
		if (Game_Controller_Script.Loading_Screen_Status != 0)
		{
			return;
		}
		// Input is passed to the menus only when no transition is running, clicks are allowed, and
		// none of the message, PGP or exit-confirmation overlays is open.
		if (MenuStatus != 0 || !ClickingEnabled || GC_msg_enabled || PGP_Flag || MM_CM_Flag)
		{
			return;
		}
		if (CurrentMenu == 1)
		{
			MainMenu_GUI();
		}
		else if (CurrentMenu == 3)
		{
			ZoneSelectMenu_GUI();
		}
		else if (CurrentMenu == 4)
		{
			ChaptersSelectMenu_GUI();
		}
	}
}
