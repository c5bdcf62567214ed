/*
 * Animates the transitions of a menu controller's button groups and lays out its chapter-select
 * list. Each animation uses the same timing: elapsed time since StartTime times M_Move_Speed gives
 * Curr_Lerp_ISin_Val, and its sine is the blend factor. A stage ends once that value passes about
 * 1.54 or 1.56, just under pi/2 where the sine peaks at 1. A menu change passes through MenuStatus
 * values: ShrinkCurrentButtons sets 3, CamMoveFinished accepts only 3, runs the next menu's init
 * and sets 4, and GrowNewButtons sets 0 when it arrives. CS_Select_World starts a separate
 * change_status animation that CS_Change_update plays out.
 */
using System;
using UnityEngine;



public partial class Menu_UI_Script : MonoBehaviour {
    /// <summary>
    /// Index 1 lays out chapter rows 0 to 12 (SC_List_end is exclusive) and index 2 lays out rows
    /// 13 to CS_NumChapters - 1. The visible rows are stacked down from y 0 and the rest are parked
    /// at y 1000. Any other index skips the layout but still starts the slide-in animation below.
    /// </summary>
    private void CS_Select_World (int index) {
					CS_reset();
        
    			int i = 0;

    			if (index == 1)
    			{
    				SC_List_start = 0;
    				SC_List_end = 13;

    				// World 1 progress is capped at 13. For example, MissionsUnlocked 5 shows "5"
    				// and MissionsUnlocked 20 shows "13".
    				if (Game_Controller_Script.MissionsUnlocked <= 13) {
    					((TextMesh)CS_Buttons_T[12].Find("Progress").GetComponent(typeof(TextMesh))).text = Game_Controller_Script.MissionsUnlocked + "";	  			
    				}
    				else {
    					((TextMesh)CS_Buttons_T[12].Find("Progress").GetComponent(typeof(TextMesh))).text = 13+"";	
    				}

    				// Button 7 is parked at y 1000, the same value used below for hidden chapter
    				// rows.
    				float y = 1000;
    				Vector3 tmp = CS_Buttons_T[7].localPosition;
    				tmp.y = y;
    				CS_Buttons_T[7].localPosition = tmp;
    				
    				Vector3 temp1 = CS_Chapters_T[SC_List_start].localPosition;
    				temp1.y = 0;
    				CS_Chapters_T[SC_List_start].localPosition = temp1;
    				
    				// Each row is placed CS_item_gap below the row before it, so the loop must run
    				// in ascending order. With a gap of 12 the rows land at 0, -12, -24 and so on.
    				for(i = SC_List_start + 1; i < SC_List_end; i++){
    					Vector3 temp = CS_Chapters_T[i].localPosition;
    					temp.y = CS_Chapters_T[i-1].localPosition.y - CS_item_gap;
    					CS_Chapters_T[i].localPosition = temp;
    				}
    				
    				// World 1 starts at row 0, so only the rows after its range need hiding.
    				for(i = SC_List_end; i < CS_NumChapters; i++){
    					Vector3 temp = CS_Chapters_T[i].localPosition;
    					temp.y = 1000;
    					CS_Chapters_T[i].localPosition = temp;
    				}
    				
    			}
    			
    			else if (index == 2)		// Show second world missions
    			{

    				SC_List_start = 13;
    				SC_List_end = CS_NumChapters;

    				// World 2 progress counts missions past the first 13. For example,
    				// MissionsUnlocked 20 shows "7".
    				if (Game_Controller_Script.MissionsUnlocked > 13){
    					((TextMesh)CS_Buttons_T[12].Find("Progress").GetComponent(typeof(TextMesh))).text = (Game_Controller_Script.MissionsUnlocked - 13) + "";
    				}
    				else {
    					((TextMesh)CS_Buttons_T[12].Find("Progress").GetComponent(typeof(TextMesh))).text = 0 + "";
    				}

    				// At 27 the subtraction would give 14, so the text is overwritten with "13".
    				if (Game_Controller_Script.MissionsUnlocked == 27) {
    					((TextMesh)CS_Buttons_T[12].Find("Progress").GetComponent(typeof(TextMesh))).text = 13+"";
    				}
    			
    				float y = 1000;
    				Vector3 tmp = CS_Buttons_T[7].localPosition;
    				tmp.y = y;
    				CS_Buttons_T[7].localPosition = tmp;

    				Vector3 temp1 = CS_Chapters_T[SC_List_start].localPosition;
    				temp1.y = 0;
    				CS_Chapters_T[SC_List_start].localPosition = temp1;
    				
    				for(i = SC_List_start + 1; i < SC_List_end; i++){
    					Vector3 temp = CS_Chapters_T[i].localPosition;
    					temp.y = CS_Chapters_T[i-1].localPosition.y - CS_item_gap;
    					CS_Chapters_T[i].localPosition = temp;
    				}
    				
    				// World 2's range runs to CS_NumChapters, so only the rows before it need
    				// hiding.
    				for(i = 0; i < SC_List_start; i++){
    					Vector3 temp = CS_Chapters_T[i].localPosition;
    					temp.y = 1000;
    					CS_Chapters_T[i].localPosition = temp;
    				}

    			}

    			// A fresh StartTime makes CS_Change_update begin the change_status 2 branch at a
    			// blend of 0.
    			change_status = 2;
    			StartTime = Time.time;

    		}

    /// <summary>
    /// Status 1 pushes the buttons out to twice their GetOutPos position, and status 2 brings them
    /// back to their stored starts. Buttons 0, 5, 6 and 10 are skipped in both branches. These are
    /// the only CS buttons that ShrinkCurrentButtons and GrowNewButtons move.
    /// </summary>
    private void CS_Change_update() {
			
			// At the speed of 8 that GrowNewButtons restores, the 1.54 threshold is reached after
			// about 0.19 s.
			Curr_Lerp_ISin_Val = ( Time.time - StartTime )*M_Move_Speed;
        Curr_Lerp_Val = Mathf.Sin(Curr_Lerp_ISin_Val);

    int i = 0;
    		if (change_status == 1){
    			world_select = true;
    			
    			
    			
    			for (i = 0; i < Menu_Buttons_Num[CurrentMenu]; i++) {
    				if (i == 10 || i == 5 || i == 6 || i == 0){ continue;}
    				// The factor 2 scales the whole out position, not only the push. For a start
    				// of (3,0,0) with the group center at the origin, GetOutPos gives (10,0,0) and
    				// the target becomes (20,0,0).
    				CS_Buttons_T[i].localPosition = Vector3.Lerp(CS_Buttons_S[i], GetOutPos(CS_Buttons_S[i], CS_Group_Center) * 2, Curr_Lerp_Val);
    			}
    			
    			// Button 10's z is animated only when its stored start z is -1. Here it goes from
    			// -2 to -1, and the status 2 branch reverses it.
    			if (CS_Buttons_S[10].z == -1) {
    				Vector3 temp2 = CS_Buttons_T[10].localPosition;
    				temp2.z = Mathf.Lerp(-2, -1, Curr_Lerp_Val);
    				CS_Buttons_T[10].localPosition = temp2;
    			}
    			
    			// The stage stops just before the sine reaches 1, so the loop snaps every button
    			// to its exact end position.
    			if(Curr_Lerp_ISin_Val > 1.54f){
    				for (i = 0; i < Menu_Buttons_Num[CurrentMenu]; i++) {
    					if (i == 10 || i == 5 || i == 6 || i == 0){ continue;}
    					CS_Buttons_T[i].localPosition = (GetOutPos(CS_Buttons_S[i], CS_Group_Center) * 2);
    				}
    				
    				//next and previous world button	
    				((Renderer)(CS_Buttons_T[5].Find("next_button_visual")).GetComponent(typeof(Renderer))).enabled = true;
    				((Renderer)(CS_Buttons_T[6].Find("next_button_visual")).GetComponent(typeof(Renderer))).enabled = true;
    				
    				// Both world buttons get their CS_World_Text moved to z -1, and the status 2
    				// branch returns it to 0.
    				Vector3 temp2 = ((CS_Buttons_T[5].Find("CS_World_Text"))).transform.localPosition;
    				temp2.z = -1;
    				((CS_Buttons_T[5].Find("CS_World_Text"))).transform.localPosition = temp2;

    				temp2 = ((CS_Buttons_T[6].Find("CS_World_Text"))).transform.localPosition;
    				temp2.z = -1;
    				((CS_Buttons_T[6].Find("CS_World_Text"))).transform.localPosition = temp2;

    				// Clearing change_status stops this branch from running on later frames.
    				change_status = 0;
    				Curr_Lerp_ISin_Val = 0;
    			}
    			
    		}
    		
    		if (change_status == 2){
    			// this means that we have pressed previous or next
    			world_select = false;

    			for (i = 0; i < Menu_Buttons_Num[CurrentMenu]; i++) {
    				if (i == 10 || i == 5 || i == 6 || i == 0){ continue;}
    				// This branch starts from the plain GetOutPos position, without the factor 2
    				// used on the way out.
    				CS_Buttons_T[i].localPosition = Vector3.Lerp(GetOutPos(CS_Buttons_S[i], CS_Group_Center), CS_Buttons_S[i], Curr_Lerp_Val);
    			}
    			
    			if (CS_Buttons_S[10].z == -1) {
    				Vector3 temp2 = CS_Buttons_T[10].localPosition;
    				temp2.z = Mathf.Lerp(-1, -2, Curr_Lerp_Val);
    				CS_Buttons_T[10].localPosition = temp2;
    			}
    			
    			if(Curr_Lerp_ISin_Val > 1.54f){

    				for (i = 0; i < Menu_Buttons_Num[CurrentMenu]; i++) {
    					if (i == 10 || i == 5 || i == 6 || i == 0){ continue;}
    					CS_Buttons_T[i].localPosition = CS_Buttons_S[i];
    				}
    				
    				((Renderer)(CS_Buttons_T[10].Find("CS_World_1/next_button_visual")).GetComponent(typeof(Renderer))).enabled = false;
    				((Renderer)(CS_Buttons_T[10].Find("CS_World_2/next_button_visual")).GetComponent(typeof(Renderer))).enabled = false;

    				// changing the position of Current World Button back
    				Vector3 temp2 = ((CS_Buttons_T[5].Find("CS_World_Text"))).transform.localPosition;
    				temp2.z = 0;
    				((CS_Buttons_T[5].Find("CS_World_Text"))).transform.localPosition = temp2;

    				temp2 = ((CS_Buttons_T[6].Find("CS_World_Text"))).transform.localPosition;
    				temp2.z = 0;
    				((CS_Buttons_T[6].Find("CS_World_Text"))).transform.localPosition = temp2;
    				
    				// A y of 40 is the chapter group position for selected item 1, the same value
    				// CS_Init computes.
    				Vector3 temp1 = CS_Chapters_Group_T.localPosition;
    				temp1.y = 40;
    				CS_Chapters_Group_T.localPosition = temp1;

    				change_status = 0;
    				Curr_Lerp_ISin_Val = 0;
    			}
    			
    		}
    }
 
 
  /// <summary>
  /// A nonzero argument first moves the main menu buttons to their outward positions, which is
  /// where GrowNewButtons starts its slide-in. Zero leaves them where they are. Either way the
  /// hearts, objectives, currency and shop counter texts are refreshed.
  /// </summary>
  private void MM_Init (int notFirstTime) {
		int i = 0;
		if(notFirstTime != 0){
			for (i = 0; i < Menu_Buttons_Num[1]; i++) { MM_Buttons_T[i].localPosition = GetOutPos(MM_Buttons_S[i], MM_Group_Center); }
		}

		MM_HeartsLeft_TM.text = string.Empty + Game_Controller_Script.HeartsLeft;
		((TextMesh)MM_Buttons_T[4].Find("MM_Objectives_Progress_Text_Group/MM_O_P_Text_1").GetComponent(typeof(TextMesh))).text = string.Empty + Game_Controller_Script.NumObjectiveCompleted;

		((TextMesh)MM_Buttons_T[1].Find("MM_Shop_CC_Text_Group/MM_Shop_CC_Text").GetComponent(typeof(TextMesh))).text = string.Empty + Game_Controller_Script.Current_Currency;

		// This call runs before the five shop counts are summed for the counter.
		Shop_Script_H.update_tab_count();

			i = Game_Controller_Script.powerup_count + Game_Controller_Script.Utility_count + Game_Controller_Script.WorldUnlock_count + Game_Controller_Script.Costumes_count + Game_Controller_Script.Hearts_count;

		// The counter is padded to two digits, so 7 shows "07" and 12 shows "12".
		if(i < 10)
			((TextMesh)MM_Buttons_T[1].FindChild("Shop_Counter_Text_3").GetComponent(typeof(TextMesh))).text = "0" + i;
		else
			((TextMesh)MM_Buttons_T[1].FindChild("Shop_Counter_Text_3").GetComponent(typeof(TextMesh))).text = i + "";
  }
 
  /// <summary>
  /// The left button's stored start x depends on whether a world exists before the current one. The
  /// right button's depends on whether the current world is the last one.
  /// </summary>
  private void ZSM_Init () {
		// This variable is called out every time we enter the Z_S_M
		if(ZSM_CurrentWorld > 1){ ZSM_Buttons_S[0].x = -11.3f;	} // this is the left button and it has to pop out matching the right button
		else { ZSM_Buttons_S[0].x = -18.3f; }
		
		if(ZSM_CurrentWorld < Game_Controller_Script.NumWorlds){ ZSM_Buttons_S[1].x = 17.0f;	}
		else { ZSM_Buttons_S[1].x = 24.0f;	}
		int i = 0;

		// Bringing all the buttons out of sight off to the sides
		for (i = 0; i < Menu_Buttons_Num[3]; i++) { ZSM_Buttons_T[i].localPosition = GetOutPos(ZSM_Buttons_S[i], ZSM_Group_Center); }
		
		// Setup the Complex Title Variables
		for(i = 0; i < ZSM_World_Titles.Length; i++){
			Vector3 temp1 = ZSM_World_Titles[i].localPosition;
			// Mathf.Lerp clamps t to the range 0 to 1, so only titles near the group's x offset,
			// measured in 45.14-unit steps, take values between 0 and 20. At x 45.14, title 0 gets
			// y 20 and title 1 gets y 0.
			temp1.y = Mathf.Lerp(0,20, ((ZSM_Visual_World_Group_T.localPosition.x/45.14f) -i));
			ZSM_World_Titles[i].localPosition = temp1;
		}
	}
  public virtual void setShopFreeTags () {
  // this function is called by various menu functions to force pop out a given message.
  // this would occur only in first time when the game has been paid for
    if (!Game_Controller_Script.armorBonusGiven && CurrentMenu == 1 && NextMenu == 1 && !MM_OL_Flag && !MM_STM_Flag && !MM_OPM_Flag && !MM_Credits_Flag && !MM_Info_Flag && !MM_HM_Flag && !MM_CM_Flag) {
      Shop_Script_H.PaidGameBonus ();
      GameObject.Instantiate (PaidGamePopup_Menu);
      PGP_Flag = true;
      Game_Controller_Script.armorBonusGiven = true;
      Game_Controller_Script_H.SaveData ();
    }
  }
  /// <summary>
  /// The argument is ignored; this overload marks the game as paid before trying the grant.
  /// </summary>
  public virtual void setShopFreeTags (object val)
  {
	  Game_Controller_Script.PaidGame = true;
	  setShopFreeTags();
	  Debug.Log ("+++armor_given");
  }
  public virtual void togglePGP_Flag (string val) {
    // bool.Parse accepts "true" or "false" in any letter case and throws FormatException for
    // anything else.
    PGP_Flag = bool.Parse (val);
  }


  private void CS_Init () {

    int i = 0;
		//Bring all the buttons out of sight off to the sides 
		for (i = 0; i < Menu_Buttons_Num[4]; i++) {
			// The factor 4 scales the whole out position, so these buttons start further out than
			// the factor 2 used in CS_Change_update.
			CS_Buttons_T[i].localPosition = GetOutPos(CS_Buttons_S[i], CS_Group_Center)*4;
		}
	
		// Button 10 is centered on x while keeping its y and z.
		CS_Buttons_T[10].localPosition = new Vector3(0,CS_Buttons_T[10].localPosition.y,CS_Buttons_T[10].localPosition.z);
		Curr_Item_Sel_float = 1;
		
		Vector3 temp1 = CS_Chapters_Group_T.localPosition;
		// With Curr_Item_Sel_float at 1 this gives 40 + 0 * 12 = 40.
		temp1.y = 40 + (Curr_Item_Sel_float-1)* 12;
		CS_Chapters_Group_T.localPosition = temp1;
		
		Wanted_CISF = Curr_Item_Sel_float;
		
		CS_Selected = -1;
		CS_privious_Selected = -1;
		
		CS_reset();
		
		/*Show the status correctly */
		for (i = 0; i < CS_NumChapters; i++) {
			// Unlocked rows show Status_1 and locked rows show Status_3.
			if (i < Game_Controller_Script.MissionsUnlocked) {
		 		((Renderer)(CS_Chapters_T[i].Find("Status/Status_1")).GetComponent(typeof(Renderer))).enabled = true;
		 		((Renderer)(CS_Chapters_T[i].Find("Status/Status_2")).GetComponent(typeof(Renderer))).enabled = false;
		 		((Renderer)(CS_Chapters_T[i].Find("Status/Status_3")).GetComponent(typeof(Renderer))).enabled = false;
			} else {
		 		((Renderer)(CS_Chapters_T[i].Find("Status/Status_1")).GetComponent(typeof(Renderer))).enabled = false;
		 		((Renderer)(CS_Chapters_T[i].Find("Status/Status_2")).GetComponent(typeof(Renderer))).enabled = false;
		 		((Renderer)(CS_Chapters_T[i].Find("Status/Status_3")).GetComponent(typeof(Renderer))).enabled = true;
			}
		}
		
		// Below 27 the latest unlocked row, at index MissionsUnlocked - 1, is switched to
		// Status_2.
		if(Game_Controller_Script.MissionsUnlocked < 27){
			((Renderer)(CS_Chapters_T[Game_Controller_Script.MissionsUnlocked - 1].Find("Status/Status_1")).GetComponent(typeof(Renderer))).enabled = false;
			((Renderer)(CS_Chapters_T[Game_Controller_Script.MissionsUnlocked - 1].Find("Status/Status_2")).GetComponent(typeof(Renderer))).enabled = true;
			((Renderer)(CS_Chapters_T[Game_Controller_Script.MissionsUnlocked - 1].Find("Status/Status_3")).GetComponent(typeof(Renderer))).enabled = false;
		}
		
		
		// This runs last, after positions, selection values and status icons are set.
		ChaptersSelect_Update();
	}



  /// <summary>
  /// Menus 1 to 3 slide all their buttons outward, while menu 4 moves only buttons 10, 5, 6 and 0.
  /// There is no final snap because the whole group is deactivated once the stage ends.
  /// </summary>
  private void ShrinkCurrentButtons () {
    int i = 0;
    Curr_Lerp_ISin_Val = ( Time.time - StartTime )*M_Move_Speed;
    Curr_Lerp_Val = Mathf.Sin(Curr_Lerp_ISin_Val);
    if (CurrentMenu == 1) {
      for (i = 0; i < Menu_Buttons_Num[CurrentMenu]; i++) {
        MM_Buttons_T[i].localPosition = Vector3.Lerp(MM_Buttons_S[i], GetOutPos(MM_Buttons_S[i], MM_Group_Center), Curr_Lerp_Val);
      }
    } else if (CurrentMenu == 2) {
      for (i = 0; i < Menu_Buttons_Num[CurrentMenu]; i++) {
        SM_Buttons_T[i].localPosition = Vector3.Lerp(SM_Buttons_S[i], GetOutPos(SM_Buttons_S[i], SM_Group_Center), Curr_Lerp_Val);
      }
    } else if (CurrentMenu == 3) {
      for (i = 0; i < Menu_Buttons_Num[CurrentMenu]; i++) {
        ZSM_Buttons_T[i].localPosition = Vector3.Lerp(ZSM_Buttons_S[i], GetOutPos(ZSM_Buttons_S[i], ZSM_Group_Center), Curr_Lerp_Val);
      }
    } else if (CurrentMenu == 4) {
      CS_Buttons_T[10].localPosition = Vector3.Lerp(CS_Buttons_S[10], GetOutPos(CS_Buttons_S[10], CS_Group_Center), Curr_Lerp_Val);
      CS_Buttons_T[5].localPosition = Vector3.Lerp(CS_Buttons_S[5], GetOutPos(CS_Buttons_S[5], CS_Group_Center), Curr_Lerp_Val);
      CS_Buttons_T[6].localPosition = Vector3.Lerp(CS_Buttons_S[6], GetOutPos(CS_Buttons_S[6], CS_Group_Center), Curr_Lerp_Val);
      CS_Buttons_T[0].localPosition = Vector3.Lerp(CS_Buttons_S[0], GetOutPos(CS_Buttons_S[0], CS_Group_Center), Curr_Lerp_Val);
    }
    if (Curr_Lerp_ISin_Val>1.54){
      (Menus_Group_T[CurrentMenu].gameObject).SetActive(false);
      // MenuStatus 3 is the only value CamMoveFinished accepts.
      MenuStatus = 3;
    }
  }


  /// <summary>
  /// NextMenu 0 has no branch here, so ArrivedAtPos stays false and this method never completes
  /// that change.
  /// </summary>
  private void GrowNewButtons () {
    int i = 0;
    bool ArrivedAtPos = false;
    Curr_Lerp_ISin_Val = ( Time.time - StartTime )*M_Move_Speed;
    Curr_Lerp_Val = Mathf.Sin(Curr_Lerp_ISin_Val);
    if (NextMenu == 0) {

    } else if (NextMenu == 1) {
      for (i = 0; i < Menu_Buttons_Num[NextMenu]; i++) {
        MM_Buttons_T[i].localPosition = Vector3.Lerp(GetOutPos(MM_Buttons_S[i], MM_Group_Center), MM_Buttons_S[i], Curr_Lerp_Val);
      }
      // This threshold is 1.56 rather than the 1.54 used when shrinking, so the buttons come
      // closer to their start before snapping.
      if (Curr_Lerp_ISin_Val>1.56f){
        ArrivedAtPos = true;
        for (i = 0; i < Menu_Buttons_Num[NextMenu]; i++) {
          MM_Buttons_T[i].localPosition = MM_Buttons_S[i];
        }
      }
    } else if (NextMenu == 2) {
      for (i = 0; i < Menu_Buttons_Num[NextMenu]; i++) {
        SM_Buttons_T[i].localPosition = Vector3.Lerp(GetOutPos(SM_Buttons_S[i], SM_Group_Center), SM_Buttons_S[i], Curr_Lerp_Val);
      }
      if (Curr_Lerp_ISin_Val>1.56f){
        ArrivedAtPos = true;
        for (i = 0; i < Menu_Buttons_Num[NextMenu]; i++) {
          SM_Buttons_T[i].localPosition = SM_Buttons_S[i];
        }
      }
    } else if (NextMenu == 3) {
      for (i = 0; i < Menu_Buttons_Num[NextMenu]; i++) {
        ZSM_Buttons_T[i].localPosition = Vector3.Lerp(GetOutPos(ZSM_Buttons_S[i], ZSM_Group_Center), ZSM_Buttons_S[i], Curr_Lerp_Val);
      }
      if (Curr_Lerp_ISin_Val>1.56f){
        ArrivedAtPos = true;
        for (i = 0; i < Menu_Buttons_Num[NextMenu]; i++) {
          ZSM_Buttons_T[i].localPosition = ZSM_Buttons_S[i];
        }
      }
    } else if (NextMenu == 4) {
      CS_Buttons_T[10].localPosition = Vector3.Lerp(GetOutPos(CS_Buttons_S[10], CS_Group_Center), CS_Buttons_S[10], Curr_Lerp_Val);
      CS_Buttons_T[5].localPosition = Vector3.Lerp(GetOutPos(CS_Buttons_S[5], CS_Group_Center), CS_Buttons_S[5], Curr_Lerp_Val);
      CS_Buttons_T[6].localPosition = Vector3.Lerp(GetOutPos(CS_Buttons_S[6], CS_Group_Center), CS_Buttons_S[6], Curr_Lerp_Val);
      CS_Buttons_T[0].localPosition = Vector3.Lerp(GetOutPos(CS_Buttons_S[0], CS_Group_Center), CS_Buttons_S[0], Curr_Lerp_Val);
      if (Curr_Lerp_ISin_Val>1.56f){
        ArrivedAtPos = true;
        CS_Buttons_T[10].localPosition = CS_Buttons_S[10];
        CS_Buttons_T[5].localPosition = CS_Buttons_S[5];
        CS_Buttons_T[6].localPosition = CS_Buttons_S[6];
        CS_Buttons_T[0].localPosition = CS_Buttons_S[0];
      }
    }
    if (ArrivedAtPos == true) {
      // Arrival commits the menu change and returns MenuStatus to 0.
      CurrentMenu = NextMenu;
      MenuStatus = 0;
        // The speed goes back to 8, so later stages end after about 0.19 s.
        M_Move_Speed = 8;
    }
  }

  public virtual void CamMoveActualFinished () {

    ClickingEnabled = true;
    // Clicking is re-enabled here and not in CamMoveFinished.
    ZSM_World_Screen_Scrolling_Once = true;
  }

	public virtual void CamMoveFinished () {
	    // Returning early unless MenuStatus is 3 means this acts only after the shrink stage has
	    // finished.
	    if (MenuStatus != 3) { return; }
	    if (NextMenu != 0) { (Menus_Group_T[NextMenu].gameObject).SetActive(true); }
	    
		if (NextMenu == 0) {
	      // Next menu 0 activates no group; it leaves story mode and sets the level to load to the
	      // current world. Menu 2 gets no init call.
	      Game_Controller_Script.Story_Mode = false;
	      Game_Controller_Script.LoadGameLevel = ZSM_CurrentWorld;
	    } else if (NextMenu == 1) {
	      MM_Init(1);
	    } else if (NextMenu == 3) {
	      ZSM_Init();
	    } else if (NextMenu == 4) {
	      CS_Init();
	    }

    MenuStatus = 4;
    // Without this reset the grow stage would start from the time already spent shrinking and
    // could pass its threshold at once.
    StartTime = Time.time; // this is to avoid wrong stuff after we moved
  }
	
	public virtual Vector2 WhatSize (Transform target) {
		// The size scales with screen height and inversely with field of view and distance. For a
		// height of 800, a field of view of 60 and a distance of 10, tempSize is 800/60/10*600 =
		// 800, so a scale of 1 gives 800.
		float tempSize = Screen.height/Camera.main.fieldOfView/(Camera.main.transform.position - target.position).magnitude*600;
    return new Vector2 (target.lossyScale.x * tempSize, target.lossyScale.y * tempSize);
	}

	
	
	
  private Vector3 GetOutPos (Vector3 inputV, Vector3 groupC) {
		float outFactor = 7;
    // This returns the point pushed 7 units further along the direction from the group center. For
    // (3,4,0) with the center at the origin the direction is (0.6,0.8,0), giving (7.2,9.6,0). A
    // point equal to the center normalizes to zero and stays unchanged.
    return inputV + (inputV - groupC).normalized*outFactor;
	}
	
  private void SetFrameInSpriteSheet (int numberOfFramesX, int numberOfFramesY, int FrameNumber, Material Input_Mat) {
		float x = 1.0f/ numberOfFramesX;
		float y = 1.0f/ numberOfFramesY;
		// Frames are numbered from 1 and run row by row from the top. On a 4x2 sheet, frame 6
		// gives an x offset of (5%4)*0.25 = 0.25.
		float X_Val = ((FrameNumber-1)%numberOfFramesX*x);
		// The division is integer division. For frame 6 on a 4x2 sheet this gives 1*0.5+0.5 = 1.0,
		// so the y offset becomes 0, the bottom row, because the texture offset is measured from
		// the bottom.
		float Y_Val = Mathf.Floor((FrameNumber - 1) / numberOfFramesX) *y + y;
		Input_Mat.mainTextureScale = new Vector2(x,y);
		Vector2 offset = Input_Mat.mainTextureOffset;
		offset.x = X_Val;
		Input_Mat.mainTextureOffset = offset;
		offset = Input_Mat.mainTextureOffset;
		offset.y = 1 - Y_Val;
		Input_Mat.mainTextureOffset = offset;
	}

  private void DisplayObjectivesListMenu () {
    // Setting MM_OL_Flag also blocks setShopFreeTags while the list is open.
    MM_OL_Flag = true;
		Vector3 temp1 = MM_Buttons_T[7].localPosition;
		temp1.x = 5f;
		MM_Buttons_T[7].localPosition = temp1;
		
		MM_OL_Selected = 1;
		UpdateAchProgressInfo ();
		
		Vector3 temp1_old_0 = MM_OM_Obj_S_Group_T.localPosition;
		temp1_old_0.y = 0;
		MM_OM_Obj_S_Group_T.localPosition = temp1_old_0;
		
		Vector3 temp1_old_1 = MM_OM_Obj_A_Group_T.localPosition;
		// Only the S objectives group is placed at y 0; the A and M groups are parked at y 10000.
		temp1_old_1.y = 10000;
		MM_OM_Obj_A_Group_T.localPosition = temp1_old_1;

		Vector3 temp1_old_2 = MM_OM_Obj_M_Group_T.localPosition;
		temp1_old_2.y = 10000;
		MM_OM_Obj_M_Group_T.localPosition = temp1_old_2;
		
		Wanted_MOOG = 0;
		
		Vector3 temp1_old_3 = MM_OM_OG_T.localPosition;
		temp1_old_3.y = 0;
		MM_OM_OG_T.localPosition = temp1_old_3;

		// The selection background takes the Endless button's position, and its z is then forced
		// to -2.5.
		MM_Buttons_T[7].Find("MM_OM_Selected_Button_BG").localPosition = MM_OM_Endless_B_T.localPosition;

    Vector3 temp1_old_4 = MM_Buttons_T[7].Find("MM_OM_Selected_Button_BG").localPosition;
    temp1_old_4.z = -2.5f;
		MM_Buttons_T[7].Find("MM_OM_Selected_Button_BG").localPosition = temp1_old_4;
		
    Ach_Script_H.MM_OM_Init ();
  }



}
