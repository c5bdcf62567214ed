/*
 * Moves the player character along a checkpoint path and runs its boost, death and revival flow.
 * Update reads input (mouse in the editor, touches and tilt on devices) into dash, jump and glide
 * flags. FixedUpdate turns those flags into forward speed, path distance, sideways offset and
 * height, and snaps the character to ground found by a downward linecast. A streak counter, fed by
 * orb_collected and by a timer in Orb_Collection_Update, raises boost levels 1 to 3, which change
 * dash speed, camera zoom and currency per orb. When energy runs out, Death_Shashka plays the
 * death sequence and hands off to integer state machines for the second life and the second wind,
 * which either revive the character or end the run. Many values are public statics shared with
 * other scripts, so Start must run first to cache scene objects and reset them.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
[Serializable]
public class Controller_Script : MonoBehaviour
{
	Transform Ball_T;
	Transform Mesh_T;
	Transform Rot_T;
	Transform ball_armor;
	/// <summary>
	/// Far and near collider transforms, looked up by name in Start. SetShadow moves both onto the
	/// ball every physics step and copies the shadow plane's rotation onto them.
	/// </summary>
	Transform BFC_T;
	Transform BNC_T;
	/// <summary>
	/// Walk speed restored by CollidedWithObstacle. FixedUpdate then raises Current_Walk_Speed by
	/// 50 per second until it reaches Ending_Walk_Speed, so going from 100 to 150 takes about one
	/// second.
	/// </summary>
	float Starting_Walk_Speed = 100f;
	/// <summary>
	/// Walk speed in units per second. SetForwardSpeed multiplies it by fixedDeltaTime to get a
	/// per-step target distance.
	/// </summary>
	[NonSerialized]
	public static float Current_Walk_Speed;
	float Ending_Walk_Speed = 150f;
	/// <summary>
	/// Dash target before boost: 250 plus boost_increment, for example 250 + 125 = 375 at boost
	/// level 1.
	/// </summary>
	float Current_Dash_Speed = 250f;
	/// <summary>
	/// Fractions of the walk speed used as the forward target while gliding (0.9) or jumping (0.7).
	/// </summary>
	float GlideForwardFactor = 0.9f;
	float JumpForwardFactor = 0.7f;
	/// <summary>
	/// Upward velocity given at the start of a jump. SetCurrentHeight also clamps vertical velocity
	/// to plus or minus this value.
	/// </summary>
	float Jump_Push = 150f;
	/// <summary>
	/// Copied from CheckPoints_Main_Script every step in SetTransform. Rot_T is turned to its
	/// negative.
	/// </summary>
	[NonSerialized]
	public static float CurrentAngle;
	/// <summary>
	/// True whenever the character is off the ground, both after a jump and after walking off an
	/// edge. InJump is set only by a jump.
	/// </summary>
	[NonSerialized]
	public static bool InAir;
	public bool DashFlag;
	bool JumpFlag;
	/// <summary>
	/// Set only when a jump starts. SetCurrentHeight clears it on landing. While it is set, the
	/// touch code refuses a new jump and SetForwardSpeed uses the jump speed factor.
	/// </summary>
	bool InJump;
	Animation Character_A;
	Animation Character_A_wings;
	Animation Gate_A;
	/// <summary>
	/// Vertical velocity while airborne. SetCurrentHeight lowers it by GetAccel each step. A glide
	/// start sets it to zero so the slow glide gravity takes over.
	/// </summary>
	float CurrentUpwardVelocity;
	float CurrentHeight;
	bool GlideFlag;
	bool MouseReleased;
	/// <summary>
	/// Ground height under the desired position. It is -10000 when the linecast finds nothing, so
	/// an airborne character never lands there.
	/// </summary>
	float ContactPointY;
	/// <summary>
	/// Factor for the speed lerp rate. SetForwardSpeed sets it to 1 in the air and 2 on the ground
	/// while controls are enabled. While controls are disabled it keeps its last value; with the
	/// starting 200 the lerp factor passes 1 and speed drops to zero in one step.
	/// </summary>
	float Forward_Accel = 200f;
	Transform BlobShadowPlane_T;
	Vector3 CurrentDirection;
	CheckPoints_Main_Script CheckPoints_Main_Script_H;
	InGame_Script InGame_Script_H;
	Ach_Script Ach_Script_H;
	Missions_Script Missions_Script_H;
	Pits_Main_Script Pits_Main_Script_H;
	Game_Controller_Script Game_Controller_Script_H;
	SoundManager_Script SM_Script_H;
	Camera_Follow_Script Camera_Follow_Script_H;
	Powerups_Main_Script Powerups_Main_Script_H;
	Score_and_Shaska_Displayer Score_and_Shaska_Displayer_H;
	bool Groundhit;
	/// <summary>
	/// Sideways offset from the path midpoint. Calculate_Horizontal_Pos eases it toward the input
	/// and clamps it to plus or minus 20.
	/// </summary>
	float Hor_Distance;
	/// <summary>
	/// Distance travelled along the current path. Start places the ball 2 units in. SetTransform
	/// advances it by CurrentForwardSpeed each physics step.
	/// </summary>
	[NonSerialized]
	public static float CurrentDistanceOnPath;
	/// <summary>
	/// Path distance plus PatchesRandomizer.PreviousTotalDistance, the total run distance.
	/// </summary>
	[NonSerialized]
	public static float CurrentDistance;
	bool JumpAnimationFirstTime = true;
	Camera HUD_Cam;
	/// <summary>
	/// Update reads dash, jump and glide input only while this is -1. Start sets it to -1.
	/// </summary>
	int PU_Clicked_Index = -1;
	TrailRenderer TR_H;
	
	/// <summary>
	/// Touch jump latch. It is cleared when a jump fires and set again when all touches end, so in
	/// the two-touch case the first touch cannot jump again until released.
	/// </summary>
	bool MouseJumpReleased = true;
	/// <summary>
	/// CurrentDistance divided by 12, also copied into Missions_Script.CM_Mileage.
	/// </summary>
	[NonSerialized]
	public static float Current_Mileage;
	/// <summary>
	/// Next mileage mark for a notification. It grows by 500 each time it is passed: 500, then
	/// 1000, and so on.
	/// </summary>
	int Mileage_Notif_NextNumber = 500;
	Transform Pause_Button_T;
	Transform left_Button_T;
	Transform HUD_Group_T;
	Transform HUD_HealthBar;
	bool Playing_Jump_Smash;
	/// <summary>
	/// Asks FixedUpdate for the airborne smash animation. FixedUpdate clears it after choosing
	/// animations on every step in which controls are enabled.
	/// </summary>
	[NonSerialized]
	public static bool AboutToCollide;
	BoxCollider BNC_C;
	/// <summary>
	/// Start time and starting speed of a pit fall. SetForwardSpeed slows the character from
	/// PF_ST_CurrentForwardSpeed toward 0.01 measured from PF_ST.
	/// </summary>
	[NonSerialized]
	public static float PF_ST;
	[NonSerialized]
	public static float PF_ST_CurrentForwardSpeed;
	bool FirstTimeDash = true;
	Transform HUD_Boost_T;
	Transform HUD_Boost_Rotor_T;
	Renderer HUD_Boost_Visual_R;
	/// <summary>
	/// Boost rotor angle shown on the HUD, eased toward Wanted_HBRT_Rot. Dashing adds 1000 degrees
	/// per second to the target.
	/// </summary>
	float HBRT_Rot;
	float Wanted_HBRT_Rot;
	Transform HUD_SecondWind_T;
	/// <summary>
	/// Second wind state: 0 idle, 1 offer, 2 countdown, 10 accepted, 11 to 13 stone breaking, 100
	/// skipped, 1000 finished. Only play_coins_splash returns 1000 to 0.
	/// </summary>
	int Second_Wind_Status;
	bool Second_Wind_Showing;
	Transform SW_Activate_T;
	Transform SW_Skip_T;
	/// <summary>
	/// Seconds the second wind offer stays up while its bar shrinks from full to empty.
	/// </summary>
	float Second_Wind_Bar_Total_Time = 4.5f;
	float Second_Wind_Time;
	Transform SW_Bar_Group_T;
	Transform Nito_Secondlife_Visual_T;
	/// <summary>
	/// When set before Start, the boost HUD is moved off screen. Input also refuses to dash while
	/// it is set.
	/// </summary>
	[NonSerialized]
	public static bool BoostUnavailable;
	Transform[] head_start_B;
	Transform Story_Healthbars;
	Transform HUD_Crystal;
	bool FirstTimeLevel1Boost = true;
	/// <summary>
	/// Set for the whole death and revival flow. Update then clears the input flags, and
	/// FixedUpdate skips jumps and animation choice.
	/// </summary>
	[NonSerialized]
	public static bool ControlsDisabled;
	bool IsRunAnimPlaying;
	[NonSerialized]
	public static bool Wings_Enabled;
	/// <summary>
	/// Pit x position. During a pit fall, SetForwardSpeed stops the character once it passes this
	/// x.
	/// </summary>
	[NonSerialized]
	public static float Death_Pit_Pos_X;
	public Material Second_Wind_normal_Mat;
	public Material Second_Wind_cracks_Mat;
	/// <summary>
	/// One-shot guards for the death laser steps. Both are re-armed when the second life finishes
	/// (state 4).
	/// </summary>
	bool onceOnDeath = true;
	bool onceOnStop = true;
	float timeAfterDeath;
	/// <summary>
	/// Last physics step time with energy above zero. Death_Shashka measures its 1.5, 1.75 and 3
	/// second stages from it.
	/// </summary>
	float timeAfterStop;
	/// <summary>
	/// Length of timed god mode in seconds, with -1 meaning none. For example, CollidedWithObstacle
	/// sets 0.4 and the second life lift sets 6.
	/// </summary>
	float God_OnTime = -1f;
	float God_StartTime;
	/// <summary>
	/// Tracked only in god mode, from the name of the ground collider hit. It keeps timed god mode
	/// on past its time while over a pit cover.
	/// </summary>
	bool Walking_On_Pit_Cover;
	/// <summary>
	/// Shared hit result. SetTransform fills it first and ReConfirmPitFalling may overwrite it;
	/// SetShadow then uses its normal to tilt the shadow.
	/// </summary>
	RaycastHit hitInfo;
	bool died;
	float PitFalling_WaitTime = 100000f;
	//	Runtime Common Variables
	public TextMesh HBT;
	//	Runtime Boost Variables
	[NonSerialized]
	public static float boost_level;
	/// <summary>
	/// Boost streak. It rises by one per orb and by one every 0.33 s once the run ramp is full.
	/// Reaching 14, 28 or 42 (the defaults) gives boost levels 1, 2 and 3.
	/// </summary>
	int streak_count;
	/// <summary>
	/// Default thresholds, kept unless Start replaces them according to the orb level.
	/// </summary>
	int level1_streak_count = 14;
	int level2_streak_count = 28;
	int level3_streak_count = 42;
	/// <summary>
	/// Extra dash speed per boost level: 125, 200 or 300, with 500 during a head start.
	/// </summary>
	float boost_increment;
	/// <summary>
	/// Extra run speed. After a reset it ramps to 130 at 500 per second, so it fills in about 0.26
	/// s.
	/// </summary>
	[NonSerialized]
	public static float run_increment;
	/// <summary>
	/// Time of the last passive streak tick. A new tick needs level1_charge_limit seconds.
	/// </summary>
	float level1_charge;
	float level1_charge_limit = 0.33f;
	/// <summary>
	/// True once level 1 is reached. Dash input is accepted only while it is set.
	/// </summary>
	bool boost;
	/// <summary>
	/// Currency added per orb: 1, 2 or 3 by boost level, doubled when DreamMaker is enabled.
	/// </summary>
	int Currency_Increment = 1;
	int jumps_count;
	int boost_count;
	int boostlevel1_count;
	int boostlevel2_count;
	int boostlevel3_count;
	int obstacle_collission_count;
	bool Flurry_once = true;
	public Material Boost_Charge_mat;
	/// <summary>
	/// Multiplier on the lerp rate while dashing during a jump: 2, 3 or 4 by boost level.
	/// </summary>
	float boost_jump_speed = 2;
	public Texture2D[] curency_texture;
	public Material curency_mat;
	/// <summary>
	/// Set when a head start is bought. Orb_Collection_Update forces a level 3 dash with god mode
	/// until the mileage passes head_start_distance.
	/// </summary>
	bool activate_head_start;
	float head_start_distance;
	/// <summary>
	/// Current frame of the boost charge sheet. Values from 4 upward make play_boost_charge animate
	/// it; resetting it to 1 stops the animation.
	/// </summary>
	float boost_frame;
	//	Runtime Sprites Variables
	//Secondwind Variables
	Animation Second_Wind_Anim;
	TextMesh Second_Wind_Banner;
	TextMesh Second_Wind_Banner_subtext;
	//End of SecondWind Variables
	//Jumpsprite Variables
	int jump_frame = 1;
	public Transform jump_sprite_G;
	Renderer jump_sprite_rend;
	public Material jump_sprite_mat;
	/// <summary>
	/// Time of the last sprite frame change. Frames advance every 0.05 s.
	/// </summary>
	float slow_sprite;
	/// <summary>
	/// play_land runs the landing sprite. play_land_once is set by each jump so the landing effect
	/// fires once on touchdown.
	/// </summary>
	bool play_land;
	bool play_land_once;
	/// <summary>
	/// Rest z of the landing sprite, 1.5 ahead of where it was placed in the scene.
	/// </summary>
	float jump_location;
	//End of Jumpsprite Variables
	public ParticleSystem Fireworks_PS;
	/// <summary>
	/// Turned on at a checkpoint. Orb_Collection_Update then runs play_coins_splash until energy is
	/// drained.
	/// </summary>
	[NonSerialized]
	public static bool play_coins;
	/// <summary>
	/// Running bonus total during the coin splash, passed to AddBonus every frame.
	/// </summary>
	float Bonus_count;
	//End of Runtime Sprites Variables
	float SL_tick;
	/// <summary>
	/// Start of the 40 s wait in second life state 10, after which the extra life button is shown
	/// again.
	/// </summary>
	float SL_OTUI_Time;
	public Material CP_anim;
	Transform CP_Anim_T;
	/// <summary>
	/// Checkpoint sheet frame, advanced at 12 per second and cast to int, so 1 to 8 are shown
	/// before it wraps.
	/// </summary>
	float CP_anim_frame = 1;
	bool CP_Anim_Playing;
	/// <summary>
	/// Second life state: 1 to 3 revive in place, 5 to 9 lift out of a pit and land, 4 finishes, 10
	/// waits before re-offering, 0 idle.
	/// </summary>
	[NonSerialized]
	public static int SecondLife_Status;
	/// <summary>
	/// Easing values. The input grows with time and the output is its sine. Each stage ends once
	/// the input passes 1.54, just under pi/2, where the sine is close to 1.
	/// </summary>
	float Curr_Lerp_ISin_Val;
	float Curr_Lerp_Val;
	float moveTime;
	float nito_y;
	/// <summary>
	/// Set while a death is in progress with an extra life. It stops Second_life_update from taking
	/// the extra life away mid-revival.
	/// </summary>
	bool SL_Activated;
	//Second_wind variables
	int Second_Wind_Used;
	int Req_Heart_Price = 1;
	bool SW_Activated;
	/// <summary>
	/// Index of the next stone piece given the cracks material, one per step from 0 to 12.
	/// </summary>
	int SW_Mat_Counter;
	/// <summary>
	/// Prefab instantiated while the second wind offer is shown.
	/// </summary>
	public GameObject Current_Hearts_Group;
	
	Transform blastPlane;
	/// <summary>
	/// Boost blast state: 1 start, 2 animate, 3 reset, 0 idle. orb_collected sets 1 when level 2 or
	/// 3 is reached.
	/// </summary>
	int blast_State;
	float Lerp_ISin_Val;
	float Lerp_Val;
	float blastTime;
	public virtual void Start()
	{
		// Statics outlive the object, so each run resets them here before anything reads them.
		InAir = false;
		ControlsDisabled = false;
		BoostNotUsed = true;
		CurrentDistanceOnPath = 2f;
		CurrentDistance = 0;
		Current_Mileage = 0;
		CurrentAngle = 0;
		GodFactor = 1f;
		AboutToCollide = false;
		PF_ST = 0;
		PF_ST_CurrentForwardSpeed = 0;
		Death_Pit_Pos_X = 0;
		run_increment = 0;
		play_coins = false;
		SecondLife_Status = 0;
		Second_Wind_Status = 0;
		int i = 0;
		// Starts a timed analytics event. Collection_Update ends it when lives run out.
		if (InGame_Script.LoadedFromMenu)
		{
			FlurryCommon.logEvent("Time played", true);
		}
		// Scene objects are looked up by name and path. A missing object throws here and stops the
		// rest of Start.
		SM_Script_H = GameObject.Find("Sound_Manager").GetComponent(typeof(SoundManager_Script)) as SoundManager_Script;
		InGame_Script_H = GameObject.Find("Ball").GetComponent(typeof(InGame_Script)) as InGame_Script;
		Ball_T = transform;
		Rot_T = transform.Find("Ball_Rot_T");
		Mesh_T = Rot_T.Find("Ball_Mesh");
		ball_armor = Mesh_T.Find("armor_anim").transform;
		Nito_Secondlife_Visual_T = Mesh_T.Find("Second_life_visual").transform;
		HUD_Boost_T = GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Boost").transform;
		HUD_Boost_Visual_R = (Renderer)HUD_Boost_T.Find("HUD_Boost_Visual").GetComponent(typeof(Renderer));
		HUD_Boost_Rotor_T = HUD_Boost_T.Find("HUD_Boost_Rotor");
		CP_Anim_T = GameObject.Find("Health_CP").transform;
		HUD_SecondWind_T = GameObject.Find("HUD_Main_Group/HUD_SecondWind").transform;
		Character_A = (Animation)GameObject.Find("Ball/Ball_Rot_T/Ball_Mesh/Murphy_01").GetComponent(typeof(Animation));
		Character_A_wings = (Animation)GameObject.Find("Ball/Ball_Rot_T/Ball_Mesh/wings_anim").GetComponent(typeof(Animation));
		Gate_A = (Animation)GameObject.Find("Health_CP/healthcheckpoint").GetComponent(typeof(Animation));
		BlobShadowPlane_T = transform.Find("BlobShadowPlane");
		BFC_T = GameObject.Find("Ball_Far_Collider").transform;
		BNC_T = GameObject.Find("Ball_Near_Collider").transform;
		BNC_C = GameObject.Find("Ball_Near_Collider").GetComponent(typeof(BoxCollider)) as BoxCollider;
		Pits_Main_Script_H = GameObject.Find("Ball").GetComponent(typeof(Pits_Main_Script)) as Pits_Main_Script;
		CheckPoints_Main_Script_H = GetComponent(typeof(CheckPoints_Main_Script)) as CheckPoints_Main_Script;
		// The character starts on the path at CurrentDistanceOnPath, taken from
		// CheckPoints_Main_Script on the same object.
		Ball_T.position = CheckPoints_Main_Script_H.GetWSPointBasedOnDistance(CurrentDistanceOnPath);
		Current_Walk_Speed = Starting_Walk_Speed;
		HUD_Cam = (Camera)GameObject.Find("HUD_Camera").GetComponent(typeof(Camera));
		PU_Clicked_Index = -1;
		Powerups_Main_Script_H = GameObject.Find("Ball").GetComponent(typeof(Powerups_Main_Script)) as Powerups_Main_Script;
		Character_A.Stop();
		Character_A.Rewind("idle");
		// Idle plays at half speed until FixedUpdate crossfades to run.
		Character_A.Play("idle", PlayMode.StopAll);
		Character_A["idle"].speed = 0.5f;
		Camera_Follow_Script_H = Camera.main.gameObject.GetComponent(typeof(Camera_Follow_Script)) as Camera_Follow_Script;
		TR_H = (GameObject.Find("Ball_Center").GetComponent(typeof(TrailRenderer))) as TrailRenderer;
		Pause_Button_T = GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Pause").transform;
		left_Button_T = GameObject.Find("HUD_Main_Group/HUD_Group/HUD_otui_left").transform;
		// Head start buttons HUD_head_start_01 to 03. Index j matches
		// Game_Controller_Script.OTUI[j] in Get_Clicks and SetHeadStarts.
		head_start_B = new Transform[3];
		i = 0;
		for (; i < head_start_B.Length; i++)
		{
			head_start_B[i] = GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Head_Start_Group/HUD_head_start_0" + (i + 1)).transform;
		}
		// Story and tutorial runs move the head start buttons off screen at y 10000.
		if (InGame_Script.Story_Mode || InGame_Script.Tut_Mode)
		{
			i = 0;
			for (; i < head_start_B.Length; i++)
			{
				Vector3 temp_Vector3 = head_start_B[i].localPosition;
				temp_Vector3.y = 10000f;
				head_start_B[i].localPosition = temp_Vector3;
			}
			((Renderer)left_Button_T.GetComponent(typeof(Renderer))).enabled = false;
		}
		// Overrides the hide above: the extra life button shows only with OTUI[3] stock outside
		// the tutorial and story modes.
		if (Game_Controller_Script.OTUI[3] > 0 && !InGame_Script.Tut_Mode && !InGame_Script.Story_Mode)
		{
			((Renderer)left_Button_T.GetComponent(typeof(Renderer))).enabled = true;
		}
		else
		{
			((Renderer)left_Button_T.GetComponent(typeof(Renderer))).enabled = false;
		}
		Flurry_once = true;
		onceOnDeath = true;
		onceOnStop = true;
		InGame_Script.okToDie = false;
		((Animation)Mesh_T.Find("Murphy_01").transform.GetComponent(typeof(Animation))).Rewind("death");
		((Animation)Mesh_T.Find("armor_anim").transform.GetComponent(typeof(Animation))).Rewind("fall");
		slow_sprite = Time.time;
		// The sprite's rest position and renderer are read once here; play_sprite returns the
		// sprite to this z.
		jump_location = jump_sprite_G.localPosition.z + 1.5f;
		jump_sprite_rend = (Renderer)jump_sprite_G.FindChild("jump").GetComponent(typeof(Renderer));
		Powerups_Main_Script_H = GameObject.Find("Ball").GetComponent(typeof(Powerups_Main_Script)) as Powerups_Main_Script;
		Score_and_Shaska_Displayer_H = GameObject.Find("Ball").GetComponent(typeof(Score_and_Shaska_Displayer)) as Score_and_Shaska_Displayer;
		HUD_Group_T = GameObject.Find("HUD_Main_Group/HUD_Group").transform;
		HUD_HealthBar = GameObject.Find("HUD_Main_Group/HUD_Group/Healthbar").transform;
		Character_A_wings.Play("idle");
		if (BoostUnavailable)
		{
			Vector3 temp_Vector3_1 = HUD_Boost_T.localPosition;
			temp_Vector3_1.y = 10000f;
			HUD_Boost_T.localPosition = temp_Vector3_1;
		}
		// These two handles exist only when loaded from the menu. Every use of them below is
		// guarded by the same flag.
		if (InGame_Script.LoadedFromMenu)
		{
			Ach_Script_H = GameObject.Find("Controller").GetComponent(typeof(Ach_Script)) as Ach_Script;
			Game_Controller_Script_H = GameObject.Find("Controller").GetComponent(typeof(Game_Controller_Script)) as Game_Controller_Script;
		}
		Missions_Script_H = GameObject.Find("Ball").GetComponent(typeof(Missions_Script)) as Missions_Script;
		// Orb level 4 sets the step between boost thresholds. For example, level 3 gives 10, 20
		// and 30. Other values keep 14, 28 and 42.
		if (InGame_Script.CurrentOrbLevels[4] == 1)
		{
			level1_streak_count = 14;
			level2_streak_count = 14 + level1_streak_count;
			level3_streak_count = 14 + level2_streak_count;
		}
		else if (InGame_Script.CurrentOrbLevels[4] == 2)
		{
			level1_streak_count = 12;
			level2_streak_count = 12 + level1_streak_count;
			level3_streak_count = 12 + level2_streak_count;
		}
		else if (InGame_Script.CurrentOrbLevels[4] == 3)
		{
			level1_streak_count = 10;
			level2_streak_count = 10 + level1_streak_count;
			level3_streak_count = 10 + level2_streak_count;
		}
		else if (InGame_Script.CurrentOrbLevels[4] == 4)
		{
			level1_streak_count = 8;
			level2_streak_count = 8 + level1_streak_count;
			level3_streak_count = 8 + level2_streak_count;
		}
		else if (InGame_Script.CurrentOrbLevels[4] == 5)
		{
			level1_streak_count = 6;
			level2_streak_count = 6 + level1_streak_count;
			level3_streak_count = 6 + level2_streak_count;
		}
		// Shows frame 1 of the 8 by 8 boost charge sheet.
		SetFrameInSpriteSheet_X(8, 8, 1, Boost_Charge_mat);
		Story_Healthbars = GameObject.Find("HUD_Main_Group/HUD_Group/Healthbar/healthbar_story_middlegroup").transform;
		// Story mode keeps the segmented story health bar and removes the checkpoint object.
		// Endless mode removes the story bars and moves the crystal off screen.
		if (InGame_Script.Story_Mode)
		{
			((Renderer)GameObject.Find("HUD_Main_Group/HUD_Group/Healthbar/EndlessLifebar_bg").GetComponent(typeof(Renderer))).enabled = false;
			((Renderer)GameObject.Find("HUD_Main_Group/HUD_Group/Healthbar/healthbar_middlegroup/healthbar_middle").GetComponent(typeof(Renderer))).enabled = false;
			Vector3 temp_Vector3_2 = GameObject.Find("HUD_Main_Group/HUD_Group/Healthbar/healthbar_headmaingroup").transform.localPosition;
			temp_Vector3_2.y = 1000f;
			GameObject.Find("HUD_Main_Group/HUD_Group/Healthbar/healthbar_headmaingroup").transform.localPosition = temp_Vector3_2;
			UnityEngine.Object.Destroy(CP_Anim_T.gameObject);
		}
		else
		{
			((Renderer)GameObject.Find("HUD_Main_Group/HUD_Group/Healthbar/StoryLifebar_bg").GetComponent(typeof(Renderer))).enabled = false;
			UnityEngine.Object.Destroy(Story_Healthbars.gameObject);
			HUD_Crystal = GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Crystal").transform;
			Vector3 temp_Vector3_3 = HUD_Crystal.localPosition;
			temp_Vector3_3.y = 1000;
			HUD_Crystal.localPosition = temp_Vector3_3;
		}
		// The blast plane stays hidden until BoostBlast shows it.
		blastPlane = Mesh_T.Find("boostblast").transform;
		((Renderer)blastPlane.GetComponent(typeof(Renderer))).enabled = false;
		// The extra life visual waits at y 1000 until bought in Get_Clicks.
		Vector3 temp_Vector3_4 = Nito_Secondlife_Visual_T.localPosition;
		temp_Vector3_4.y = 1000;
		Nito_Secondlife_Visual_T.localPosition = temp_Vector3_4;
		Second_Wind_Anim = HUD_SecondWind_T.Find("Second_Wind").GetComponent("Animation") as Animation;
		SW_Activate_T = HUD_SecondWind_T.Find("SW_GroupToDisappear/SW_Activate");
		SW_Skip_T = HUD_SecondWind_T.Find("SW_GroupToDisappear/SW_Skip");
		SW_Bar_Group_T = HUD_SecondWind_T.Find("SW_GroupToDisappear/SW_Bar_Main_Group/SW_Bar_Group").transform;
	}
	[NonSerialized]
	public static float Obs_Dist_Fector = 0.23f;
	/// <summary>
	/// Distance moved along the path per physics step, not per second. For example, a walk speed of
	/// 100 at a 0.02 s step gives a target of 2.
	/// </summary>
	[NonSerialized]
	public static float CurrentForwardSpeed = 0.5f;
	/// <summary>
	/// Multiplies every forward speed target in SetForwardSpeed.
	/// </summary>
	[NonSerialized]
	public static float GodFactor = 1f;
	[NonSerialized]
	public static bool BoostNotUsed = true;
	/// <summary>
	/// While set, Orb_Collection_Update forces a level 3 dash with full energy. checkpoint clears
	/// it.
	/// </summary>
	[NonSerialized]
	public static bool start_boost = true;
	public virtual void Update()
	{
		// Runs before the pause check, so end-of-run analytics are sent even while paused.
		Collection_Update();
		if (InGame_Script.GamePaused)
		{
			return;
		}
		// Editor-only debug keys and touch counts for energy, god mode and the frame counter.
		if (Application.isEditor)
		{
			if (Input.GetKey("d"))
			{
				Energy_Main_Script.CurrentEnergy = 0;
			}
			if (Input.GetKey("t"))
			{
				Energy_Main_Script.CurrentEnergy = 30;
			}
			if (Input.GetKey("g") || Input.touchCount == 3)
			{
				Powerups_Main_Script_H.Activate_God_Mode(true);
			}
			if (Input.GetKey("h") || Input.touchCount == 4)
			{
				Powerups_Main_Script_H.Activate_God_Mode(false);
			}
			if (Input.GetKey("f") || Input.touchCount == 5)
			{
				(GameObject.Find("Debug_Info").GetComponent(typeof(framespersecond)) as framespersecond).enabled = true;
				(GameObject.Find("Debug_Info").GetComponent(typeof(GUIText)) as GUIText).enabled = true;
			}
		}
		// Clicks on pause, extra life, second wind and head start buttons are handled before the
		// movement input.
		Get_Clicks();
		if (InGame_Script.Tut_Mode && Tut_Script.Tut_Stage == 15)
		{
			Tut_Script.BoostOn = DashFlag;
		}
		// While disabled, input intent is cleared, but a head start keeps its forced dash.
		if (ControlsDisabled)
		{
			JumpFlag = false;
			if (!activate_head_start)
			{
				DashFlag = false;
			}
			GlideFlag = false;
			MouseReleased = true;
			MouseJumpReleased = true;
			FirstTimeLevel1Boost = true;
		}
		if (!ControlsDisabled)
		{
			// Editor controls: holding the left button dashes, and a right click jumps on the
			// ground or glides in the air.
			if (Application.isEditor && PU_Clicked_Index == -1)
			{
				if (Input.GetMouseButton(0))
				{
					if (!InAir && boost && !BoostUnavailable)
					{
						// A dash needs a fresh press. Until the first release, MouseReleased is
						// false and FirstTimeDash is true, so a button held from before boost was
						// unlocked does not dash. After any dash, FirstTimeDash stays false and
						// later holds dash at once.
						if (MouseReleased)
						{
							FirstTimeDash = false;
							DashFlag = true;
						}
						else if (!FirstTimeDash)
						{
							DashFlag = true;
						}
						else
						{
							DashFlag = false;
						}
						// Reports the boost achievement once per press. It is re-armed when the
						// button is released.
						if (FirstTimeLevel1Boost)
						{
							FirstTimeLevel1Boost = false;
							if (InGame_Script.LoadedFromMenu)
							{
								Ach_Script_H.BoostUsed(1);
							}
						}
					}
				}
				else if (!Input.GetMouseButton(0))
				{
					DashFlag = false;
					MouseReleased = true;
					FirstTimeLevel1Boost = true;
				}
				// GetMouseButtonDown fires once per press, so holding the button does not repeat
				// jumps.
				if (Input.GetMouseButtonDown(1))
				{
					if (!InAir)
					{
						jumps_count++;
						SM_Script_H.PlaySound(Sounds_List.Jump);
						JumpFlag = true;
						if (InGame_Script.Tut_Mode && Tut_Script.Tut_Stage == 9)
						{
							Tut_Script.JumpDone = true;
						}
					}
					else
					{
						// Gliding replaces the dash and zeroes upward velocity, so the glide
						// gravity of 1 gives a slow fall.
						if (Wings_Enabled)
						{
							DashFlag = false;
							GlideFlag = true;
							if (InGame_Script.LoadedFromMenu)
							{
								Ach_Script_H.Ach_SpecialCase(3);
							}
							CurrentUpwardVelocity = 0;
						}
					}
				}
				else if (!Input.GetMouseButton(1))
				{
					JumpFlag = false;
					GlideFlag = false;
				}
			}
			else if (!Application.isEditor && PU_Clicked_Index == -1)
			{
				if (Input.touchCount > 0)
				{
					if (!InAir)
					{
						if (Input.touchCount == 1)
						{
							// boost_count counts left-half touches that end, and is reported by
							// Collection_Update.
							if (!(Input.GetTouch(0).position.x >= Screen.width / 2f))
							{
								if (Input.GetTouch(0).phase == TouchPhase.Ended)
								{
									boost_count++;
								}
							}
							if (!(Input.GetTouch(0).position.x >= Screen.width / 2f))
							{
								if (boost && !BoostUnavailable)
								{
									if (MouseReleased)
									{
										FirstTimeDash = false;
										DashFlag = true;
									}
									else if (!FirstTimeDash)
									{
										DashFlag = true;
									}
									if (FirstTimeLevel1Boost)
									{
										FirstTimeLevel1Boost = false;
										if (InGame_Script.LoadedFromMenu)
										{
											Ach_Script_H.BoostUsed(1);
										}
									}
								}
							}
							// A jump needs the right half, the character not already in a jump,
							// and Tut_Script.TutMouseDown clear.
							if (!(Input.GetTouch(0).position.x <= Screen.width / 2f) && !InJump && !Tut_Script.TutMouseDown)
							{
								MonoBehaviour.print("JUMPING");
								jumps_count++;
								SM_Script_H.PlaySound(Sounds_List.Jump);
								JumpFlag = true;
								if (InGame_Script.Tut_Mode && Tut_Script.Tut_Stage == 9)
								{
									Tut_Script.JumpDone = true;
								}
								MouseJumpReleased = false;
							}
							else
							{
								MouseJumpReleased = true;
							}
						}
						else if (Input.touchCount == 2)
						{
							// && binds tighter than ||, so this counts a left-half first touch in
							// any phase, or a non-right second touch when the first touch has
							// ended.
							if (Input.GetTouch(0).position.x < Screen.width / 2f || !(Input.GetTouch(1).position.x >= Screen.width / 2f) && Input.GetTouch(0).phase == TouchPhase.Ended)
							{
								boost_count++;
							}
							if (Input.GetTouch(0).position.x < Screen.width / 2f || !(Input.GetTouch(1).position.x >= Screen.width / 2f))
							{
								if (boost && !BoostUnavailable)
								{
									if (MouseReleased)
									{
										FirstTimeDash = false;
										DashFlag = true;
									}
									else if (!FirstTimeDash)
									{
										DashFlag = true;
									}
									if (FirstTimeLevel1Boost)
									{
										FirstTimeLevel1Boost = false;
										if (InGame_Script.LoadedFromMenu)
										{
											Ach_Script_H.BoostUsed(1);
										}
									}
								}
							}
							// Either touch on the right half can jump. For the first touch,
							// MouseJumpReleased must also still be set.
							if (!(Input.GetTouch(0).position.x <= Screen.width / 2f) && !InJump && MouseJumpReleased || !(Input.GetTouch(1).position.x <= Screen.width / 2f) && !InJump)
							{
								if (!Tut_Script.TutMouseDown)
								{
									jumps_count++;
									SM_Script_H.PlaySound(Sounds_List.Jump);
									JumpFlag = true;
									if (InGame_Script.Tut_Mode && Tut_Script.Tut_Stage == 9)
									{
										Tut_Script.JumpDone = true;
									}
									MouseJumpReleased = false;
								}
							}
						}
					}
					else
					{
						if (!(Input.mousePosition.x <= Screen.width / 2f) && MouseReleased)
						{
							if (Wings_Enabled)
							{
								GlideFlag = true;
								if (InGame_Script.LoadedFromMenu)
								{
									Ach_Script_H.Ach_SpecialCase(3);
								}
								CurrentUpwardVelocity = 0;
							}
						}
					}
					MouseReleased = false;
				}
				else
				{
					// With no touches, all input intent is cleared and the release latches are
					// re-armed.
					JumpFlag = false;
					if (!activate_head_start)
					{
						DashFlag = false;
					}
					GlideFlag = false;
					MouseReleased = true;
					MouseJumpReleased = true;
					FirstTimeLevel1Boost = true;
				}
			}
		}
		// Runs after input so that the start boost and head start can force DashFlag on again.
		Orb_Collection_Update();
	}
	public virtual void FixedUpdate()
	{
		if (InGame_Script.GamePaused)
		{
			return;
		}
		// Advances the landing dust sprite started on touchdown.
		if (play_land)
		{
			play_sprite();
		}
		if (God_OnTime != -1)
		{
			God_Timed();
		}
		// Checkpoint animation, second wind, extra life and mileage notices exist only outside
		// story mode.
		if (!InGame_Script.Story_Mode)
		{
			play_CP_anim();
			if (Second_Wind_Status > 0)
			{
				Second_Wind_Shashka();
			}
			if (Energy_Main_Script.Lives > 1)
			{
				Second_life_update();
			}
			// While a revival is running, the rest of the step is skipped. State 10 is only a
			// timer, so the run continues during it.
			if (SecondLife_Status > 0)
			{
				second_life_shashka();
				if (SecondLife_Status != 10)
				{
					return;
				}
			}
			// For example, mileage 500.2 raises notice 500 and moves the next mark to 1000.
			if (!(Current_Mileage <= Mileage_Notif_NextNumber))
			{
				Score_and_Shaska_Displayer.Mileage_Notif_Flag = Mileage_Notif_NextNumber;
				Mileage_Notif_NextNumber += 500;
				SM_Script_H.PlaySound(Sounds_List.Mileage);
			}
		}
		// With no energy left, the death sequence takes over. It returns true while it wants
		// movement stopped for this step.
		if (!(Energy_Main_Script.CurrentEnergy > 0))
		{
			if (Death_Shashka())
			{
				return;
			}
		}
		else
		{
			timeAfterStop = Time.time;
		}
		// Dashing shakes the camera only on the ground, shows the trail and spins the boost rotor.
		if (DashFlag)
		{
			if (InAir)
			{
				Camera_Follow_Script.Cam_Shake_Boost = false;
			}
			else
			{
				Camera_Follow_Script.Cam_Shake_Boost = true;
			}
			TR_H.time = 0.1f;
			BoostNotUsed = false;
			Wanted_HBRT_Rot += 1000f * Time.fixedDeltaTime;
		}
		else
		{
			Camera_Follow_Script_H.WantedOrthoSize = 65f;
			Camera_Follow_Script.Cam_Shake_Boost = false;
			TR_H.time = 0f;
		}
		// Eases the shown rotor angle by 2 times fixedDeltaTime of the gap each step.
		HBRT_Rot = Mathf.Lerp(HBRT_Rot, Wanted_HBRT_Rot, Time.fixedDeltaTime * 2f);
		Vector3 temp_Vector3 = HUD_Boost_Rotor_T.localEulerAngles;
		temp_Vector3.z = HBRT_Rot;
		HUD_Boost_Rotor_T.localEulerAngles = temp_Vector3;
		// Speed is set before SetTransform, so movement in this step uses the new speed.
		SetForwardSpeed();
		// Story run ending: status 2 crawls at 8 per step, and higher values stop and hide the
		// character and skip movement.
		if (InGame_Script.Story_Mode && Missions_Script.FTB_Status > 0)
		{
			if (Missions_Script_H.CheckPostEndingType())
			{
				if (Missions_Script.FTB_Status == 2)
				{
					CurrentForwardSpeed = 8;
				}
				else if (Missions_Script.FTB_Status > 2)
				{
					CurrentForwardSpeed = 0;
					Vector3 temp_Vector3_1 = Rot_T.FindChild("Ball_Mesh/Murphy_01").transform.localPosition;
					temp_Vector3_1.y = 1000;
					Rot_T.FindChild("Ball_Mesh/Murphy_01").transform.localPosition = temp_Vector3_1;
					return;
				}
			}
			else
			{
				if (Missions_Script.FTB_Status >= 2)
				{
					CurrentForwardSpeed = 0;
				}
			}
		}
		SetTransform();
		SetShadow();
		// Jumps and animation choice are skipped during the death and revival flow.
		if (ControlsDisabled)
		{
			return;
		}
		if (!InAir)
		{
			// One-shot landing effects, armed by each jump: dust sprite, sound, folding wings and
			// re-armed jump animation.
			if (play_land_once)
			{
				play_land = true;
				jump_sprite_rend.enabled = true;
				SM_Script_H.PlaySound(Sounds_List.Land);
				play_land_once = false;
				slow_sprite = Time.time;
				JumpAnimationFirstTime = true;
				if (Character_A_wings.IsPlaying("glide_w"))
				{
					Character_A_wings["folding"].speed = 1f;
					Character_A_wings.Play("folding");
					Character_A_wings.PlayQueued("idle");
				}
				Playing_Jump_Smash = false;
				IsRunAnimPlaying = false;
			}
			if (IsRunAnimPlaying)
			{
				// Run animation speed follows forward speed; for example, speed 3 per step plays
				// it at 0.5.
				Character_A["run"].speed = CurrentForwardSpeed / 6f;
			}
			else if (!Character_A.IsPlaying("run_smash"))
			{
				IsRunAnimPlaying = true;
				Character_A.CrossFade("run", 0.2f);
			}
		}
		else
		{
			// Wings open from idle, then crossfade into the glide loop. When not gliding they fold
			// back.
			if (GlideFlag)
			{
				if (Character_A_wings.IsPlaying("idle"))
				{
					Character_A_wings.Play("opening");
					SM_Script_H.PlaySound(Sounds_List.WingsOpen);
				}
				else if (Character_A_wings.IsPlaying("opening") || Character_A_wings.IsPlaying("folding"))
				{
					Character_A_wings.CrossFade("glide_w", 0.5f);
				}
			}
			else
			{
				if (Character_A_wings.IsPlaying("glide_w"))
				{
					Character_A_wings["folding"].speed = 1f;
					Character_A_wings.Play("folding");
					Character_A_wings.PlayQueued("idle");
				}
				// The jump animation starts once per jump and queues glide after it.
				if (JumpAnimationFirstTime && InJump)
				{
					Character_A.Rewind("jump");
					JumpAnimationFirstTime = false;
					Character_A.CrossFade("jump", 0.1f);
					Character_A.CrossFadeQueued("glide", 0.1f, QueueMode.CompleteOthers);
				}
				if (Character_A.IsPlaying("glide"))
				{
					Playing_Jump_Smash = false;
				}
			}
			// The smash lead-in plays once and is not restarted while a smash or jump animation is
			// running.
			if (AboutToCollide)
			{
				if (!Character_A.IsPlaying("jump_smash_prep") && !Playing_Jump_Smash && !Character_A.IsPlaying("jump_smash_st") && !Character_A.IsPlaying("jump"))
				{
					Character_A.Stop();
					Character_A.Play("jump_smash_st");
					Character_A.PlayQueued("jump_smash_prep");
				}
			}
			else
			{
				Playing_Jump_Smash = false;
				if (Character_A.IsPlaying("jump_smash_prep") || !InJump)
				{
					Character_A.CrossFade("glide", 0.3f);
					IsRunAnimPlaying = false;
				}
			}
		}
		// Cleared on every step that gets here, so a collision warning lasts until the next step
		// unless set again.
		AboutToCollide = false;
		// The jump request is consumed here. Height starts from the current y with upward velocity
		// 150.
		if (JumpFlag)
		{
			Character_A["jump"].speed = 1.2f;
			JumpFlag = false;
			play_land_once = true;
			InJump = true;
			InAir = true;
			CurrentUpwardVelocity = Jump_Push;
			CurrentHeight = Ball_T.position.y;
		}
		// Walk speed climbs 50 per second up to 150.
		if (!(Current_Walk_Speed >= Ending_Walk_Speed))
		{
			Current_Walk_Speed += 50f * Time.fixedDeltaTime;
		}
	}
	void SetShadow()
	{
		// The shadow sits 0.7 above the ground contact point, tilted to the ground normal and
		// turned with the character.
		Vector3 temp_Vector3 = BlobShadowPlane_T.position;
		temp_Vector3.y = ContactPointY + 0.7f;
		BlobShadowPlane_T.position = temp_Vector3;
		BlobShadowPlane_T.up = hitInfo.normal;
		Vector3 temp_Vector3_1 = BlobShadowPlane_T.localEulerAngles;
		temp_Vector3_1.y = Rot_T.localEulerAngles.y;
		BlobShadowPlane_T.localEulerAngles = temp_Vector3_1;
		// Both colliders follow the ball and share the shadow's rotation.
		BFC_T.position = Ball_T.position;
		BFC_T.localEulerAngles = BlobShadowPlane_T.localEulerAngles;
		BNC_T.position = Ball_T.position;
		BNC_T.localEulerAngles = BlobShadowPlane_T.localEulerAngles;
		Vector3 temp_Vector3_2 = BNC_C.size;
		// The near collider grows with speed and is shifted by half its length so it reaches
		// forward from the ball. For example, speed 2 gives size 9 and centre 4.5.
		temp_Vector3_2.x = CurrentForwardSpeed + 7f;
		BNC_C.size = temp_Vector3_2;
		Vector3 temp_Vector3_3 = BNC_C.center;
		temp_Vector3_3.x = BNC_C.size.x / 2f;
		BNC_C.center = temp_Vector3_3;
	}
	public virtual void SetTransform()
	{
		float Wanted_LR_Movement = GetLeftRight_Input();
		// The checkpoint script advances the path distance by this step's speed and updates the
		// current midpoint, direction and angle read below.
		CurrentDistanceOnPath = CheckPoints_Main_Script_H.SetNextMidPointandRotation(CurrentDistanceOnPath, CurrentForwardSpeed);
		CurrentDistance = CurrentDistanceOnPath + PatchesRandomizer.PreviousTotalDistance;
		// For example, 600 units of total distance is 50 mileage.
		Current_Mileage = CurrentDistance / 12f;
		Missions_Script.CM_Mileage = Current_Mileage;
		CurrentAngle = CheckPoints_Main_Script_H.CurrentAngle;
		Vector3 temp_Vector3 = Rot_T.localEulerAngles;
		temp_Vector3.y = -CurrentAngle;
		Rot_T.localEulerAngles = temp_Vector3;
		CurrentDirection = CheckPoints_Main_Script_H.CurrentDir;
		Vector3 Desired_Horinzontal_Pos;
		Desired_Horinzontal_Pos = Calculate_Horizontal_Pos(Wanted_LR_Movement);
		bool hit = false;
		// Casts from 20 above to 100 below the desired position, against the layer mask 512 only.
		hit = Physics.Linecast(Desired_Horinzontal_Pos + new Vector3(0, 20, 0), Desired_Horinzontal_Pos + new Vector3(0, -100, 0), out hitInfo, 512);
		if (hit && !InGame_Script.PitFallingStart)
		{
			ContactPointY = hitInfo.point.y;
			// Only in god mode, record whether the ground under the character is a pit cover, for
			// God_Timed.
			if (InGame_Script.GodMode)
			{
				if (hitInfo.collider.name == "PitCovers")
				{
					Walking_On_Pit_Cover = true;
				}
				else
				{
					Walking_On_Pit_Cover = false;
				}
			}
		}
		else
		{
			// No ground below: -10000 stops SetCurrentHeight from landing and sends the shadow far
			// down.
			ContactPointY = -10000f;
			if (!InAir)
			{
				// Walking, not jumping, off an edge: a second cast 5 units away in z must also
				// miss before the pit fall starts.
				if (!InJump)
				{
					if (ReConfirmPitFalling(Desired_Horinzontal_Pos, Wanted_LR_Movement))
					{
						if (!InGame_Script.PitFallingStart)
						{
							Pits_Main_Script_H.SetPitValues();
						}
					}
				}
				// Leaving the ground without a jump starts a fall with zero upward velocity, so
				// gravity of 300 pulls the character down.
				InAir = true;
				CurrentUpwardVelocity = 0;
				CurrentHeight = Ball_T.position.y;
			}
		}
		if (!InAir)
		{
			// On the ground the character rides 0.6 above the contact point.
			Vector3 temp_Vector3_1 = Ball_T.position;
			temp_Vector3_1.y = ContactPointY + 0.6f;
			Ball_T.position = temp_Vector3_1;
		}
		else
		{
			SetCurrentHeight();
			Vector3 temp_Vector3_2 = Ball_T.position;
			temp_Vector3_2.y = CurrentHeight;
			Ball_T.position = temp_Vector3_2;
		}
		// x and z come from the path midpoint plus the sideways offset; y was set above.
		Vector3 temp_Vector3_3 = Ball_T.position;
		temp_Vector3_3.x = Desired_Horinzontal_Pos.x;
		Ball_T.position = temp_Vector3_3;
		Vector3 temp_Vector3_4 = Ball_T.position;
		temp_Vector3_4.z = Desired_Horinzontal_Pos.z;
		Ball_T.position = temp_Vector3_4;
		// A fall below y -200 also starts the pit fall if it has not started yet.
		if (Ball_T.position.y < -200f)
		{
			if (!InGame_Script.PitFallingStart)
			{
				Pits_Main_Script_H.SetPitValues();
			}
		}
	}
	/// <summary>
	/// Casts again 5 units along +z (input zero or right) or -z (input left). Returns true when
	/// that cast also misses. It overwrites hitInfo.
	/// </summary>
	bool ReConfirmPitFalling(Vector3 Desired_Horinzontal_Pos, float LR_M)
	{
		bool hit = false;
		if (!(LR_M < 0))
		{
			hit = Physics.Linecast(Desired_Horinzontal_Pos + new Vector3(0, 20, 5), Desired_Horinzontal_Pos + new Vector3(0, -100, 5), out hitInfo, 512);
		}
		else
		{
			hit = Physics.Linecast(Desired_Horinzontal_Pos + new Vector3(0, 20, -5), Desired_Horinzontal_Pos + new Vector3(0, -100, -5), out hitInfo, 512);
		}
		return !hit;
	}
	/// <summary>
	/// Keeps god mode switched on each step until God_OnTime seconds have passed, and stays on past
	/// that while over a pit cover.
	/// </summary>
	public virtual void God_Timed()
	{
		if (!(Time.time - God_StartTime > God_OnTime))
		{
			Powerups_Main_Script_H.Activate_God_Mode(true);
		}
		else
		{
			if (!Walking_On_Pit_Cover)
			{
				God_OnTime = -1;
				Powerups_Main_Script_H.Activate_God_Mode(false);
			}
		}
	}
	public virtual bool Death_Shashka()
	{
		// Runs every physics step while energy is zero, and returns true while movement should
		// stop.
		ControlsDisabled = true;
		// Marks the extra life as in use so it cannot time out during the death.
		if (Energy_Main_Script.Lives > 1)
		{
			SL_Activated = true;
		}
		// Pit death with an extra life skips the death animation and enters revival state 3, which
		// handles the pit case.
		if (InGame_Script.PitFallingStart && Energy_Main_Script.Lives > 1)
		{
			SecondLife_Status = 3;
			Camera_Follow_Script.Death_Cam_Status = 2;
			moveTime = Time.time;
			Vector3 temp_Vector3 = HUD_Group_T.localPosition;
			temp_Vector3.z = -200;
			HUD_Group_T.localPosition = temp_Vector3;
			Vector3 temp_Vector3_1 = HUD_HealthBar.localPosition;
			temp_Vector3_1.z = 205;
			HUD_HealthBar.localPosition = temp_Vector3_1;
			Character_A.Play("death");
			Character_A["death"].speed = 5f;
			return true;
		}
		// Pit death without a second wind offer on screen ends the run at once.
		if (InGame_Script.PitFallingStart && !Second_Wind_Showing)
		{
			InGame_Script.okToDie = true;
			Energy_Main_Script.Lives = 0;
		}
		// Outside a pit, the death animation starts once at normal speed and the HUD is pushed
		// back in z.
		if (!Character_A.IsPlaying("death") && !InGame_Script.PitFallingStart)
		{
			Character_A["death"].speed = 1f;
			Character_A.Play("death");
			Vector3 temp_Vector3_2 = HUD_Group_T.localPosition;
			temp_Vector3_2.z = -200;
			HUD_Group_T.localPosition = temp_Vector3_2;
			Vector3 temp_Vector3_3 = HUD_HealthBar.localPosition;
			temp_Vector3_3.z = 205;
			HUD_HealthBar.localPosition = temp_Vector3_3;
		}
		GlideFlag = false;
		run_increment = 0;
		InAir = false;
		DashFlag = false;
		JumpFlag = false;
		InJump = false;
		// At 80% of the death animation the character counts as dead, and a last-life death offers
		// the second wind.
		if (!(Character_A["death"].normalizedTime < 0.8f))
		{
			died = true;
			if (Second_Wind_Status == 0 && Energy_Main_Script.Lives == 1)
			{
				Second_Wind_Status = 1;
			}
		}
		// Once the animation is done and at least 1.75 s have passed since energy ran out, the
		// armor fall runs once. After 1.5 s more, the character either revives with an extra life
		// or, after 2.5 s with no second wind offer on screen, the run ends.
		if (!(Character_A["death"].normalizedTime < 1) && !(Time.time - timeAfterStop <= 1.75f))
		{
			if (onceOnDeath)
			{
				timeAfterDeath = Time.time;
				Camera_Follow_Script.Death_Cam_Status = 1;
				onceOnDeath = false;
				Vector3 temp_Vector3_4 = Mesh_T.Find("Death_laser").localPosition;
				temp_Vector3_4.y = 300;
				Mesh_T.Find("Death_laser").localPosition = temp_Vector3_4;
				((Animation)Mesh_T.Find("armor_anim").transform.GetComponent(typeof(Animation))).Rewind("fall");
				((Animation)Mesh_T.Find("armor_anim").transform.GetComponent(typeof(Animation))).Play("fall");
				((Animation)Mesh_T.Find("armor_anim").transform.GetComponent(typeof(Animation)))["fall"].speed = 1f;
			}
			if (!(Time.time - timeAfterDeath <= 1.5f))
			{
				// An extra life, whether bought or from an accepted second wind, starts revival
				// state 1.
				if (Energy_Main_Script.Lives > 1)
				{
					SecondLife_Status = 1;
					Camera_Follow_Script.Death_Cam_Status = 2;
					moveTime = Time.time;
					Vector3 temp_Vector3_5 = HUD_HealthBar.localPosition;
					temp_Vector3_5.z = 5;
					HUD_HealthBar.localPosition = temp_Vector3_5;
					MonoBehaviour.print("set hud to 0");
				}
				else
				{
					if (!Second_Wind_Showing && !(Time.time - timeAfterDeath <= 2.5f))
					{
						InGame_Script.okToDie = true;
						Energy_Main_Script.Lives = 0;
					}
				}
			}
			return true;
		}
		else if (!(Character_A["death"].normalizedTime < 1) && onceOnDeath)
		{
			// Between the animation's end and 1.75 s: at 1.5 s the laser appears and the character
			// is swapped for the armor; until 3 s the laser grows toward scale 10 and rises toward
			// 300.
			float laser_speed = 0.25f;
			if (onceOnStop && !(Time.time - timeAfterStop <= 1.5f))
			{
				((Renderer)Mesh_T.Find("Death_laser/Death_laser_child").GetComponent(typeof(Renderer))).enabled = true;
				Vector3 temp_Vector3_6 = Mesh_T.Find("armor_anim").transform.localPosition;
				temp_Vector3_6.y = -1;
				Mesh_T.Find("armor_anim").transform.localPosition = temp_Vector3_6;
				Vector3 temp_Vector3_7 = Mesh_T.Find("Murphy_01").transform.localPosition;
				temp_Vector3_7.y = 1000;
				Mesh_T.Find("Murphy_01").transform.localPosition = temp_Vector3_7;
				Vector3 temp_Vector3_8 = Mesh_T.Find("wings_anim").transform.localPosition;
				temp_Vector3_8.y = 1000;
				Mesh_T.Find("wings_anim").transform.localPosition = temp_Vector3_8;
				GlideFlag = false;
				onceOnStop = false;
			}
			else if (!onceOnStop && !(Time.time - timeAfterStop >= 3))
			{
				Vector3 temp_Vector3_9 = Mesh_T.Find("Death_laser").localScale;
				temp_Vector3_9.y = Mathf.Lerp(Mesh_T.Find("Death_laser").localScale.y, 10f, Time.fixedDeltaTime * laser_speed);
				Mesh_T.Find("Death_laser").localScale = temp_Vector3_9;
				Vector3 temp_Vector3_10 = Mesh_T.Find("Death_laser").localScale;
				temp_Vector3_10.x = Mathf.Lerp(Mesh_T.Find("Death_laser").localScale.x, 10f, Time.fixedDeltaTime * laser_speed);
				Mesh_T.Find("Death_laser").localScale = temp_Vector3_10;
				Vector3 temp_Vector3_11 = Mesh_T.Find("Death_laser").localPosition;
				temp_Vector3_11.y = Mathf.Lerp(Mesh_T.Find("Death_laser").localPosition.y, 300f, Time.fixedDeltaTime * laser_speed * (Time.time - timeAfterStop) * 0.5f);
				Mesh_T.Find("Death_laser").localPosition = temp_Vector3_11;
			}
			return true;
		}
		// False while the death animation is still playing, so FixedUpdate keeps moving the
		// character as its speed decays.
		return false;
	}
	void SetCurrentHeight()
	{
		// Gravity is 300 per second squared, or 1 while gliding. For example, a 150 jump peaks
		// after 0.5 s at 37.5 above the start.
		CurrentUpwardVelocity -= Time.fixedDeltaTime * GetAccel();
		CurrentUpwardVelocity = Mathf.Clamp(CurrentUpwardVelocity, -Jump_Push, Jump_Push);
		if (!InGame_Script.PitFallingStart)
		{
			CurrentHeight += CurrentUpwardVelocity * Time.fixedDeltaTime;
		}
		else
		{
			// During a pit fall, height drops at a fixed 40 per second whatever the velocity.
			CurrentHeight -= 40f * Time.fixedDeltaTime;
			Vector3 temp_Vector3 = HUD_Group_T.localPosition;
			temp_Vector3.z = -200;
			HUD_Group_T.localPosition = temp_Vector3;
			Vector3 temp_Vector3_1 = HUD_HealthBar.localPosition;
			temp_Vector3_1.z = 205;
			HUD_HealthBar.localPosition = temp_Vector3_1;
		}
		// Landing happens when height drops below the ground contact point; this clears the jump
		// and glide state.
		if (!(CurrentHeight >= ContactPointY))
		{
			CurrentHeight = ContactPointY;
			InAir = false;
			InJump = false;
			GlideFlag = false;
		}
	}
	/// <summary>
	/// Rotates a 2D vector by degrees counterclockwise, using 57.3 as degrees per radian. For
	/// example, 90 turns (1, 0) into about (0, 1).
	/// </summary>
	Vector2 RotateY0Vector2(Vector2 inputVector, float angletoRotate)
	{
		Vector2 rotated = Vector2.zero;
		angletoRotate /= 57.3f;
		rotated.x = Mathf.Cos(angletoRotate) * inputVector.x - Mathf.Sin(angletoRotate) * inputVector.y;
		rotated.y = Mathf.Sin(angletoRotate) * inputVector.x + Mathf.Cos(angletoRotate) * inputVector.y;
		return rotated;
	}
	/// <summary>
	/// Downward acceleration: 1 while gliding, 300 otherwise.
	/// </summary>
	float GetAccel()
	{
		return GlideFlag ? 1f : 300f;
	}
	/// <summary>
	/// Returns about -1 to 1. In the editor it is the mouse x from the screen centre, so x 600 on
	/// an 800 wide screen gives 0.5. On devices it is tilt x times 2.5. It is zero when controls
	/// are disabled or the story ending status is 2 or more.
	/// </summary>
	float GetLeftRight_Input()
	{
		float LR_Input = 0;
		if (!(Missions_Script.FTB_Status >= 2) && !ControlsDisabled)
		{
			if (Application.isEditor)
			{
				LR_Input = (Input.mousePosition.x - Screen.width / 2f) / (Screen.width / 2f);
			}
			else
			{
				LR_Input = Input.acceleration.x * 2.5f;
			}
		}
		return LR_Input;
	}
	void SetForwardSpeed()
	{
		// Pit fall: stop once past the pit x; otherwise slow from the recorded speed toward 0.01,
		// reaching it about 0.29 s after PF_ST.
		if (InGame_Script.PitFallingStart)
		{
			if (!(this.transform.position.x <= Death_Pit_Pos_X))
			{
				CurrentForwardSpeed = 0;
			}
			else
			{
				CurrentForwardSpeed = Mathf.Lerp(PF_ST_CurrentForwardSpeed, 0.01f, (Time.time - PF_ST) * 3.5f);
			}
		}
		else
		{
			if (ControlsDisabled)
			{
				// Controls disabled: speed eases to zero at the last Forward_Accel rate.
				CurrentForwardSpeed = Mathf.Lerp(CurrentForwardSpeed, 0f, Time.fixedDeltaTime * Forward_Accel * 2f);
			}
			else
			{
				if (InAir)
				{
					Forward_Accel = 1f;
				}
				else
				{
					Forward_Accel = 2f;
				}
				// Targets by priority: dash, glide, jump, no energy, run. Each target is a
				// per-step distance scaled by GodFactor.
				if (DashFlag)
				{
					if (InJump)
					{
						CurrentForwardSpeed = Mathf.Lerp(CurrentForwardSpeed, Current_Walk_Speed * Time.fixedDeltaTime * JumpForwardFactor * GodFactor, Time.fixedDeltaTime * Forward_Accel * boost_jump_speed);
					}
					else
					{
						// Ground dash: for example, (250 + 125) times 0.02 gives 7.5 per step.
						CurrentForwardSpeed = Mathf.Lerp(CurrentForwardSpeed, (Current_Dash_Speed + boost_increment) * Time.fixedDeltaTime * GodFactor, Time.fixedDeltaTime * Forward_Accel * 2f);
					}
				}
				else if (GlideFlag)
				{
					CurrentForwardSpeed = Mathf.Lerp(CurrentForwardSpeed, Current_Walk_Speed * Time.fixedDeltaTime * GlideForwardFactor * GodFactor, Time.fixedDeltaTime * Forward_Accel);
				}
				else if (InJump)
				{
					CurrentForwardSpeed = Mathf.Lerp(CurrentForwardSpeed, Current_Walk_Speed * Time.fixedDeltaTime * JumpForwardFactor * GodFactor, Time.fixedDeltaTime * Forward_Accel);
				}
				else if (!(Energy_Main_Script.CurrentEnergy > 0))
				{
					CurrentForwardSpeed = Mathf.Lerp(CurrentForwardSpeed, 0f, Time.fixedDeltaTime * Forward_Accel);
				}
				else
				{
					CurrentForwardSpeed = Mathf.Lerp(CurrentForwardSpeed, (Current_Walk_Speed + run_increment) * Time.fixedDeltaTime * GodFactor, Time.fixedDeltaTime * Forward_Accel);
				}
			}
		}
	}
	Vector3 Calculate_Horizontal_Pos(float LR_M)
	{
		Vector2 Dir_Horizontal;
		// The path direction is turned 90 degrees to get the sideways axis.
		Dir_Horizontal = RotateY0Vector2(new Vector2(CurrentDirection.x, CurrentDirection.z), 90f);
		Dir_Horizontal.Normalize();
		// Eases toward -input times 40 at a rate of 0.05 times speed, so at speed 2 each step
		// covers 10% of the gap. The ±20 clamp means input 0.5 already reaches the edge.
		Hor_Distance = Mathf.Lerp(Hor_Distance, -LR_M * 40f, 0.05f * CurrentForwardSpeed);
		Hor_Distance = Mathf.Clamp(Hor_Distance, -20f, 20f);
		// World 2 uses a slightly narrower track of ±19.
		if (InGame_Script_H.Curr_World == 2)
		{
			Hor_Distance = Mathf.Clamp(Hor_Distance, -19f, 19f);
		}
		Vector2 Horizontal_Point = CheckPoints_Main_Script_H.Current_MidPoint + Dir_Horizontal * Hor_Distance;
		// Tutorial stage 3 records the furthest left and right offsets reached.
		if (InGame_Script.Tut_Mode && Tut_Script.Tut_Stage == 3)
		{
			if (!(Hor_Distance <= 0))
			{
				if (!(Hor_Distance <= Tut_Script.Max_Right_Tilting))
				{
					Tut_Script.Max_Right_Tilting = Hor_Distance;
				}
			}
			else
			{
				if (!(Hor_Distance >= Tut_Script.Max_Left_Tilting))
				{
					Tut_Script.Max_Left_Tilting = Hor_Distance;
				}
			}
		}
		// The y here is only a placeholder; SetTransform sets the real height.
		return new Vector3(Horizontal_Point.x, Rot_T.position.y, Horizontal_Point.y);
	}
	/// <summary>
	/// Tests HUD buttons by projecting them to screen space and checking a rectangle around each
	/// against the mouse position. It runs only on the first press after a release.
	/// </summary>
	void Get_Clicks()
	{
		Vector3 ButtonPos = new Vector3();
		Vector2 hitSize = new Vector2();
		Rect r = new Rect();
		if (Input.GetKeyDown(KeyCode.Menu) || Input.GetKeyDown(KeyCode.Escape))
		{
			InGame_Script_H.MakeGamePause();
		}
		if (Input.GetMouseButton(0) && MouseReleased)
		{
			// Pause is hit-tested only while the HUD is in place at z 0. The square hit area is a
			// sixth of the screen width.
			if (HUD_Group_T.localPosition.z == 0)
			{
				hitSize = new Vector3(Screen.width / 6, Screen.width / 6, 0f);
				ButtonPos = HUD_Cam.WorldToScreenPoint(Pause_Button_T.position);
				r = new Rect(ButtonPos.x - hitSize.x * 0.5f, ButtonPos.y - hitSize.y * 0.5f, hitSize.x, hitSize.y);
				if (r.Contains(Input.mousePosition))
				{
					InGame_Script_H.MakeGamePause();
				}
			}
			// The later tests reuse the current hitSize, so their hit areas depend on which
			// earlier blocks ran.
			ButtonPos = HUD_Cam.WorldToScreenPoint(left_Button_T.position);
			r = new Rect(ButtonPos.x - hitSize.x * 0.5f, ButtonPos.y - hitSize.y * 0.5f, hitSize.x, hitSize.y);
			// Buying an extra life spends one OTUI[3], sets lives to 2, shows the spinning visual
			// and starts its 30 s timer.
			if (r.Contains(Input.mousePosition) && Game_Controller_Script.OTUI[3] > 0 && ((Renderer)left_Button_T.GetComponent(typeof(Renderer))).enabled)
			{
				Energy_Main_Script.Lives = 2;
				Game_Controller_Script.OTUI[3] -= 1;
				if (InGame_Script.LoadedFromMenu)
				{
					Game_Controller_Script_H.SaveData();
				}
				((Renderer)left_Button_T.GetComponent(typeof(Renderer))).enabled = false;
				Vector3 temp_Vector3 = Nito_Secondlife_Visual_T.localPosition;
				temp_Vector3.y = 0;
				Nito_Secondlife_Visual_T.localPosition = temp_Vector3;
				SL_tick = Time.time;
			}
			// The second wind buttons set state 10 (activate) or 100 (skip); Second_Wind_Shashka
			// acts on them.
			if (Second_Wind_Showing)
			{
				hitSize = new Vector3(Screen.width / 4, Screen.width / 3, 0f);
				ButtonPos = HUD_Cam.WorldToScreenPoint(SW_Activate_T.position);
				r = new Rect(ButtonPos.x - hitSize.x * 0.5f, ButtonPos.y - hitSize.y * 0.5f, hitSize.x, hitSize.y);
				if (r.Contains(Input.mousePosition))
				{
					Second_Wind_Status = 10;
				}
				hitSize = new Vector3(Screen.width / 4, Screen.width / 7, 0f);
				ButtonPos = HUD_Cam.WorldToScreenPoint(SW_Skip_T.position);
				r = new Rect(ButtonPos.x - hitSize.x * 0.5f, ButtonPos.y - hitSize.y * 0.5f, hitSize.x, hitSize.y);
				if (r.Contains(Input.mousePosition))
				{
					Second_Wind_Status = 100;
				}
			}
			// Any head start bought hides all three buttons, spends OTUI[j] and forces a boost
			// until mileage 500, 1000 or 1500.
			int j = 0;
			for (; j < head_start_B.Length; j++)
			{
				ButtonPos = HUD_Cam.WorldToScreenPoint(head_start_B[j].position);
				r = new Rect(ButtonPos.x - hitSize.x * 0.5f, ButtonPos.y - hitSize.y * 0.5f, hitSize.x, hitSize.y);
				if (r.Contains(Input.mousePosition))
				{
					if (Game_Controller_Script.OTUI[j] > 0)
					{
						MonoBehaviour.print("Head start " + j);
						((Renderer)head_start_B[0].GetComponent(typeof(Renderer))).enabled = false;
						Vector3 temp_Vector3_1 = head_start_B[0].localPosition;
						temp_Vector3_1.x = 1000;
						head_start_B[0].localPosition = temp_Vector3_1;
						((Renderer)head_start_B[1].GetComponent(typeof(Renderer))).enabled = false;
						Vector3 temp_Vector3_2 = head_start_B[1].localPosition;
						temp_Vector3_2.x = 1000;
						head_start_B[1].localPosition = temp_Vector3_2;
						((Renderer)head_start_B[2].GetComponent(typeof(Renderer))).enabled = false;
						Vector3 temp_Vector3_3 = head_start_B[2].localPosition;
						temp_Vector3_3.x = 1000;
						head_start_B[2].localPosition = temp_Vector3_3;
						Game_Controller_Script.OTUI[j] -= 1;
						if (InGame_Script.LoadedFromMenu)
						{
							Game_Controller_Script_H.SaveData();
						}
						if (j == 0)
						{
							activate_head_start = true;
							head_start_distance = 500;
							if (InGame_Script.LoadedFromMenu)
							{
								Ach_Script_H.HeadStartUsed(1);
							}
						}
						else if (j == 1)
						{
							activate_head_start = true;
							head_start_distance = 1000;
							if (InGame_Script.LoadedFromMenu)
							{
								Ach_Script_H.HeadStartUsed(2);
							}
						}
						else if (j == 2)
						{
							activate_head_start = true;
							head_start_distance = 1500;
							if (InGame_Script.LoadedFromMenu)
							{
								Ach_Script_H.HeadStartUsed(3);
							}
						}
					}
				}
			}
		}
	}
	/// <summary>
	/// Each hit gives 0.4 s of god mode, resets the walk speed ramp and cuts the streak to zero.
	/// </summary>
	public virtual void CollidedWithObstacle()
	{
		MonoBehaviour.print("Collidedwithobstacle");
		God_OnTime = 0.4f;
		God_StartTime = Time.time;
		obstacle_collission_count++;
		Current_Walk_Speed = Starting_Walk_Speed;
		// Below level 1, the run ramp and boost unlock are also reset. From level 2 up, boost
		// stays unlocked for now and only its extra speed is removed.
		if (streak_count < level1_streak_count)
		{
			streak_count = 0;
			run_increment = 0;
			DashFlag = false;
			boost = false;
		}
		else if (streak_count >= level2_streak_count)
		{
			streak_count = 0;
			boost_increment = 0;
			DashFlag = false;
		}
		else if (streak_count < level2_streak_count)
		{
			streak_count = 0;
			boost_increment = 0;
			DashFlag = false;
			boost = false;
		}
		// Story mode hides health segments as energy falls below 67, 34 and 5.
		if (InGame_Script.Story_Mode)
		{
			if (!(Energy_Main_Script.CurrentEnergy >= 67))
			{
				((Renderer)Story_Healthbars.FindChild("healthbar3").GetComponent(typeof(Renderer))).enabled = false;
			}
			if (!(Energy_Main_Script.CurrentEnergy >= 34))
			{
				((Renderer)Story_Healthbars.FindChild("healthbar2").GetComponent(typeof(Renderer))).enabled = false;
			}
			if (!(Energy_Main_Script.CurrentEnergy >= 5))
			{
				((Renderer)Story_Healthbars.FindChild("healthbar1").GetComponent(typeof(Renderer))).enabled = false;
			}
		}
		// The smash animation depends on position: run_smash on the ground, jump_smash then glide
		// in the air.
		if (!InAir)
		{
			Character_A.Rewind("run_smash");
			Character_A["run_smash"].speed = 1.5f;
			Character_A.CrossFade("run_smash", 0.1f);
			IsRunAnimPlaying = false;
		}
		else
		{
			Character_A.Stop();
			Character_A.Rewind("jump_smash");
			Character_A["jump_smash"].speed = 0.8f;
			Character_A.Play("jump_smash");
			Character_A.PlayQueued("glide", QueueMode.CompleteOthers);
			Playing_Jump_Smash = true;
			AboutToCollide = true;
		}
	}
	void SetFrameInSpriteSheet_X(int numberOfFramesX, int numberOfFramesY, int FrameNumber, Material Input_Mat)
	{
		// Sets tiling to one cell and offsets to the cell of a 1-based frame counted row by row
		// from the top. For example, frame 10 of 8 by 8: x offset 1 times 0.125 = 0.125; integer
		// (9/8) = 1 gives y 1 - (0.125 + 0.125) = 0.75.
		float frameSizeX = 1f / numberOfFramesX;
		float frameSizeY = 1f / numberOfFramesY;
		float frameOffsetX = (FrameNumber - 1) % numberOfFramesX * frameSizeX;
		float frameOffsetY = Mathf.Floor((FrameNumber - 1) / numberOfFramesX) * frameSizeY + frameSizeY;
		Input_Mat.mainTextureScale = new Vector2(frameSizeX, frameSizeY);
		Vector2 temp_Vector2 = Input_Mat.mainTextureOffset;
		temp_Vector2.x = frameOffsetX;
		Input_Mat.mainTextureOffset = temp_Vector2;
		Vector2 temp_Vector2_1 = Input_Mat.mainTextureOffset;
		temp_Vector2_1.y = 1 - frameOffsetY;
		Input_Mat.mainTextureOffset = temp_Vector2_1;
	}
	public virtual void Collection_Update()
	{
		// Runs once per object when lives reach zero, reporting the run's counters and then
		// zeroing them.
		if (Energy_Main_Script.Lives <= 0 && Flurry_once)
		{
			Flurry_once = false;
			Dictionary<string,string> jumpsParams = new Dictionary<string,string>();
			Dictionary<string,string> boostParams = new Dictionary<string,string>();
			Dictionary<string,string> boostLevel1Params = new Dictionary<string,string>();
			Dictionary<string,string> boostLevel2Params = new Dictionary<string,string>();
			Dictionary<string,string> boostLevel3Params = new Dictionary<string,string>();
			Dictionary<string,string> collisionParams = new Dictionary<string,string>();
			jumpsParams["jumps count"] = jumps_count.ToString();
			boostParams["boost count"] = boost_count.ToString();
			// Level 1 count is derived; for example, 10 boosts with 3 at level 2 and 1 at level 3
			// gives 6.
			boostlevel1_count = boost_count - (boostlevel2_count + boostlevel3_count);
			boostLevel1Params["boostlevel1 count"] = boostlevel1_count.ToString();
			boostLevel2Params["boostlevel2 count"] = boostlevel2_count.ToString();
			boostLevel3Params["boostlevel3 count"] = boostlevel3_count.ToString();
			collisionParams["obstacle collission count"] = obstacle_collission_count.ToString();
			if (InGame_Script.LoadedFromMenu)
			{
				FlurryCommon.logEventWithParameters("jumps", jumpsParams, false);
				FlurryCommon.logEventWithParameters("boost", boostParams, false);
				FlurryCommon.logEventWithParameters("boostlevel1", boostLevel1Params, false);
				FlurryCommon.logEventWithParameters("boostlevel2", boostLevel2Params, false);
				FlurryCommon.logEventWithParameters("boostlevel3", boostLevel3Params, false);
				FlurryCommon.logEventWithParameters("obstacle collission", collisionParams, false);
				FlurryCommon.endTimedEvent("Time played");
			}
			jumps_count = 0;
			boost_count = 0;
			boostlevel1_count = 0;
			boostlevel2_count = 0;
			boostlevel3_count = 0;
			obstacle_collission_count = 0;
		}
	}
	public virtual void Orb_Collection_Update()
	{
		// The start boost holds a level 3 dash with full energy every frame until checkpoint
		// clears start_boost.
		if (start_boost)
		{
			boost_increment = 300;
			HBT.text = string.Empty;
			DashFlag = true;
			streak_count = level3_streak_count;
			Camera_Follow_Script_H.WantedOrthoSize = 100f;
			Vector3 temp_Vector3 = HUD_Boost_Rotor_T.localPosition;
			temp_Vector3.y = 100f;
			HUD_Boost_Rotor_T.localPosition = temp_Vector3;
			Energy_Main_Script.CurrentEnergy = 100;
		}
		else
		{
			if (play_coins && !died)
			{
				play_coins_splash();
			}
			// A head start keeps a 500 boost and god mode until mileage passes the bought
			// distance.
			if (activate_head_start)
			{
				boost_increment = 500;
				DashFlag = true;
				streak_count = level3_streak_count;
				Powerups_Main_Script_H.Activate_God_Mode(true);
				if (!(Current_Mileage <= head_start_distance))
				{
					Powerups_Main_Script_H.Activate_God_Mode(false);
					boost_increment = 0;
					DashFlag = false;
					activate_head_start = false;
				}
			}
			// While the run ramp fills, the streak is held at zero and the charge sheet stays on
			// frame 1.
			if (!(run_increment >= 130))
			{
				run_increment += 500 * Time.deltaTime;
				if (!(run_increment <= 130f))
				{
					run_increment = 130f;
				}
				streak_count = 0;
				SetFrameInSpriteSheet_X(8, 8, 1, Boost_Charge_mat);
			}
			else
			{
				float streakNow = 0;
				float streakForLevel1 = 0;
				if (streak_count == 0)
				{
					SetFrameInSpriteSheet_X(8, 8, 1, Boost_Charge_mat);
				}
				// Below level 1 the streak also grows by one every 0.33 s. The sheet frame follows
				// the progress before the tick; for example, 4 of 14 is about 29%, which shows
				// frame 2. From 80% on, boost_frame 4 starts the charge animation.
				if (streak_count < level1_streak_count)
				{
					streakNow = streak_count;
					streakForLevel1 = level1_streak_count;
					if (!(Time.time - level1_charge <= level1_charge_limit))
					{
						level1_charge = Time.time;
						streak_count++;
					}
					if (!(streakNow / streakForLevel1 * 100 >= 10))
					{
						SetFrameInSpriteSheet_X(8, 8, 1, Boost_Charge_mat);
					}
					if (!(streakNow / streakForLevel1 * 100 >= 33) && !(streakNow / streakForLevel1 * 100 <= 10))
					{
						SetFrameInSpriteSheet_X(8, 8, 2, Boost_Charge_mat);
					}
					else if (!(streakNow / streakForLevel1 * 100 >= 66) && !(streakNow / streakForLevel1 * 100 <= 33))
					{
						SetFrameInSpriteSheet_X(8, 8, 3, Boost_Charge_mat);
					}
					else if (!(streakNow / streakForLevel1 * 100 >= 100) && !(streakNow / streakForLevel1 * 100 <= 80))
					{
						boost_frame = 4;
					}
				}
				else if (streak_count == level2_streak_count)
				{
					boost_frame = 4;
				}
				else if (streak_count == level3_streak_count)
				{
					boost_frame = 4;
				}
			}
			// Without dashing the streak is capped at level 1, so levels 2 and 3 need orbs
			// collected while dashing.
			if (!DashFlag && streak_count > level1_streak_count)
			{
				streak_count = level1_streak_count;
			}
			// Each level sets label, currency texture, jump dash rate, extra dash speed and camera
			// zoom.
			if (streak_count >= level3_streak_count)
			{
				if (streak_count == level3_streak_count)
				{
					HBT.text = "3x";
					HUD_Boost_Visual_R.enabled = true;
					curency_mat.mainTexture = curency_texture[2];
				}
				boost_level = 3;
				boost_jump_speed = 4;
				boost_increment = 300;
				Camera_Follow_Script_H.WantedOrthoSize = 100f;
			}
			else if (streak_count >= level2_streak_count)
			{
				if (streak_count >= level2_streak_count)
				{
					HBT.text = "2x";
					HUD_Boost_Visual_R.enabled = true;
					curency_mat.mainTexture = curency_texture[1];
				}
				boost_level = 2;
				boost_jump_speed = 3;
				boost_increment = 200;
				Camera_Follow_Script_H.WantedOrthoSize = 90f;
			}
			else if (streak_count >= level1_streak_count)
			{
				// The level 1 unlock fires only at exactly the threshold, on the step the streak
				// lands on it.
				if (streak_count == level1_streak_count)
				{
					boost_level = 1;
					boost_jump_speed = 2;
					boost_increment = 125;
					Vector3 temp_Vector3_1 = HUD_Boost_Rotor_T.localPosition;
					temp_Vector3_1.y = 0;
					HUD_Boost_Rotor_T.localPosition = temp_Vector3_1;
					boost = true;
					HBT.text = "1x";
					curency_mat.mainTexture = curency_texture[0];
				}
				if (DashFlag)
				{
					Camera_Follow_Script_H.WantedOrthoSize = 80f;
					HUD_Boost_Visual_R.enabled = true;
				}
				else
				{
					Camera_Follow_Script_H.WantedOrthoSize = 65f;
					HUD_Boost_Visual_R.enabled = false;
				}
			}
			else
			{
				// Below level 1 every boost effect is reset.
				boost = false;
				DashFlag = false;
				boost_increment = 0;
				HUD_Boost_Visual_R.enabled = false;
				Vector3 temp_Vector3_2 = HUD_Boost_Rotor_T.localPosition;
				temp_Vector3_2.y = 100f;
				HUD_Boost_Rotor_T.localPosition = temp_Vector3_2;
				Wanted_HBRT_Rot = 0;
				boost_level = 0;
				Camera_Follow_Script_H.WantedOrthoSize = 65f;
				HBT.text = string.Empty;
				curency_mat.mainTexture = curency_texture[0];
			}
			// Animates the charge sheet once boost_frame reaches 4.
			if (!(boost_frame < 4))
			{
				play_boost_charge();
			}
			if (blast_State != 0)
			{
				BoostBlast();
			}
		}
	}
	void play_boost_charge()
	{
		// Plays frames at 30 per second up to 34, then shows 34 and resets to 1, which stops the
		// loop until something sets 4 again.
		SetFrameInSpriteSheet_X(8, 8, (int)boost_frame, Boost_Charge_mat);
		if (!(boost_frame >= 35))
		{
			boost_frame += Time.deltaTime * 30;
		}
		if (!(boost_frame < 34))
		{
			SetFrameInSpriteSheet_X(8, 8, 34, Boost_Charge_mat);
			boost_frame = 1;
		}
	}
	public virtual void orb_collected()
	{
		// Each orb raises the streak. Landing exactly on a level threshold plays the boost sound,
		// shakes the camera and, for levels 2 and 3, starts the blast and the achievement.
		streak_count++;
		//	level3
		if (streak_count >= level3_streak_count)
		{
			if (streak_count == level3_streak_count)
			{
				SM_Script_H.PlaySound(Sounds_List.Boost);
				Camera_Follow_Script.Shake_Boost_Speed = 60f;
				boostlevel3_count++;
				blast_State = 1;
				if (InGame_Script.LoadedFromMenu)
				{
					Ach_Script_H.BoostUsed(3);
				}
			}
			boost = true;
			boost_increment = 300;
			Camera_Follow_Script_H.WantedOrthoSize = 100f;
			boost_level = 3;
			Currency_Increment = 3;
		}
		else if (streak_count >= level2_streak_count)
		{
			//	level2
			if (streak_count == level2_streak_count)
			{
				SM_Script_H.PlaySound(Sounds_List.Boost);
				Camera_Follow_Script.Shake_Boost_Speed = 60f;
				blast_State = 1;
				boostlevel2_count++;
				if (InGame_Script.LoadedFromMenu)
				{
					Ach_Script_H.BoostUsed(2);
				}
			}
			boost = true;
			boost_increment = 200;
			boost_level = 2;
			Camera_Follow_Script_H.WantedOrthoSize = 90f;
			BoostNotUsed = false;
			Wanted_HBRT_Rot += 1000f * Time.fixedDeltaTime;
			Currency_Increment = 2;
		}
		//	level1
		else if (streak_count >= level1_streak_count)
		{
			if (streak_count == level1_streak_count)
			{
				Camera_Follow_Script.Shake_Boost_Speed = 60f;
			}
			boost = true;
			boost_increment = 125;
			if (DashFlag)
			{
				Camera_Follow_Script_H.WantedOrthoSize = 80f;
			}
			else
			{
				Camera_Follow_Script_H.WantedOrthoSize = 65f;
			}
			boost_level = 1;
			Currency_Increment = 1;
		}
		else
		{
			boost = false;
			Camera_Follow_Script_H.WantedOrthoSize = 65f;
			boost_increment = 0;
			DashFlag = false;
			HBT.text = string.Empty;
			boost_level = 0;
			Currency_Increment = 1;
		}
		// For example, a level 2 orb with DreamMaker enabled adds 4.
		if (Game_Controller_Script.DreamMaker_Enabled)
		{
			Currency_Increment *= 2;
		}
		Powerups_Main_Script.Currency_Units += Currency_Increment;
	}
	void play_sprite()
	{
		// One frame every 0.05 s, so the 15 frames take about 0.75 s.
		if (!(Time.time - slow_sprite <= 0.05f))
		{
			slow_sprite = Time.time;
			SetFrameInSpriteSheet_X(3, 5, jump_frame, jump_sprite_mat);
			jump_frame++;
		}
		Vector3 temp_Vector3 = jump_sprite_G.localPosition;
		// The dust slides back against forward speed, then snaps to rest and hides after the last
		// frame.
		temp_Vector3.z = Mathf.Lerp(jump_sprite_G.localPosition.z, jump_location - CurrentForwardSpeed, CurrentForwardSpeed * 0.01f);
		jump_sprite_G.localPosition = temp_Vector3;
		if (jump_frame > 15)
		{
			Vector3 temp_Vector3_1 = jump_sprite_G.localPosition;
			temp_Vector3_1.z = jump_location;
			jump_sprite_G.localPosition = temp_Vector3_1;
			jump_frame = 1;
			jump_sprite_rend.enabled = false;
			play_land = false;
		}
	}
	//	End of Controller Sprites
	//	start of checkpoint and after checkpoint stuffs
	public virtual void checkpoint()
	{
		// Fireworks play, the checkpoint animation object moves 3000 ahead in x for the next gate,
		// and the coin splash starts.
		play_coins = true;
		Fireworks_PS.enableEmission = true;
		Fireworks_PS.Play();
		Fireworks_PS.playbackSpeed = 1.5f;
		Vector3 temp_Vector3 = CP_Anim_T.position;
		temp_Vector3.x = CP_Anim_T.position.x + 3000;
		CP_Anim_T.position = temp_Vector3;
		Gate_A.Play("idle");
		CP_Anim_Playing = false;
		if (!start_boost)
		{
			play_coins = true;
		}
		// The first checkpoint ends the start boost and removes the head start buttons.
		if (start_boost)
		{
			int m;
			boost_increment = 0;
			DashFlag = false;
			streak_count = 0;
			start_boost = false;
			m = 0;
			for (; m < head_start_B.Length; m++)
			{
				((Renderer)head_start_B[m].GetComponent(typeof(Renderer))).enabled = false;
				Vector3 temp_Vector3_1 = head_start_B[m].localPosition;
				temp_Vector3_1.x = 1000;
				head_start_B[m].localPosition = temp_Vector3_1;
			}
		}
	}
	void play_coins_splash()
	{
		// Energy drains at 70 per second into a bonus growing at 40 per second. From 100 energy
		// this takes about 1.4 s and about 56 bonus.
		Energy_Main_Script.CurrentEnergy -= 70f * Time.deltaTime;
		Bonus_count += 40f * Time.deltaTime;
		Score_and_Shaska_Displayer_H.AddBonus((int)Bonus_count);
		// Once energy is spent, the character gets full energy and controls back, and a finished
		// second wind is re-armed to 0.
		if (!(Energy_Main_Script.CurrentEnergy > 1))
		{
			if (!died)
			{
				if (!InAir)
				{
					Character_A.CrossFade("run", 0.5f);
				}
				ControlsDisabled = false;
				Fireworks_PS.enableEmission = false;
				Energy_Main_Script.CurrentEnergy = 100;
				Vector3 temp_Vector3 = HUD_Group_T.localPosition;
				temp_Vector3.z = 0;
				HUD_Group_T.localPosition = temp_Vector3;
				Vector3 temp_Vector3_1 = HUD_HealthBar.localPosition;
				temp_Vector3_1.z = 5;
				HUD_HealthBar.localPosition = temp_Vector3_1;
				if (Second_Wind_Status == 1000)
				{
					Second_Wind_Status = 0;
				}
			}
			Bonus_count = 0;
			play_coins = false;
		}
	}
	void Second_life_update()
	{
		// An unused extra life expires 30 s after purchase. Remaining stock starts the 40 s wait
		// of state 10.
		if (!(Time.time - SL_tick < 30f) && !SL_Activated)
		{
			Energy_Main_Script.Lives = 1;
			Vector3 temp_Vector3 = Nito_Secondlife_Visual_T.localPosition;
			temp_Vector3.y = 1000;
			Nito_Secondlife_Visual_T.localPosition = temp_Vector3;
			SL_OTUI_Time = Time.time;
			if (Game_Controller_Script.OTUI[3] > 0)
			{
				SecondLife_Status = 10;
			}
		}
		else
		{
			// While the extra life is held, its visual spins at 180 degrees per second.
			Vector3 temp_Vector3_1 = Nito_Secondlife_Visual_T.localEulerAngles;
			temp_Vector3_1.y = Nito_Secondlife_Visual_T.localEulerAngles.y + Time.fixedDeltaTime * 180;
			Nito_Secondlife_Visual_T.localEulerAngles = temp_Vector3_1;
		}
	}
	public virtual void SetHeadStarts()
	{
		// Shows each head start button only while its OTUI stock is above zero.
		int j = 0;
		for (; j < head_start_B.Length; j++)
		{
			if (Game_Controller_Script.OTUI[j] > 0)
			{
				((Renderer)head_start_B[j].GetComponent(typeof(Renderer))).enabled = true;
			}
			else
			{
				((Renderer)head_start_B[j].GetComponent(typeof(Renderer))).enabled = false;
				Vector3 temp_Vector3 = head_start_B[j].localPosition;
				temp_Vector3.x = 1000;
				head_start_B[j].localPosition = temp_Vector3;
			}
		}
	}
	void play_CP_anim()
	{
		// Animates the checkpoint sheet only within 900 units of it in x.
		if (!(Rot_T.position.x < CP_Anim_T.position.x - 900))
		{
			SetFrameInSpriteSheet_X(8, 1, (int)CP_anim_frame, CP_anim);
			CP_anim_frame += Time.fixedDeltaTime * 12f;
			if (!(CP_anim_frame <= 9f))
			{
				CP_anim_frame = 1;
			}
			if (!CP_Anim_Playing)
			{
				// The gate build starts earlier at higher speed; for example, speed 2 triggers it
				// 460 units ahead.
				if (!(Rot_T.position.x < CP_Anim_T.position.x - CurrentForwardSpeed * 80 - 300))
				{
					CP_Anim_Playing = true;
					Gate_A.CrossFade("CP_build", 0.5f);
				}
			}
		}
	}
	void second_life_shashka()
	{
		float Speed = 2;
		// State 1 plays the armor fall backwards until it is near its first frame.
		if (SecondLife_Status == 1)
		{
			SL_Activated = true;
			Animation Armor_A = (Animation)Mesh_T.Find("armor_anim").GetComponent(typeof(Animation));
			Armor_A.Play("fall");
			Armor_A["fall"].speed = -1f;
			if (!(Armor_A["fall"].normalizedTime >= 0.01f))
			{
				moveTime = Time.time;
				Curr_Lerp_ISin_Val = 0;
				SecondLife_Status = 2;
			}
		}
		else if (SecondLife_Status == 2)
		{
			// Over about 0.77 s the laser shrinks from 15 to 3 and lowers toward 4.
			Transform Death_laser_T = Mesh_T.Find("Death_laser");
			Curr_Lerp_ISin_Val = (Time.time - moveTime) * Speed;
			Curr_Lerp_Val = Mathf.Sin(Curr_Lerp_ISin_Val);
			Vector3 temp_Vector3 = Death_laser_T.localScale;
			temp_Vector3.y = Mathf.Lerp(15f, 3f, Curr_Lerp_Val);
			Death_laser_T.localScale = temp_Vector3;
			Vector3 temp_Vector3_1 = Death_laser_T.localScale;
			temp_Vector3_1.x = Death_laser_T.localScale.y;
			Death_laser_T.localScale = temp_Vector3_1;
			Vector3 temp_Vector3_2 = Death_laser_T.localPosition;
			temp_Vector3_2.y = Mathf.Lerp(Death_laser_T.localPosition.y, 4f, Curr_Lerp_Val);
			Death_laser_T.localPosition = temp_Vector3_2;
			if (!(Curr_Lerp_ISin_Val <= 1.54f))
			{
				SecondLife_Status = 3;
				Curr_Lerp_ISin_Val = 0;
				Death_laser_T.localScale = new Vector3(5, 6, 0);
				((Renderer)Mesh_T.Find("Death_laser/Death_laser_child").GetComponent(typeof(Renderer))).enabled = false;
				moveTime = Time.time;
			}
		}
		else if (SecondLife_Status == 3)
		{
			// Pit deaths go to the lift states. Otherwise the character is restored in place.
			if (InGame_Script.PitFallingStart)
			{
				SecondLife_Status = 5;
				InGame_Script.PitFallingStart = false;
				moveTime = God_StartTime;
				Curr_Lerp_ISin_Val = 0;
				Vector3 temp_Vector3 = Mesh_T.Find("armor_anim").localPosition;
				temp_Vector3.y = -1f;
				Mesh_T.Find("armor_anim").localPosition = temp_Vector3;
			}
			else
			{
				Vector3 temp_Vector3_1 = Mesh_T.Find("Murphy_01").localPosition;
				temp_Vector3_1.y = -1f;
				Mesh_T.Find("Murphy_01").localPosition = temp_Vector3_1;
				Vector3 temp_Vector3_2 = Mesh_T.Find("armor_anim").localPosition;
				temp_Vector3_2.y = 1000;
				Mesh_T.Find("armor_anim").localPosition = temp_Vector3_2;
				Vector3 temp_Vector3_3 = Mesh_T.Find("wings_anim").localPosition;
				temp_Vector3_3.y = 0.8f;
				Mesh_T.Find("wings_anim").localPosition = temp_Vector3_3;
				Character_A.CrossFade("run", 0.5f);
				SecondLife_Status = 4;
			}
		}
		else if (SecondLife_Status == 4)
		{
			// Completes every revival: full energy, the extra life used up, HUD back, controls
			// enabled and flags re-armed. Then it waits in state 10 if more stock remains.
			if (InGame_Script.LoadedFromMenu)
			{
				if (!SW_Activated)
				{
					Ach_Script_H.Ach_SpecialCase(2);
				}
				else
				{
					Ach_Script_H.Ach_SpecialCase(4);
				}
			}
			Energy_Main_Script.CurrentEnergy = 100;
			Energy_Main_Script.Lives = 1;
			onceOnDeath = true;
			onceOnStop = true;
			Vector3 temp_Vector3 = HUD_Group_T.localPosition;
			temp_Vector3.z = 0;
			HUD_Group_T.localPosition = temp_Vector3;
			Vector3 temp_Vector3_1 = HUD_HealthBar.localPosition;
			temp_Vector3_1.z = 5;
			HUD_HealthBar.localPosition = temp_Vector3_1;
			ControlsDisabled = false;
			Vector3 temp_Vector3_2 = Nito_Secondlife_Visual_T.localPosition;
			temp_Vector3_2.y = 1000f;
			Nito_Secondlife_Visual_T.localPosition = temp_Vector3_2;
			if (!SW_Activated)
			{
				SL_OTUI_Time = Time.time;
			}
			else
			{
				SW_Activated = false;
			}
			SL_Activated = false;
			died = false;
			if (Game_Controller_Script.OTUI[3] > 0)
			{
				SecondLife_Status = 10;
			}
			else
			{
				SecondLife_Status = 0;
			}
		}
		else if (SecondLife_Status == 5)
		{
			// Lift setup: record height and hide the character before rising.
			SecondLife_Status = 6;
			Curr_Lerp_ISin_Val = 0;
			moveTime = Time.time;
			nito_y = Ball_T.position.y;
			InGame_Script.PitFallingStart = false;
			Vector3 temp_Vector3 = Mesh_T.Find("Murphy_01").localPosition;
			temp_Vector3.y = 1000;
			Mesh_T.Find("Murphy_01").localPosition = temp_Vector3;
		}
		else if (SecondLife_Status == 6)
		{
			// Rises to y 10 over about 1.54 s, then starts 6 s of god mode.
			Speed = 1;
			Curr_Lerp_ISin_Val = (Time.time - moveTime) * Speed;
			Curr_Lerp_Val = Mathf.Sin(Curr_Lerp_ISin_Val);
			Energy_Main_Script.CurrentEnergy = 100;
			Vector3 temp_Vector3 = transform.position;
			temp_Vector3.y = Mathf.Lerp(nito_y, 10f, Curr_Lerp_Val);
			transform.position = temp_Vector3;
			if (!(Curr_Lerp_ISin_Val <= 1.54f))
			{
				Powerups_Main_Script_H.Activate_God_Mode(true);
				God_OnTime = 6;
				God_StartTime = Time.time;
				Curr_Lerp_ISin_Val = 0;
				moveTime = Time.time;
				nito_y = 10;
				Groundhit = false;
				SecondLife_Status = 7;
			}
		}
		else if (SecondLife_Status == 7)
		{
			// Each step searches for ground from 30 above to 200 below. Once found, the character
			// descends to 0.6 above it, clears its boost and gets the big laser.
			if (InGame_Script.GodMode && Groundhit)
			{
				Speed = 1;
				Curr_Lerp_ISin_Val = (Time.time - moveTime) * Speed;
				Curr_Lerp_Val = Mathf.Sin(Curr_Lerp_ISin_Val);
				Energy_Main_Script.CurrentEnergy = 100;
				Vector3 temp_Vector3 = transform.position;
				temp_Vector3.y = Mathf.Lerp(nito_y, ContactPointY, Curr_Lerp_Val);
				transform.position = temp_Vector3;
				if (!(Curr_Lerp_ISin_Val <= 1.54f))
				{
					Curr_Lerp_ISin_Val = 0;
					moveTime = Time.time;
					((Renderer)Mesh_T.Find("Death_laser/Death_laser_child").GetComponent(typeof(Renderer))).enabled = true;
					Mesh_T.Find("Death_laser").localScale = new Vector3(15, 15, 0);
					Vector3 temp_Vector3_1 = Mesh_T.Find("Death_laser").localPosition;
					temp_Vector3_1.y = 300;
					Mesh_T.Find("Death_laser").localPosition = temp_Vector3_1;
					streak_count = 0;
					run_increment = 0;
					DashFlag = false;
					boost = false;
					SecondLife_Status = 8;
				}
			}
			else
			{
				float Wanted_LR_Movement = 0;
				Wanted_LR_Movement = GetLeftRight_Input();
				Vector3 Desired_Horinzontal_Pos = Calculate_Horizontal_Pos(Wanted_LR_Movement);
				RaycastHit groundInfo = new RaycastHit();
				Groundhit = Physics.Linecast(Desired_Horinzontal_Pos + new Vector3(0, 30, 0), Desired_Horinzontal_Pos + new Vector3(0, -200, 0), out groundInfo, 512);
				if (Groundhit)
				{
					ContactPointY = groundInfo.point.y + 0.6f;
				}
			}
		}
		else if (SecondLife_Status == 8)
		{
			// The same laser shrink as state 2, ending with the character shown and the
			// energy_full animation.
			Transform Death_laser_T = Mesh_T.Find("Death_laser");
			Curr_Lerp_ISin_Val = (Time.time - moveTime) * Speed;
			Curr_Lerp_Val = Mathf.Sin(Curr_Lerp_ISin_Val);
			Vector3 temp_Vector3 = Death_laser_T.localScale;
			temp_Vector3.y = Mathf.Lerp(15f, 3f, Curr_Lerp_Val);
			Death_laser_T.localScale = temp_Vector3;
			Vector3 temp_Vector3_1 = Death_laser_T.localScale;
			temp_Vector3_1.x = Death_laser_T.localScale.y;
			Death_laser_T.localScale = temp_Vector3_1;
			Vector3 temp_Vector3_2 = Death_laser_T.localPosition;
			temp_Vector3_2.y = Mathf.Lerp(Death_laser_T.localPosition.y, 4f, Curr_Lerp_Val);
			Death_laser_T.localPosition = temp_Vector3_2;
			if (!(Curr_Lerp_ISin_Val <= 1.54f))
			{
				Vector3 temp_Vector3_3 = transform.position;
				temp_Vector3_3.y = ContactPointY;
				transform.position = temp_Vector3_3;
				Vector3 temp_Vector3_4 = Mesh_T.Find("Murphy_01").localPosition;
				temp_Vector3_4.y = -1f;
				Mesh_T.Find("Murphy_01").localPosition = temp_Vector3_4;
				Vector3 temp_Vector3_5 = Mesh_T.Find("armor_anim").localPosition;
				temp_Vector3_5.y = 1000;
				Mesh_T.Find("armor_anim").localPosition = temp_Vector3_5;
				Death_laser_T.localScale = new Vector3(5, 6, 0);
				((Renderer)Mesh_T.Find("Death_laser/Death_laser_child").GetComponent(typeof(Renderer))).enabled = false;
				Vector3 temp_Vector3_6 = Death_laser_T.localPosition;
				temp_Vector3_6.y = 10;
				Death_laser_T.localPosition = temp_Vector3_6;
				SecondLife_Status = 9;
				Character_A.CrossFade("energy_full", 0.5f);
				Character_A.CrossFadeQueued("idle", 0.5f);
			}
		}
		else if (SecondLife_Status == 9)
		{
			// Waits for energy_full to end, then finishes in state 4.
			if (!Character_A.IsPlaying("energy_full"))
			{
				Character_A.CrossFade("run", 0.5f);
				SecondLife_Status = 4;
			}
		}
		else if (SecondLife_Status == 10 && !(Time.time - SL_OTUI_Time < 40f))
		{
			if (Game_Controller_Script.OTUI[3] > 0)
			{
				((Renderer)left_Button_T.GetComponent(typeof(Renderer))).enabled = true;
			}
			SecondLife_Status = 0;
		}
	}
	/// <summary>
	/// Lets other scripts start the second wind offer on the last life, once per arming.
	/// </summary>
	public virtual void Set_SW_Status()
	{
		if (Second_Wind_Status == 0 && Energy_Main_Script.Lives == 1)
		{
			Second_Wind_Status = 1;
		}
	}
	bool CheckPriceForSecondWind()
	{
		MonoBehaviour.print("Second_Wind_Used = " + Second_Wind_Used);
		bool priceAffordable;
		// Uses are capped by orb level 3. Each use costs 2 to the power of the uses so far: 1, 2,
		// 4 hearts.
		if (Second_Wind_Used + 1 > InGame_Script.CurrentOrbLevels[3])
		{
			priceAffordable = false;
		}
		else
		{
			Req_Heart_Price = (int)Mathf.Pow(2f, Second_Wind_Used);
			MonoBehaviour.print("Req_Heart_Price = " + Req_Heart_Price);
			MonoBehaviour.print("Game_Controller_Script.HeartsLeft = " + Game_Controller_Script.HeartsLeft);
			if (Game_Controller_Script.HeartsLeft >= Req_Heart_Price)
			{
				((TextMesh)HUD_SecondWind_T.Find("SW_GroupToDisappear/SW_Hearts_Req_Group/SW_Hearts_Req").GetComponent(typeof(TextMesh))).text = string.Empty + Req_Heart_Price;
				priceAffordable = true;
			}
			else
			{
				priceAffordable = false;
			}
		}
		return priceAffordable;
	}
	void Second_Wind_Shashka()
	{
		int j = 0;
		// Resets the stone and bar, then shows the offer for 4.5 s if affordable; otherwise it
		// finishes at once.
		if (Second_Wind_Status == 1)
		{
			Vector3 temp_Vector3 = Second_Wind_Anim.transform.localPosition;
			temp_Vector3.x = 0;
			Second_Wind_Anim.transform.localPosition = temp_Vector3;
			Vector3 temp_Vector3_1 = HUD_SecondWind_T.Find("SW_GroupToDisappear").localPosition;
			temp_Vector3_1.y = 0;
			HUD_SecondWind_T.Find("SW_GroupToDisappear").localPosition = temp_Vector3_1;
			Vector3 temp_Vector3_2 = HUD_SecondWind_T.Find("SW_Saved_Group").localPosition;
			temp_Vector3_2.y = 1000f;
			HUD_SecondWind_T.Find("SW_Saved_Group").localPosition = temp_Vector3_2;
			Vector3 temp_Vector3_3 = SW_Bar_Group_T.localScale;
			temp_Vector3_3.x = 1f;
			SW_Bar_Group_T.localScale = temp_Vector3_3;
			Second_Wind_Anim.Rewind("destroy");
			Second_Wind_Anim.Play("idle");
			j = 0;
			for (; j < 12; j++)
			{
				((Renderer)HUD_SecondWind_T.Find("Second_Wind/Object01_Part_" + (j + 1)).GetComponent(typeof(Renderer))).material = Second_Wind_normal_Mat;
			}
			if (CheckPriceForSecondWind())
			{
				UnityEngine.Object.Instantiate(Current_Hearts_Group);
				MonoBehaviour.print("this");
				if (Localization.activeLanguage == 1)
				{
					((TextMesh)HUD_SecondWind_T.Find("SW_GroupToDisappear/SW_Banner/SW_Banner1").GetComponent(typeof(TextMesh))).text = "Feed";
					((TextMesh)HUD_SecondWind_T.Find("SW_GroupToDisappear/SW_Banner/SW_Banner3").GetComponent(typeof(TextMesh))).text = "to the magic stone\nto revive Nito";
					((TextMesh)HUD_SecondWind_T.Find("SW_Saved_Group/SW_Saved").GetComponent(typeof(TextMesh))).text = "Sauvé";
					if (Req_Heart_Price == 1)
					{
						((TextMesh)HUD_SecondWind_T.Find("SW_GroupToDisappear/SW_Banner/SW_Banner2").GetComponent(typeof(TextMesh))).text = "heart";
					}
					else
					{
						((TextMesh)HUD_SecondWind_T.Find("SW_GroupToDisappear/SW_Banner/SW_Banner2").GetComponent(typeof(TextMesh))).text = "hearts";
					}
				}
				else if (Localization.activeLanguage == 2)
				{
					((TextMesh)HUD_SecondWind_T.Find("SW_GroupToDisappear/SW_Banner/SW_Banner1").GetComponent(typeof(TextMesh))).text = "Feed";
					((TextMesh)HUD_SecondWind_T.Find("SW_GroupToDisappear/SW_Banner/SW_Banner3").GetComponent(typeof(TextMesh))).text = "to the magic stone\nto revive Nito";
					((TextMesh)HUD_SecondWind_T.Find("SW_Saved_Group/SW_Saved").GetComponent(typeof(TextMesh))).text = "Salvo";
					if (Req_Heart_Price == 1)
					{
						((TextMesh)HUD_SecondWind_T.Find("SW_GroupToDisappear/SW_Banner/SW_Banner2").GetComponent(typeof(TextMesh))).text = "heart";
					}
					else
					{
						((TextMesh)HUD_SecondWind_T.Find("SW_GroupToDisappear/SW_Banner/SW_Banner2").GetComponent(typeof(TextMesh))).text = "hearts";
					}
				}
				else
				{
					if (Req_Heart_Price == 1)
					{
						((TextMesh)HUD_SecondWind_T.Find("SW_GroupToDisappear/SW_Banner/SW_Banner2").GetComponent(typeof(TextMesh))).text = "heart";
					}
					else
					{
						((TextMesh)HUD_SecondWind_T.Find("SW_GroupToDisappear/SW_Banner/SW_Banner2").GetComponent(typeof(TextMesh))).text = "hearts";
					}
				}
				Second_Wind_Showing = true;
				Vector3 temp_Vector3_4 = HUD_SecondWind_T.localPosition;
				temp_Vector3_4.y = 0;
				HUD_SecondWind_T.localPosition = temp_Vector3_4;
				Second_Wind_Time = Time.time;
				Second_Wind_Status = 2;
			}
			else
			{
				Second_Wind_Status = 1000;
			}
		}
		else if (Second_Wind_Status == 2)
		{
			// The bar shrinks linearly; for example, 2.25 s into 4.5 s it is at half width.
			Vector3 temp_Vector3_5 = SW_Bar_Group_T.localScale;
			temp_Vector3_5.x = 1f - (Time.time - Second_Wind_Time) / Second_Wind_Bar_Total_Time;
			SW_Bar_Group_T.localScale = temp_Vector3_5;
			if (!(Time.time - Second_Wind_Time <= Second_Wind_Bar_Total_Time))
			{
				Second_Wind_Showing = false;
				Vector3 temp_Vector3_6 = HUD_SecondWind_T.localPosition;
				temp_Vector3_6.y = -500;
				HUD_SecondWind_T.localPosition = temp_Vector3_6;
				Current_Hearts_Script.DestroyIt = true;
				Second_Wind_Status = 1000;
			}
		}
		else if (Second_Wind_Status == 10)
		{
			// Accepting sets lives to 2, so Death_Shashka's timed branch revives through the
			// second life states. The price is taken from hearts, floored at zero.
			Energy_Main_Script.Lives = 2;
			SW_Activated = true;
			SL_tick = Time.time;
			Second_Wind_Used++;
			SW_Mat_Counter = 0;
			Second_Wind_Time = Time.time;
			Vector3 temp_Vector3_7 = HUD_SecondWind_T.Find("SW_GroupToDisappear").localPosition;
			temp_Vector3_7.y = 1000f;
			HUD_SecondWind_T.Find("SW_GroupToDisappear").localPosition = temp_Vector3_7;
			Vector3 temp_Vector3_8 = HUD_SecondWind_T.Find("SW_Saved_Group").localPosition;
			temp_Vector3_8.y = 0;
			HUD_SecondWind_T.Find("SW_Saved_Group").localPosition = temp_Vector3_8;
			Game_Controller_Script.HeartsUpdate = Game_Controller_Script.HeartsUpdate - Req_Heart_Price;
			if (Game_Controller_Script.HeartsUpdate <= 0)
			{
				Game_Controller_Script.HeartsUpdate = 0;
			}
			Current_Hearts_Script.ChangeIt = true;
			Second_Wind_Status = 11;
		}
		else if (Second_Wind_Status == 11)
		{
			((Renderer)HUD_SecondWind_T.Find("Second_Wind/Object01_Part_" + (SW_Mat_Counter + 1)).GetComponent(typeof(Renderer))).material = Second_Wind_cracks_Mat;
			SW_Mat_Counter++;
			if (SW_Mat_Counter == 12)
			{
				Second_Wind_Anim.Play("destroy");
				Second_Wind_Anim["destroy"].speed = 2f;
				Second_Wind_Anim.PlayQueued("afterdestroy");
				Second_Wind_Status = 12;
			}
		}
		else if (Second_Wind_Status == 12)
		{
			// Once afterdestroy starts, the stone moves off screen and the saved message stays for
			// 1.5 s.
			if (Second_Wind_Anim.IsPlaying("afterdestroy"))
			{
				Vector3 temp_Vector3_9 = Second_Wind_Anim.transform.localPosition;
				temp_Vector3_9.x = 1000f;
				Second_Wind_Anim.transform.localPosition = temp_Vector3_9;
				Second_Wind_Time = Time.time;
				Second_Wind_Status = 13;
			}
		}
		else if (Second_Wind_Status == 13)
		{
			if (!(Time.time - Second_Wind_Time <= 1.5f))
			{
				Second_Wind_Showing = false;
				Vector3 temp_Vector3_10 = HUD_SecondWind_T.localPosition;
				temp_Vector3_10.y = -500;
				HUD_SecondWind_T.localPosition = temp_Vector3_10;
				Second_Wind_Status = 1000;
			}
		}
		else if (Second_Wind_Status == 100)
		{
			// Skipping hides the offer, so Death_Shashka can end the run.
			Second_Wind_Showing = false;
			Vector3 temp_Vector3_11 = HUD_SecondWind_T.localPosition;
			temp_Vector3_11.y = -500;
			HUD_SecondWind_T.localPosition = temp_Vector3_11;
			Current_Hearts_Script.DestroyIt = true;
			Second_Wind_Status = 1000;
		}
	}
	public virtual void BoostBlast()
	{
		float startScale = 0.5f;
		// State 1 turns on destroyer mode and shows the blast plane.
		if (blast_State == 1)
		{
			blastTime = Time.time;
			Lerp_ISin_Val = 0;
			blast_State = 2;
			Powerups_Main_Script_H.Activate_Destroyer(true);
			((Renderer)blastPlane.GetComponent(typeof(Renderer))).enabled = true;
		}
		else if (blast_State == 2)
		{
			// Over about 0.39 s the plane moves and grows from 0.5 to 3 scale on a sine ease.
			Lerp_ISin_Val = (Time.time - blastTime) * 4;
			Lerp_Val = Mathf.Sin(Lerp_ISin_Val);
			blastPlane.localPosition = Vector3.Lerp(new Vector3(1.15f, 4.15f, 0f), new Vector3(-10.5f, 8.25f, 0f), Lerp_Val);
			blastPlane.localScale = Vector3.Lerp(new Vector3(startScale, startScale, 1f), new Vector3(3f, 3f, 1f), Lerp_Val);
			if (!(Lerp_ISin_Val <= 1.54f))
			{
				blast_State = 3;
			}
		}
		else if (blast_State == 3)
		{
			((Renderer)blastPlane.GetComponent(typeof(Renderer))).enabled = false;
			Powerups_Main_Script_H.Activate_Destroyer(false);
			blastPlane.localPosition = new Vector3(1.15f, 4.15f, 0f);
			blastPlane.localScale = new Vector3(startScale, startScale, 1f);
			blast_State = 0;
		}
	}
}
