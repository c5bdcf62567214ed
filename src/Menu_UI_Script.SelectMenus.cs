/*
 * Draws invisible IMGUI buttons over the 3D objects of the zone-select and chapter-select menus,
 * and runs the per-frame motion for those menus and the main-menu scroller. Each button is placed
 * by projecting its object's transform to screen space, flipping y, and centring a rect of the
 * size WhatSize returns. Clicks rarely act at once: they set shared fields such as
 * NextMenu/MenuStatus, Scrolling_Flag, CS_move_bg, change_status and list_set, and the Update
 * methods read them on later frames. GetCISF_Val turns vertical drags into Curr_Item_Sel_float,
 * which ChaptersSelect_Update then maps onto the chapter group's height.
 */
using UnityEngine;

public partial class Menu_UI_Script : MonoBehaviour
{
	//---------ZoneSelect Menu ------ GUI3D:

	//--------- GUI:
	public virtual void ZoneSelectMenu_GUI () //This method is different in the use of UI, where instead of using MouseDown() method it is using GUI.Button() which should be called within OnGUI(), no need for if(){}, the if part is included within it.
	{
		// Both locals are reused for every button, and each block recomputes them before drawing
		// its own rect.
		Vector3 screenPos = new Vector3();
		Vector2 ObjSize = new Vector2();
		
		// The left arrow appears only when a previous world exists, and a click steps by -1.
		if(ZSM_CurrentWorld > 1){
			ObjSize = WhatSize(ZSM_Buttons_T[0]);
			screenPos = Camera.main.WorldToScreenPoint(ZSM_Buttons_T[0].position);
			// WorldToScreenPoint counts y up from the bottom, but GUI rects count down from the
			// top. With Screen.height 800, a point at y 600 becomes GUI y 200.
			screenPos.y = Screen.height - screenPos.y;
			

			// The rect is centred on the projected point. A centre of (400,200) with size 100x50
			// gives Rect(350,175,100,50). The transparent texture leaves only the 3D object
			// visible.
			if(GUI.Button(new Rect(screenPos.x - ObjSize.x*0.5f, screenPos.y - ObjSize.y*0.5f, ObjSize.x, ObjSize.y), Transparent_Tex, ButtonsGUIStyle)){
				play_tap_sound();	
				ZSM_LR_B_Clicked(-1);
			}
		}
		
		// The right arrow is hidden once ZSM_CurrentWorld reaches NumWorlds.
		if(ZSM_CurrentWorld < Game_Controller_Script.NumWorlds){
			ObjSize = WhatSize(ZSM_Buttons_T[1]);
			screenPos = Camera.main.WorldToScreenPoint(ZSM_Buttons_T[1].position);
			screenPos.y = Screen.height - screenPos.y;
				
			if(GUI.Button(new Rect(screenPos.x - ObjSize.x*0.5f, screenPos.y - ObjSize.y*0.5f, ObjSize.x, ObjSize.y), Transparent_Tex, ButtonsGUIStyle)){
				play_tap_sound();	
				ZSM_LR_B_Clicked(1);
			}
		}
		
		// The centre select button's rect is computed before the branch, so the world-1 branch and
		// the unlocked branch share it.
		ObjSize = WhatSize(ZSM_Buttons_T[2]);
		screenPos = Camera.main.WorldToScreenPoint(ZSM_Buttons_T[2].position);
		screenPos.y = Screen.height - screenPos.y;
		
		// World 1 is selectable without an unlock check. The prompt is rewritten every frame, and
		// an activeLanguage outside 0–2 leaves the text unchanged.
		if(ZSM_CurrentWorld==1){
			if(Localization.activeLanguage==0)
				ZSM_Text_TM.text = "tap\nto\nselect";
			if(Localization.activeLanguage==1)
				ZSM_Text_TM.text = "cliquer\npour\nselectionner";
			if(Localization.activeLanguage==2)
				ZSM_Text_TM.text = "pulsa\npara\nseleccionar";
			
			if(GUI.Button(new Rect(screenPos.x - ObjSize.x*0.5f, screenPos.y - ObjSize.y*0.5f, ObjSize.x, ObjSize.y), Transparent_Tex, ButtonsGUIStyle)){
				((GameObject.Find("Air_Particles").GetComponent("ParticleEmitter")) as ParticleEmitter).minEmission = 0;
				((GameObject.Find("Air_Particles").GetComponent("ParticleEmitter")) as ParticleEmitter).maxEmission = 0;
				
				// Snaps the world group straight to its target x instead of waiting for
				// ZoneSelect_Update's easing.
				float NewVal;
				NewVal = ZSM_WorldSelectFloatVal;
				Vector3 LocalPosition;
				LocalPosition = ZSM_Visual_World_Group_T.localPosition;
						
				LocalPosition.x = NewVal;
				ZSM_Visual_World_Group_T.localPosition = LocalPosition;
					
				ZSM_Text_TM.text = string.Empty;
				play_tap_sound();
				FlurryCommon.logEvent("Endless Started", false);
				// NextMenu 0 with MenuStatus 1 is the exit used when a world is chosen. The back
				// button uses NextMenu 1 instead.
				NextMenu=0;
				MenuStatus=1;	
			}
		}
		else{
		
		// worldUnlockList starts at world 2, so the index is offset by 2. For example, world 3
		// reads entry 1.
		if(Game_Controller_Script.worldUnlockList[ZSM_CurrentWorld-2]){
			
			if(Localization.activeLanguage==0)
				ZSM_Text_TM.text = "tap\nto\nselect";
			if(Localization.activeLanguage==1)
				ZSM_Text_TM.text = "cliquer\npour\nselectionner";
			if(Localization.activeLanguage==2)
				ZSM_Text_TM.text = "pulsa\npara\nseleccionar";
		
		// Same effect as the world-1 select: particles off, group snapped, text cleared and the
		// menu exit requested.
		if(GUI.Button(new Rect(screenPos.x - ObjSize.x*0.5f, screenPos.y - ObjSize.y*0.5f, ObjSize.x, ObjSize.y), Transparent_Tex, ButtonsGUIStyle)){

				((GameObject.Find("Air_Particles").GetComponent("ParticleEmitter")) as ParticleEmitter).minEmission = 0;
				((GameObject.Find("Air_Particles").GetComponent("ParticleEmitter")) as ParticleEmitter).maxEmission = 0;
				
				float NewVal;
				NewVal = ZSM_WorldSelectFloatVal;
				Vector3 LocalPosition;
				LocalPosition = ZSM_Visual_World_Group_T.localPosition;
						
				LocalPosition.x = NewVal;
				ZSM_Visual_World_Group_T.localPosition = LocalPosition;
					
				ZSM_Text_TM.text = string.Empty;
				play_tap_sound();
				FlurryCommon.logEvent("Endless Started", false);
				NextMenu=0;
				MenuStatus=1;				
			}
		}
		else{
			// On a locked world no select button is drawn, so only the label shows.
			if(Localization.activeLanguage==0)
				ZSM_Text_TM.text = "world\nlocked";
			if(Localization.activeLanguage==1)
				ZSM_Text_TM.text = "monde a\ndebloquer";
			if(Localization.activeLanguage==2)
				ZSM_Text_TM.text = "mundo\nbloqueado";
		}
		}
		
		// The back button restores the 1–50 air-particle emission that the select buttons zero
		// out.
		ObjSize = WhatSize(ZSM_Buttons_T[3]);
		screenPos = Camera.main.WorldToScreenPoint(ZSM_Buttons_T[3].position);
		screenPos.y = Screen.height - screenPos.y;
		
		if(GUI.Button(new Rect(screenPos.x - ObjSize.x*0.5f, screenPos.y - ObjSize.y*0.5f, ObjSize.x, ObjSize.y), Transparent_Tex, ButtonsGUIStyle)){
				((GameObject.Find("Air_Particles").GetComponent("ParticleEmitter")) as ParticleEmitter).minEmission = 1;
				((GameObject.Find("Air_Particles").GetComponent("ParticleEmitter")) as ParticleEmitter).maxEmission = 50;
				
				ZSM_Text_TM.text = string.Empty;
				play_tap_sound();	
				NextMenu=1;
				MenuStatus=1;
			}
		
		// Escape behaves exactly like the back button.
		if(Input.GetKeyDown(KeyCode.Escape)){
			((GameObject.Find("Air_Particles").GetComponent("ParticleEmitter")) as ParticleEmitter).minEmission = 1;
			((GameObject.Find("Air_Particles").GetComponent("ParticleEmitter")) as ParticleEmitter).maxEmission = 50;
			
			ZSM_Text_TM.text = string.Empty;
			play_tap_sound();	
			NextMenu=1;
			MenuStatus=1;
		}
	}
	
	public virtual void ChaptersSelectMenu_GUI () //This method is different in the use of UI, where instead of using MouseDown() method it is using GUI.Button() which should be called within OnGUI(), no need for if(){}, the if part is included within it.
	{
		Vector3 screenPos = new Vector3();
		Vector2 ObjSize = new Vector2();
		
		
		
		// With world_select true the back button leaves the menu. Otherwise it starts the
		// chapter-change sequence: change_status is set to 1 and StartTime is recorded, and
		// ChaptersSelect_Update keeps calling CS_Change_update while change_status is nonzero.
		ObjSize = WhatSize(CS_Buttons_T[0]);
		screenPos = Camera.main.WorldToScreenPoint(CS_Buttons_T[0].position);
		screenPos.y = Screen.height - screenPos.y;
		
		if(GUI.Button(new Rect(screenPos.x - ObjSize.x*0.5f, screenPos.y - ObjSize.y*0.5f, ObjSize.x, ObjSize.y), Transparent_Tex, ButtonsGUIStyle)){
			
			
			play_tap_sound();	
			if(world_select){
			NextMenu=1;
			MenuStatus=1;
			change_status=0;
			}
			else{
				change_status=1;
				StartTime=Time.time; //Start Time Recorded Here
			}
		}
		
		if(Input.GetKeyDown(KeyCode.Escape)){
			
			play_tap_sound();	
			if(world_select){
			NextMenu=1;
			MenuStatus=1;
			change_status=0;
			}
			else{
				change_status=1;
				StartTime=Time.time; //Start Time Recorded Here
			}
		}
		
		// CS_Selected is a flat chapter index across worlds, so play is offered only below the
		// unlocked count.
		if(CS_Selected < Game_Controller_Script.MissionsUnlocked){ // If this level is not unlocked yet, that's it.
		ObjSize = WhatSize(CS_Buttons_T[3]);
		screenPos = Camera.main.WorldToScreenPoint(CS_Buttons_T[3].position);
		screenPos.y = Screen.height - screenPos.y;
			
		if(GUI.Button(new Rect(screenPos.x - ObjSize.x*0.5f, screenPos.y - ObjSize.y*0.5f, ObjSize.x, ObjSize.y), Transparent_Tex, ButtonsGUIStyle)){
			((GameObject.Find("Air_Particles").GetComponent("ParticleEmitter")) as ParticleEmitter).minEmission = 0;
			((GameObject.Find("Air_Particles").GetComponent("ParticleEmitter")) as ParticleEmitter).maxEmission = 0;
			
				play_tap_sound();	
				Game_Controller_Script.Story_Mode=true;
				// There are 13 missions per world. CS_Selected 15 gives mission (15%13)+1 = 3, and
				// the line below gives world (15/13)+1 = 2.
				Missions_Script.CurrentMission_CW=(CS_Selected % 13) + 1;
				
				//play intro video
				
				if(Missions_Script.CurrentMission_CW==1 && CS_Selected==0){
					// The intro plays only for the very first chapter, because CS_Selected 0
					// always yields mission 1.
					videoPlayer.instance.playVideo("World_1_Intro.mp4");
					print("World_1_Intro Played");
				}
				
				
				
				Missions_Script.Display_DGs=true; // Missions_Script -> Awake()
				Game_Controller_Script.LoadGameLevel=(CS_Selected / 13) + 1; // GC(InitGame)->ActuallyLoadGameLevel
				FlurryCommon.logEvent("Mission Started", false);
			}
		}
		
		ObjSize = WhatSize(CS_Scroll_Ref_T);
		screenPos = Camera.main.WorldToScreenPoint(CS_Scroll_Ref_T.position);
		screenPos.y = Screen.height - screenPos.y;
			
		// RepeatButton is true on every held frame, and the Scrolling_Flag==0 test makes it start
		// a drag only once. GetCISF_Val then moves the flag to 2 and resets it to 0 on release.
		if(GUI.RepeatButton(new Rect(screenPos.x - ObjSize.x*0.5f, screenPos.y - ObjSize.y*0.5f, ObjSize.x, ObjSize.y), Transparent_Tex, ButtonsGUIStyle2) && Scrolling_Flag==0) Scrolling_Flag=1; //Occurs once. The invisible image with RepeatButton will not cause the click menu to move
		
		//this is the call for worlds
		if(world_select){
			// The next buttons are children of the world tiles. Clicking one starts the CS_move
			// slide: direction 1 or 2, timer reset, and world_select cleared so these buttons
			// vanish until the slide ends.
			ObjSize = WhatSize(CS_Buttons_T[5].Find("CS_next_button"));
			screenPos = Camera.main.WorldToScreenPoint(CS_Buttons_T[5].Find("CS_next_button").position);
			screenPos.y = Screen.height - screenPos.y;
			
			if(GUI.Button(new Rect(screenPos.x - ObjSize.x*0.5f, screenPos.y - ObjSize.y*0.5f, ObjSize.x, ObjSize.y), Transparent_Tex, ButtonsGUIStyle2)){
			
				play_tap_sound();
				
				CS_move_bg=1;
				StartTime=Time.time;
				Curr_Lerp_ISin_Val = 0;
				world_select=false;
			}
			
			ObjSize = WhatSize(CS_Buttons_T[6].Find("CS_next_button"));
			screenPos = Camera.main.WorldToScreenPoint(CS_Buttons_T[6].Find("CS_next_button").position);
			screenPos.y = Screen.height - screenPos.y;
			
			if(GUI.Button(new Rect(screenPos.x - ObjSize.x*0.5f, screenPos.y - ObjSize.y*0.5f, ObjSize.x, ObjSize.y), Transparent_Tex, ButtonsGUIStyle2)){
				play_tap_sound();
				
				CS_move_bg=2;
				StartTime=Time.time;
				Curr_Lerp_ISin_Val = 0;
				world_select=false;
			}
			
			ObjSize = WhatSize(CS_Buttons_T[5]);
			screenPos = Camera.main.WorldToScreenPoint(CS_Buttons_T[5].position);
			screenPos.y = Screen.height - screenPos.y;
		
			// Choosing a world tile also sets Wanted_CISF to 1, so the chapter list eases back to
			// its first item.
			if(GUI.Button(new Rect(screenPos.x - ObjSize.x*0.5f, screenPos.y - ObjSize.y*0.5f, ObjSize.x, ObjSize.y), Transparent_Tex, ButtonsGUIStyle2)){
			
				play_tap_sound();
				
				CS_Select_World(1);
				Wanted_CISF = 1;
			}
			
			ObjSize = WhatSize(CS_Buttons_T[6]);
			screenPos = Camera.main.WorldToScreenPoint(CS_Buttons_T[6].position);
			screenPos.y = Screen.height - screenPos.y;
			
			if(GUI.Button(new Rect(screenPos.x - ObjSize.x*0.5f, screenPos.y - ObjSize.y*0.5f, ObjSize.x, ObjSize.y), Transparent_Tex, ButtonsGUIStyle2)){
				play_tap_sound();
				
				CS_Select_World(2);
				Wanted_CISF = 1;
			}
		}		
	}
	/// <summary>
	/// Slides CS_Buttons_T[10] between x 0 and 17 while CS_move_bg is nonzero. The next three lines
	/// build the easing input from elapsed time.
	/// </summary>
	private void CS_move(){
		
		// The phase grows linearly with elapsed time at M_Move_Speed/2 per second. For example,
		// M_Move_Speed 2 reaches 1.54 after 1.54 s.
		Curr_Lerp_ISin_Val = (Time.time - StartTime)*M_Move_Speed/2;
		// Sine of the phase rises from 0 toward 1 near π/2 (about 1.571), so each frame's lerp
		// factor grows and the motion accelerates into its target.
		Curr_Lerp_Val = Mathf.Sin(Curr_Lerp_ISin_Val);
		
		if(CS_move_bg == 1){
			CS_Buttons_T[10].localPosition = Vector3.Lerp(CS_Buttons_T[10].localPosition, new Vector3(17 , CS_Buttons_T[10].localPosition.y, CS_Buttons_T[10].localPosition.z), Curr_Lerp_Val);
			
			// 1.54 sits just under π/2, where the sine is nearly 1. The position is snapped
			// exactly and world_select re-enabled, so the slide always lands on 17.
			if(Curr_Lerp_ISin_Val > 1.54f)
			{
				CS_Buttons_T[10].localPosition = new Vector3(17 , CS_Buttons_T[10].localPosition.y, CS_Buttons_T[10].localPosition.z);
				world_select=true;
				CS_move_bg=0;
			}
		}
		
		else if(CS_move_bg == 2){
			// Direction 2 mirrors direction 1 but targets x 0.
			CS_Buttons_T[10].localPosition = Vector3.Lerp(CS_Buttons_T[10].localPosition, new Vector3(0 , CS_Buttons_T[10].localPosition.y, CS_Buttons_T[10].localPosition.z), Curr_Lerp_Val);
			
			if(Curr_Lerp_ISin_Val > 1.54f)
			{
				CS_Buttons_T[10].localPosition = new Vector3(0 , CS_Buttons_T[10].localPosition.y, CS_Buttons_T[10].localPosition.z);
				world_select=true;
				CS_move_bg=0;
			}
		}
	}
	
	//-------------END: GUI.
	
	//Start: Update()
	private void MainMenu_Update()
	{
		
		// Drag-scrolls the options and credits pages. Something outside this method must set
		// MM_OM_Scroller_Flag to 1 to arm a drag, and the first held frame records the start mouse
		// y and content y.
		if(Input.GetMouseButton(0)){
			if(MM_OM_Scroller_Flag == 1){
				MM_OM_Scroller_Flag = 2;
				Scroll_St_MOOG_M_Pos = Input.mousePosition.y;
				if(MM_Credits_Flag) Scroll_St_MOOG = MM_CR_Text_G_T.localPosition.y;
				else Scroll_St_MOOG = MM_OM_OG_T.localPosition.y;
				Scroll_Prev_MOOG = Scroll_St_MOOG;
				
				
			}
			else if(MM_OM_Scroller_Flag == 2){
				float Curr_M_Pos = Input.mousePosition.y;
				// A full-screen-height drag moves 5.25 units. With Screen.height 1000, dragging
				// 200 px upward adds 1.05 to the start y.
				Wanted_MOOG = Scroll_St_MOOG - (Scroll_St_MOOG_M_Pos - Curr_M_Pos)*5.25f/(Screen.height);
				MM_OM_OG_T.localPosition = new Vector3(MM_OM_OG_T.localPosition.x, Mathf.Lerp(MM_OM_OG_T.localPosition.y, Wanted_MOOG, Time.deltaTime*25), MM_OM_OG_T.localPosition.z);
				MM_CR_Text_G_T.localPosition = new Vector3(MM_CR_Text_G_T.localPosition.x, Mathf.Lerp(MM_CR_Text_G_T.localPosition.y, Wanted_MOOG, Time.deltaTime*25), MM_CR_Text_G_T.localPosition.z);
				// The per-frame change of the target is the velocity. Adding 50× velocity lets a
				// fast drag overshoot into a fling.
				MOOG_Scroll_Curr_Velocity = Wanted_MOOG - Scroll_Prev_MOOG;
				Scroll_Prev_MOOG = Wanted_MOOG;
				
				Wanted_MOOG += MOOG_Scroll_Curr_Velocity * 50;
				
				
				// Each page clamps between 0 and its own length. For an MM_OL_Selected value
				// outside 1–3, non-credits scrolling is unclamped.
				if(MM_Credits_Flag) Wanted_MOOG = Mathf.Clamp(Wanted_MOOG, 0, 21.5f); 
				
				else if(MM_OL_Selected==1) Wanted_MOOG = Mathf.Clamp(Wanted_MOOG, 0, 24.0f);
				else if(MM_OL_Selected==2) Wanted_MOOG = Mathf.Clamp(Wanted_MOOG, 0, 17.5f);
				else if(MM_OL_Selected==3) Wanted_MOOG = Mathf.Clamp(Wanted_MOOG, 0, 8.75f);
			}
		}
		else
		{
				// On release the options group eases at the slower rate 3. Resetting the flag to 0
				// means a new press won't scroll until something re-arms it.
				MM_OM_OG_T.localPosition = new Vector3(MM_OM_OG_T.localPosition.x, Mathf.Lerp(MM_OM_OG_T.localPosition.y, Wanted_MOOG, Time.deltaTime*3), MM_OM_OG_T.localPosition.z);
				MM_OM_Scroller_Flag = 0;
				
				if(MM_Credits_Flag){
					// The credits auto-scroll at 0.5 units per second until the 21.5 limit.
					Wanted_MOOG = Wanted_MOOG + 0.5f*Time.deltaTime;
					Wanted_MOOG = Mathf.Clamp(Wanted_MOOG, 0, 21.5f);
					MM_CR_Text_G_T.localPosition = new Vector3(MM_CR_Text_G_T.localPosition.x, Mathf.Lerp(MM_CR_Text_G_T.localPosition.y, Wanted_MOOG, Time.deltaTime*3), MM_CR_Text_G_T.localPosition.z);
				}
		}	
	}
	
	//-----ZoneSelect Screen Functions:
	private void ZoneSelect_Update()
	{
		
		int i=0;
		
		float Deccelerator;
		// The world strip eases toward ZSM_WorldSelectFloatVal, covering a share of the gap set by
		// 10·deltaTime each frame.
		ZSM_Visual_World_Group_T.localPosition = new Vector3(Mathf.Lerp(ZSM_Visual_World_Group_T.localPosition.x, ZSM_WorldSelectFloatVal, Time.deltaTime*10), ZSM_Visual_World_Group_T.localPosition.y, ZSM_Visual_World_Group_T.localPosition.z);
		
		// The arrows ease toward their stored x positions in ZSM_Buttons_S.
		ZSM_Buttons_T[0].localPosition = new Vector3(Mathf.Lerp(ZSM_Buttons_T[0].localPosition.x, ZSM_Buttons_S[0].x, Time.deltaTime*10), ZSM_Buttons_T[0].localPosition.y, ZSM_Buttons_T[0].localPosition.z);
		ZSM_Buttons_T[1].localPosition = new Vector3(Mathf.Lerp(ZSM_Buttons_T[1].localPosition.x, ZSM_Buttons_S[1].x, Time.deltaTime*10), ZSM_Buttons_T[1].localPosition.y, ZSM_Buttons_T[1].localPosition.z);
		
		// The arrows' scale pulses between 0.5 and 0.7. The absolute value halves the sine's
		// period to π/4 s.
		Deccelerator = Mathf.Abs(Mathf.Sin(Time.time*4)*0.2f) + 0.5f;
		ZSM_Buttons_T[0].localScale = new Vector3(Deccelerator, Deccelerator, Deccelerator);
		ZSM_Buttons_T[1].localScale = new Vector3(Deccelerator, Deccelerator, Deccelerator);
		
		for(i=0; i<ZSM_World_Titles.Length; i++){
			// Title i belongs at strip x -124.2·i. Its distance from the strip offset, divided by
			// 62.1 and clamped to 0–1 by Lerp, sets its height. At strip x -124.2, title 1 sits at
			// 0 while titles 0 and 2 rise to 20.
			ZSM_World_Titles[i].localPosition = new Vector3(ZSM_World_Titles[i].localPosition.x, Mathf.Lerp(0, 20, Mathf.Abs(124.2f*i + (ZSM_Visual_World_Group_T.localPosition.x))/62.1f), ZSM_World_Titles[i].localPosition.z);
		}
		// Clicking is re-enabled once the strip is within 2 units of its target, and only if
		// ZSM_World_Screen_Scrolling_Once is set.
		if(Mathf.Abs(ZSM_Visual_World_Group_T.localPosition.x - ZSM_WorldSelectFloatVal) < 2){
			if(ZSM_World_Screen_Scrolling_Once){
				ClickingEnabled = true;
			}
		}
	}
	
	private void GetCISF_Val()
	{
		if(Input.GetMouseButton(0)){
			
			if(Scrolling_Flag == 1)
			{
				Scrolling_Flag = 2;
				Scroll_St_M_Pos = Input.mousePosition.y;
				Scroll_St_CISF = Curr_Item_Sel_float;
			}
			
			else if(Scrolling_Flag == 2)
			{
				float Curr_M_Pos = Input.mousePosition.y;
				// A full-screen drag spans 6 items, and dragging up raises the value.
				Wanted_CISF = Scroll_St_CISF - (Scroll_St_M_Pos - Curr_M_Pos)*6/(Screen.height);
				
				Curr_Item_Sel_float = Mathf.Lerp(Curr_Item_Sel_float, Wanted_CISF,Time.deltaTime*15);
				
				Scroll_Curr_Velocity = Wanted_CISF - Scroll_Prev_CISF;
				Scroll_Prev_CISF = Wanted_CISF;
				
				// The target is rounded to a whole item and held within 1–11, so the list always
				// settles on one item. The velocity above is measured before rounding.
				Wanted_CISF = Mathf.RoundToInt(Wanted_CISF);
				Wanted_CISF = Mathf.Clamp(Wanted_CISF, 1, 11);
			}
		}
		else{
			
			// On release the list eases to the rounded target at rate 3.
			Curr_Item_Sel_float = Mathf.Lerp(Curr_Item_Sel_float, Wanted_CISF,Time.deltaTime*3);
			Scrolling_Flag = 0;
		}
	}
	
	private void ChaptersSelect_Update()
	{
		int i;
		Vector3 CurrentMouseVecPos = new Vector3();
		Vector3 CurrentMouseVecPos1 = new Vector3();
		
		// Runs first so the group position below uses this frame's list value.
		GetCISF_Val();
		
		if(CS_move_bg != 0) CS_move();//to move the chapters page
		
		RaycastHit hit;
		
		//Chapter_group position updation
		CS_Chapters_Group_T.localPosition = new Vector3(CS_Chapters_Group_T.localPosition.x, 40 + (Curr_Item_Sel_float-1)*12, CS_Chapters_Group_T.localPosition.z);
		
		if(Input.GetMouseButton(0)){
			// LS_JustStarted ignores presses until the next release clears it.
			if(LS_JustStarted) return;
			if(LS_FirstTimeMouseDown == false){
				LS_StartY = 0;
				CurrentMouseVecPos = Input.mousePosition;
				LS_StartMousePosition = CurrentMouseVecPos;
				LS_StartMousePosition.z = 0;
				LS_Dragged = false; 
			}
			else
			{
				CurrentMouseVecPos = Input.mousePosition;
				CurrentMouseVecPos1 = CurrentMouseVecPos;
				CurrentMouseVecPos1.z = 0;
				
				// Vertical movement of more than 16 px marks the press as a drag, so its release
				// won't count as a tap.
				if(Mathf.Abs(LS_StartMousePosition.y - CurrentMouseVecPos1.y) > 16) //changing 'Selected chapter' (factor for stopping the udrag)
				{
					LS_Dragged = true ; //yes a drag occured
					WantedListY = LS_StartY - (LS_StartMousePosition.y - CurrentMouseVecPos1.y)*0.02f;
					
					//SOS: Maximums:
					WantedListY = Mathf.Clamp(WantedListY, Upper_storebonds-1, Lower_storebonds + 3f);
				}
			}
			// A tap is armed only when the press lies outside the left 1/16 of the screen and
			// above the bottom 1/8. Mouse y is measured from the bottom.
			if(Input.mousePosition.x > Screen.width/16 && 	Input.mousePosition.y > Screen.height/8) LS_FirstTimeMouseDown = true;
		}
		else
		{
			if(LS_JustStarted) {
				LS_JustStarted = false;
				return;
			}
			// A release after a drag selects nothing.
			if(LS_Dragged){ //IF THE PERSON WAS DRAGGING, SO NO PRESS SHD BE CONSIDERED
				
				
			}
			else if(LS_FirstTimeMouseDown)
			{
				
				hit = new RaycastHit();
				// Takes the hit collider's transform position. If nothing is hit within 100 units,
				// the zero vector set above is compared instead.
				if (Physics.Raycast(Camera.main.ScreenPointToRay(Input.mousePosition), out hit, 100)) {
					CurrentMouseVecPos = hit.collider.transform.position;
				}
				CurrentMouseVecPos1 = CurrentMouseVecPos;
				CurrentMouseVecPos1.z = 0;
				for(i=0; i<CS_NumChapters; i++){
					// A chapter is matched by exact world-y equality, so the collider has to sit
					// at the chapter's own y.
					if(CS_Chapters_T[i].position.y == CurrentMouseVecPos1.y) {
						if(list_set && list_reset){
							CS_privious_Selected = CS_Selected;
							CS_Selected = i;
							if(i<CS_NumChapters - 1) move_to = CS_Chapters_T[CS_Selected+1].localPosition.y - CS_item_gap/2;
							list_set = false; 
							list_reset = false;
							alpha_angle = 0; 
						}
						LS_JustStarted = false;
						LS_FirstTimeMouseDown = false;
					}
				}
			}
			// Every release clears both tap flags, whatever happened above.
			LS_FirstTimeMouseDown=false;
			LS_JustStarted = false;
		}
		
		//SOS: Chapter change function
		if(change_status != 0){
			CS_Change_update();
		}
		
		if(CS_Selected != -1 && list_set == false) CS_Select_item();
	}
}
