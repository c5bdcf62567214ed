/*
 * Supports the main menu: it counts unlocked achievements for the selected list, opens the stats
 * menu, steps the world selector, plays character animations and the tap sound, refills hearts
 * from elapsed wall-clock seconds, and converts seconds and Base64 text. Heart state and settings
 * live in static fields of Game_Controller_Script, which HeartTimer reads and writes before
 * saving.
 */
using System;
using UnityEngine;

public partial class Menu_UI_Script : MonoBehaviour
{
	void UpdateAchProgressInfo()
	{
		bool unlocked = true;
		int i = 0;
		int unlockedCount = 0;
		// MM_OL_Selected 1, 2 or 3 picks the S, M or A array. Any other value leaves both labels
		// unchanged.
		if (MM_OL_Selected == 1)
		{
			((TextMesh)MM_Buttons_T[7].Find("MM_OM_Progress_Group/Ach_Total").GetComponent(typeof(TextMesh))).text = "/ " + Ach_Script.AchUnlockArray_S.Length;
			for (i = 0; i < Ach_Script.AchUnlockArray_S.Length; i++)
			{
				if (Ach_Script.AchUnlockArray_S[i] == unlocked) { unlockedCount++; }
			}
			((TextMesh)MM_Buttons_T[7].Find("MM_OM_Progress_Group/Ach_Done").GetComponent(typeof(TextMesh))).text = "" + unlockedCount;
		}
		else if (MM_OL_Selected == 2)
		{
			((TextMesh)MM_Buttons_T[7].Find("MM_OM_Progress_Group/Ach_Total").GetComponent(typeof(TextMesh))).text = "/ " + Ach_Script.AchUnlockArray_M.Length;
			for (i = 0; i < Ach_Script.AchUnlockArray_M.Length; i++)
			{
				if (Ach_Script.AchUnlockArray_M[i] == unlocked) { unlockedCount++; }
			}
			((TextMesh)MM_Buttons_T[7].Find("MM_OM_Progress_Group/Ach_Done").GetComponent(typeof(TextMesh))).text = "" + unlockedCount;
		}
		else if (MM_OL_Selected == 3)
		{
			((TextMesh)MM_Buttons_T[7].Find("MM_OM_Progress_Group/Ach_Total").GetComponent(typeof(TextMesh))).text = "/ " + Ach_Script.AchUnlockArray_A.Length;
			for (i = 0; i < Ach_Script.AchUnlockArray_A.Length; i++)
			{
				if (Ach_Script.AchUnlockArray_A[i] == unlocked) { unlockedCount++; }
			}
			((TextMesh)MM_Buttons_T[7].Find("MM_OM_Progress_Group/Ach_Done").GetComponent(typeof(TextMesh))).text = "" + unlockedCount;
		}
	}

	void DisplayStatsMenu()
	{
		MM_STM_Flag = true;
		if (STM_Instantiated_Flag == false)
		{
			// The first call creates the menu. Later calls reactivate the kept instance and rerun
			// STM_Init on it.
			Stats_Menu_H = (GameObject)Instantiate(Stats_Menu);
			STM_Instantiated_Flag = true;
		}
		else
		{
			Stats_Menu_H.SetActive(true);
			((Stats_Menu_Script)Stats_Menu_H.GetComponent(typeof(Stats_Menu_Script))).STM_Init();
		}
	}

	void ZSM_LR_B_Clicked(int leftRight)
	{
		ClickingEnabled = false;
		// Each step of leftRight slides the strip by 124.2 units and changes ZSM_CurrentWorld by
		// the same count.
		ZSM_WorldSelectFloatVal -= leftRight * 124.2f;
		ZSM_CurrentWorld += leftRight;
		// Arrow x positions depend on the world: -11.3 versus -18.3 when no world lies before, and
		// 17 versus 24 past NumWorlds.
		if (ZSM_CurrentWorld > 1) { ZSM_Buttons_S[0].x = -11.3f; }
		else { ZSM_Buttons_S[0].x = -18.3f; }
		if (ZSM_CurrentWorld < Game_Controller_Script.NumWorlds) { ZSM_Buttons_S[1].x = 17f; }
		else { ZSM_Buttons_S[1].x = 24f; }

	}

	public virtual void play_animation(string str)
	{
		// Blends into str at half speed, then queues a fade back to "idle", also at half speed.
		this.Character_A.CrossFade(str, 0.5f);
		this.Character_A[str].speed = 0.5f;
		this.Character_A.CrossFadeQueued("idle", 0.5f);
		this.Character_A["idle"].speed = 0.5f;
	}

	public virtual void HeartTimer()
	{
		int curTime = Game_Controller_Script.HeartCharge;
		int nextTime = Game_Controller_Script_H.ToSeconds(DateTime.Now);
		int timeInterval = Game_Controller_Script.HeartsChargeTime;
		int multiplier = 0;
		// A zero interval skips everything, which avoids dividing by zero.
		if (timeInterval != 0)
		{
			if (Game_Controller_Script.HeartsLeft < Game_Controller_Script.HeartsTimerStartLimit)
			{
				if (nextTime - curTime >= timeInterval)
				{
					// Example: with HeartCharge 1000, now 1250 and an interval of 100, two whole
					// intervals passed, so TimeReward times 2 hearts are added.
					multiplier = Game_Controller_Script.TimeReward * ((nextTime - curTime) / timeInterval);
					Game_Controller_Script.HeartsUpdate += multiplier;
					if (Game_Controller_Script.HeartsUpdate > Game_Controller_Script.HeartsTimerStartLimit) { Game_Controller_Script.HeartsUpdate = Game_Controller_Script.HeartsTimerStartLimit; }
					// Continuing the example, HeartCharge becomes 1200, so the 50 unused seconds
					// count toward the next heart.
					Game_Controller_Script.HeartCharge = nextTime - ((nextTime - curTime) % timeInterval);
					Game_Controller_Script_H.SaveData();
				}
			}
			else { Game_Controller_Script.HeartCharge = nextTime - ((nextTime - curTime) % timeInterval); }
		}
	}

	public virtual DateTime ToTime(int sec)
	{
		// Example: 3725 gives 1 hour, 2 minutes and 5 seconds. The DateTime constructor needs sec
		// to be non-negative and below 86400.
		int hours = sec / 3600;
		int minutes = (sec - hours * 3600) / 60;
		int seconds = sec - (hours * 3600 + minutes * 60);
		return new DateTime(2012, 1, 1, hours, minutes, seconds); ;
	}

	public virtual void play_tap_sound()
	{
		if (Game_Controller_Script.SoundEnabled) { this.Button_Tap_Sound_AS.Play(); }
	}

	public virtual void OnApplicationPause(bool pause)
	{
		Debug.Log("Application Paused : " + pause);
		if (Application.isEditor == false && pause == false && Game_Controller_Script.Story_Mode == false && CurrentMenu == 1 && MM_OL_Flag == false && MM_STM_Flag == false)
		{
		}
	}

	public virtual string Decrypt(string data)
	{
		string result;
		// Empty input returns empty. Otherwise the input is read as Base64 and the bytes are
		// decoded as UTF-8.
		if (data == string.Empty)
		{
			result = string.Empty;
		}
		else
		{
			byte[] dataBytes = Convert.FromBase64String(data);
			string decodedText = System.Text.Encoding.UTF8.GetString(dataBytes);
			result = decodedText;
		}
		return result;
	}

	public virtual void Main()
	{
	}
}
