/*
 * Keeps the running score, currency and mileage on the HUD and copies them to the pause and death
 * menus on request. Start finds every text mesh, indicator and sky object by scene path, so it
 * must run before anything else here. Each unpaused frame, Update recomputes the score, then
 * advances several timed animations. These are the mileage and collection pop-ups, which other
 * code starts through the static flags; the orb and currency collection indicators started by
 * Orb_Collected; and the currency bonus started by AddBonus. Outside story mode it also drives a
 * sun, moon and sky-dome state machine keyed to PatchesRandomizer's patch type. When loaded from
 * the menu, Start also keeps only the selected armor meshes and assigns costume textures.
 */
using System;
using UnityEngine;



[System.Serializable]
public class Score_and_Shaska_Displayer : MonoBehaviour 
{
	Transform Ball_T;

	// Hud text numbers
	TextMesh HUD_Currency_Bonus_Text_TM;
	TextMesh HUD_Currency_Text_TM;
	TextMesh HUD_Score_Text_TM;
	TextMesh HUD_MN_Text_TM;
	
	TextMesh PM_Currency_Text_TM;
	TextMesh PM_Mileage_Text_TM;
	TextMesh PM_Score_Text_TM;
	
	TextMesh DM_Currency_Text_TM;
	TextMesh DM_Mileage_Text_TM;
	TextMesh DM_Score_Text_TM;
	TextMesh DM_Multiplier_Text_TM;
	
	// Mileage Notification group
	Transform HMNG_T;
	
	// Collection Notification Text group
	Transform HUD_Collection_T;
	TextMesh HUD_Collection_Text;
	
	// HUD Bonus text
	Transform HUD_Currency_Bonus_Text_T;
	
	/// <summary>
	/// Zero means idle and 1 means the pop-up is showing; any other positive value is the mileage
	/// number to announce, which Update consumes once through Setup_Mileage_Notif.
	/// </summary>
	[System.NonSerialized]
	public static int Mileage_Notif_Flag;
	float Mileage_Notif_StartTime;
	
	// Collecting Crystal Notif. Text
	[System.NonSerialized]
	public static int Collection_Notif_Flag;
	/// <summary>
	/// Collection_Notif_Flag above follows the same 0 / 1 / other protocol as the mileage flag, but
	/// its value is never displayed; this field marks when the pop-up was set up, for the 2 second
	/// hold.
	/// </summary>
	float Collection_Notif_StartTime;
	
	/// <summary>
	/// Mileage rounded down to a multiple of 10, rewritten every unpaused frame and read by the
	/// pause and death menus.
	/// </summary>
	[System.NonSerialized]
	public static int Current_Visual_Mileage;
	
	
	/////////////////////	Collection Indicators (Player 1)
	
	Transform HUD_Currency_Collection_T;
	MeshRenderer HUD_Currency_Collection_MR;
	/// <summary>
	/// 0 means the currency indicator is hidden, 1 means it is growing and rotating toward its
	/// target, and 2 means it is shrinking away.
	/// </summary>
	int Currency_Collect_Flag;
	
	/// <summary>
	/// Target Z rotation in degrees: 90 per currency unit held at the last currency pickup.
	/// </summary>
	float CC_Indicator_Rot;
	/// <summary>
	/// Rotation actually shown, eased toward CC_Indicator_Rot each frame.
	/// </summary>
	float Currenct_CC_Indicator_Rot;
	
	Transform Orb_V_M_Group_T;
	Transform Orb_V_Group_T;
	
	/// <summary>
	/// Start of the 1/3 second bounce of Orb_V_Group_T; it is shared by orb and currency pickups.
	/// </summary>
	float CC_StartTime;
	
	// 	Other orbs indicators
	
	bool Orb_Collect_Flag;
	/// <summary>
	/// Indexes 0 to 2 are the non-currency orbs and 3 to 5 are currency levels 1 to 3;
	/// Orb_Collected's index selects one of them directly.
	/// </summary>
	MeshRenderer[] Orb_Collection_MRs;
	
	
	Transform Moon;
	Transform Sun;
	Renderer dome_E;
	Renderer dome_M;
	Renderer dome_H;
	
	Game_Controller_Script Game_Controller_Script_H;
	InGame_Script InGame_Script_H;
	
	// armor variables
	Transform[] helmets;
	/// <summary>
	/// Four live chest plates; deathChest_plate holds the matching copies on the armor_anim object.
	/// </summary>
	Transform[] Chest_plate;
	
	Transform	[] deathHelmets;
	Transform[] deathChest_plate;
	Transform nito;
	Transform armor_anim;
	
	
	/// <summary>
	/// Indexed in parallel with sky_mats and sky_tint_mats, so each texture array needs at least
	/// sky_mats.Length entries.
	/// </summary>
	public Texture2D[] World1SkyTexture;
	public Texture2D[] World3SkyTexture;
	
	public Material[] sky_mats;
	public Material[] sky_tint_mats;
	
	bool sunset = false;
	/// <summary>
	/// Step of the Update_sky sequence: 0 to 1 sun sets then sky fades, 2 to 3 fade then moon
	/// lowers, 4 to 7 moon sets, fade, sun rises; -1 means finished.
	/// </summary>
	int sunset_state = 0;
	
	/// <summary>
	/// M_Check and H_Check latch so each patch-type transition in Update_sky starts at most once
	/// per run.
	/// </summary>
	bool M_Check;
	bool H_Check;
	
	/// <summary>
	/// Degrees advanced by change_sky; alpha_value is its cosine.
	/// </summary>
	float alpha_angle;
	float alpha_value;
	
	float Bonus_Show_Tick=0;
	/// <summary>
	/// 0 idle, 1 reset the bonus text then park at -1, 2 count toward the payout, 3 slide the text
	/// up and pay out; Update only calls AddBonus_update while the state is positive.
	/// </summary>
	int Bonus_state;
	/// <summary>
	/// Bonus amount stored by AddBonus, multiplied by the patch type when paid.
	/// </summary>
	int Bonus_value;
	
	
	
	
	public virtual void Start()
	{
		// The flags are static, so they are cleared here or a value left from an earlier scene
		// would fire a pop-up on the first frame.
		Mileage_Notif_Flag = 0;
		Collection_Notif_Flag = 0;
		
		Current_Visual_Mileage = 0;
		
		Moon = GameObject.Find("Sky/Moon_Lens_Flare").transform;
		Sun = GameObject.Find("Sky/Suns_Lens_Flare").transform;
		dome_E = (GameObject.Find("Sky/skydome_E").GetComponent(typeof(Renderer)) as Renderer);
		dome_M = (GameObject.Find("Sky/skydome_M").GetComponent(typeof(Renderer)) as Renderer);
		dome_H = (GameObject.Find("Sky/skydome_H").GetComponent(typeof(Renderer)) as Renderer);
		// The story-mode sky is fixed once here; Update_sky is skipped in story mode.
		if(InGame_Script.Story_Mode) {
			SetInitialMissionSky();
		}
	
		
		Ball_T = GameObject.Find("Ball").transform;
	
		HUD_Currency_Bonus_Text_T =  GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Currency_Group/HUD_Currency_Bonus_Text").transform;
		
		HUD_Currency_Bonus_Text_TM = GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Currency_Group/HUD_Currency_Bonus_Text").GetComponent("TextMesh") as TextMesh;
		HUD_Currency_Text_TM = GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Currency_Group/HUD_Currency_Text").GetComponent("TextMesh") as TextMesh;
		HUD_Score_Text_TM = GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Score_Group/HUD_Score_Text").GetComponent("TextMesh") as TextMesh;
		HUD_MN_Text_TM = GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Mileage_Notif_Group/HUD_Mileage_Notif_Text").GetComponent("TextMesh") as TextMesh;
		// Both notification groups are parked at zero scale and far off-screen on X; the Setup
		// methods move them back, and the Show methods park them again when done.
		HMNG_T = GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Mileage_Notif_Group").transform;
		HMNG_T.localScale = new Vector3(0f, 0f, 0f);
		
		Vector3 tmpVect = HMNG_T.localPosition;
		tmpVect.x = -5000;
		HMNG_T.localPosition = tmpVect;
		
		HUD_Collection_T = GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Collection_Notif_Group").transform;
		HUD_Collection_T.localScale = new Vector3(0f, 0f, 0f);
		
		tmpVect = HUD_Collection_T.localPosition;
		tmpVect.x = 10000;
		HUD_Collection_T.localPosition = tmpVect;
		
		// The collection text is found under the group transform instead of by a full scene path.
		HUD_Collection_Text = (HUD_Collection_T.Find("HUD_Collection_Notif_Text").GetComponent("TextMesh") as TextMesh);
		
		PM_Currency_Text_TM = GameObject.Find("HUD_Main_Group/PauseMenu/PM_Elements/PM_Currency_Group/PM_Currency_Text").GetComponent("TextMesh") as TextMesh;
		PM_Mileage_Text_TM = GameObject.Find("HUD_Main_Group/PauseMenu/PM_Elements/PM_Mileage_Group/PM_Mileage_Text").GetComponent("TextMesh") as TextMesh;
		PM_Score_Text_TM = GameObject.Find("HUD_Main_Group/PauseMenu/PM_Elements/PM_Score_Group/PM_Score_Text").GetComponent("TextMesh") as TextMesh;
		
		DM_Currency_Text_TM = GameObject.Find("HUD_Main_Group/DeathMenu/DM_Elements/DM_Currency_Group/DM_Currency_Text").GetComponent("TextMesh") as TextMesh;
		DM_Mileage_Text_TM = GameObject.Find("HUD_Main_Group/DeathMenu/DM_Elements/DM_Mileage_Group/DM_Mileage_Text").GetComponent("TextMesh") as TextMesh;
		DM_Score_Text_TM = GameObject.Find("HUD_Main_Group/DeathMenu/DM_Elements/DM_Score_Group/DM_Score_Text").GetComponent("TextMesh") as TextMesh;
		DM_Multiplier_Text_TM = GameObject.Find("HUD_Main_Group/DeathMenu/DM_Elements/DM_Multiplier_Group/DM_Multiplier_Text").GetComponent("TextMesh") as TextMesh;
		
		// Needs HUD_Currency_Text_TM and HUD_Score_Text_TM, so it must stay after their lookups.
		Update_HUD_Stats();
		
		// Currency Collection
		HUD_Currency_Collection_T = GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Currency_Group/HUD_Currency_Collection").transform;
		
		HUD_Currency_Collection_MR = (HUD_Currency_Collection_T.GetComponent(typeof(MeshRenderer)) as MeshRenderer);
		HUD_Currency_Collection_MR.enabled = false;
		HUD_Currency_Collection_T.localScale = new Vector3(0f, 0f, 0f);
		
		Orb_V_M_Group_T = GameObject.Find("Orb_Collection_V_Main_Group").transform;
		Orb_V_Group_T = Orb_V_M_Group_T.Find("Orb_Collection_V_Group");
		// Rest pose of the bounce: Y 0.2 and Z 0, the same values UpdateCC_Indicators restores
		// when a bounce ends.
		Orb_V_Group_T.localScale = new Vector3(1f, 0.2f, 0f);
		
		Orb_Collection_MRs = new MeshRenderer[6];
		
		Orb_Collection_MRs[0] = (Orb_V_Group_T.Find("Destroyer_Collection_V").GetComponent(typeof(MeshRenderer)) as MeshRenderer);
		Orb_Collection_MRs[1] = (Orb_V_Group_T.Find("Mag_Collection_V").GetComponent(typeof(MeshRenderer)) as MeshRenderer);
		Orb_Collection_MRs[2] = (Orb_V_Group_T.Find("God_Collection_V").GetComponent(typeof(MeshRenderer)) as MeshRenderer);
		
		Orb_Collection_MRs[3] = (Orb_V_Group_T.Find("Currency_Collection_V_L1").GetComponent(typeof(MeshRenderer)) as MeshRenderer);
		Orb_Collection_MRs[4] = (Orb_V_Group_T.Find("Currency_Collection_V_L2").GetComponent(typeof(MeshRenderer)) as MeshRenderer);
		Orb_Collection_MRs[5] = (Orb_V_Group_T.Find("Currency_Collection_V_L3").GetComponent(typeof(MeshRenderer)) as MeshRenderer);
		
		// All six indicators start hidden until Orb_Collected shows one.
		DisableOrbMeshRenderers();
		
		
		// These array sizes fix how many child objects the loops below look up; a missing child
		// leaves a null entry and the renderer access throws.
		helmets = new Transform[8];
		Chest_plate = new Transform[4];
		deathHelmets = new Transform[8];
		deathChest_plate = new Transform[4];
		nito = GameObject.Find("Murphy_01").transform;
		armor_anim = GameObject.Find("armor_anim").transform;
		
		
		
		// Concatenating with string.Empty turns the number into text; the result is "0".
		HUD_Currency_Bonus_Text_TM.text = string.Empty + 0 + "";
	
		int i;
		
		

		for(i =0; i<helmets.Length; i++) {
		
			// Helmets are named _01 to _08 (i + 1), while chest plates below are named _00 to _03
			// (i).
			helmets[i] = nito.Find("Murphy_6:Scale_Group/Murphy_6:Main_Control/Murphy_6:Skeleton_Group/Murphy_6:Chest/Murphy_6:Neck/Murphy_6:Head/Murphy_6:Helmet_0" + (i + 1));

			deathHelmets[i] = armor_anim.Find("helmets/helmet_0" + (i + 1));

			// By default only helmet index 4 and chest plate index 0 render; change_mesh later
			// replaces this choice when loaded from the menu.
			if(i != 4) {
				(helmets[i].GetComponent(typeof(Renderer)) as Renderer).enabled = false;
			} else {
				(helmets[i].GetComponent(typeof(Renderer)) as Renderer).enabled = true;
			}

		}

		for(i =0; i<Chest_plate.Length; i++) {
			Chest_plate[i] = nito.Find("Murphy_6:Scale_Group/Murphy_6:Main_Control/Murphy_6:Skeleton_Group/Murphy_6:Chest/chestArmor_0" + i);
			deathChest_plate[i] = armor_anim.Find("Armors_Group/armor_0" + i);

			if(i != 0) {
				(Chest_plate[i].GetComponent(typeof(Renderer)) as Renderer).enabled = false;
			} else {
				(Chest_plate[i].GetComponent(typeof(Renderer)) as Renderer).enabled = true;
			}

		}

		// Game_Controller_Script_H is only assigned on this path, and change_tex dereferences it,
		// so change_tex must not run otherwise. change_mesh needs the helmet and chest arrays, so
		// it must come after the loops above.
		if(InGame_Script.LoadedFromMenu) {

			Game_Controller_Script_H = (GameObject.Find("Controller").GetComponent(typeof(Game_Controller_Script)) as Game_Controller_Script);
			
			change_mesh();
			change_tex();
		}
		
		
		InGame_Script_H = (GameObject.Find("Ball").GetComponent(typeof(InGame_Script)) as InGame_Script);
		// World 3 starts at night: sun lowered to 0 with its flare off, moon at 3 with its flare
		// on, a taller Sky object and the World 3 textures. Every other world gets the World 1
		// textures.
		if(InGame_Script_H.Curr_World == 3) {
			tmpVect = Sun.localPosition;
			tmpVect.y = 0;
			Sun.localPosition = tmpVect;
			tmpVect = Moon.localPosition;
			tmpVect.y = 3;
			Moon.localPosition = tmpVect;
			(Sun.GetComponent("LensFlare") as LensFlare).enabled = false;
			(Moon.GetComponent("LensFlare") as LensFlare).enabled = true;
			
			// The same texture goes into the opaque and the tint material at each index, so
			// change_sky's swap between them keeps the picture.
			for(i=0; i<sky_mats.Length; i++)
			{
				sky_mats[i].mainTexture = World3SkyTexture[i];
				sky_tint_mats[i].mainTexture = World3SkyTexture[i];
			}
			
			tmpVect = GameObject.Find("Sky").transform.localScale;
			tmpVect.y = 120;
			GameObject.Find("Sky").transform.localScale = tmpVect;
		} else {
			for(i=0; i<sky_mats.Length; i++)
			{
				sky_mats[i].mainTexture = World1SkyTexture[i];
				sky_tint_mats[i].mainTexture = World1SkyTexture[i];
			}
		}
	}
	
	
	
	public virtual void Update()
	{
		// A paused game freezes score updates, indicators, pop-ups, the bonus and the sky.
		if(InGame_Script.GamePaused == true) {
			return;
		}

		if(Bonus_state>0)
			AddBonus_update();

		Update_HUD_Stats();

		// The collection indicator group follows the ball's world position every frame.
		Orb_V_M_Group_T.position = Ball_T.position;
		
		// Runs while either the currency indicator or an orb bounce is active.
		if(Currency_Collect_Flag > 0 || Orb_Collect_Flag == true) {
			UpdateCC_Indicators();
		}
		
		// Mileage Notification
		if(Mileage_Notif_Flag > 0) {
		
			// Setup runs only on the first frame after another script writes a new value;
			// resetting the flag to 1 stops it from repeating.
			if(Mileage_Notif_Flag != 1) {
				Setup_Mileage_Notif();
				Mileage_Notif_Flag = 1;
			}
			
			Show_Mileage_Notif();
		}
		
		if(Collection_Notif_Flag > 0) {
			if(Collection_Notif_Flag != 1) {
				Setup_Collection_Notif();
				Collection_Notif_Flag = 1;
			}
			
			Show_Collection_Notif();
		}

		// Update_sky is skipped in story mode.
		if(!InGame_Script.Story_Mode) {
			Update_sky();
		}
		
	}
	
	
	
	/// <summary>
	/// Recomputes InGame_Script.Level_Score every call, so any value written there elsewhere lasts
	/// only until the next unpaused frame.
	/// </summary>
	void Update_HUD_Stats()
	{
		Current_Visual_Mileage = (int) Controller_Script.Current_Mileage;
		// Integer division truncates to tens: 1234.7 miles gives 1234, then 1230.
		Current_Visual_Mileage = (Current_Visual_Mileage / 10) * 10;
		
		// Score is mileage plus 10 per currency unit. For example, 1234.7 + 56 × 10 = 1794.7,
		// which is cast to 1794.
		InGame_Script.Level_Score = (int) ( (Controller_Script.Current_Mileage * 1) + (Powerups_Main_Script.Currency_Units * 10)  );
		
		if(InGame_Script.LoadedFromMenu) {
			// With 2 objectives completed the multiplier is 3: 1794 × 3 = 5382.
			InGame_Script.Level_Score *= Game_Controller_Script.NumObjectiveCompleted + 1;
		}
		
		// Rounded down to tens, so 5382 becomes 5380.
		InGame_Script.Level_Score = (InGame_Script.Level_Score / 10) * 10;
		
		HUD_Currency_Text_TM.text = string.Empty + Powerups_Main_Script.Currency_Units;
		HUD_Score_Text_TM.text = string.Empty + InGame_Script.Level_Score;
	}


	/// <summary>
	/// For 2 seconds after setup the group eases toward scale 1.7; after that it shrinks faster.
	/// Once it is below 0.01 it is moved off-screen and the flag returns to 0, ending the calls
	/// from Update.
	/// </summary>
	void Show_Mileage_Notif()
	{
		if(Time.time - Mileage_Notif_StartTime > 2f) {
			HMNG_T.localScale = Vector3.Lerp(HMNG_T.localScale, new Vector3(0f, 0f, 0f), Time.deltaTime * 15f);
				
			if(HMNG_T.localScale.x < 0.01f) {
				
				Mileage_Notif_Flag = 0;
				
				Vector3 tmpVect = HMNG_T.localPosition;
				tmpVect.x = -5000;
				HMNG_T.localPosition = tmpVect;
				
			}
		
		} else {
			HMNG_T.localScale = Vector3.Lerp(HMNG_T.localScale, new Vector3(1.7f, 1.7f, 1f), Time.deltaTime * 7f);
		}
		
	}


	void Setup_Mileage_Notif()
	{
		
		Mileage_Notif_StartTime = Time.time;
	
		
		HUD_MN_Text_TM.text = string.Empty + Mileage_Notif_Flag;
		
		Vector3 tmpVect = HMNG_T.localPosition;
		// Shifts the group 5 units right per digit beyond the first. For example, 500 gives (3 −
		// 1) × 5 − 25 = −15, and 1000 gives −10.
		tmpVect.x = (( string.Empty + Mileage_Notif_Flag).Length - 1) * 5  - 25;
		HMNG_T.localPosition = tmpVect;
	
	}
	
	
	
	
	/// <summary>
	/// Same grow, hold, shrink and park cycle as Show_Mileage_Notif, ending with
	/// Collection_Notif_Flag set to 0.
	/// </summary>
	void Show_Collection_Notif()
	{
	
		if(Time.time - Collection_Notif_StartTime > 2f) {
			HUD_Collection_T.localScale = Vector3.Lerp(HUD_Collection_T.localScale,new Vector3(0f, 0f, 0f), Time.deltaTime * 15f);
			
			if(HUD_Collection_T.localScale.x < 0.01f) {
				
				Vector3 tmpVect = HUD_Collection_T.localPosition;
				tmpVect.x = 10000;
				HUD_Collection_T.localPosition = tmpVect;
				
				Collection_Notif_Flag = 0;
			}
		
		} else {
			HUD_Collection_T.localScale = Vector3.Lerp(HUD_Collection_T.localScale,new Vector3(1.7f, 1.7f, 1f), Time.deltaTime * 7f);
		
		}
		
		
		
	}


	void Setup_Collection_Notif()
	{
		// Moves the group from its off-screen X of 10000 back to 0 so it can show.
		Vector3 tmpVect = HUD_Collection_T.localPosition;
		tmpVect.x = 0;
		HUD_Collection_T.localPosition = tmpVect;
		
		Collection_Notif_StartTime = Time.time;
		

		var crystalsNeeded = Missions_Script.NUM_Collecables;
		var crystalsCollected = Missions_Script.Crystal_collected;
		
		// Shows the remaining count, for example 5 needed and 3 collected gives "2     MORE". Once
		// collected reaches or passes the needed count, the completion text is shown instead.
		if(crystalsNeeded - crystalsCollected > 0) {
			HUD_Collection_Text.text = (crystalsNeeded - crystalsCollected) + "     MORE";
		} else {
			HUD_Collection_Text.text = "C    mplete";
		}
			
	}
	
	
	
	/// <summary>
	/// Copies the values last computed by Update_HUD_Stats, so they are from the most recent
	/// unpaused frame.
	/// </summary>
	public virtual void SetPM_Numbers()
	{
	
		PM_Currency_Text_TM.text = string.Empty + Powerups_Main_Script.Currency_Units;
		PM_Score_Text_TM.text = string.Empty + InGame_Script.Level_Score;
		PM_Mileage_Text_TM.text = string.Empty + Current_Visual_Mileage;
	}

	public virtual void SetDM_Numbers()
	{
		DM_Currency_Text_TM.text = string.Empty + Powerups_Main_Script.Currency_Units;
		DM_Score_Text_TM.text = string.Empty + InGame_Script.Level_Score;
		DM_Mileage_Text_TM.text = string.Empty + Current_Visual_Mileage;
		// Shows the objective multiplier, although Update_HUD_Stats only applies it to the score
		// when loaded from the menu.
		DM_Multiplier_Text_TM.text = string.Empty + (Game_Controller_Script.NumObjectiveCompleted + 1);
	}
	
	/// <summary>
	/// Index 0 refreshes score, currency and multiplier; 1, 2 and 4 refresh only score, currency or
	/// multiplier. Mileage is never refreshed here, and other indexes change nothing.
	/// </summary>
	public virtual void Update_DM_Numbers(int index)
	{
	
		if(index == 0 || index == 1) {
			DM_Score_Text_TM.text = string.Empty + InGame_Script.Level_Score;
		}
			
		if(index == 0 || index == 2) {
			DM_Currency_Text_TM.text = string.Empty + Powerups_Main_Script.Currency_Units;
		}
		
		if(index == 0 || index == 4) {
			DM_Multiplier_Text_TM.text = string.Empty + (Game_Controller_Script.NumObjectiveCompleted + 1);
		}
			
	}
	
	
	public virtual void Orb_Collected(int OrbIndex)
	{
	
		// Index 3 is a currency pickup; any other index is a plain orb, which only triggers the
		// bounce.
		if(OrbIndex == 3) {
			
			// A pickup while the indicator is hidden or shrinking (flag 0 or 2) shows it again and
			// starts a full bounce.
			if(Currency_Collect_Flag != 1) {
				HUD_Currency_Collection_MR.enabled = true;
				Currency_Collect_Flag = 1;
				CC_StartTime = Time.time;
			} else {
				// A repeat pickup while the flag is 1 backdates the start by 0.2 s, so the 1/3 s
				// bounce replays from 60 % of the way through.
				CC_StartTime = Time.time - 0.2f;
			}
			
			// For example, 7 units held sets the target to 630 degrees, which UpdateCC_Indicators
			// eases toward.
			CC_Indicator_Rot = Powerups_Main_Script.Currency_Units * 90;
			
			// Picks the currency level indicator from boost_level: 1 or less gives index 3, 2
			// gives 4, and 3 or more gives 5.
			OrbIndex = (int) (OrbIndex + Mathf.Clamp(Controller_Script.boost_level-1, 0,2 ));
			
		} else {
			Orb_Collect_Flag = true;
			CC_StartTime = Time.time;
		}
		
		// Snaps the group to its rest pose so each pickup restarts the bounce from the bottom.
		Orb_V_Group_T.localScale =new  Vector3(1f, 0.2f, 0f);
		
		// OrbIndex must be between 0 and 5, since it indexes Orb_Collection_MRs directly.
		UpdateOrbMeshRenderers(OrbIndex);
	}
	
	
	
	/// <summary>
	/// Bounce first, then the currency indicator. The bounce branch clears Orb_Collect_Flag when
	/// done; the currency branch ends by setting Currency_Collect_Flag to 0. Update stops calling
	/// this once both are cleared.
	/// </summary>
	void UpdateCC_Indicators()
	{
		float BounceSpeed = 3f;
		
		// At BounceSpeed 3 the bounce lasts 1/3 s. Halfway, at 1/6 s, Y is 0.8 and Z is sin(π/2) =
		// 1, so Z rises and falls back to 0 across the window.
		if(Time.time - CC_StartTime < 1f / BounceSpeed) {
			Vector3 cTmp = Orb_V_Group_T.localScale;
			cTmp.y = Mathf.Lerp(0.2f, 1.4f, (Time.time - CC_StartTime) * BounceSpeed);
			Orb_V_Group_T.localScale = cTmp;
			
			cTmp = Orb_V_Group_T.localScale;
			cTmp.z = Mathf.Sin((Time.time - CC_StartTime) * 3.1415926f * BounceSpeed);
			Orb_V_Group_T.localScale = cTmp;
			
		} else {
			// Hides all six renderers, including the currency ones, once the bounce has ended.
			Orb_V_Group_T.localScale = new Vector3(1f, 0.2f, 0f);
			Orb_Collect_Flag = false;
			DisableOrbMeshRenderers();
		}
		
		
		if(Currency_Collect_Flag == 1) {
	
			// While the flag is 1 the indicator grows toward scale 4.25 as it rotates.
			HUD_Currency_Collection_T.localScale = Vector3.Lerp(HUD_Currency_Collection_T.localScale, new Vector3(4.25f, 4.25f, 4.25f), Time.deltaTime * 5f);
	
		} else if( Currency_Collect_Flag == 2) {
		
			HUD_Currency_Collection_T.localScale = Vector3.Lerp(HUD_Currency_Collection_T.localScale, new Vector3(0f, 0f, 0f), Time.deltaTime * 5f);
			
			// The shrink ends within 0.05 of zero scale, since Lerp only approaches its target.
			if((HUD_Currency_Collection_T.localScale - new Vector3(0f, 0f, 0f)).magnitude < 0.05f) {
				Currency_Collect_Flag = 0;
				HUD_Currency_Collection_MR.enabled = false;
			}
			
			// Returning here keeps the rotation and the 1-to-2 switch below from running during
			// the shrink.
			return;		// Important
		}
		
		
		// Current_CC rotation closes a fraction of the remaining gap each frame, about 8 % at 60
		// fps, so later pickups only raise the target.
		Currenct_CC_Indicator_Rot = Mathf.Lerp(Currenct_CC_Indicator_Rot, CC_Indicator_Rot, Time.deltaTime * 5f);


		Vector3 tmp = HUD_Currency_Collection_T.localEulerAngles;
		// Negated, so a larger target turns the indicator the other way around Z.
		tmp.z = -Currenct_CC_Indicator_Rot;
		HUD_Currency_Collection_T.localEulerAngles = tmp;
		
		// Within 0.2 degrees of the target, a growing indicator switches to shrinking.
		if(CC_Indicator_Rot - Currenct_CC_Indicator_Rot < 0.2f) {
			if(Currency_Collect_Flag == 1) {
				Currency_Collect_Flag  = 2;
			}
		}
	}



	void DisableOrbMeshRenderers()
	{
		var i = 0;
		for(i = 0; i < Orb_Collection_MRs.Length; i++) {
			Orb_Collection_MRs[i].enabled = false;
		}
	}
	

	void UpdateOrbMeshRenderers(int OrbIndex)
	{
		var i = 0;
		for(i = 0; i < Orb_Collection_MRs.Length; i++) {
			Orb_Collection_MRs[i].enabled = false;
		}
		
		// Exactly one indicator is shown; the rest are hidden first.
		Orb_Collection_MRs[OrbIndex].enabled = true;

	}

	
	void Update_sky()
	{
		Vector3 tmpVect;
		// Pressing X also starts the sky sequence from its current state.
		if(Input.GetKeyDown("x")) sunset = true;
		// Each branch waits for PatchesRandomizer to report a change (Current_P_TypeChanged 2) to
		// patch type 2 or 3. Non-story worlds other than 3 clear the report back to 0.
		if( !M_Check && PatchesRandomizer.Current_P_Type == 2 && PatchesRandomizer.Current_P_TypeChanged == 2 ) {
			// This branch leaves sunset_state as it is, so the sequence starts at state 0 only if
			// no earlier sequence moved it.
			if(InGame_Script_H.Curr_World != 3) {
				PatchesRandomizer.Current_P_TypeChanged = 0;
				M_Check = true;
				sunset = true;
			}
			else {
				// World 3 starts at night, so patch type 2 runs the moonset, fade and sunrise
				// sequence from state 4 instead.
				PatchesRandomizer.Current_P_TypeChanged = 2;
				M_Check = true;
				sunset=true;
				sunset_state = 4;
				
				
			}
		}
		else if((!H_Check) && PatchesRandomizer.Current_P_Type == 3 && PatchesRandomizer.Current_P_TypeChanged == 2) {
			// In world 3 this branch does nothing and H_Check stays false, so the condition is
			// tested again every frame.
			if(InGame_Script_H.Curr_World != 3) {
				PatchesRandomizer.Current_P_TypeChanged = 0;
				H_Check = true;
				// Sun goes to height 3 and the sequence starts at state 2: fade the sky, then
				// lower the moon.
				tmpVect = Sun.localPosition;
				tmpVect.y = 3;
				Sun.localPosition = tmpVect;
				sunset = true;
				sunset_state = 2;
			}
		}
		
		if(sunset) {
			if(sunset_state == 0) {
							
				// The exact-height test is true only on the first frame, before the sun has moved.
				if(Sun.localPosition.y == 3)
					(Sun.GetComponent("LensFlare") as LensFlare).enabled = true;
				
				tmpVect = Sun.localPosition;
				// At 0.5 units per second, the sun takes 6 s to set from 3 to 0.
				tmpVect.y = tmpVect.y - Time.deltaTime*0.5f;
				Sun.localPosition = tmpVect;
				
				// Once set, the flare is hidden, the moon is raised to 4, and the sky fade begins.
				if(Sun.localPosition.y <=0) {
					(Sun.GetComponent("LensFlare") as LensFlare).enabled = false;
					sunset_state = 1;
					tmpVect = Moon.localPosition;
					tmpVect.y = 4;
					Moon.localPosition = tmpVect;
				}
			} else if(sunset_state == 1) {
				
				// First goes (change alpha) the current sky to the white sky 
				if(change_sky()) {
					// State −1 matches no branch, so the sequence stays finished until a new
					// trigger sets a state.
					sunset_state = -1;
					sunset = false;
				}
				
				
			} else if(sunset_state == 2) {
			
				if(change_sky()) {
					sunset_state = 3;
				}
				
			}
			
			else if(sunset_state == 3) {
				
				// The moon lowers from 4 to 3 in 2 s; then the sun is reset to height 3 and the
				// sequence ends.
				if(Moon.localPosition.y == 4)
					(Moon.GetComponent("LensFlare") as LensFlare).enabled = true;
				
				tmpVect = Moon.localPosition;
				tmpVect.y = tmpVect.y - Time.deltaTime*0.5f;
				Moon.localPosition = tmpVect;
				
				if(Moon.localPosition.y <=3) {
					sunset_state = -1;
					sunset = false;
					tmpVect = Sun.localPosition;
					tmpVect.y = 3;
					Sun.localPosition = tmpVect;
				}
			} else if(sunset_state == 4) {
				// State 4 is one frame: sun at 0 and moon at 4 with the flares swapped. From there
				// the moon sets over 8 s.
				tmpVect = Sun.localPosition;
				tmpVect.y = 0;
				Sun.localPosition = tmpVect;
				tmpVect = Moon.localPosition;
				tmpVect.y = 4;
				Moon.localPosition = tmpVect;
				(Sun.GetComponent("LensFlare") as LensFlare).enabled = false;
				(Moon.GetComponent("LensFlare") as LensFlare).enabled = true;
				sunset_state = 5;
			} else if(sunset_state == 5) {
				tmpVect = Moon.localPosition;
				tmpVect.y = tmpVect.y - Time.deltaTime*0.5f;
				Moon.localPosition = tmpVect;
				
				// Once the moon is down, the sun is placed at 0 ready to rise after the fade.
				if(Moon.localPosition.y <=0 ) {
					(Moon.GetComponent("LensFlare") as LensFlare).enabled = false;
					sunset_state = 6;
					tmpVect = Sun.localPosition;
					tmpVect.y = 0;
					Sun.localPosition = tmpVect;
				}
			} else if(sunset_state == 6) {
				// First goes (change alpha) the current sky to the white sky 
				if(change_sky()) {
					sunset_state = 7;
					(Sun.GetComponent("LensFlare") as LensFlare).enabled = true;
				}
			}
			else if(sunset_state == 7) {
				// The sun rises for 8 s until it passes 4, then is clamped to exactly 4.
				tmpVect = Sun.localPosition;
				tmpVect.y = tmpVect.y + Time.deltaTime*0.5f;
				Sun.localPosition = tmpVect;
				
				if(Sun.localPosition.y >4) {
					sunset_state = -1;
					sunset = false;
					tmpVect = Sun.localPosition;
					tmpVect.y = 4;
					Sun.localPosition = tmpVect;
				}
			}
			
		}
	}
	
	/// <summary>
	/// Returns true on the frame a fade finishes and false otherwise. Type 2 fades dome_E away to
	/// reveal dome_M; type 3 fades dome_M away to reveal dome_H. Any other patch type returns false
	/// at once.
	/// </summary>
	bool change_sky() {
		Color tmpColor;
		if(PatchesRandomizer.Current_P_Type == 2) {
			// for the skies
			if(!dome_M.enabled) {
				// A still-disabled dome_M marks a fade that has not started. Setup swaps in the
				// tint material at full alpha, enables the next dome behind it and resets the
				// angle; enabling it also stops this setup from running again.
				dome_E.material = sky_tint_mats[0];
				tmpColor = dome_E.material.color;
				tmpColor.a = 1;
				dome_E.material.color = tmpColor;
				dome_M.enabled = true;
				alpha_value = 1; alpha_angle = 0;
			}
			alpha_angle += Time.deltaTime*30;
			// Deg2Rad is pi/180, so alpha is cos of the angle in degrees and reaches 0 at 90.
			// At 30 deg/s the 180-degree fade takes 6 s; the hard fade at 10 deg/s takes 18 s.
			alpha_value = Mathf.Cos(Mathf.Deg2Rad*alpha_angle);
			// Alpha follows alpha_value each frame through the shader's _Color property.
			dome_E.material.SetColor("_Color",new Color(255,255,255,alpha_value));
			// At 180 degrees the outgoing dome gets its opaque material back and is disabled.
			if(alpha_angle >= 180) {
				dome_E.material = sky_mats[0];
				dome_E.enabled = false;
				return true;
			}
			else if(dome_E.enabled == false) return false;
		
		} else if(PatchesRandomizer.Current_P_Type == 3) {
			// Same fade for type 3, using dome_M, dome_H and material index 1.
			if(!dome_H.enabled) {
				dome_M.material = sky_tint_mats[1];
				tmpColor = dome_M.material.color;
				tmpColor.a = 1;
				dome_M.material.color = tmpColor;
				dome_H.enabled = true;
				alpha_value = 1; alpha_angle = 0;
			}
			alpha_angle += Time.deltaTime*10;
			alpha_value = Mathf.Cos(Mathf.Deg2Rad*alpha_angle);
			dome_M.material.SetColor("_Color",new Color(255,255,255,alpha_value));
			if(alpha_angle >= 180) {
				dome_M.material = sky_mats[1];
				dome_M.enabled = false;
				return true;
			}
			else if(dome_M.enabled == false) return false;
		}
		return false;
	}
	
	
	
	/// <summary>
	/// Chooses costume textures from the selections in Game_Controller_Script, paired with the
	/// meshes change_mesh keeps.
	/// </summary>
	void change_tex() {
		// Helmets 4 to 6 share mesh 4 in change_mesh and differ only by texture 1 to 3; every
		// other helmet value uses texture 0.
		if(Game_Controller_Script.Helmet > 3 && Game_Controller_Script.Helmet < 7) {
			Game_Controller_Script_H.helmet_mat.mainTexture = Game_Controller_Script_H.costumes_tex[Game_Controller_Script.Helmet - 3];
		}
		else {
			Game_Controller_Script_H.helmet_mat.mainTexture = Game_Controller_Script_H.costumes_tex[0];
		}

		// Chest values above 3 use texture Chest + 7 and a blank feather texture. For example, 5
		// gives texture 12. Values 0 to 3 share mesh 0 and differ by texture: 2 gives armor 2 and
		// feather 6.
		if(Game_Controller_Script.Chest_Plate > 3) {
			Game_Controller_Script_H.armor_mat.mainTexture = Game_Controller_Script_H.costumes_tex[Game_Controller_Script.Chest_Plate + 7];
			Game_Controller_Script_H.feather_mat.mainTexture = Game_Controller_Script_H.blankness_mat;
		}
		else {
			Game_Controller_Script_H.armor_mat.mainTexture = Game_Controller_Script_H.costumes_tex[Game_Controller_Script.Chest_Plate];
			Game_Controller_Script_H.feather_mat.mainTexture = Game_Controller_Script_H.costumes_tex[Game_Controller_Script.Chest_Plate + 4];
		}

		// Chadi uses the same offset: values above 3 use index + 7, otherwise the index itself.
		if(Game_Controller_Script.Chadi > 3) {
			Game_Controller_Script_H.chaddi_mat.mainTexture = Game_Controller_Script_H.costumes_tex[Game_Controller_Script.Chadi + 7];
		}
		else {
			Game_Controller_Script_H.chaddi_mat.mainTexture = Game_Controller_Script_H.costumes_tex[Game_Controller_Script.Chadi];
		}

		// A non-zero body selection offsets both textures. For example, 1 gives body 11 and wings
		// 8; 0 gives body 0 and wings 14.
		if(Game_Controller_Script.bodyTexture != 0) {
			Game_Controller_Script_H.nitoBody_mat[0].mainTexture = Game_Controller_Script_H.costumes_tex[Game_Controller_Script.bodyTexture + 10];
			Game_Controller_Script_H.wings_mat.mainTexture = Game_Controller_Script_H.costumes_tex[Game_Controller_Script.bodyTexture + 7];
		} else {
			Game_Controller_Script_H.nitoBody_mat[0].mainTexture = Game_Controller_Script_H.costumes_tex[0];
			Game_Controller_Script_H.wings_mat.mainTexture = Game_Controller_Script_H.costumes_tex[14];
		}
	}

	/// <summary>
	/// Keeps one helmet and one chest plate, in both the live set and the death-animation set, and
	/// destroys the rest. Each renderer is disabled before Destroy because Unity removes destroyed
	/// objects only at the end of the frame.
	/// </summary>
	void change_mesh() {
		var i = 0;
		// Helmet 0 to 3 keeps that index.
		if(Game_Controller_Script.Helmet < 4) {
			for(i =0; i<helmets.Length; i++) {
				if(i != Game_Controller_Script.Helmet) {
					(helmets[i].GetComponent(typeof(Renderer)) as Renderer).enabled = false;
					Destroy(helmets[i].gameObject);
					(deathHelmets[i].GetComponent(typeof(Renderer)) as Renderer).enabled = false;
					Destroy(deathHelmets[i].gameObject);
				} else {
					(helmets[i].GetComponent(typeof(Renderer)) as Renderer).enabled = true;
					(deathHelmets[i].GetComponent(typeof(Renderer)) as Renderer).enabled = true;
				}
			}
		}
		else if(Game_Controller_Script.Helmet > 7) {
			// Helmet above 7 keeps index Helmet − 3. For example, 8 keeps 5 and 10 keeps 7.
			for(i =0; i<helmets.Length; i++) {
				if(i !=(Game_Controller_Script.Helmet - 3)) {
					(helmets[i].GetComponent(typeof(Renderer)) as Renderer).enabled = false;
					Destroy(helmets[i].gameObject);
					(deathHelmets[i].GetComponent(typeof(Renderer)) as Renderer).enabled = false;
					Destroy(deathHelmets[i].gameObject);
				} else {
					(helmets[i].GetComponent(typeof(Renderer)) as Renderer).enabled = true;
					(deathHelmets[i].GetComponent(typeof(Renderer)) as Renderer).enabled = true;
				}
			}
		}
		else
		{
			// Helmet 4 to 7 keeps the default mesh at index 4; change_tex tells these apart.
			for(i =0; i<helmets.Length; i++) {
				if(i !=4) {
					(helmets[i].GetComponent(typeof(Renderer)) as Renderer).enabled = false;
					Destroy(helmets[i].gameObject);
					(deathHelmets[i].GetComponent(typeof(Renderer)) as Renderer).enabled = false;
					Destroy(deathHelmets[i].gameObject);
				} else {
					(helmets[i].GetComponent(typeof(Renderer)) as Renderer).enabled = true;
					(deathHelmets[i].GetComponent(typeof(Renderer)) as Renderer).enabled = true;
				}
			}
		}
		
		//change the chest plates
		if(Game_Controller_Script.Chest_Plate > 3) {
			// Chest above 3 keeps index Chest − 3, so 4 keeps 1 and 6 keeps 3. Values up to 3 keep
			// mesh 0.
			for(i =0; i<4; i++) {
				if(i !=(Game_Controller_Script.Chest_Plate - 3)) {
					(Chest_plate[i].GetComponent(typeof(Renderer)) as Renderer).enabled = false;
					Destroy(Chest_plate[i].gameObject);
					(deathChest_plate[i].GetComponent(typeof(Renderer)) as Renderer).enabled = false;
					Destroy(deathChest_plate[i].gameObject);
				} else {
					(Chest_plate[i].GetComponent(typeof(Renderer)) as Renderer).enabled = true;
					(deathChest_plate[i].GetComponent(typeof(Renderer)) as Renderer).enabled = true;
				}
			}
		}
		else
		{
			for(i =0; i<4; i++) {
				if(i !=0) {
					(Chest_plate[i].GetComponent(typeof(Renderer)) as Renderer).enabled = false;
					Destroy(Chest_plate[i].gameObject);
					(deathChest_plate[i].GetComponent(typeof(Renderer)) as Renderer).enabled = false;
					Destroy(deathChest_plate[i].gameObject);
				} else {
					(Chest_plate[i].GetComponent(typeof(Renderer)) as Renderer).enabled = true;
					(deathChest_plate[i].GetComponent(typeof(Renderer)) as Renderer).enabled = true;
				}
			}
		}
	
	}
	
	/// <summary>
	/// Every type from 1 to 3 places the sun at 3 and the moon at 4 and differs only in flares and
	/// dome. Type 1 shows the sun flare and dome_E, 2 shows no flare and dome_M, and 3 shows the
	/// moon flare and dome_H. Any other type leaves the sky as the scene has it.
	/// </summary>
	void SetInitialMissionSky()
	{
		Vector3 tmpVect;
		if(PatchesRandomizer.Current_P_Type==1) {
			tmpVect = Sun.localPosition;
			tmpVect.y = 3;
			Sun.localPosition = tmpVect;
			tmpVect = Moon.localPosition;
			tmpVect.y = 4;
			Moon.localPosition = tmpVect;
			(Moon.GetComponent("LensFlare") as LensFlare).enabled = false;
			(Sun.GetComponent("LensFlare") as LensFlare).enabled = true;
			dome_E.enabled = true;
			dome_M.enabled = false;
			dome_H.enabled = false;
		}
		if(PatchesRandomizer.Current_P_Type==2) {
			tmpVect = Sun.localPosition;
			tmpVect.y = 3;
			Sun.localPosition = tmpVect;
			tmpVect = Moon.localPosition;
			tmpVect.y = 4;
			Moon.localPosition = tmpVect;
			(Moon.GetComponent("LensFlare") as LensFlare).enabled = false;
			(Sun.GetComponent("LensFlare") as LensFlare).enabled = false;
			dome_E.enabled = false;
			dome_M.enabled = true;
			dome_H.enabled = false;
		}
		if(PatchesRandomizer.Current_P_Type==3) {
			tmpVect = Sun.localPosition;
			tmpVect.y = 3;
			Sun.localPosition = tmpVect;
			tmpVect = Moon.localPosition;
			tmpVect.y = 4;
			Moon.localPosition = tmpVect;
			(Moon.GetComponent("LensFlare") as LensFlare).enabled = true;
			(Sun.GetComponent("LensFlare") as LensFlare).enabled = false;
			dome_E.enabled = false;
			dome_M.enabled = false;
			dome_H.enabled = true;
		}
	}





	/// <summary>
	/// Called from Update only while Bonus_state is positive, one step per frame.
	/// </summary>
	public virtual void AddBonus_update() {
		Vector3 tmpVect;
		// State 1 puts the bonus text at Y −18 and parks at −1; only AddBonus moves it on from
		// there.
		if(Bonus_state == 1) {
			tmpVect = HUD_Currency_Bonus_Text_T.localPosition;
			tmpVect.y = -18;
			HUD_Currency_Bonus_Text_T.localPosition = tmpVect;
			Bonus_Show_Tick = 0;
			Bonus_state = -1;
		} else if(Bonus_state == 2) {
			// Waits 3 seconds of unpaused frame time before sliding the text out.
			Bonus_Show_Tick += Time.deltaTime;
			if(Bonus_Show_Tick > 3)
				Bonus_state = 3;
		} else if(Bonus_state == 3) {
			tmpVect = HUD_Currency_Bonus_Text_T.localPosition;
			// Mathf.Lerp clamps its factor to 1. At 60 fps, 0.0167 × 109 ≈ 1.8, so the text
			// reaches 100 in one frame.
			tmpVect.y = Mathf.Lerp(tmpVect.y,100,Time.deltaTime*109);
			HUD_Currency_Bonus_Text_T.localPosition = tmpVect;
			if(HUD_Currency_Bonus_Text_T.localPosition.y > 90) {
				// The payout multiplies by the current patch type. For example, a bonus of 12 on
				// type 3 adds 36 units.
				Powerups_Main_Script.Currency_Units += Bonus_value * PatchesRandomizer.Current_P_Type;
				Bonus_state = 0;
			}
		}
	}

	/// <summary>
	/// Updates the bonus text every call, but only schedules a payout when energy is 1 or less.
	/// From idle it first sets state 1.
	/// </summary>
	public virtual void AddBonus(int val) {
		// set the pickup bonus here
		if(Bonus_state == 0) {
			Bonus_state = 1;
		}
		
		// Pads single digits with a zero, so 7 shows as "+  07" followed by the patch type.
		if(val<10)
			HUD_Currency_Bonus_Text_TM.text = "+  0" + val + "    " + PatchesRandomizer.Current_P_Type;
		else
			HUD_Currency_Bonus_Text_TM.text = "+  " + val + "    " + PatchesRandomizer.Current_P_Type;
			
		// Overrides state 1 or −1 with 2, storing val as the amount to pay after the 3 s wait.
		if(Energy_Main_Script.CurrentEnergy <= 1) {
			Bonus_value = val;
			Bonus_state = 2;
		}
	}
}
