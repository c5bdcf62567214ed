/*
 * Runs the in-level HUD and its pause, death, objective-tally and share-post overlays as
 * frame-driven state machines, and holds level-wide static flags that other scripts read and
 * write. Start resolves scene objects by hierarchy path, snapshots each menu element's rest
 * position into the *_S arrays, and applies story and device layout changes. It then calls
 * setInitialButtonPos before SetScreenResolution, because the second reads the baselines the first
 * stores. MakeGamePause and SetupDeathMenu only set the first stage of a state machine; Update
 * then moves PauseStatus, DeathStatus, TrophyStatus and PostStatus forward, and button handlers
 * move them on or end them. Menus run with Time.timeScale lowered to MenuSpeedFactor, so their
 * animation rates divide by that factor to keep real-time pace.
 */
using System;
using UnityEngine;

[Serializable]
public class InGame_Script : MonoBehaviour
{
	/// <summary>
	/// Time scale used while a menu is up. Menu animation rates divide by it to cancel the
	/// slowdown: at 0.01, Time.deltaTime is a hundredth of the real frame time, so Time.deltaTime *
	/// 13 / 0.01 advances as fast per real second as Time.deltaTime * 13 would at full speed.
	/// </summary>
	public static float MenuSpeedFactor = 0.01f;
	
	/// <summary>
	/// Set to true only by SetupDeathMenu. Once it is true, LateUpdate stops handling the start
	/// prompt, the lives check and the pause key for the rest of the level.
	/// </summary>
	private bool GameOver;
	/// <summary>
	/// Starts true in Start and stays true until the start prompt is tapped; it is set true again
	/// while a menu is up. LateUpdate reapplies InGameTimeScale and checks for death only while it
	/// is false.
	/// </summary>
	[NonSerialized]
	public static bool GamePaused;
	private Controller_Script Controller_Script_H;
	private GUIText GO_Text;
	/// <summary>
	/// CurrentPatch and NextPatch are read here, not set. SetChildGroups reads them and fills the
	/// group fields below and the two pit position arrays from their children.
	/// </summary>
	[NonSerialized]
	public static GameObject CurrentPatch;
	[NonSerialized]
	public static GameObject NextPatch;
	[NonSerialized]
	public static GameObject CPs_Group;
	[NonSerialized]
	public static GameObject NextCPs_Group;
	[NonSerialized]
	public static GameObject Obstacles_Group;
	[NonSerialized]
	public static GameObject NextObstacles_Group;
	[NonSerialized]
	public static GameObject Pit_Covers_Group;
	/// <summary>
	/// World positions of every child of the current obstacles group whose name contains
	/// Pit_Collider. SetChildGroups rebuilds the array at exactly that length on each call.
	/// </summary>
	[NonSerialized]
	public static Vector3[] PC_Positions;
	[NonSerialized]
	public static Vector3[] Next_PC_Positions;
	/// <summary>
	/// When true, SetChildGroups leaves the pit covers at z 0 instead of z 10000. Start resets it
	/// to false for each level.
	/// </summary>
	[NonSerialized]
	public static bool GodMode;
	[NonSerialized]
	public static bool PitFallingStart;
	[NonSerialized]
	public static bool DeathByCollision;
	private Transform PM_T;
	private Transform PM_BG_Group_T;
	private Transform PM_Elements_T;
	/// <summary>
	/// The twelve pause-menu transforms that fly in together, and their rest local positions
	/// captured in Start. The fly-in lerps each one from GetOutPos of its rest position back to
	/// that rest position, so layout changes are made by editing PM_Buttons_S, not the transforms.
	/// </summary>
	private Transform[] PM_Buttons_T;
	private Vector3[] PM_Buttons_S;
	private Vector3 PM_Group_Center;
	private int PM_Num_Buttons;
	private Material PM_BG_Mat;
	/// <summary>
	/// The three hit-tested pause buttons, in the index order PM_ProcessClicks acts on: 0 closes
	/// the menu, 1 and 2 open the confirmation pop-up.
	/// </summary>
	private Transform[] PM_Clickables = new Transform[3];
	/// <summary>
	/// Divisors of Screen.height for each clickable's hit box. An entry of (2, 4.5) on a
	/// 1080-pixel-high screen gives a box 540 pixels wide and 240 high, centred on the button.
	/// </summary>
	private Vector2[] PM_BSizes = new Vector2[4];
	private Transform PM_Click_Visual_T;
	/// <summary>
	/// -1 while no press is tracked; otherwise the index of the button hit on the first frame of
	/// the current press.
	/// </summary>
	private int PM_Clicked_Index = -1;
	/// <summary>
	/// Shared by all three click readers. A hit test runs only on the first frame of a press, so
	/// holding down and dragging onto a button never selects it.
	/// </summary>
	private bool MouseReleased = true;
	/// <summary>
	/// Pause menu stage: 0 idle, 1 set up, 2 fly in, 3 interactive, 4 begin closing, 5 fade out and
	/// resume. MakeGamePause sets 1, and Update advances the stages after that.
	/// </summary>
	[NonSerialized]
	public static int PauseStatus;
	private Transform PM_Cam_Group_T;
	private bool PM_GrowComplete;
	private TextMesh PM_HeartsLeft_TM;
	private TextMesh DM_HeartsLeft_1_TM;
	private TextMesh DM_HeartsLeft_2_TM;
	public Material PM_Title_Mid_Story;
	public Material PM_Title_Left_Story;
	public Material PM_Title_Right_Story;
	private Transform DM_T;
	private Transform DM_Post_Group_T;
	private TextMesh DM_Post_Text;
	private Transform DM_Elements_T;
	private Transform[] DM_Buttons_T;
	private Vector3[] DM_Buttons_S;
	private Vector3 DM_Group_Center;
	private int DM_Num_Buttons;
	public Material DM_BG_Top_mat;
	public Material DM_BG_Bottom_mat;
	public Material DM_MissionFailed_BG_mat;
	/// <summary>
	/// Fifteen hit-tested death-menu buttons. Indices 0 to 12 belong to the main death screen and
	/// go to DM_ProcessClicks; 13 and 14 are the post dialog's send and cancel and go to
	/// DM_ProcessPostClicks.
	/// </summary>
	private Transform[] DM_Clickables = new Transform[15];
	private Vector2[] DM_BSizes = new Vector2[15];
	/// <summary>
	/// Rest positions of DM_Clickables. SetupDeathMenu sets or shifts their y by 10000 for each
	/// menu type, so the fly-in lands the hidden ones away from the visible layout.
	/// </summary>
	private Vector3[] DM_Clickables_S;
	private int DM_Clicked_Index = -1;
	/// <summary>
	/// Tracked apart from DM_Clicked_Index, so a press on the post dialog is never taken as a press
	/// on the main death screen.
	/// </summary>
	private int DM_Clicked_Post_Index = -1;
	/// <summary>
	/// DeathStatus: 0 idle, 1 set up, 2 fade and fly in, 3 heart-loss animation, 4 interactive, 5
	/// close the screen for a share post. TrophyStatus runs the objective tally that comes before
	/// the death screen, and PostStatus runs the share dialog. HeartStatus and HeartMinusStatus are
	/// -1 while their heart animations are idle.
	/// </summary>
	private int DeathStatus;
	private int TrophyStatus;
	private int PostStatus;
	private int HeartStatus = -1;
	private int HeartMinusStatus = -1;
	
	/// <summary>
	/// Fades the three death-menu background materials. Lerping toward 1.1 lets the value pass 1,
	/// which the end-of-fade test needs; a lerp toward exactly 1 would only approach it.
	/// </summary>
	private float DM_BG_Alpha;
	private Transform DM_Cam_Group_T;
	private bool DM_GrowComplete;
	private Camera HUD_Cam;
	
	/// <summary>
	/// The last tilt applied by GetGyroRot, kept between -180 and 180 so that the next lerp starts
	/// from a signed angle and not from a value near 360.
	/// </summary>
	private Vector3 Cam_Group_Previous_Rot;
	[NonSerialized]
	public static int Level_Score;
	/// <summary>
	/// Tells GetGyroRot which group to tilt: 0 the pause elements, 1 the death elements, 2 the post
	/// dialog.
	/// </summary>
	private int PauseOrDeathFlag;

	private Game_Controller_Script Game_Controller_Script_H;
	
	private Ach_Script Ach_Script_H;
	
	private Missions_Script Missions_Script_H;
	public GameObject InGame_Music_Prefab_H;

	[NonSerialized]
	public static bool LoadedFromMenu;
	/// <summary>
	/// Easing state shared by the menu animations. The first value is elapsed time multiplied by a
	/// speed, and the second is its sine. Each animation ends when the input passes about 1.5 to
	/// 1.56, just under pi/2, where the sine reaches 1.
	/// </summary>
	private float Curr_Lerp_ISin_Val;
	private float Curr_Lerp_Val;
	private float StartTime;
	/// <summary>
	/// With this speed, ShrinkNewButtons ends once 3 × elapsed / 0.01 passes 1.56. That is 0.0052
	/// seconds of scaled time, about half a real second at time scale 0.01.
	/// </summary>
	private float M_Move_Speed = 3;
	public bool STM_Flag;

	/// <summary>
	/// Each *_Flag below marks a pop-up as open. The matching Display method sets it, and while it
	/// is set the click readers return early. Within this script Start clears HM, RM, SPM, SM and
	/// CM, and STM_Flag is cleared only when the post dialog finishes flying in.
	/// </summary>
	private GameObject Stats_Menu_H;
	public GameObject Stats_Menu;
	/// <summary>
	/// The stats pop-up is created once and only reactivated on later opens.
	/// </summary>
	private bool STM_Instantiated_Flag;
	public GameObject ShopPromo_Menu;
	public bool SPM_Flag;
	private GameObject Hearts_Menu_H;
	public GameObject Hearts_Menu;
	public bool HM_Flag;
	private GameObject Review_Menu_H;
	public GameObject Review_Menu;
	public bool RM_Flag;
	public GameObject Shop_Menu;
	public GameObject Shop_Prefab;
	public bool SM_Flag;

	public GameObject Confirmation_Menu;
	public bool CM_Flag;

	private SoundManager_Script SM_Script_H;
	[NonSerialized]
	public static bool Tut_Mode;
	
	/// <summary>
	/// The share text. PostStatus 1 overwrites it with a score line before the dialog shows it, and
	/// DM_ProcessPostClicks queues it.
	/// </summary>
	private string textFieldString = "Let's run and catch your dreams";
	[NonSerialized]
	public static bool Story_Mode;
	[NonSerialized]
	public static bool SoundEnabled = true;
	[NonSerialized]
	public static bool okToDie;
	[NonSerialized]
	public static bool Starting_Story_Ended;

	[NonSerialized]
	public static bool Ipad;
	[NonSerialized]
	public static bool iphone5;

	private MusicManager_Script MusicManager_Script_H;
	private string[] Failed_Text;
	
	public int Curr_World = 1;
	
	/// <summary>
	/// Cleared while a button handler starts a scene load or opens the confirmation pop-up.
	/// Get_PM_Clicks and Get_DM_Clicks return early while it is false.
	/// </summary>
	private bool ClickingEnabled = true;
	
	public GameObject HUD_DreamMaker_Group_H;
		
	/// <summary>
	/// Per-orb levels for this run. Start copies them from Game_Controller_Script and then zeroes
	/// or clamps them by story progress; UpdateLives writes index 3.
	/// </summary>
	[NonSerialized]
	public static int[] CurrentOrbLevels = new int[7];
	
	/// <summary>
	/// The time scale restored when play resumes. LateUpdate applies it on every unpaused frame,
	/// and the death-menu buttons reset it to 1 before loading a scene.
	/// </summary>
	[NonSerialized]
	public static float InGameTimeScale = 1;
	
	/// <summary>
	/// Indexes Failed_Text when the death menu opens, so its integer value must stay below that
	/// array's length.
	/// </summary>
	[NonSerialized]
	public static TypesOfFail Failed_Type = TypesOfFail.normal;
	
	/// <summary>
	/// The last menuType passed to SetupDeathMenu.
	/// </summary>
	public int CurrentMenuType = 1;
	
	/// <summary>
	/// Baselines captured once by setInitialButtonPos. SetScreenResolution computes every offset
	/// from these fixed values instead of from positions it has already moved.
	/// </summary>
	private Vector3[] itemsPosInit;
	private Vector3[] itemsScaleInit;
	
	/// <summary>
	/// Ach_Item_done counts the tally rows already paid out. PreviousMultiplier and
	/// PreviousCurrentCurrency are the values shown during the tally, and SetupDeathMenu seeds
	/// both.
	/// </summary>
	private int Ach_Item_done;
	private float Tro_Item_Group_Y;
	private int Ach_Num;
	private float moveTime;
	private int PreviousMultiplier = 1;
	private int PreviousCurrentCurrency;
	/// <summary>
	/// Makes Update_DM_Numbers(0) run only on the first death-menu setup of this instance, not on
	/// reopenings after the post dialog.
	/// </summary>
	private bool DM_Numbers_Set;
	private int post;
	private bool once = true;
	public Material Heart_mat;
	/// <summary>
	/// Current frame of the heart refill sprite animation. It runs from 35 up to 64 and is then
	/// reset to 35.
	/// </summary>
	private float heartFrame = 35;
	
	public void Start ()
	{
		// Static fields keep their values across scene loads, so every flag the level reads is
		// reset here before it is used.
		GodMode = false;		
		PitFallingStart = false;
		DeathByCollision = false;
		PauseStatus = 0;
		okToDie = false;
		Starting_Story_Ended = false;
		InGameTimeScale = 1;
		
		// Zeroes the run's currency, visual mileage and score. The same reset runs again when the
		// death menu moves from stage 3 to stage 4.
		ResetInGameVariables();
		Current_Hearts_Script.DestroyIt = false;
		Current_Hearts_Script.ChangeIt = false;
		
		int i = 0;
		
		// Built-in failure texts, used when the scene runs on its own. When entered from the menu
		// they are replaced by Localization.Death_Messages. The order must match the values of
		// TypesOfFail, which index this array.
		Failed_Text = new string[7];
		Failed_Text[0] = "Your armor ran out of energy";
		Failed_Text[1] = "You couldn`t reach in time";
		Failed_Text[2] = "You were spotted. Came too close to SparQ";
		Failed_Text[3] = "Your opponent got away";
		Failed_Text[4] = "The Crystal eroded";
		Failed_Text[5] = "You died in pit";
		Failed_Text[6] = "Lotch collected the crystal before you.";
		
		Failed_Type = TypesOfFail.normal;
		
		Controller_Script.Current_Mileage = 0;
		
		// The Controller object only exists when the level is entered from the menu. Without it,
		// the scene runs on its own with the fixed defaults set in the else branch below.
		if(GameObject.Find("Controller"))
			LoadedFromMenu = true;
		
		// Turns off the start boost in story mode. The menu branch below sets start_boost again
		// from its own rules.
		if(Story_Mode)
			Controller_Script.start_boost = false;
		
		Controller_Script.run_increment = 100f;
		
		// Controller_Script must be on this same GameObject; LateUpdate calls SetHeadStarts on it
		// when play begins.
		Controller_Script_H = GetComponent(typeof(Controller_Script)) as Controller_Script;
		
		
		// Looked up on Ball in both menu and standalone runs, because Update calls
		// CheckPostEndingType on it in story mode.
		Missions_Script_H = GameObject.Find("Ball").GetComponent(typeof(Missions_Script)) as Missions_Script;
		 
		if(LoadedFromMenu == true)
		{
			Ipad = Game_Controller_Script.Ipad;
			Failed_Text = Localization.Death_Messages;

			iphone5 = Game_Controller_Script.IPhone5;
			
			Game_Controller_Script_H = GameObject.Find("Controller").GetComponent(typeof(Game_Controller_Script)) as Game_Controller_Script;
		
			Ach_Script_H = GameObject.Find("Controller").GetComponent(typeof(Ach_Script)) as Ach_Script;
			
			MusicManager_Script_H = GameObject.Find("MusicManager").GetComponent(typeof(MusicManager_Script)) as MusicManager_Script;
			
			// Copies the seven orb levels element by element into this script's own array. The
			// story rules below can then zero or clamp them without writing to
			// Game_Controller_Script's array.
			for(i=0;i<7;i++)
				CurrentOrbLevels[i] = Game_Controller_Script.CurrentOrbLevels[i]; 
			
			// Tutorial mode carries over only in world 1; in any other world it is forced off.
			if(Ach_Script.Curr_World == 1)
				Tut_Mode = Game_Controller_Script.Tut_Mode;
			else
				Tut_Mode = false;
			
			Story_Mode = Game_Controller_Script.Story_Mode;
			Controller_Script.start_boost = true;
			Controller_Script.BoostUnavailable = false;
			Controller_Script.run_increment = 0;
			
			// In story mode, features unlock by mission number within a world. For example, world
			// 1 mission 4 leaves boost available, orbs 0, 1 and 2 at 0, and wings off. Once a gate
			// is passed, the level is clamped to 1 to 5, so an unlocked orb has at least level 1.
			if(Story_Mode == true)
			{
				Controller_Script.run_increment = 100f;
				Controller_Script.start_boost = false;				
				
				if(Missions_Script.CurrentMission_CW< 3 && Missions_Script.Curr_World == 1)
					Controller_Script.BoostUnavailable = true;
				
				if((Missions_Script.CurrentMission_CW < 5 && Missions_Script.Curr_World == 1))
					CurrentOrbLevels[1] = 0;
				else
					CurrentOrbLevels[1] = Mathf.Clamp(CurrentOrbLevels[1],1,5);
				
				if((Missions_Script.CurrentMission_CW < 10 && Missions_Script.Curr_World == 1))
					CurrentOrbLevels[0] = 0;
				else
					CurrentOrbLevels[0] = Mathf.Clamp(CurrentOrbLevels[0],1,5);
				
				if((Missions_Script.CurrentMission_CW < 3 && Missions_Script.Curr_World == 2) || Missions_Script.Curr_World == 1)
					CurrentOrbLevels[2] = 0;
				else
					CurrentOrbLevels[2] = Mathf.Clamp(CurrentOrbLevels[2],1,5);
				
				if((Missions_Script.CurrentMission_CW < 6 && Missions_Script.Curr_World == 2) || Missions_Script.Curr_World == 1)
					Controller_Script.Wings_Enabled = false;
				else
					Controller_Script.Wings_Enabled = true;
			}
			else
			{
				// Outside story mode, wings follow the purchase flag.
				Controller_Script.Wings_Enabled = Game_Controller_Script.Wings_bought;
			}
		}
		else
		{
			// Standalone run: fixed orb levels, device layout flags off, a heart charge time of 10
			// and wings on.
			CurrentOrbLevels = new int[]{0,0,0,1,1,1,1};
			Ipad = false;
			iphone5 = false;
			Game_Controller_Script.HeartsChargeTime = 10;
			Controller_Script.Wings_Enabled = true;
		}
		
		if(Game_Controller_Script.DreamMaker_Enabled)
			Instantiate_DreamMaker_Group_H();
		
		// The tutorial forces orb 4 to level 4 and turns the start boost off, overriding whatever
		// the branches above set.
		if(Tut_Mode)
		{
			Controller_Script.start_boost = false;
			CurrentOrbLevels[4] = 4;
		}
		
		SM_Script_H = GameObject.Find("Sound_Manager").GetComponent(typeof(SoundManager_Script)) as SoundManager_Script;
		
		// GamePaused starts true, so LateUpdate leaves the time scale alone until the start prompt
		// is tapped. All of Update's menus are idle at this point.
		Elements_Generator_Script.MaxDifficulty = 100;
		GameOver = false;
		GamePaused = true;
		GO_Text =  (GameObject.Find("GameOver_Text").GetComponent(typeof(GUIText))) as GUIText;
		// LateUpdate starts play only while GO_Text reads exactly this string, so changing the
		// text here also means changing that comparison.
		if(Story_Mode == false)
			GO_Text.text = "tap\nto\nstart";
		else
		{
			// In story mode the cave object is moved up and destroyed at once. In endless mode
			// LateUpdate destroys it two seconds after play starts.
			Transform t = GameObject.Find("World_Select_Cave").transform;
			t.localPosition = new Vector3(t.localPosition.x, 10000f, t.localPosition.z);
			UnityEngine.Object.Destroy(t.gameObject);
		}
		if(Story_Mode == true)
			GO_Text.text = " ";
		
		// All HUD lookups use fixed hierarchy paths. If an object is renamed, Find returns null
		// and the property access that follows throws.
		PM_T = GameObject.Find("HUD_Main_Group/PauseMenu").transform;
		PM_BG_Group_T = GameObject.Find("HUD_Main_Group/PauseMenu/PM_BG_Plane_Group").transform;
		PM_Elements_T = GameObject.Find("HUD_Main_Group/PauseMenu/PM_Elements").transform;
		PM_BG_Mat = (PM_BG_Group_T.Find("PM_BG_Plane/PM_BG_Plane/pauseBG").GetComponent(typeof(Renderer)) as Renderer).material;
		
		PM_Clickables[0] = PM_Elements_T.Find("PM_Resume");
		PM_Clickables[1] = PM_Elements_T.Find("PM_Newgame");
		PM_Clickables[2] = PM_Elements_T.Find("PM_Exit");
		PM_Click_Visual_T = PM_Elements_T.Find("PM_Click_Visual");
		
		PM_BSizes = new Vector2[]{new Vector2(2f,4.5f), new Vector2(2f,5.5f), new Vector2(2.5f,6f), new Vector2(6,6)};
		
		// Parks the whole pause menu at x 10000 until PauseStatus 1 brings it to x 0.
		PM_T.localPosition = new Vector3(10000f, PM_T.localPosition.y, PM_T.localPosition.z);
		
		// Other methods use these slots by index. 4 and 5 get the story or endless captions and
		// the aspect scaling, 7 is the title, 8 holds the Heading and Desc that
		// PM_Update_Objective writes, and 9 and 10 are the hearts row, which is hidden outside
		// story mode.
		PM_Num_Buttons = 12;
		PM_Buttons_T = new Transform[PM_Num_Buttons];
		PM_Buttons_S = new Vector3[PM_Num_Buttons];
		PM_Buttons_T[ 0] = PM_Elements_T.Find ("PM_Click_Visual");
		PM_Buttons_T[ 1] = PM_Elements_T.Find ("PM_Currency_Group");
		PM_Buttons_T[ 2] = PM_Elements_T.Find ("PM_Exit");
		PM_Buttons_T[ 3] = PM_Elements_T.Find ("PM_Mileage_Group");
		PM_Buttons_T[ 4] = PM_Elements_T.Find ("PM_Newgame");
		PM_Buttons_T[ 5] = PM_Elements_T.Find ("PM_Resume");
		PM_Buttons_T[ 6] = PM_Elements_T.Find ("PM_Score_Group");
		PM_Buttons_T[ 7] = PM_Elements_T.Find ("PM_Title");
		PM_Buttons_T[ 8] = PM_Elements_T.Find ("PM_CO");
		PM_Buttons_T[ 9] = PM_Elements_T.Find ("PM_Hearts_Group");
		PM_Buttons_T[10] = PM_Elements_T.Find ("PM_HeartsLeft");
		PM_Buttons_T[11] = PM_Elements_T.Find ("PM_Hearts_Group/PM_Heart");
		
		// Snapshots rest positions. All later layout changes edit these copies, and the fly-in
		// animates toward them.
		for(i = 0; i < PM_Num_Buttons; i++)
		{
			PM_Buttons_S[i] = PM_Buttons_T[i].localPosition;
		}
		
		// The centre from which GetOutPos pushes each element's start point outward.
		PM_Group_Center =  PM_Elements_T.Find ("PM_GroupCenter").localPosition;
		
		// The press highlight starts parked. The pause, death and post click readers all reuse it,
		// moving it onto a pressed button and parking it again on release.
		PM_Click_Visual_T.localPosition = new Vector3(10000f, PM_Click_Visual_T.localPosition.y, PM_Click_Visual_T.localPosition.z);
		
		// The same transform as PM_Elements_T. GetGyroRot tilts it, and DisplayHeartsMenu(1)
		// parents its pop-up to it.
		PM_Cam_Group_T = GameObject.Find("HUD_Main_Group/PauseMenu/PM_Elements").transform;
		
		PM_HeartsLeft_TM =  PM_Buttons_T[10].GetComponent(typeof(TextMesh)) as TextMesh;
		
		DM_T = GameObject.Find("HUD_Main_Group/DeathMenu").transform;
		DM_Post_Text = (GameObject.Find("HUD_Main_Group/DeathMenu/DM_Post_Group/DM_Post_Text").GetComponent(typeof(TextMesh))) as TextMesh;
		DM_Post_Group_T = GameObject.Find("HUD_Main_Group/DeathMenu/DM_Post_Group").transform;
		DM_Elements_T = GameObject.Find("HUD_Main_Group/DeathMenu/DM_Elements").transform;
		
		DM_Clickables[0] =  DM_Elements_T.Find ("DM_Newgame");
		DM_Clickables[1] =  DM_Elements_T.Find ("DM_Exit");
		DM_Clickables[2] =  DM_Elements_T.Find ("DM_Stats");
		DM_Clickables[3] =  DM_Elements_T.Find ("DM_Store");
		DM_Clickables[4] =  DM_Elements_T.Find ("DM_TW");
		DM_Clickables[5] =  DM_Elements_T.Find ("DM_FB");
		DM_Clickables[6] =  DM_Elements_T.Find ("DM_GC");
		DM_Clickables[7] =  DM_Elements_T.Find ("DM_Success_Hearts_Group");
		DM_Clickables[8] =  DM_Elements_T.Find ("DM_Success_HeartsLeft");
		DM_Clickables[9] =  DM_Elements_T.Find ("DM_Failed_Hearts_Group");
		DM_Clickables[10] = DM_Elements_T.Find ("DM_Failed_HeartsLeft");
		DM_Clickables[11] = DM_Elements_T.Find ("DM_Chapters");
		DM_Clickables[12] = DM_Elements_T.Find ("DM_Next");
		DM_Clickables[13] = DM_Post_Group_T.Find ("DM_Post");
		DM_Clickables[14] = DM_Post_Group_T.Find ("DM_Post_Cancel");
		
		DM_Clickables_S = new Vector3[DM_Clickables.Length];
		for(i = 0; i < DM_Clickables.Length; i++)
		{
			DM_Clickables_S[i] = DM_Clickables[i].localPosition;
		}
		
		// Hit-box divisors, one per DM_Clickables index. A larger divisor gives a smaller box: 10
		// on a 720-pixel-high screen gives a 72-pixel square.
		DM_BSizes = new Vector2[]{new Vector2(3,6), new Vector2(3,6), new Vector2(3,6), new Vector2(3,6), new Vector2(10,10), new Vector2(10,10), new Vector2(10,10), new Vector2(8,8), new Vector2(8,8), new Vector2(8,8), new Vector2(8,8), new Vector2(3,6), new Vector2(3,6), new Vector2(3,6), new Vector2(3,6)};
		
		// Parks the death menu at x 10000 until stage 1 of DeathStatus or TrophyStatus brings it
		// to x 0.
		DM_T.localPosition = new Vector3(10000f, DM_T.localPosition.y, DM_T.localPosition.z);
		
		// Other code uses these slots by index. 0 (currency) and 4 (multiplier) are updated during
		// the tally, 3 holds the objective text, 6 the failure reason, 8 and 9 the story rays and
		// success title, and 15 the tally screen. 11, 12, 13, 14 and 16 sit under the post group,
		// and PostStatus animates 11 through 16.
		DM_Num_Buttons = 17;
		DM_Buttons_T = new Transform[DM_Num_Buttons];
		DM_Buttons_S = new Vector3[DM_Num_Buttons];
		DM_Buttons_T[ 0] = DM_Elements_T.Find ("DM_Currency_Group");
		DM_Buttons_T[ 1] = DM_Elements_T.Find ("DM_Mileage_Group");
		DM_Buttons_T[ 2] = DM_Elements_T.Find ("DM_Score_Group");
		DM_Buttons_T[ 3] = DM_Elements_T.Find ("DM_CO_Group");
		DM_Buttons_T[ 4] = DM_Elements_T.Find ("DM_Multiplier_Group");
		DM_Buttons_T[ 5] = DM_Elements_T.Find ("DM_Objective_Title");
		DM_Buttons_T[ 6] = DM_Elements_T.Find ("DM_MissionFailed_BG");
		DM_Buttons_T[ 7] = DM_Elements_T.Find ("DM_Success_Glow_Group");
		DM_Buttons_T[ 8] = DM_Elements_T.Find ("DM_Success_Glow_Rays_Group");
		DM_Buttons_T[ 9] = DM_Elements_T.Find ("DM_Title_Success");
		DM_Buttons_T[10] = DM_Elements_T.Find ("DM_Title_Gameover");
		DM_Buttons_T[11] = DM_Post_Group_T.Find ("DM_Post");
		DM_Buttons_T[12] = DM_Post_Group_T.Find ("DM_Post_Cancel");
		DM_Buttons_T[13] = DM_Post_Group_T.Find ("DM_Post_BG");
		DM_Buttons_T[14] = DM_Post_Group_T.Find ("DM_Post_Text");
		DM_Buttons_T[15] = GameObject.Find("HUD_Main_Group/DeathMenu/DM_Trophy_Group/DM_Ach_Screen").transform;
		DM_Buttons_T[16] = DM_Post_Group_T.Find ("DM_Post_Title");
		
		// Snapshots the rest positions that SetupDeathMenu edits for each menu type.
		for(i = 0; i < DM_Num_Buttons; i++)
		{
			DM_Buttons_S[i] = DM_Buttons_T[i].localPosition;
		}
		
		DM_Group_Center =  DM_Elements_T.Find ("DM_GroupCenter").localPosition;
		
		DeathStatus = 0;
		TrophyStatus = 0;
		
		DM_Cam_Group_T = GameObject.Find("HUD_Main_Group/DeathMenu/DM_Elements").transform;
		
		DM_HeartsLeft_1_TM =  DM_Clickables[8].GetComponent(typeof(TextMesh)) as TextMesh;
		DM_HeartsLeft_2_TM =  DM_Clickables[10].GetComponent(typeof(TextMesh)) as TextMesh;
		 
		// Used to project clickables into screen space for hit tests. DisplayShopMenu disables it.
		HUD_Cam = GameObject.Find("HUD_Camera").GetComponent(typeof(Camera)) as Camera;
		Cam_Group_Previous_Rot = new Vector3(0,0,0);
		
		SoundEnabled = Game_Controller_Script.SoundEnabled;
		
		// Story mode moves each button's Story child to y 0 and its Endless child to y 10000, so
		// only one caption variant sits in the layout. It also relabels the titles and swaps in
		// the story title materials.
		if(Story_Mode == true)
		{
			Vector3 p;
			p = PM_Buttons_T[4].Find("Story").localPosition;
			p.y = 0;
			PM_Buttons_T[4].Find("Story").localPosition = p;
			p = PM_Buttons_T[4].Find("Endless").localPosition;
			p.y = 10000;
			PM_Buttons_T[4].Find("Endless").localPosition = p;
			p = PM_Buttons_T[5].Find("Story").localPosition;
			p.y = 0;
			PM_Buttons_T[5].Find("Story").localPosition = p;
			p = PM_Buttons_T[5].Find("Endless").localPosition;
			p.y = 10000;
			PM_Buttons_T[5].Find("Endless").localPosition = p;
			(PM_Buttons_T[2].Find("PM_Exit_Text").GetComponent(typeof(TextMesh)) as TextMesh).text = "@MENU";
			(PM_Buttons_T[1].Find("PM_Currency_Title").GetComponent(typeof(TextMesh)) as TextMesh).text = "dreams";
			(PM_Buttons_T[6].Find("PM_Score_Title").GetComponent(typeof(TextMesh)) as TextMesh).text = "score";
			(PM_Buttons_T[3].Find("PM_Mileage_Title").GetComponent(typeof(TextMesh)) as TextMesh).text = "distance";
			(PM_Buttons_T[8].Find("Next").GetComponent(typeof(TextMesh)) as TextMesh).text = "next";
			(PM_Buttons_T[7].Find("PM_Title_Mid").GetComponent(typeof(Renderer)) as Renderer).material = PM_Title_Mid_Story;
			(PM_Buttons_T[7].Find("PM_Title_Left").GetComponent(typeof(Renderer)) as Renderer).material = PM_Title_Left_Story;
			(PM_Buttons_T[7].Find("PM_Title_Right").GetComponent(typeof(Renderer)) as Renderer).material = PM_Title_Right_Story;
		
			(DM_Clickables[1].Find("DM_Exit_Text").GetComponent(typeof(TextMesh)) as TextMesh).text 	= "@MENU";
			p = DM_Clickables[0].Find("Story").localPosition;
			p.y = 0;
			DM_Clickables[0].Find("Story").localPosition = p;
			p = DM_Clickables[0].Find("Story_Success").localPosition;
			p.y = 10000;
			DM_Clickables[0].Find("Story_Success").localPosition = p;
			p = DM_Clickables[0].Find("Endless").localPosition;
			p.y = 10000;
			DM_Clickables[0].Find("Endless").localPosition = p;
			(DM_Buttons_T[0].Find("DM_Currency_Title").GetComponent(typeof(TextMesh)) as TextMesh).text = "dreams";
			(DM_Buttons_T[2].Find("DM_Score_Title").GetComponent(typeof(TextMesh)) as TextMesh).text 		= "score";
			(DM_Buttons_T[1].Find("DM_Mileage_Title").GetComponent(typeof(TextMesh)) as TextMesh).text 		= "distance";
			(DM_Buttons_T[4].Find("DM_Multiplier_Title").GetComponent(typeof(TextMesh)) as TextMesh).text = "multiplier";
			(DM_Buttons_T[3].Find("Next").GetComponent(typeof(TextMesh)) as TextMesh).text 								= "next";
			
			UpdateHeartsText();
			
			// A HeartsUpdate above 999 hides every hearts row by setting its rest y to 10000. It
			// also copies HeartsUpdate into HeartsLeft, so the heart-loss and refill checks, which
			// compare the two, start out equal.
			if(Game_Controller_Script.HeartsUpdate > 999)
			{
				PM_Buttons_S[9].y = 10000;
				PM_Buttons_S[10].y = 10000;
				DM_Clickables_S[ 7].y = 10000f;
				DM_Clickables_S[ 8].y = 10000f;
				DM_Clickables_S[ 9].y = 10000f;
				DM_Clickables_S[10].y = 10000f;

				Game_Controller_Script.HeartsLeft = Game_Controller_Script.HeartsUpdate;
			}
		}
		else
		{
			// Endless mode hides the hearts row and removes both enemy health bars. The later
			// lookups of those bars run only in story mode.
			PM_Buttons_S[ 9].y = 10000f;
			PM_Buttons_S[10].y = 10000f;
			
			Destroy(GameObject.Find("HUD_Main_Group/HUD_Group/Healthbar_Enemy_1"));
			Destroy(GameObject.Find("HUD_Main_Group/HUD_Group/Healthbar_Enemy_2"));
		}
		
		// With the Ipad flag, most HUD items move up by 11, HUD_Ach_Display_Group and HUD_Boost
		// move down by 11, and the death background grows by 0.1 in y. This runs before the
		// baselines are captured, so SetScreenResolution's aspect offsets are added on top of
		// these shifts.
		if(Ipad)
		{
			Vector3 s;
			if(Story_Mode)
			{
				s = GameObject.Find("HUD_Main_Group/HUD_Group/Healthbar_Enemy_1").transform.localPosition;
				s.y += 11;
				GameObject.Find("HUD_Main_Group/HUD_Group/Healthbar_Enemy_1").transform.localPosition = s;
				
				s = GameObject.Find("HUD_Main_Group/HUD_Group/Healthbar_Enemy_2").transform.localPosition;
				s.y += 11;
				GameObject.Find("HUD_Main_Group/HUD_Group/Healthbar_Enemy_2").transform.localPosition = s;
			}
			
			s = GameObject.Find("HUD_Main_Group/HUD_Group/Healthbar").transform.localPosition;
			s.y += 11;
			GameObject.Find("HUD_Main_Group/HUD_Group/Healthbar").transform.localPosition = s;
			
			s = GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Currency_Group").transform.localPosition;
			s.y += 11;
			GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Currency_Group").transform.localPosition = s;
			
			s = GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Score_Group").transform.localPosition;
			s.y += 11;
			GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Score_Group").transform.localPosition = s;
			
			s = GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Ach_Display_Group").transform.localPosition;
			s.y -= 11;
			GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Ach_Display_Group").transform.localPosition = s;
			
			s = GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Boost").transform.localPosition;
			s.y -= 11;
			GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Boost").transform.localPosition = s;
			
			s = GameObject.Find("HUD_Main_Group/HUD_Group/HUD_otui_left").transform.localPosition;
			s.y += 11;
			GameObject.Find("HUD_Main_Group/HUD_Group/HUD_otui_left").transform.localPosition = s;
			
			s = GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Pause").transform.localPosition;
			s.y += 11;
			GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Pause").transform.localPosition = s;
			
			s = GameObject.Find("HUD_Main_Group/DeathMenu/DM_BG_Plane_Group/DM_BG_Plane_Group").transform.localScale;
			s.y += 0.1f;
			GameObject.Find("HUD_Main_Group/DeathMenu/DM_BG_Plane_Group/DM_BG_Plane_Group").transform.localScale = s;			
			
			print("IPAD true");
			
			// These edit rest copies, not transforms, so the change appears when the titles next
			// fly in.
			PM_Buttons_S[7].y += 9f;
			
			DM_Buttons_S[ 9].y += 9f;
			DM_Buttons_S[10].y += 9f;
			
		}
		// With the iphone5 flag, Mission_Bar_Group's x is set outright to 149 (128 + 21), while
		// the other items move relative to where they already are.
		if(iphone5)
		{
			Vector3 s;
			if(Story_Mode == true)
			{
				s = GameObject.Find("HUD_Main_Group/HUD_Group/Mission_Bar_Group").transform.localPosition;
				s.x = 128 + 21;
				GameObject.Find("HUD_Main_Group/HUD_Group/Mission_Bar_Group").transform.localPosition = s;
			}
			
			s = GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Orbs").transform.localPosition;
			s.x -= 25;
			GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Orbs").transform.localPosition = s;
			
			s = GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Currency_Group").transform.localPosition;
			s.x += 17;
			GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Currency_Group").transform.localPosition = s;
			
			s = GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Score_Group").transform.localPosition;
			s.x -= 17;
			GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Score_Group").transform.localPosition = s;
			
			s = GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Boost").transform.localPosition;
			s.x -= 40;
			GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Boost").transform.localPosition = s;
			
			print("iphone5 true");
			
		}

		HM_Flag = false;
		RM_Flag = false;
		SPM_Flag = false;
		SM_Flag = false;
		CM_Flag = false;
		
		// Must run before SetScreenResolution, which reads the baselines stored here.
		setInitialButtonPos();
		
		SetScreenResolution();
		
	}
	
	/// <summary>
	/// Stores baselines for SetScreenResolution. Entries 0 to 3, 7 and 8 are local positions,
	/// entries 4 to 6 are health-bar local scales, and entries 9 to 25 copy rest positions from
	/// PM_Buttons_S and DM_Clickables_S. itemsScaleInit holds four pause-button scales. Entries 5
	/// to 8 are filled only in story mode, and only one of 5 and 6, depending on which enemy bar
	/// exists; SetScreenResolution makes the same choice.
	/// </summary>
	public void setInitialButtonPos()
	{
		itemsPosInit = new Vector3[26];
		itemsScaleInit = new Vector3[16];
		
		itemsPosInit[0] = GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Orbs").transform.localPosition;
		itemsPosInit[1] = GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Currency_Group").transform.localPosition;
		itemsPosInit[2] = GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Score_Group").transform.localPosition;
		itemsPosInit[3] = GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Boost").transform.localPosition;
		itemsPosInit[4] = GameObject.Find("HUD_Main_Group/HUD_Group/Healthbar").transform.localScale;
		if(Story_Mode)
		{
			if(GameObject.Find("HUD_Main_Group/HUD_Group/Healthbar_Enemy_1"))
				itemsPosInit[5] = GameObject.Find("HUD_Main_Group/HUD_Group/Healthbar_Enemy_1").transform.localScale;
			else
				itemsPosInit[6] = GameObject.Find("HUD_Main_Group/HUD_Group/Healthbar_Enemy_2").transform.localScale;
			itemsPosInit[7] = GameObject.Find("HUD_Main_Group/HUD_Group/Mission_Bar_Group").transform.localPosition;
			itemsPosInit[8] = GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Crystal").transform.localPosition;
		}
		// Copying the *_S entries here means the baselines already include the device and story
		// adjustments Start made to them.
		itemsPosInit[ 9] = PM_Buttons_S[1];
		itemsPosInit[10] = PM_Buttons_S[2];
		itemsPosInit[11] = PM_Buttons_S[3];
		itemsPosInit[12] = PM_Buttons_S[4];
		itemsPosInit[13] = PM_Buttons_S[5];
		itemsPosInit[14] = PM_Buttons_S[9];
		itemsPosInit[15] = PM_Buttons_S[10];
		itemsPosInit[14] = PM_Buttons_S[9];
		itemsPosInit[15] = PM_Buttons_S[10];
		itemsPosInit[16] = DM_Clickables_S[0];
		itemsPosInit[17] = DM_Clickables_S[1];
		itemsPosInit[18] = DM_Clickables_S[3];
		itemsPosInit[19] = DM_Clickables_S[4];
		itemsPosInit[20] = DM_Clickables_S[5];
		itemsPosInit[21] = DM_Clickables_S[6];
		itemsPosInit[22] = DM_Clickables_S[7];
		itemsPosInit[23] = DM_Clickables_S[8];
		itemsPosInit[24] = DM_Clickables_S[11];
		itemsPosInit[25] = DM_Clickables_S[12];
		
		itemsScaleInit[0] = PM_Buttons_T[4].localScale;
		itemsScaleInit[1] = PM_Buttons_T[5].localScale;
		itemsScaleInit[2] = PM_Buttons_T[9].localScale;
		itemsScaleInit[3] = PM_Buttons_T[10].localScale;
	}
	
	/// <summary>
	/// Shifts HUD and menu items sideways by multiples of a value taken from how far the aspect
	/// ratio is from 1.5: ratio = (w / h / 1.5 − 1) × 5. On 1920 × 1080 the aspect is 1.778 and
	/// ratio 0.926, so HUD_Orbs' x drops 27.8 below its baseline. On 1024 × 768 the aspect is 1.333
	/// and ratio −0.556, so its x rises by 16.7.
	/// </summary>
	public void SetScreenResolution()
	{
		float w = Screen.width;
		float h = Screen.height;
		
		print ("==> val is "+(w/h));
		
		float aspect = w/h;
		float ratio = aspect/(1.5f);
		ratio -= 1;
		ratio *= 5;
		
		print ("==> ChangeRatio is "+ratio);
		
		// Every target is recomputed from a stored baseline, so calling this again replaces the
		// previous offset instead of adding to it.
		Vector3 templocal = GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Orbs").transform.localPosition;
		templocal.x = itemsPosInit[0].x - ratio*30;
		GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Orbs").transform.localPosition = templocal;
		
		templocal = GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Currency_Group").transform.localPosition;
		templocal.x = itemsPosInit[1].x + ratio*30;
		GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Currency_Group").transform.localPosition = templocal;
		
		templocal =  GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Score_Group").transform.localPosition;
		templocal.x = itemsPosInit[2].x - ratio*30;
		GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Score_Group").transform.localPosition = templocal;
		
		templocal =  GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Boost").transform.localPosition;
		templocal.x = itemsPosInit[3].x - ratio*30;
		GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Boost").transform.localPosition = templocal;
		
		// Below aspect 1.4, ratio is always negative, so these scales shrink. At 4:3, ratio −0.556
		// takes 0.556 off the health bar's and both pause buttons' x scale, and 0.185 off the
		// buttons' y scale.
		if(aspect < 1.4f)
		{
			templocal =  GameObject.Find("HUD_Main_Group/HUD_Group/Healthbar").transform.localScale;
			templocal.x = itemsPosInit[4].x + ratio*1;
			GameObject.Find("HUD_Main_Group/HUD_Group/Healthbar").transform.localScale = templocal;
			
			templocal =  PM_Buttons_T[4].localScale;
			templocal.x = itemsScaleInit[0].x + ratio*1;
			PM_Buttons_T[4].localScale = templocal;
			
			templocal =  PM_Buttons_T[5].localScale;
			templocal.x = itemsScaleInit[1].x + ratio*1;
			PM_Buttons_T[5].localScale = templocal;
			
			templocal =  PM_Buttons_T[4].localScale;
			templocal.y = itemsScaleInit[0].y + ratio/3;
			PM_Buttons_T[4].localScale = templocal;
			
			templocal =  PM_Buttons_T[5].localScale;
			templocal.y = itemsScaleInit[1].y + ratio/3;
			PM_Buttons_T[5].localScale = templocal;
		}
		else
		{
			// Wider screens restore the baseline scales, including the hearts-row scales that the
			// narrow branch leaves as they are.
			templocal =  GameObject.Find("HUD_Main_Group/HUD_Group/Healthbar").transform.localScale;
			templocal.x = itemsPosInit[4].x;
			GameObject.Find("HUD_Main_Group/HUD_Group/Healthbar").transform.localScale = templocal;
			
			templocal =  PM_Buttons_T[4].localScale;
			templocal.x = itemsScaleInit[0].x;
			PM_Buttons_T[4].localScale = templocal;
			
			templocal =  PM_Buttons_T[5].localScale;
			templocal.x = itemsScaleInit[1].x;
			PM_Buttons_T[5].localScale = templocal;
			
			templocal =  PM_Buttons_T[4].localScale;
			templocal.y = itemsScaleInit[0].y;
			PM_Buttons_T[4].localScale = templocal;
			
			templocal =  PM_Buttons_T[5].localScale;
			templocal.y = itemsScaleInit[1].y;
			PM_Buttons_T[5].localScale = templocal;
			
			templocal =  PM_Buttons_T[9].localScale;
			templocal.x = itemsScaleInit[2].x;
			PM_Buttons_T[9].localScale = templocal;
			
			templocal =  PM_Buttons_T[10].localScale;
			templocal.x = itemsScaleInit[3].x;
			PM_Buttons_T[10].localScale = templocal;
			
		}
		
		if(Story_Mode)
		{
			// Enemy bars use a tighter threshold, 1.3, than the player bar's 1.4.
			if(aspect < 1.3f)
			{
				if(GameObject.Find("HUD_Main_Group/HUD_Group/Healthbar_Enemy_1"))
				{
					templocal =  GameObject.Find("HUD_Main_Group/HUD_Group/Healthbar_Enemy_1").transform.localScale;
					templocal.x = itemsPosInit[5].x + ratio*1;
					GameObject.Find("HUD_Main_Group/HUD_Group/Healthbar_Enemy_1").transform.localScale = templocal;
				}
				else if(GameObject.Find("HUD_Main_Group/HUD_Group/Healthbar_Enemy_2"))
				{
					templocal =  GameObject.Find("HUD_Main_Group/HUD_Group/Healthbar_Enemy_2").transform.localScale;
					templocal.x = itemsPosInit[6].x + ratio*1;
					GameObject.Find("HUD_Main_Group/HUD_Group/Healthbar_Enemy_2").transform.localScale = templocal;
				}
			}
			
			templocal =  GameObject.Find("HUD_Main_Group/HUD_Group/Mission_Bar_Group").transform.localPosition;
			templocal.x = itemsPosInit[7].x + ratio*30;
			GameObject.Find("HUD_Main_Group/HUD_Group/Mission_Bar_Group").transform.localPosition = templocal;
			
			templocal =  GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Crystal").transform.localPosition;
			templocal.x = itemsPosInit[8].x - ratio*30;
			GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Crystal").transform.localPosition = templocal;
		}
		
		// These edit rest copies, so menu items take the offset when they next fly in. Buttons on
		// opposite sides get opposite signs so that they spread apart or close in together.
		PM_Buttons_S[1].x = itemsPosInit[9].x - ratio*17;
		PM_Buttons_S[2].x = itemsPosInit[10].x - ratio*17;
		PM_Buttons_S[3].x = itemsPosInit[11].x + ratio*17;
		PM_Buttons_S[4].x = itemsPosInit[12].x - ratio*15;
		PM_Buttons_S[5].x = itemsPosInit[13].x + ratio*15;
		PM_Buttons_S[9].x = itemsPosInit[14].x - ratio*15;
		PM_Buttons_S[10].x = itemsPosInit[15].x - ratio*15;
		DM_Clickables_S[0].x = itemsPosInit[16].x - ratio*13;
		DM_Clickables_S[1].x = itemsPosInit[17].x - ratio*17;
		DM_Clickables_S[3].x = itemsPosInit[18].x + ratio*13;
		DM_Clickables_S[4].x = itemsPosInit[19].x - ratio*13;
		DM_Clickables_S[5].x = itemsPosInit[20].x - ratio*13;
		DM_Clickables_S[6].x = itemsPosInit[21].x + ratio*13;
		DM_Clickables_S[7].x = itemsPosInit[22].x - ratio*13;
		DM_Clickables_S[8].x = itemsPosInit[23].x - ratio*13;
		DM_Clickables_S[11].x = itemsPosInit[24].x - ratio*13;
		DM_Clickables_S[12].x = itemsPosInit[25].x + ratio*13;
		
	}
	
	/// <summary>
	/// Each frame runs, in order: the pause stages, story effects and the heart timer, the death
	/// stages, the tally stages, then the post stages. A status set by a later block waits until
	/// the next frame for an earlier block. For example, TrophyStatus 5 calls SetupDeathMenu and
	/// sets DeathStatus 1, which the death block picks up on the following frame.
	/// </summary>
	public void Update ()
	{
		int i = 0;
				
		if(PauseStatus == 0)
		{
		}
		else if(PauseStatus == 1)
		{
			// Stage 1 lasts one frame. It refreshes the heart count and objective, places every
			// element at its GetOutPos start, and scales the background up to 6 with zero alpha
			// for stage 2 to animate.
			PM_HeartsLeft_TM.text = string.Empty + Game_Controller_Script.HeartsLeft;
			PM_Update_Objective();
			
			PM_GrowComplete = false;
			PauseOrDeathFlag = 0;
			
			PM_T.localPosition = new Vector3(0f, PM_T.localPosition.y, PM_T.localPosition.z);
			PM_Elements_T.localPosition = new Vector3(0f, PM_Elements_T.localPosition.y, PM_Elements_T.localPosition.z);
			
			for(i = 0; i < PM_Num_Buttons; i++)
				PM_Buttons_T[i].localPosition = GetOutPos(PM_Buttons_S[i],PM_Group_Center);
			
			PM_BG_Group_T.localScale = new Vector3(6f,6f,6f);
			if(Story_Mode == true)
				PM_BG_Mat.SetColor("_Color", new Color(1,1,0,0));
			else
				PM_BG_Mat.SetColor("_Color", new Color(0,1,1,0));
			
			PauseStatus = 2;			
			StartTime = Time.time;
		}
		else if(PauseStatus == 2)
		{
			// Alpha follows the shrinking scale as (6 − scale.x) / 5. At scale 6 it is 0, at 3.5
			// it is 0.5, and at the target 1.2 it reaches 0.96; the snap below then sets it to
			// exactly 1.
			PM_BG_Group_T.localScale = Vector3.Lerp(PM_BG_Group_T.localScale, new Vector3(1.2f,1f,1f), Time.deltaTime * 13 / MenuSpeedFactor);
			if(Story_Mode == true)
				PM_BG_Mat.SetColor("_Color", new Color(1,1,0,(6f - PM_BG_Group_T.localScale.x)/5f));
			else
				PM_BG_Mat.SetColor("_Color", new Color(0,1,1,(6f - PM_BG_Group_T.localScale.x)/5f));
			
			if(PM_GrowComplete == false)
				ShrinkNewButtons(0);
			
			// Stage 2 ends only when the background is within 0.03 of 1.2 and the buttons have
			// finished flying in; either one alone is not enough.
			if(PM_BG_Group_T.localScale.x < 6f/5f + 0.03f && PM_GrowComplete == true)
			{
				PM_BG_Group_T.localScale = new Vector3(1.2f,1f,1f);
				if(Story_Mode == true)
					PM_BG_Mat.SetColor("_Color", new Color(1f,1f,0f,1));
				else
					PM_BG_Mat.SetColor("_Color", new Color(0f,1f,1f,1));
				
				PM_Elements_T.localPosition = new Vector3(0f, PM_Elements_T.localPosition.y, PM_Elements_T.localPosition.z);
				PauseStatus = 3;
			}
			
		}
		else if(PauseStatus == 3)
		{
			// Only stage 3 reads input. In story mode the heart timer runs here, and the call
			// after the pause block skips it while PauseStatus is 3, so HeartTimer runs once per
			// frame either way.
			if(Story_Mode == true)
				HeartTimer();
			
			Get_PM_Clicks();
	        GetGyroRot();
		}
		else if(PauseStatus == 4)
		{
			// Stage 4 hides the buttons at once and leaves the background to fade in stage 5 while
			// time stays slowed.
			PM_Elements_T.localPosition = new Vector3(10000f, PM_Elements_T.localPosition.y, PM_Elements_T.localPosition.z);
			// The game stays slowed during the closing animation. Full speed (InGameTimeScale)
			// comes back only once the background has grown out, in PauseStatus 5.
			Time.timeScale = MenuSpeedFactor;
			PauseStatus = 5;
		}
		else if(PauseStatus == 5)
		{
			// The background grows toward 10, but the stage ends once it passes 5.9, so the lerp
			// never has to converge. By the same formula, alpha is near 0 there, and the snap
			// makes it exactly 0.
			PM_BG_Group_T.localScale = Vector3.Lerp(PM_BG_Group_T.localScale, new Vector3(10f,10f,10f), Time.deltaTime * 2 / MenuSpeedFactor);
				if(Story_Mode == true)
					PM_BG_Mat.SetColor("_Color", new Color(1,1,0,(6f - PM_BG_Group_T.localScale.x)/5f));
				else
					PM_BG_Mat.SetColor("_Color", new Color(0,1,1,(6f - PM_BG_Group_T.localScale.x)/5f));
			
			if(PM_BG_Group_T.localScale.x > 5.9f)
			{
				PM_BG_Group_T.localScale = new Vector3(6f,6f,6f);
				if(Story_Mode == true)
					PM_BG_Mat.SetColor("_Color", new Color(1f,1f,0f,0));
				else
					PM_BG_Mat.SetColor("_Color", new Color(0f,1f,1f,0));
				
				PM_T.localPosition = new Vector3(10000f, PM_T.localPosition.y, PM_T.localPosition.z);
				
				// Restores InGameTimeScale, unpauses, and clears the press state, so the next
				// pause starts with no press tracked.
				Time.timeScale = InGameTimeScale;
				GamePaused = false;
				PauseStatus = 0;
				PM_Clicked_Index = -1;
				MouseReleased = true;
			}
		}
		
		// When FTB_Status reaches 2 and slot 8 is still at x 0, slots 8 and 9 are first moved to
		// fixed start points. After that, x is no longer 0, so this reset happens once until the
		// FTB_Status 3 or 4 branches below set x back to 0.
		if(Story_Mode)
		{
			if(Missions_Script.FTB_Status == 2)
			{
				if(DM_Buttons_T[8].localPosition.x == 0)
				{
					DM_Buttons_T[9].localPosition = new Vector3(-17249.5f,320,DM_Buttons_T[9].localPosition.z);
					DM_Buttons_T[8].localPosition = new Vector3(-17249.5f,120,DM_Buttons_T[8].localPosition.z);
					moveTime = Time.time;
					Curr_Lerp_ISin_Val = 0;
					print ("dont Print");
				}
				// This ease runs on scaled time with no MenuSpeedFactor division, so its input
				// passes 1.54 after about 1.54 seconds of game time.
				if(Curr_Lerp_ISin_Val < 1.54f)
				{
					Curr_Lerp_ISin_Val = (Time.time - moveTime) * 1;
					Curr_Lerp_Val = Mathf.Sin(Curr_Lerp_ISin_Val);
					
					DM_Buttons_T[9].localPosition = new Vector3(DM_Buttons_T[9].localPosition.x,Mathf.Lerp(DM_Buttons_T[9].localPosition.y,  74,Curr_Lerp_Val),DM_Buttons_T[9].localPosition.z);
					DM_Buttons_T[8].localPosition = new Vector3(DM_Buttons_T[8].localPosition.x,Mathf.Lerp(DM_Buttons_T[8].localPosition.y, 220,Curr_Lerp_Val),DM_Buttons_T[8].localPosition.z);
				}
			}
			
			// Which FTB_Status value returns slots 8 and 9 to x 0 depends on CheckPostEndingType:
			// 3 when it returns true, 4 otherwise.
			if(Missions_Script_H.CheckPostEndingType())
			{
				if(Missions_Script.FTB_Status == 3)
				{
					DM_Buttons_T[8].localPosition = new Vector3(0, DM_Buttons_T[8].localPosition.y, DM_Buttons_T[8].localPosition.z);
					DM_Buttons_T[9].localPosition = new Vector3(0, DM_Buttons_T[9].localPosition.y, DM_Buttons_T[9].localPosition.z);
				}
			}
			else
			{
				if(Missions_Script.FTB_Status == 4)
				{
					DM_Buttons_T[8].localPosition = new Vector3(0, DM_Buttons_T[8].localPosition.y, DM_Buttons_T[8].localPosition.z);
					DM_Buttons_T[9].localPosition = new Vector3(0, DM_Buttons_T[9].localPosition.y, DM_Buttons_T[9].localPosition.z);
				}
			}
			
			// The two rotations add when both conditions hold. The second divides by
			// MenuSpeedFactor, so it keeps 10 degrees per real second while a menu holds the time
			// scale at 0.01.
			if(Missions_Script.FTB_Status >= 2)
			{
				DM_Buttons_T[8].localEulerAngles = DM_Buttons_T[8].localEulerAngles + new Vector3(0,0,Time.deltaTime * 10);
			}
			
			if(DeathStatus > 0 || TrophyStatus > 0)
			{
				DM_Buttons_T[8].localEulerAngles = DM_Buttons_T[8].localEulerAngles + new Vector3(0,0,Time.deltaTime / MenuSpeedFactor * 10);
			}
		}
		
		if(Story_Mode && PauseStatus != 3)
			HeartTimer();
		
		if(DeathStatus == 0)
		{
		}
		else if(DeathStatus == 1)
		{
			// Sends an analytics event bucketed by total endless distance through GetEventName:
			// buckets are 1000 wide below 20000 and 5000 wide from there up.
			if (LoadedFromMenu)
				if( Game_Controller_Script.Total_Endless_Mileage < 20000)
					FlurryCommon.logEvent("Total Distance under " + GetEventName(Game_Controller_Script.Total_Endless_Mileage,  1000),false);
				else
					FlurryCommon.logEvent("Total Distance under " + GetEventName(Game_Controller_Script.Total_Endless_Mileage,  5000),false);
			
			// Stage 1 lasts one frame, like the pause menu's. It shows the death menu, parks the
			// post group at y 1000, sets the failure text, and places every element at its
			// GetOutPos start, except where noted below.
			DM_GrowComplete = false;
			PauseOrDeathFlag = 1;
			
			DM_T.localPosition = new Vector3(0f, DM_T.localPosition.y, DM_T.localPosition.z);
			DM_Elements_T.localPosition = new Vector3(0f, DM_Elements_T.localPosition.y, DM_Elements_T.localPosition.z);
			DM_Post_Group_T.localPosition = new Vector3(DM_Post_Group_T.localPosition.x, 1000f, DM_Post_Group_T.localPosition.z);
			(DM_Buttons_T[6].Find("DM_Death_Type_Text").GetComponent(typeof(TextMesh)) as TextMesh).text = (Failed_Text[(int)Failed_Type]);
			
			for(i = 0; i < DM_Num_Buttons; i++)
			{
				// In story mode, while lives remain, slots 8 and 9 (rays and success title) are
				// left where they are, because the story block above (FTB_Status 2) animates them separately.
				if(Story_Mode == true && Energy_Main_Script.Lives > 0)
				{
					switch(i)
					{
						case 8:
						break;
						case 9:
						break;
						default:
						DM_Buttons_T[i].localPosition = GetOutPos(DM_Buttons_S[i],DM_Group_Center);
						break;
					}
				}
				else
					DM_Buttons_T[i].localPosition = GetOutPos(DM_Buttons_S[i],DM_Group_Center);
			}
			
			
			for(i = 0; i < DM_Clickables.Length; i++)
				DM_Clickables[i].localPosition = GetOutPos(DM_Clickables_S[i],DM_Group_Center);
			
			// With PostStatus -1, which marks a return from the post dialog, the background stays
			// at full alpha. On a first opening from the menu with no objectives completed, it
			// fades in from 0. Otherwise it starts at 1.1, already past the end value of stage 2's
			// fade.
			DM_BG_Alpha = 1.1f;
			
			if(LoadedFromMenu)
			{
				if(PostStatus != -1 && Ach_Script.ObjectivesCompletedInThisGame.Length == 0)
				{
				DM_BG_Top_mat.SetColor("_Color", new Color(1,1,1,0));
				DM_BG_Bottom_mat.SetColor("_Color", new Color(1,1,1,0));
				DM_MissionFailed_BG_mat.SetColor("_Color", new Color(1,1,1,0));
					DM_BG_Alpha = 0;
				}
			}
			
			DeathStatus = 2;
			
			Current_Hearts_Script.DestroyIt = true;
			
			StartTime = Time.time;

			// Runs before DM_Update_Objective, which reads Game_Controller_Script's objective
			// fields.
			if(LoadedFromMenu)
				Ach_Script_H.Update_Game_Controller_Objectives_Variables();
			
			DM_Update_Objective();
				
			if(DM_Numbers_Set == false)
			{
				(GameObject.Find("Ball").GetComponent(typeof(Score_and_Shaska_Displayer)) as Score_and_Shaska_Displayer).Update_DM_Numbers(0);
				DM_Numbers_Set = true;
			}
		}
		else if(DeathStatus == 2)
		{
			// Returning from the post dialog (PostStatus -1) holds alpha at 1.1 every frame
			// instead of fading.
			if(PostStatus != -1)
				DM_BG_Alpha = Mathf.Lerp(DM_BG_Alpha,1.1f,Time.deltaTime * 3 / MenuSpeedFactor);
			else
				DM_BG_Alpha = 1.1f;
			
			DM_BG_Top_mat.SetColor("_Color"   , new Color(1,1,1, DM_BG_Alpha));
			DM_BG_Bottom_mat.SetColor("_Color", new Color(1,1,1, DM_BG_Alpha));
			DM_MissionFailed_BG_mat.SetColor("_Color", new Color(1,1,1, DM_BG_Alpha));
			
			if(DM_GrowComplete == false)
				ShrinkNewButtons(1);
			
			
			
			// Stage 2 ends when the fade has passed 1 and the fly-in is done. The pop-up then
			// depends on Total_Games: game 3, or a multiple of 16 that is not a multiple of 20,
			// gets the shop promo; a multiple of 20 gets the review prompt if ReviewOpen is set.
			// So games 16 and 48 get the promo, while game 80 goes to the review check.
			if(DM_BG_Alpha > 1 && DM_GrowComplete == true)
			{
				DM_BG_Top_mat.SetColor("_Color", new Color(1,1,1,1));
				DM_BG_Bottom_mat.SetColor("_Color", new Color(1,1,1,1));
				DM_MissionFailed_BG_mat.SetColor("_Color", new Color(1,1,1,1));
				DM_BG_Alpha = 0;				
				
				DM_Elements_T.localPosition = new Vector3(0f, DM_Elements_T.localPosition.y, DM_Elements_T.localPosition.z);
				StartTime = Time.time;
			
				if(Game_Controller_Script.Total_Games == 3)
					DisplayShopPromoMenu();
				else if(Game_Controller_Script.Total_Games % 16 == 0 && Game_Controller_Script.Total_Games % 20 != 0)
					DisplayShopPromoMenu();
				else if(Game_Controller_Script.Total_Games % 20 == 0 && Game_Controller_Script.ReviewOpen)
					DisplayReviewMenu();
								
				DeathStatus = 3;
			}
		}
		else if(DeathStatus == 3)
		{
			// Stage 3 either plays the heart-loss animation, when story mode still shows more
			// hearts than HeartsUpdate holds, or moves straight on to stage 4. Both paths end with
			// the same reset, save and showInterstitial message; the direct path returns at once.
			GetGyroRot();
			if(Game_Controller_Script.HeartsLeft > Game_Controller_Script.HeartsUpdate && Story_Mode == true)
			{
				if(HeartMinusStatus < 0)
				{
					HeartMinusStatus = 0;
					print("hearts minus");
				}
			}
			else
			{
				DeathStatus = 4;
				
				if(LoadedFromMenu == true)
					GameObject.Find("Controller").SendMessage("showInterstitial");
				
				ResetInGameVariables();
				
				if(LoadedFromMenu)
					Game_Controller_Script_H.SaveData();
				
				return;
			}
			
			{
				// HeartMinusStatus 1 waits until 3 × elapsed / 0.01 passes 1.5, about half a real
				// second at time scale 0.01. Status 2 then grows the fade heart toward scale 2 and
				// moves the label from y 13 to 22 while both fade, ending about 1.5 real seconds
				// later.
				GameObject heartFade = DM_Clickables[9].Find("DM_Failed_Heart_fade").gameObject;
				GameObject failedOne = DM_Clickables[9].Find("DM_Failed_one").gameObject;
				Material heartFadeMat = (heartFade.GetComponent(typeof(Renderer)) as Renderer).material;
				Material failedOneMat = (failedOne.GetComponent(typeof(Renderer)) as Renderer).material;
							
				if(HeartMinusStatus == 0)
				{
					Curr_Lerp_ISin_Val = 0;
					moveTime = Time.time;
					HeartMinusStatus = 1;
				}
				else if(HeartMinusStatus == 1)
				{
					Curr_Lerp_ISin_Val = (Time.time - moveTime) * 3 / MenuSpeedFactor;
					Curr_Lerp_Val = Mathf.Sin(Curr_Lerp_ISin_Val);
					if(Curr_Lerp_ISin_Val > 1.5f)
					{
						HeartMinusStatus = 2;  
						
						Curr_Lerp_ISin_Val = 0;
						moveTime = Time.time;
						
						(failedOne.GetComponent(typeof(Renderer)) as Renderer).enabled = true;
						(heartFade.GetComponent(typeof(Renderer)) as Renderer).enabled = true;
					}
				}
				else if(HeartMinusStatus == 2)
				{
					Curr_Lerp_ISin_Val = (Time.time - moveTime) * 1 / MenuSpeedFactor;
					Curr_Lerp_Val = Mathf.Sin(Curr_Lerp_ISin_Val);
					
					heartFade.transform.localScale = new Vector3(Mathf.Lerp(heartFade.transform.localScale.x,2,Curr_Lerp_Val),heartFade.transform.localScale.y,heartFade.transform.localScale.z);
					heartFade.transform.localScale = new Vector3(heartFade.transform.localScale.x,heartFade.transform.localScale.x,heartFade.transform.localScale.z);
					heartFadeMat.SetColor("_Color", new Color(255,255,255,(1f- Curr_Lerp_Val)));
					
					failedOne.transform.localPosition = new Vector3(failedOne.transform.localPosition.x,Mathf.Lerp(13,22,Curr_Lerp_Val),failedOne.transform.localPosition.z);
					failedOneMat.SetColor("_Color", new Color(255,255,255,(1f-Curr_Lerp_Val)));
					
					if(Curr_Lerp_ISin_Val > 1.5)
					{
						HeartMinusStatus = -1;
	
						Curr_Lerp_ISin_Val = 0;
						moveTime = Time.time;
					
						(failedOne.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
						(heartFade.GetComponent(typeof(Renderer)) as Renderer).enabled = false;
						
						// Only at the end of the animation does the shown count catch up with
						// HeartsUpdate; UpdateHeartsText then displays and saves it.
						Game_Controller_Script.HeartsLeft = Game_Controller_Script.HeartsUpdate;
						UpdateHeartsText();
						
						DeathStatus = 4;
						ResetInGameVariables();
						
						if(LoadedFromMenu == true)
							GameObject.Find("Controller").SendMessage("showInterstitial");
						
						if(LoadedFromMenu)
							Game_Controller_Script_H.SaveData();
					}
				}
			}
		}
		else if(DeathStatus == 4)
		{
			// Stage 4 is the only death stage that reads buttons.
			Get_DM_Clicks();
			GetGyroRot();
		}
		else if(DeathStatus == 5)
		{
			// Stage 5 follows a share button. It parks the death elements and sets PostStatus 1,
			// and the post block at the end of this same Update opens the dialog in this frame.
			DM_Elements_T.localPosition = new Vector3(10000f, DM_Elements_T.localPosition.y, DM_Elements_T.localPosition.z);
			Time.timeScale = MenuSpeedFactor;
			PostStatus = 1;
			DeathStatus = 0;
		}
		
		if(TrophyStatus == 0)
		{
		}
		else if(TrophyStatus == 1)
		{
			// Tally stage 1 lasts one frame. It shows the death menu with its background at zero
			// alpha, builds one row per completed objective, and places the other elements at
			// their GetOutPos starts.
			DM_GrowComplete = false;
			PauseOrDeathFlag = 1;
			DM_T.localPosition = new Vector3(0f, DM_T.localPosition.y, DM_T.localPosition.z);
			DM_Elements_T.localPosition = new Vector3(0f, DM_Elements_T.localPosition.y, DM_Elements_T.localPosition.z);
			DM_Post_Group_T.localPosition = new Vector3(DM_Post_Group_T.localPosition.x, 1000f, DM_Post_Group_T.localPosition.z);
			
			// Without the menu, two rows are built without text so that the tally still runs; each
			// pays a fixed 150 in stage 4.
			if(LoadedFromMenu)
				Ach_Num = Ach_Script.ObjectivesCompletedInThisGame.Length;
			else
				Ach_Num = 2;
			
			// Story mode leaves slots 8 and 9 where they are, and endless mode leaves slot 10.
			for(i = 0; i < DM_Num_Buttons; i++)
			{
				if(Story_Mode == true)
				{
					switch(i)
					{
						case 8:
						break;
						case 9:
						break;
						default:
						DM_Buttons_T[i].localPosition = GetOutPos(DM_Buttons_S[i],DM_Group_Center);
						break;
					}
				}
				else if(i != 10)
					DM_Buttons_T[i].localPosition = GetOutPos(DM_Buttons_S[i],DM_Group_Center);
			}
			
			for(i = 0; i < DM_Clickables.Length; i++)
			{
				DM_Clickables[i].localPosition = GetOutPos(DM_Clickables_S[i],DM_Group_Center);
			}
			
			DM_BG_Top_mat.SetColor("_Color", new Color(1,1,1,0));
			DM_BG_Bottom_mat.SetColor("_Color", new Color(1,1,1,0));
			DM_MissionFailed_BG_mat.SetColor("_Color", new Color(1,1,1,0));
			DM_BG_Alpha = 0;
			
			// Each clone copies the template's local transform and is named Ach_Item_i, the name
			// stage 4 uses to find rows. The template is destroyed once the rows are built.
			GameObject Ach_Item_temp = DM_Buttons_T[15].FindChild("Ach_Item_Templet").gameObject;
			GameObject Ach_Item_temp_clone = null;
			float yLoc = 0;
			for(i = 0; i < Ach_Num; i++)
			{
				Ach_Item_temp_clone = UnityEngine.Object.Instantiate(Ach_Item_temp, Ach_Item_temp.transform.position, Quaternion.identity) as GameObject;
				Ach_Item_temp_clone.transform.parent = Ach_Item_temp.transform.parent;
				Ach_Item_temp_clone.transform.localScale = Ach_Item_temp.transform.localScale;
				Ach_Item_temp_clone.transform.localRotation = Ach_Item_temp.transform.localRotation;
				Ach_Item_temp_clone.transform.localPosition = Ach_Item_temp.transform.localPosition;
				Ach_Item_temp_clone.transform.localPosition = new Vector3(Ach_Item_temp_clone.transform.localPosition.x,yLoc,Ach_Item_temp_clone.transform.localPosition.z);
				
				if(LoadedFromMenu)
				{
					(Ach_Item_temp_clone.transform.Find("Heading").GetComponent("TextMesh") as TextMesh).text = Ach_Script_H.Get_Ach_Heading(Ach_Script.ObjectivesCompletedInThisGame[i]);
					(Ach_Item_temp_clone.transform.Find("Desc").GetComponent("TextMesh") as TextMesh).text = Ach_Script_H.Get_Ach_Desc(Ach_Script.ObjectivesCompletedInThisGame[i]);	
				}
				
				// Rows from the fourth onward start 300 units to the left. Stage 4 slides each one
				// in as the row three places before it leaves, which keeps three rows in the
				// window.
				if(i >= 3)
				{
					Ach_Item_temp_clone.transform.localPosition = Ach_Item_temp_clone.transform.localPosition  + Vector3.left * 300;
				}
				
				Ach_Item_temp_clone.name = "Ach_Item_"+i;
				// Rows are 23 units apart. The group scrolls by the same 23 per paid row, in TrophyStatus 4.
				yLoc += 23;
			}
			
			// The tally screen starts at x 200, and stage 3 slides it to 0.
			DM_Buttons_T[15].localPosition = new Vector3(200,DM_Buttons_T[15].localPosition.y,DM_Buttons_T[15].localPosition.z);
			
			UnityEngine.Object.Destroy(Ach_Item_temp.gameObject);
			
			TrophyStatus = 2;
		}
		else if(TrophyStatus == 2)
		{
			// Tally stage 2 fades the backgrounds in and flies the elements in, in the same way as
			// death stage 2.
			DM_BG_Alpha = Mathf.Lerp(DM_BG_Alpha,1.1f,Time.deltaTime * 3/ MenuSpeedFactor);
			DM_BG_Top_mat.SetColor("_Color", new Color(1,1,1,DM_BG_Alpha));
			DM_BG_Bottom_mat.SetColor("_Color", new Color(1,1,1,DM_BG_Alpha));
			DM_MissionFailed_BG_mat.SetColor("_Color", new Color(1,1,1,DM_BG_Alpha));
			
			if(DM_GrowComplete == false)
				ShrinkNewButtons(1);
			
			if(DM_BG_Alpha > 1 && DM_GrowComplete == true)
			{
				DM_BG_Top_mat.SetColor("_Color", new Color(1,1,1,1));
				DM_BG_Bottom_mat.SetColor("_Color", new Color(1,1,1,1));
				DM_MissionFailed_BG_mat.SetColor("_Color", new Color(1,1,1,1));
				DM_BG_Alpha = 0;
				
				DM_Elements_T.localPosition = new Vector3(0f, DM_Elements_T.localPosition.y, DM_Elements_T.localPosition.z);
				StartTime = Time.time;
				TrophyStatus = 3;
			}
		}
		else if(TrophyStatus == 3)
		{
			// Eases the tally screen toward x 0 and snaps it there once it is within 2 units.
			DM_Buttons_T[15].localPosition = new Vector3(Mathf.Lerp(DM_Buttons_T[15].localPosition.x,0,Time.deltaTime * 6 / MenuSpeedFactor),DM_Buttons_T[15].localPosition.y,DM_Buttons_T[15].localPosition.z);
			if(DM_Buttons_T[15].localPosition.x < 2)
			{
				DM_Buttons_T[15].localPosition = new Vector3(0,DM_Buttons_T[15].localPosition.y,DM_Buttons_T[15].localPosition.z);
				TrophyStatus = 4;
			}
		}
		else if(TrophyStatus == 4)
		{
			// Stage 4 pays out one row at a time. The current row slides toward x 250. Past 125,
			// the floating multiplier label moves toward z 15, and when its z passes 14 the row's
			// reward is added to PreviousCurrentCurrency and both totals are shown. Past 240, the
			// row is pushed to z -100 and the group's y eases 23 below the base recorded in
			// Tro_Item_Group_Y. The last row skips the scroll, pays out and goes to stage 5.
			float speedmove = 6;
			Transform Ach_Elements_ToReward = DM_Buttons_T[15].FindChild("Ach_Item_"+Ach_Item_done);
			if(Ach_Num > 1)
				Ach_Elements_ToReward.transform.localPosition = new Vector3(Mathf.Lerp(Ach_Elements_ToReward.transform.localPosition.x,250,Time.deltaTime * speedmove / MenuSpeedFactor),Ach_Elements_ToReward.transform.localPosition.y,Ach_Elements_ToReward.transform.localPosition.z);
			
			Transform Multiplier_Obj = DM_Buttons_T[15].parent.Find("Multiplyer_Text");
			(Multiplier_Obj.GetComponent("TextMesh") as TextMesh).text = "x" + (Ach_Item_done+2);
			// The label shows the next multiplier. With PreviousMultiplier seeded at 2, the first
			// row reads x3 and the multiplier total becomes 3 when that row is paid.
			if((Ach_Elements_ToReward.transform.localPosition.x >= 125) || Ach_Num == 1)
			{
				(Multiplier_Obj.GetComponent("TextMesh") as TextMesh).text = "x" + (PreviousMultiplier+1);
				Multiplier_Obj.localPosition = Vector3.Lerp(Multiplier_Obj.localPosition,new Vector3(15.5f,-45,15),Time.deltaTime * speedmove / 2 / MenuSpeedFactor);
				Multiplier_Obj.localScale = Vector3.Lerp(Multiplier_Obj.lossyScale,new Vector3(1,1,1),Time.deltaTime * speedmove / MenuSpeedFactor);
				if(Multiplier_Obj.localPosition.z > 14)
				{
					if(LoadedFromMenu)
						PreviousCurrentCurrency += Ach_Script_H.GetCoinIncrement(Ach_Script.ObjectivesCompletedInThisGame[Ach_Item_done]); 
				
					else
						PreviousCurrentCurrency += 150;
						
					(DM_Buttons_T[0].FindChild("DM_Currency_Text").GetComponent("TextMesh") as TextMesh).text = PreviousCurrentCurrency + "";
																			
					(DM_Buttons_T[4].FindChild("DM_Multiplier_Text").GetComponent("TextMesh") as TextMesh).text = (PreviousMultiplier + 1) + "";
				
					Multiplier_Obj.localPosition = new Vector3(65,0,0);
					Multiplier_Obj.localScale = new Vector3(12,12,0);
				}
			}
			
			if((Ach_Elements_ToReward.transform.localPosition.x > 240) || Ach_Num == 1)
			{				
				if(Ach_Item_done < Ach_Num - 1)
				{
					Ach_Elements_ToReward.transform.localPosition = new Vector3(Ach_Elements_ToReward.transform.localPosition.x,Ach_Elements_ToReward.transform.localPosition.y,-100);
				
					DM_Buttons_T[15].localPosition = new Vector3(DM_Buttons_T[15].localPosition.x,Mathf.Lerp(DM_Buttons_T[15].localPosition.y,(Tro_Item_Group_Y - 23),Time.deltaTime * speedmove / MenuSpeedFactor),DM_Buttons_T[15].localPosition.z);
					if(Ach_Item_done + 3 <= Ach_Num - 1)
					{
						Transform Ach_elements_ToReward_next = DM_Buttons_T[15].FindChild("Ach_Item_"+(Ach_Item_done + 3));
						Ach_elements_ToReward_next.transform.localPosition = new Vector3(Mathf.Lerp(Ach_elements_ToReward_next.transform.localPosition.x,0,Time.deltaTime * speedmove / MenuSpeedFactor),Ach_elements_ToReward_next.transform.localPosition.y,Ach_elements_ToReward_next.transform.localPosition.z);
					}
					
					(Multiplier_Obj.GetComponent("TextMesh") as TextMesh).text = "x" + (PreviousMultiplier+1);
					
					// The row counter and multiplier advance only once the group is 22 of its 23
					// units below the base, so the scroll is nearly done before the next row
					// starts moving.
					if(DM_Buttons_T[15].localPosition.y <= (Tro_Item_Group_Y - 22f))
					{
						PreviousMultiplier++;
						Ach_Item_done++;
						
						((DM_Buttons_T[4].FindChild("explosion").GetComponent(typeof(ParticleSystem))) as ParticleSystem).playbackSpeed = 100f;
						((DM_Buttons_T[4].FindChild("explosion").GetComponent(typeof(ParticleSystem))) as ParticleSystem).Play();
						
						Multiplier_Obj.localPosition = new Vector3(65,0,0);
						Multiplier_Obj.localScale = new Vector3(12,12,0);
					
					}
				}
				else
				{
					Multiplier_Obj.localPosition = new Vector3(65,0,0);
					Multiplier_Obj.localScale = new Vector3(12,12,0);
					(Multiplier_Obj.GetComponent("TextMesh") as TextMesh).text = string.Empty;
					
					if(LoadedFromMenu)
						PreviousCurrentCurrency += Ach_Script_H.GetCoinIncrement(Ach_Script.ObjectivesCompletedInThisGame[Ach_Item_done]); 
					
					else
						PreviousCurrentCurrency += 150;
														
					((DM_Buttons_T[4].FindChild("explosion").GetComponent(typeof(ParticleSystem))) as ParticleSystem).playbackSpeed = 100f;
					((DM_Buttons_T[4].FindChild("explosion").GetComponent(typeof(ParticleSystem))) as ParticleSystem).Play();
					
					PreviousMultiplier++;
					(DM_Buttons_T[4].FindChild("DM_Multiplier_Text").GetComponent("TextMesh") as TextMesh).text = PreviousMultiplier + "";
					(DM_Buttons_T[0].FindChild("DM_Currency_Text").GetComponent("TextMesh") as TextMesh).text = PreviousCurrentCurrency + "";
					// These rest y values take effect when SetupDeathMenu, called from stage 5,
					// flies the death menu in again.
					DM_Buttons_S[0].y = 50;
					DM_Buttons_S[4].y = 22;

					StartTime = Time.time;
					
					TrophyStatus = 5;
				}
				
			}
			else if((Ach_Elements_ToReward.transform.localPosition.x > 230) || Ach_Num == 1)
			{
				// Records the group's y just before a row finishes sliding out, so that the scroll
				// in TrophyStatus 4 is measured from a fixed base and not from its moving position.
				Tro_Item_Group_Y = DM_Buttons_T[15].localPosition.y;
			}
		}
		else if(TrophyStatus == 5)
		{
			// Waits 2 × MenuSpeedFactor seconds of scaled time, which is two real seconds at time
			// scale 0.01, before committing the tally.
			if(Time.time - StartTime >=  2 * MenuSpeedFactor)
			{
				if(LoadedFromMenu)	
				{
					// Adds only the tally's extra coins to the saved total.
					// PreviousCurrentCurrency started at Currency_Units in SetupDeathMenu, so with
					// 120 units and 300 awarded, 300 is added and Currency_Units becomes 420,
					// matching what was shown.
					Game_Controller_Script.Current_Currency += (PreviousCurrentCurrency - Powerups_Main_Script.Currency_Units);
					
					Game_Controller_Script_H.ResetStatsVariables(2);
					
					Game_Controller_Script_H.SaveData();
					
					Powerups_Main_Script.Currency_Units = PreviousCurrentCurrency;
				}
								
				// The tally ends by opening the ordinary death screen: type 1 in endless mode,
				// type 3 in story mode.
				if(!Story_Mode)
					SetupDeathMenu(1);
				else
					SetupDeathMenu(3);
				
				TrophyStatus = 0;
			}
		}
		
		
		if(PostStatus == 0)
		{
		}
		else if(PostStatus == 1)
		{
			// Stage 1 lasts one frame. It builds the share text from the score already shown on
			// the death menu and flies in the post dialog.
			PostStatus = 2;
			string score = ((GameObject.Find("HUD_Main_Group/DeathMenu/DM_Elements/DM_Score_Group/DM_Score_Text").GetComponent("TextMesh")) as TextMesh).text;
			if (LoadedFromMenu==true) 
			{
				string[] postTexts=new string[3];
				if (Ach_Script.ObjectivesCompletedInThisGame.Length >= 1)
				{
					if(Ach_Script.ObjectivesCompletedInThisGame.Length == 1)
					{
						postTexts[0]="I Scored " + score + "\n and unlocked " + Ach_Script.ObjectivesCompletedInThisGame.Length + " objective\nin Dream Chaser";
						postTexts[1]="I Scored " + score + "\n and unlocked " + Ach_Script.ObjectivesCompletedInThisGame.Length + " objective\nin Dream Chaser";
						postTexts[2]="I Scored " + score + "\n and unlocked " + Ach_Script.ObjectivesCompletedInThisGame.Length + " objective\nin Dream Chaser";	
					}
					else
					{
						postTexts[0]="I Scored " + score + "\n and unlocked " + Ach_Script.ObjectivesCompletedInThisGame.Length + " objectives\nin Dream Chaser";
						postTexts[1]="I Scored " + score + "\n and unlocked " + Ach_Script.ObjectivesCompletedInThisGame.Length + " objectives\nin Dream Chaser";
						postTexts[2]="I Scored " + score + "\n and unlocked " + Ach_Script.ObjectivesCompletedInThisGame.Length + " objectives\nin Dream Chaser";	
					}					
				} 
				else
				{
					
					postTexts[0]="I Scored " + score + "\nin Dream Chaser";
					postTexts[1]="Mon score sur Dream Chaser\nest de " + score + " .";
					postTexts[2]="Yo Puntaje"+score+"\nen Dream Chaser";	

					
				}
				// Localization.activeLanguage must be 0, 1 or 2 to index this array. With
				// objectives completed, all three entries hold the same text in singular or plural
				// form.
				textFieldString=postTexts[Localization.activeLanguage];	
				
				
			}
			else
			{
				textFieldString = "I Scored " + score + "\nin Dream Chaser";
			}
			
			
			DM_Post_Text.text = textFieldString;
			
			PM_GrowComplete = false;
			PauseOrDeathFlag = 2;
			
			// Brings the post group to y 0 and starts slots 11 to 16 from their GetOutPos points;
			// stage 2 flies them in with ShrinkNewButtons(2).
			DM_Post_Group_T.localPosition = new Vector3(DM_Post_Group_T.localPosition.x, 0f, DM_Post_Group_T.localPosition.z);
			
			for(i = 11; i < DM_Num_Buttons; i++)
			{
				DM_Buttons_T[i].localPosition = GetOutPos(DM_Buttons_S[i],DM_Group_Center);
			}
			
			StartTime = Time.time;
			DM_GrowComplete = false;
		}
		else if(PostStatus == 2)
		{
			if(DM_GrowComplete == false)
				ShrinkNewButtons(2);
			
			// Clearing STM_Flag lets Get_DMPostClicks run, since it returns early while the flag
			// is set.
			if(DM_GrowComplete == true)
			{
				DM_BG_Top_mat.SetColor("_Color", new Color(1,1,1,1));
				DM_BG_Bottom_mat.SetColor("_Color", new Color(1,1,1,1));
				DM_MissionFailed_BG_mat.SetColor("_Color", new Color(1,1,1,1));
				DM_BG_Alpha = 0;
				STM_Flag = false;
				PostStatus = 3;
			}
			
		}
		else if(PostStatus == 3)
		{
			Get_DMPostClicks();
			GetGyroRot();
		}
		else if(PostStatus == 4)
		{
			
			// Reopens the death menu from stage 1. PostStatus -1 keeps its background at full
			// alpha there and idles this block until a share button sets PostStatus to 1 again.
			DeathStatus = 1;
			PostStatus = -1;
		}
	}
	
	/// <summary>
	/// Runs after every Update this frame. It starts play from the prompt and, once play is
	/// running, opens the death menu when lives run out.
	/// </summary>
	public void LateUpdate ()
	{
			if(!GameOver)
			{
				// Play begins when the loading screen is gone and the prompt still reads its start
				// string. In story mode it also waits for Starting_Story_Ended. Flipping
				// GamePaused from its Start value of true starts the run.
				if(Game_Controller_Script.Loading_Screen_Status == 0 && GO_Text.text == "tap\nto\nstart")
				{
					if(Story_Mode == true && Starting_Story_Ended == false)
						return;
					GO_Text.text = string.Empty;
					
					GamePaused = !GamePaused;
					
					Controller_Script_H.SetHeadStarts();
					
					if(!Story_Mode)
					{
						Transform t = GameObject.Find("World_Select_Cave").transform;
						UnityEngine.Object.Destroy(t.gameObject,2);
					}

					// From the menu, the existing music manager is told to change speed.
					// Standalone, a new music object is created.
					if(LoadedFromMenu == true)
						MusicManager_Script.MusicChange_Speed = 5;
					else
						UnityEngine.Object.Instantiate(InGame_Music_Prefab_H, Vector3.zero, new Quaternion());
				}
				
				// While unpaused, InGameTimeScale is reapplied every frame, so a time scale set
				// anywhere else lasts only until this line runs.
				if(!GamePaused)
				{
					Time.timeScale = InGameTimeScale;
					
					// Death needs both zero lives and okToDie. Endless opens the objective tally
					// (type 4) and story opens type 2, which spends a heart. SetupDeathMenu sets
					// GameOver, so this does not repeat on the next frame.
					if(Energy_Main_Script.Lives == 0 && okToDie == true)
					{
						if(!Story_Mode)
							SetupDeathMenu(4);
						else
							SetupDeathMenu(2);
					}
					
					// The o key pauses, in addition to the HUD pause button.
					if(Input.GetKeyDown("o"))
						MakeGamePause();
				}
			}
		
	}
	
	/// <summary>
	/// Finds the named groups among the direct children of CurrentPatch and NextPatch by substring;
	/// a name containing both CheckPoints and Obstacles counts as CheckPoints. If no child matches,
	/// the group keeps its value from the previous call. Pit covers are taken from CurrentPatch
	/// only.
	/// </summary>
	public void SetChildGroups()
	{
		int ctr = 0;
		foreach(Transform t in CurrentPatch.transform){
			
			if(t.name.Contains ("CheckPoints"))
			{
				CPs_Group = t.gameObject;
			}
			else if(t.name.Contains ("Obstacles"))
			{
				Obstacles_Group = t.gameObject;
			}
			else if(t.name.Contains ("Pit_Covers"))
			{
				Pit_Covers_Group = t.gameObject;
			}
		}
		
		foreach(Transform t in NextPatch.transform){
		
			if(t.name.Contains ("CheckPoints"))
			{
				NextCPs_Group = t.gameObject;
			}
			else if(t.name.Contains ("Obstacles"))
			{
				NextObstacles_Group = t.gameObject;
			}
		}
		
		ctr = 0;
		foreach(Transform t in NextObstacles_Group.transform){
		
			if(t.name.Contains ("Pit_Collider"))
				ctr++;
		}
		// Sized by the counting pass above. The filling pass below walks the same children in the
		// same order, so the counts match.
		Next_PC_Positions = new Vector3[0];
		Next_PC_Positions = new Vector3[ctr];
		
				
		ctr = 0;
		foreach(Transform t in NextObstacles_Group.transform){
		
			if(t.name.Contains ("Pit_Collider"))
			{
				Next_PC_Positions[ctr] = t.position;
				ctr++;
			}
		}
		
		ctr = 0;
		foreach(Transform t in Obstacles_Group.transform){
		
			if(t.name.Contains ("Pit_Collider"))
				ctr++;
		}
		PC_Positions = new Vector3[0];
		PC_Positions = new Vector3[ctr];
		
		
		ctr = 0;
		foreach(Transform t in Obstacles_Group.transform){
		
			if(t.name.Contains ("Pit_Collider"))
			{
				PC_Positions[ctr] = t.position;
				ctr++;
			}
		}
		
		// Without GodMode the covers go to z 10000; with it they stay at z 0.
		if(!GodMode)
			Pit_Covers_Group.transform.localPosition = new Vector3(Pit_Covers_Group.transform.localPosition.x, Pit_Covers_Group.transform.localPosition.y, 10000);
		else
			Pit_Covers_Group.transform.localPosition = new Vector3(Pit_Covers_Group.transform.localPosition.x, Pit_Covers_Group.transform.localPosition.y, 0);
	}
	
	/// <summary>
	/// Pause entry point. It fills in the pause numbers, slows time to MenuSpeedFactor, and sets
	/// PauseStatus 1 so that Update builds the menu.
	/// </summary>
	public void MakeGamePause()
	{
		GamePaused = true;
		(GameObject.Find("Ball").GetComponent(typeof(Score_and_Shaska_Displayer)) as Score_and_Shaska_Displayer).SetPM_Numbers();
		Time.timeScale = MenuSpeedFactor;
		
		PauseStatus = 1;
	}
	
	/// <summary>
	/// Hides the HUD, marks the game over, slows time and seeds the tally values, then sets rest
	/// positions for one of four layouts and starts the matching state machine. Type 4 runs the
	/// objective tally, which ends by calling this again with type 1 (endless) or type 3 (story,
	/// with the Story_Success caption). Type 2 spends a heart. Each type sets or shifts rest y
	/// values by 10000, and the fly-in then animates toward them.
	/// </summary>
	public void SetupDeathMenu(int menuType)
	{
		int i;
		// Moves the whole gameplay HUD up to y 1000 so that it is not seen behind the menus.
		Vector3 hudPos = GameObject.Find("HUD_Main_Group/HUD_Group").transform.localPosition;
		hudPos.y = 1000;
		GameObject.Find("HUD_Main_Group/HUD_Group").transform.localPosition = hudPos;
		GameOver = true;
		
		Game_Controller_Script.GameOver = true;
		GamePaused = true;
		
		(GameObject.Find("Ball").GetComponent(typeof(Score_and_Shaska_Displayer)) as Score_and_Shaska_Displayer).SetDM_Numbers();
		Time.timeScale = MenuSpeedFactor;
		
		// Tally seeds: currency starts at the run's units, and the multiplier at the
		// completed-objective count plus one, so a count of 2 starts the tally at 3.
		PreviousCurrentCurrency = Powerups_Main_Script.Currency_Units;
		PreviousMultiplier = Game_Controller_Script.NumObjectiveCompleted + 1;
		
		// Only the endless tally path from the menu finishes the level in Ach_Script and saves
		// before the tally.
		if (LoadedFromMenu == true && menuType == 4)
		{
			Ach_Script_H.LevelFinished();
			Game_Controller_Script_H.SaveData();	
		}
		
		
		CurrentMenuType = menuType;
		
		// Type 1 first takes 10000 off every clickable's y and most button slots' y, undoing type
		// 4's shifts. It then sets its own hidden entries to 10000.
		if(menuType == 1)
		{
			for(i = 0; i < DM_Clickables_S.Length; i++)
				DM_Clickables_S[i].y = DM_Clickables_S[i].y - 10000;
			
			for(i = 0; i < DM_Buttons_S.Length; i++)
			{
				switch(i)
				{
					case 0:
					break;
					case 4:
					break;
					case 7:
					break;
					case 10:
					break;
					case 15:
					break;
					case 16:
					break;
					default:
						DM_Buttons_S[i].y = DM_Buttons_S[i].y - 10000;
					break;
				}
			}
			
			DM_Clickables_S[ 7].y = 10000f;
			DM_Clickables_S[ 8].y = 10000f;
			DM_Clickables_S[ 9].y = 10000f;
			DM_Clickables_S[10].y = 10000f;
			DM_Clickables_S[11].y = 10000f;
			DM_Clickables_S[12].y = 10000f;
			
			DM_Buttons_S[ 6].y = 10000f;
			DM_Buttons_S[ 7].y = 10000f;
			DM_Buttons_S[ 8].y = 10000f;
			DM_Buttons_S[ 9].y = 10000f;
			DM_Buttons_S[15].y = 10000f;
			DeathStatus = 1;
		}
		else if(menuType == 2)
		{
			// Type 2 places the retry button at a fixed point: x −16 for language 1 and 0
			// otherwise.
			if(Localization.activeLanguage==1)
			{
				DM_Clickables_S[ 0]   = new Vector3(-16, -10, -30);
			}
			else if(Localization.activeLanguage==2)
			{
				DM_Clickables_S[ 0]   = new Vector3(0, -10, -30); 	
			}
			else
			{
				DM_Clickables_S[ 0]   = new Vector3(0, -10, -30); 	
			}
			
			DM_Clickables_S[ 2].y = 10000f;
			DM_Clickables_S[ 3].y = 10000f;
			DM_Clickables_S[ 4].y = 10000f;
			DM_Clickables_S[ 5].y = 10000f;
			DM_Clickables_S[ 6].y = 10000f;
			DM_Clickables_S[ 7].y = 10000f;
			DM_Clickables_S[ 8].y = 10000f;
			DM_Clickables_S[12].y = 10000f;
			
			DM_Buttons_S[ 0].y = 10000f;
			DM_Buttons_S[ 1].y = 10000f;
			DM_Buttons_S[ 2].y = 10000f;
			DM_Buttons_S[ 3].y = 10000f;
			DM_Buttons_S[ 4].y = 10000f;
			DM_Buttons_S[ 5].y = 10000f;
			DM_Buttons_S[ 7].y = 10000f;
			DM_Buttons_S[ 8].y = 10000f;
			DM_Buttons_S[ 9].y = 10000f;
			DM_Buttons_S[10].y = 10000f;
			DM_Buttons_S[15].y = 10000f;
			
			
			
			// Spends a heart. HeartsUpdate drops now, while HeartsLeft keeps the old count until
			// death stage 3 animates the loss and copies the new value over.
			Game_Controller_Script.HeartsUpdate--;
			if(LoadedFromMenu)	
				Game_Controller_Script_H.SaveData();
			
			DeathStatus = 1;
		}
		else if(menuType == 3)
		{
			for(i = 0; i < DM_Clickables_S.Length; i++)
				DM_Clickables_S[i].y = DM_Clickables_S[i].y - 10000;
			
			for(i = 0; i < DM_Buttons_S.Length; i++)
			{
				switch(i)
				{
					case 0:
					break;
					case 4:
					break;
					case 7:
					break;
					case 8:
					break;
					case 9:
					break;
					case 15:
					break;
					case 16:
					break;
					default:
						DM_Buttons_S[i].y = DM_Buttons_S[i].y - 10000;
					break;
				}
			}
			
			DM_Clickables_S[ 2].y = 10000f;
			DM_Clickables_S[ 3].y = 10000f;
			DM_Clickables_S[ 4].y = 10000f;
			DM_Clickables_S[ 5].y = 10000f;
			DM_Clickables_S[ 6].y = 10000f;
			DM_Clickables_S[ 9].y = 10000f;
			DM_Clickables_S[10].y = 10000f;
			DM_Clickables_S[11].y = 10000f;
		
			DM_Buttons_S[ 6].y = 10000f;
			DM_Buttons_S[10].y = 10000f;
			DM_Buttons_S[15].y = 10000f;
			
			// Swaps the retry caption from Story to Story_Success by moving each child's y.
			Vector3 p = DM_Clickables[0].Find("Story").localPosition;
			p.y = 10000;
			DM_Clickables[0].Find("Story").localPosition = p;
			p = DM_Clickables[0].Find("Story_Success").localPosition;
			p.y = 0;
			DM_Clickables[0].Find("Story_Success").localPosition = p;
			
			DeathStatus = 1;
		}
		else if(menuType == 4)
		{
			// Every type-4 shift is undone by the type-1 or type-3 call that follows. In endless
			// mode, type 4 adds 10000 to slots 1, 2, 3, 5, 6, 8, 9 and 11 to 14, and type 1
			// subtracts it from exactly those slots, so they return to their rest y.
			for(i = 0; i < DM_Clickables_S.Length; i++)
				DM_Clickables_S[i].y = DM_Clickables_S[i].y + 10000;
			
			DM_Buttons_S[ 1] = DM_Buttons_S[ 1] + Vector3.up * 10000;
			DM_Buttons_S[ 2] = DM_Buttons_S[ 2] + Vector3.up * 10000;
			DM_Buttons_S[ 3] = DM_Buttons_S[ 3] + Vector3.up * 10000;
			DM_Buttons_S[ 5] = DM_Buttons_S[ 5] + Vector3.up * 10000;
			DM_Buttons_S[ 6] = DM_Buttons_S[ 6] + Vector3.up * 10000;
			if(Story_Mode)
				DM_Buttons_S[10] = DM_Buttons_S[10] + Vector3.up * 10000;
			else
			{
				DM_Buttons_S[ 9] = DM_Buttons_S[ 9] + Vector3.up * 10000;
				DM_Buttons_S[ 8] = DM_Buttons_S[ 8] + Vector3.up * 10000;
			}
			
			DM_Buttons_S[11] = DM_Buttons_S[11] + Vector3.up * 10000;
			DM_Buttons_S[12] = DM_Buttons_S[12] + Vector3.up * 10000;
			DM_Buttons_S[13] = DM_Buttons_S[13] + Vector3.up * 10000;
			DM_Buttons_S[14] = DM_Buttons_S[14] + Vector3.up * 10000;
			
			// With no objectives completed there is nothing to tally. The screen goes straight on
			// to its final layout, using the same y values that each paid row of the tally sets in
			// TrophyStatus 4.
			if(LoadedFromMenu && Ach_Script.ObjectivesCompletedInThisGame.Length == 0)
			{
				print ("trophy skip");
				DM_Buttons_S[0].y = 50;
				DM_Buttons_S[4].y = 22;
				if(!Story_Mode)
					SetupDeathMenu(1);
				else
					SetupDeathMenu(3);
			}
			else
				TrophyStatus = 1;
		}
		
	}
	
	/// <summary>
	/// Follows a press from start to release. The button under the first pressed frame is
	/// remembered, the highlight follows it while the pointer stays inside, and the button fires
	/// only if the release frame is still inside its box. Boxes are centred on each button's screen
	/// position from HUD_Cam.
	/// </summary>
	private void Get_PM_Clicks()
	{
		if(HM_Flag == true || ClickingEnabled == false || CM_Flag == true)
			return;

		Vector3 screenPos = new Vector3();
		Vector2 size = new Vector2();
		
		Rect r = new Rect();
			
		int i = 0;
		
		if(Input.GetKeyDown(KeyCode.Escape))//Android Back button
			PauseStatus = 4;
			
		if(Input.GetKeyDown(KeyCode.Menu))//Menu Button
		{
			ClickingEnabled = false;
			ConfirmationMenu_Script.Exit_Type = 1;
			DisplayConfirmationMenu();	
			Missions_Script.Display_DGs = false;
			ClickingEnabled = true;
		}
		
		if(Input.GetMouseButton(0))
		{
			if(PM_Clicked_Index == -1 && MouseReleased == true)
			{
				for(i = 0; i < PM_Clickables.Length; i++)
				{
					// Box size depends only on screen height, so boxes stay in proportion to the
					// height on any aspect: (2, 5.5) on 1536 pixels gives 768 × 279.
					size = new Vector3(Screen.height/PM_BSizes[i].x,Screen.height/PM_BSizes[i].y,0);
					screenPos = HUD_Cam.WorldToScreenPoint(PM_Clickables[i].position);
					r = new Rect(screenPos.x - size.x * 0.5f, screenPos.y - size.y * 0.5f, size.x, size.y);
	
					if (r.Contains(Input.mousePosition))
					{
						PM_Clicked_Index = i;
						PM_Click_Visual_T.position = PM_Clickables[i].position;
						break;
					}
			
				}
				// Set even when nothing was hit, so a press that starts on empty space cannot
				// select a button by sliding onto it.
				MouseReleased = false;
			}
			else if(PM_Clicked_Index != -1)
			{
				size = new Vector3(Screen.height/PM_BSizes[PM_Clicked_Index].x,Screen.height/PM_BSizes[PM_Clicked_Index].y,0);
				screenPos = HUD_Cam.WorldToScreenPoint(PM_Clickables[PM_Clicked_Index].position);
				r = new Rect(screenPos.x - size.x * 0.5f, screenPos.y - size.y * 0.5f, size.x, size.y);
	
				if (r.Contains(Input.mousePosition))
				{
					PM_Click_Visual_T.position = PM_Clickables[PM_Clicked_Index].position;
					PM_Click_Visual_T.localScale = new Vector3(80.0f/PM_BSizes[PM_Clicked_Index].x,50.0f/PM_BSizes[PM_Clicked_Index].y,1);
				}
				else
				{
					PM_Click_Visual_T.localPosition = new Vector3(10000f, PM_Click_Visual_T.localPosition.y, PM_Click_Visual_T.localPosition.z);
				}
			}
		}
		else
		{
			
			// On release, the tracked button fires only if the pointer is still inside its box.
			// Then the press state clears and the highlight is parked.
			if(PM_Clicked_Index != -1)
			{
				size = new Vector3(Screen.height/PM_BSizes[PM_Clicked_Index].x,Screen.height/PM_BSizes[PM_Clicked_Index].y,0);
				screenPos = HUD_Cam.WorldToScreenPoint(PM_Clickables[PM_Clicked_Index].position);
				r = new Rect(screenPos.x - size.x * 0.5f, screenPos.y - size.y * 0.5f, size.x, size.y);
				
				if (r.Contains(Input.mousePosition))
					PM_ProcessClicks(PM_Clicked_Index);
			}
			MouseReleased = true;
			PM_Clicked_Index = -1;
			PM_Click_Visual_T.localPosition = new Vector3(10000f, PM_Click_Visual_T.localPosition.y, PM_Click_Visual_T.localPosition.z);
		}
	}
	
	/// <summary>
	/// Uses the same press-and-release scheme as Get_PM_Clicks, over death-menu buttons 0 to 12. It
	/// is blocked while any pop-up flag is set; Escape acts as button 1.
	/// </summary>
	private void Get_DM_Clicks()
	{
		if(STM_Flag == true || HM_Flag == true || RM_Flag == true || SM_Flag == true || SPM_Flag == true || ClickingEnabled == false)
			return;
		
		Vector3 screenPos = new Vector3();
		Vector2 size = new Vector2();
		
		Rect r;
		int i = 0;	
		
		if(Input.GetKeyDown(KeyCode.Escape))//Android Back button
			DM_ProcessClicks(1);
		
		if(Input.GetMouseButton(0))
		{
			if(DM_Clicked_Index == -1 && MouseReleased == true)
			{
				// Stops at 13, so the post dialog's buttons 13 and 14 are never hit here.
				for(i = 0; i < 13; i++)
				{
					size = new Vector3(Screen.height/DM_BSizes[i].x,Screen.height/DM_BSizes[i].y,0);
					screenPos = HUD_Cam.WorldToScreenPoint(DM_Clickables[i].position);
					r = new Rect(screenPos.x - size.x * 0.5f, screenPos.y - size.y * 0.5f, size.x, size.y);
	
					if (r.Contains(Input.mousePosition))
					{
						DM_Clicked_Index = i;
						PM_Click_Visual_T.position = DM_Clickables[i].position;
						break;
					}
				}
				
				MouseReleased = false;
			}
			else if(DM_Clicked_Index != -1)
			{
				size = new Vector3(Screen.height/DM_BSizes[DM_Clicked_Index].x,Screen.height/DM_BSizes[DM_Clicked_Index].y,0);
				screenPos = HUD_Cam.WorldToScreenPoint(DM_Clickables[DM_Clicked_Index].position);
				r = new Rect(screenPos.x - size.x * 0.5f, screenPos.y - size.y * 0.5f, size.x, size.y);
	
				if (r.Contains(Input.mousePosition))
				{
					PM_Click_Visual_T.position = DM_Clickables[DM_Clicked_Index].position;
					PM_Click_Visual_T.localScale = new Vector3(80.0f/DM_BSizes[DM_Clicked_Index].x,50.0f/DM_BSizes[DM_Clicked_Index].y,1);
				}
				else
				{
					PM_Click_Visual_T.localPosition = new Vector3(10000f, PM_Click_Visual_T.localPosition.y, PM_Click_Visual_T.localPosition.z);
				}
			}
		}
		else
		{
			if(DM_Clicked_Index != -1)
			{
				size = new Vector3(Screen.height/DM_BSizes[DM_Clicked_Index].x,Screen.height/DM_BSizes[DM_Clicked_Index].y,0);
				screenPos = HUD_Cam.WorldToScreenPoint(DM_Clickables[DM_Clicked_Index].position);
				r = new Rect(screenPos.x - size.x * 0.5f, screenPos.y - size.y * 0.5f, size.x, size.y);
				
				if (r.Contains(Input.mousePosition))
					DM_ProcessClicks(DM_Clicked_Index);
			}
			MouseReleased = true;
			DM_Clicked_Index = -1;
			PM_Click_Visual_T.localPosition = new Vector3(10000f, PM_Click_Visual_T.localPosition.y, PM_Click_Visual_T.localPosition.z);
		}
	}

	/// <summary>
	/// 0 starts the closing stages. 1 and 2 open the confirmation pop-up, passing the button index
	/// as Exit_Type. ClickingEnabled ends up true on every path.
	/// </summary>
	private void PM_ProcessClicks(int buttonIndex)
	{
		SM_Script_H.PlaySound(Sounds_List.Tap);
		if(buttonIndex == 0)
		{
			PauseStatus = 4;
		}
		else if(buttonIndex == 1 || buttonIndex == 2)
		{
			ClickingEnabled = false;
			ConfirmationMenu_Script.Exit_Type = buttonIndex;
			DisplayConfirmationMenu();
			Missions_Script.Display_DGs = false;
		}
		ClickingEnabled = true;
	}
	
	/// <summary>
	/// Handles death-menu buttons by index. Each load restores InGameTimeScale to 1 first, because
	/// the death menu left time at MenuSpeedFactor. Buttons 7 to 10 all open the hearts pop-up.
	/// </summary>
	public void DM_ProcessClicks (int buttonIndex)
	{
		SM_Script_H.PlaySound(Sounds_List.Tap);
		if(buttonIndex == 0)
		{
			Missions_Script.Display_DGs = false;
			// In story mode with no hearts left, retry opens the hearts pop-up instead of
			// reloading.
			if(Game_Controller_Script.HeartsLeft <= 0 && Story_Mode == true)
			{
				DisplayHeartsMenu(2);
			}
			else
			{
				ClickingEnabled = false;
				InGameTimeScale = 1;
				Time.timeScale = InGameTimeScale;
				// From the menu, retry is requested through Game_Controller_Script.LoadGameLevel
				// as the previous build index. Standalone, this scene is reloaded directly.
				if(LoadedFromMenu == true)
					Game_Controller_Script.LoadGameLevel = Application.loadedLevel - 1;
				else
				{
					once = false;
					Application.LoadLevel(Application.loadedLevelName);
					FlurryCommon.logEvent("Retry clicked",false);
				}
			}
		}
		else if(buttonIndex == 1)
		{
			Missions_Script.Display_DGs = true;
			ClickingEnabled = false;
			InGameTimeScale = 1;
			Time.timeScale = InGameTimeScale;
			if(LoadedFromMenu == true)
				Game_Controller_Script.LoadGameMenu = 1;
			else
				Application.LoadLevel(1);
		}
		else if(buttonIndex == 2)
		{
			// The stats pop-up needs the menu controller, so standalone runs ignore this button.
			if(LoadedFromMenu)
				DisplayStatsMenu();
		}
		else if(buttonIndex == 3)
		{
			print ("STORE CLICKED");
			FlurryCommon.logEvent("Store opened from death menu",false);
			if(LoadedFromMenu == true)
			{
				InGameTimeScale = 1;
				Time.timeScale = InGameTimeScale;
				DisplayShopMenu();
			}
			else
			{
				InGameTimeScale = 1;
				Time.timeScale = InGameTimeScale;
				Application.LoadLevel(1);
			}
		}
		else if(buttonIndex == 4)
		{
			// Share buttons pick the post title's texture y offset, 0 for button 4 and 0.5 for
			// button 5, and store the target in post for DM_ProcessPostClicks. DeathStatus 5 then
			// opens the dialog.
			Vector2 v2 = ((DM_Buttons_T[16].GetComponent(typeof(Renderer))) as Renderer).material.mainTextureOffset;
			v2.y = 0;
			((DM_Buttons_T[16].GetComponent(typeof(Renderer))) as Renderer).material.mainTextureOffset = v2;
			DeathStatus = 5;
			post = 0;
			Debug.Log("TWITTER CLICKED");
		}
		else if(buttonIndex == 5)
		{
			Vector2 v2 = ((DM_Buttons_T[16].GetComponent(typeof(Renderer))) as Renderer).material.mainTextureOffset;
			v2.y = 0.5f;
			((DM_Buttons_T[16].GetComponent(typeof(Renderer))) as Renderer).material.mainTextureOffset = v2;
			DeathStatus = 5;
			post = 1;
			Debug.Log("Facebook CLICKED");
		}
		else if(buttonIndex == 6)
		{
			GameCenter_Script.instance.ShowAchievements();
			print("GameCenter CLICKED");
		}
		else if(buttonIndex == 7)
			DisplayHeartsMenu(2);
		else if(buttonIndex == 8)
			DisplayHeartsMenu(2);
		else if(buttonIndex == 9)
			DisplayHeartsMenu(2);
		else if(buttonIndex == 10)
			DisplayHeartsMenu(2);
		else if(buttonIndex == 11)
		{
			Missions_Script.Display_DGs = true;
			ClickingEnabled = false;
			print ("CHAPTERS CLICKED");
			InGameTimeScale = 1;
			Time.timeScale = InGameTimeScale;
			if(LoadedFromMenu == true)
				Game_Controller_Script.LoadGameMenu = 1;
			else
				Application.LoadLevel(1);
		}
		else if(buttonIndex == 12)
		{
			// Advances the mission. Reaching 14 wraps to mission 1 of the next world, and wrapping
			// from world 2 returns to the menu instead. For example, mission 13 of world 1 becomes
			// mission 1 of world 2, with LoadGameLevel set to 2.
			Missions_Script.Display_DGs = true;
			ClickingEnabled = false;
			InGameTimeScale = 1;
			Time.timeScale = InGameTimeScale;
			
			Missions_Script.CurrentMission_CW++;
				if(Missions_Script.CurrentMission_CW == 14)
				{
					Missions_Script.CurrentMission_CW = 1;
					if(Missions_Script.Curr_World == 1)
						Missions_Script.Curr_World = 2;
					else if(Missions_Script.Curr_World == 2)
					{
						if(LoadedFromMenu == true)
							Game_Controller_Script.LoadGameMenu = 1;
						else
							Application.LoadLevel(1);
						return;
					}
				}
			
			if(LoadedFromMenu == true)
				Game_Controller_Script.LoadGameLevel = Missions_Script.Curr_World;
			else
			{
				once = false;
				Application.LoadLevel(Application.loadedLevelName);
				FlurryCommon.logEvent("Retry clicked",false);
			}
		}
	}
	
	/// <summary>
	/// Tilts the active menu group toward the pointer in the editor, or toward device acceleration
	/// elsewhere. x is scaled by 2.5 and clamped to ±1.5, and y to ±0.2; a per-menu factor then
	/// applies, so a full x gives −4.5 degrees of yaw in the pause menu and −7.5 in the plain death
	/// menu. Each lerp starts from the stored previous rotation.
	/// </summary>
	private void GetGyroRot()
	{
		float x = 0;
		float y = 0;
		float xSign = 1;
		// LandscapeLeft flips the sign of x, so the tilt follows the same physical direction in
		// both landscape orientations.
		if(Screen.orientation == ScreenOrientation.LandscapeLeft)
			xSign = -1;
		else
			xSign = 1;
		
		if(Application.isEditor)
		{
			x = (Input.mousePosition.x - Screen.width/2f) / (Screen.width/2f);
			y = (Input.mousePosition.y - Screen.height/2f) / (Screen.height/2f);			
		}
		else
		{
            x = (xSign) * Input.acceleration.x * 5;
            y = Input.acceleration.y * 5;
        }
        
        x*= 2.5f;
        y = Mathf.Clamp(y,-0.2f,0.2f);
		x = Mathf.Clamp(x,-1.5f,1.5f);
		
		if(PauseOrDeathFlag == 0)
		{
			PM_Cam_Group_T.localEulerAngles = Vector3.Lerp(Cam_Group_Previous_Rot,new Vector3(y*1,-x*3,0),Time.deltaTime * 2 / MenuSpeedFactor);
			Cam_Group_Previous_Rot = PM_Cam_Group_T.localEulerAngles;
		}
		else
		if(PauseOrDeathFlag == 1)
		{
			if(RM_Flag == true)
				DM_Cam_Group_T.localEulerAngles = Vector3.Lerp(Cam_Group_Previous_Rot,new Vector3(y*1,-x*2,0),Time.deltaTime * 2 / MenuSpeedFactor);
			else if(STM_Flag == true)
				DM_Cam_Group_T.localEulerAngles = Vector3.Lerp(Cam_Group_Previous_Rot,new Vector3(y*1,-x*1,0),Time.deltaTime * 2 / MenuSpeedFactor);
			else if(SPM_Flag == true)
				DM_Cam_Group_T.localEulerAngles = Vector3.Lerp(Cam_Group_Previous_Rot,new Vector3(y*1,-x*1,0),Time.deltaTime * 2 / MenuSpeedFactor);
			else
				DM_Cam_Group_T.localEulerAngles = Vector3.Lerp(Cam_Group_Previous_Rot,new Vector3(y*1,-x*5,0),Time.deltaTime * 2 / MenuSpeedFactor);

			Cam_Group_Previous_Rot = DM_Cam_Group_T.localEulerAngles;
		}
		else
		{
			DM_Post_Group_T.localEulerAngles =   Vector3.Lerp(Cam_Group_Previous_Rot,new Vector3(y*1,-x*5,0),Time.deltaTime * 2 / MenuSpeedFactor);
			Cam_Group_Previous_Rot = DM_Post_Group_T.localEulerAngles;
		}
		
		// localEulerAngles reads back between 0 and 360, so a tilt of −4.5 comes back as 355.5.
		// Converting it back to −4.5 keeps the next lerp from sweeping the long way round.
		if(Cam_Group_Previous_Rot.x > 180)
			Cam_Group_Previous_Rot.x = Cam_Group_Previous_Rot.x - 360;
		
		if(Cam_Group_Previous_Rot.y > 180)
			Cam_Group_Previous_Rot.y = Cam_Group_Previous_Rot.y - 360;
	}
	
	/// <summary>
	/// Stores the life count in orb slot 3 and, when the menu controller exists, copies it there as
	/// well.
	/// </summary>
	public void UpdateLives(int currentLives)
	{
		CurrentOrbLevels[3] = currentLives;
		
		if(LoadedFromMenu == true)
			Game_Controller_Script.CurrentOrbLevels[3] = CurrentOrbLevels[3]; 
	}
	
	
	/// <summary>
	/// Fly-in shared by the three menus. Each element moves from its GetOutPos start to its rest
	/// position by the sine of (time since StartTime) × M_Move_Speed / MenuSpeedFactor. Once the
	/// input passes 1.56, the menu's done flag is set and every element is snapped to rest,
	/// including slots 8 and 9. Argument 0 animates the pause set, 1 the death buttons and
	/// clickables, 2 only slots 11 to 16.
	/// </summary>
	void ShrinkNewButtons(int pauseordeathmenu)
	{
		int i = 0;
		Curr_Lerp_ISin_Val = (Time.time - StartTime) * M_Move_Speed / MenuSpeedFactor;
		Curr_Lerp_Val = Mathf.Sin(Curr_Lerp_ISin_Val);
		
		if(pauseordeathmenu == 0)
		{
			for(i = 0; i < PM_Num_Buttons; i++)
				PM_Buttons_T[i].localPosition = Vector3.Lerp(GetOutPos(PM_Buttons_S[i],PM_Group_Center), PM_Buttons_S[i] ,Curr_Lerp_Val);
		
			if(Curr_Lerp_ISin_Val > 1.56f)
			{
				PM_GrowComplete = true;
				
				for(i = 0; i < PM_Num_Buttons; i++)
					PM_Buttons_T[i].localPosition = PM_Buttons_S[i];
			}
		}
		else if(pauseordeathmenu == 1)
		{
			if(once)
				once = false;
			for(i = 0; i < DM_Num_Buttons; i++)
			{
				switch(i)
				{
					// Slots 8 and 9 are left out of the fly-in for the same reason. The final snap,
					// once the lerp ends, still places them.
					case 8:break;
					case 9:break;
					default:DM_Buttons_T[i].localPosition = Vector3.Lerp(GetOutPos(DM_Buttons_S[i],DM_Group_Center), DM_Buttons_S[i] ,Curr_Lerp_Val);break;
				}
			}
			for(i = 0; i < DM_Clickables.Length; i++)
				DM_Clickables[i].localPosition = Vector3.Lerp(GetOutPos(DM_Clickables_S[i],DM_Group_Center), DM_Clickables_S[i] ,Curr_Lerp_Val);
			
			if(Curr_Lerp_ISin_Val > 1.56f)
			{
				DM_GrowComplete = true;
				
				for(i = 0; i < DM_Num_Buttons; i++)
					DM_Buttons_T[i].localPosition = DM_Buttons_S[i];
				
				for(i = 0; i < DM_Clickables.Length; i++)
					DM_Clickables[i].localPosition = DM_Clickables_S[i];
			}
		}
		else if(pauseordeathmenu == 2)
		{
			for(i = 11; i < DM_Num_Buttons; i++)
				DM_Buttons_T[i].localPosition = Vector3.Lerp(GetOutPos(DM_Buttons_S[i],DM_Group_Center), DM_Buttons_S[i] ,Curr_Lerp_Val);
		
			if(Curr_Lerp_ISin_Val > 1.56f)
			{
				DM_GrowComplete = true;
				
				for(i = 11; i < DM_Num_Buttons; i++)
					DM_Buttons_T[i].localPosition = DM_Buttons_S[i];
			}
		}
	}
	
	/// <summary>
	/// Returns the point 300 units further out along the line from the group centre through the
	/// element: an element at (50, 0, 0) with centre (0, 0, 0) starts at (350, 0, 0). An element
	/// exactly at the centre has a zero direction, because normalized returns zero for a zero
	/// vector, so it starts at its rest position.
	/// </summary>
	Vector3 GetOutPos(Vector3 inputV, Vector3 groupC)
	{
		float distFactor = 300;
		return inputV + (inputV - groupC).normalized * distFactor;
	}
	
	/// <summary>
	/// Creates the stats pop-up under the death tilt group on first use, and only reactivates it
	/// afterwards. While STM_Flag is set, death and post clicks are blocked and GetGyroRot uses a
	/// yaw factor of 1.
	/// </summary>
	void DisplayStatsMenu()
	{
		STM_Flag = true;
		if(STM_Instantiated_Flag == false)
		{
			Stats_Menu_H = Instantiate(Stats_Menu) as GameObject;
			
			Stats_Menu_H.transform.parent = DM_Cam_Group_T;
			Stats_Menu_H.transform.localPosition =  new Vector3(0, -1.5f, -43);
			Stats_Menu_H.transform.localEulerAngles = new Vector3(0,0,0);
			Stats_Menu_H.transform.localScale = new Vector3(15,15,5);
			Stats_Menu_H.transform.Find("STM_Title_Group").localPosition = new Vector3(0, 1.55f, -5);
			
			STM_Instantiated_Flag = true;
		}
		else
		{
			Stats_Menu_H.SetActive(true);
		}
		
	}
	
	/// <summary>
	/// Creates a new promo pop-up on each call, at local y 1000 under the death tilt group.
	/// </summary>
	void DisplayShopPromoMenu()
	{
		SPM_Flag = true;
		
		GameObject spm = (GameObject)(Instantiate(ShopPromo_Menu));
		spm.transform.parent = DM_Cam_Group_T;
		spm.transform.localPosition = new Vector3(0,1000,-52);
		spm.transform.localEulerAngles = new Vector3(0,0,0);
		spm.transform.localScale = new Vector3(13,13,9);
	}
	
	
	/// <summary>
	/// whichMenu chooses the parent: 1 for the pause group, 2 for the death group. Any other value
	/// leaves the pop-up unparented, so the local values below then act as world values.
	/// </summary>
	void DisplayHeartsMenu(int whichMenu)
	{
		HM_Flag = true;
		
		Hearts_Menu_H = Instantiate(Hearts_Menu) as GameObject;
		if(whichMenu == 1)
			Hearts_Menu_H.transform.parent = PM_Cam_Group_T;
		else if(whichMenu == 2)
			Hearts_Menu_H.transform.parent = DM_Cam_Group_T;
		Hearts_Menu_H.transform.localPosition =  new Vector3(0, -1.5f, -43);
		Hearts_Menu_H.transform.localEulerAngles = new Vector3(0,0,0);
		Hearts_Menu_H.transform.localScale = new Vector3(15,15,5);
		Hearts_Menu_H.transform.Find("HM_Back_Button").localPosition = new Vector3(-1.7f,-1.9f,-3.5f);
	}
	
	/// <summary>
	/// Creates a new review pop-up on each call. RM_Flag blocks death clicks and sets GetGyroRot's
	/// yaw factor to 2.
	/// </summary>
	void DisplayReviewMenu()
	{
		RM_Flag = true;
		
		Review_Menu_H = Instantiate(Review_Menu) as GameObject;
		Review_Menu_H.transform.parent = DM_Cam_Group_T;
		Review_Menu_H.transform.localPosition =  new Vector3(0, -1.5f, -52f);
		Review_Menu_H.transform.localEulerAngles = new Vector3(0,0,0);
		Review_Menu_H.transform.localScale = new Vector3(13,13,9);
	}
	
	/// <summary>
	/// Turns off the main and HUD cameras before creating the shop, then parents the shop prefab at
	/// the shop menu's origin.
	/// </summary>
	public void DisplayShopMenu()
	{
		SM_Flag = true;
		Camera.main.enabled = false;
		HUD_Cam.enabled = false;
		
		Transform shopMenuT = ((GameObject)Instantiate(Shop_Menu)).transform;
		Transform shopPreT = ((GameObject)Instantiate(Shop_Prefab)).transform;
		
		shopPreT.parent = shopMenuT;
		shopPreT.localPosition = Vector3.zero;
				
	}
	
	/// <summary>
	/// Parented to the HUD camera at local z 10, which keeps it in front of that camera whatever
	/// the menu tilt.
	/// </summary>
	void DisplayConfirmationMenu()
	{
		CM_Flag = true;
		
		Transform t = ((GameObject)Instantiate(Confirmation_Menu)).transform;
		t.transform.parent = HUD_Cam.transform;
		t.localPosition = new Vector3(0,0,10);
		t.localEulerAngles = new Vector3(0,0,0);
	}
	
	/// <summary>
	/// Story objectives are looked up at Story_Current_Objective + 200; endless ones at
	/// CurrentObjectiveAtRuntime, after refreshing it. An empty heading sets panel 8's rest y to
	/// 1000, which takes effect on the next fly-in.
	/// </summary>
	void PM_Update_Objective()
	{
		if(!LoadedFromMenu)
			return;
		
		Ach_Script_H.SetCurrentObjectiveAtRuntime();
		
		if(!Story_Mode)
		{
			(PM_Buttons_T[8].Find("Heading").GetComponent(typeof(TextMesh)) as TextMesh).text = Ach_Script_H.Get_Ach_Heading(Ach_Script.CurrentObjectiveAtRuntime);
			(PM_Buttons_T[8].Find("Desc").GetComponent(typeof(TextMesh)) as TextMesh).text = Ach_Script_H.Get_Ach_Desc(Ach_Script.CurrentObjectiveAtRuntime);
		}
		else
		{
			(PM_Buttons_T[8].Find("Heading").GetComponent(typeof(TextMesh)) as TextMesh).text = Ach_Script_H.Get_Ach_Heading(Game_Controller_Script.Story_Current_Objective+200);
			(PM_Buttons_T[8].Find("Desc").GetComponent(typeof(TextMesh)) as TextMesh).text = Ach_Script_H.Get_Ach_Desc(Game_Controller_Script.Story_Current_Objective+200);
		}
		
		if((PM_Buttons_T[8].Find("Heading").GetComponent(typeof(TextMesh)) as TextMesh).text == string.Empty)
			PM_Buttons_S[8].y = 1000;
	}
	
	/// <summary>
	/// Same lookup as PM_Update_Objective, for the death menu. It uses Current_Objective in endless
	/// mode, and an empty heading moves slots 3 and 5 to rest y 1000.
	/// </summary>
	void DM_Update_Objective()
	{
		if(!LoadedFromMenu)
			return; 
		
		if(!Story_Mode)
		{
			(DM_Buttons_T[3].Find("Heading").GetComponent(typeof(TextMesh)) as TextMesh).text = Ach_Script_H.Get_Ach_Heading(Game_Controller_Script.Current_Objective);
			(DM_Buttons_T[3].Find("Desc").GetComponent(typeof(TextMesh)) as TextMesh).text = Ach_Script_H.Get_Ach_Desc(Game_Controller_Script.Current_Objective);
		}
		else
		{
			(DM_Buttons_T[3].Find("Heading").GetComponent(typeof(TextMesh)) as TextMesh).text = Ach_Script_H.Get_Ach_Heading(Game_Controller_Script.Story_Current_Objective+200);
			(DM_Buttons_T[3].Find("Desc").GetComponent(typeof(TextMesh)) as TextMesh).text = Ach_Script_H.Get_Ach_Desc(Game_Controller_Script.Story_Current_Objective+200);	
		}

		if((DM_Buttons_T[3].Find("Heading").GetComponent(typeof(TextMesh)) as TextMesh).text == string.Empty)
		{
			DM_Buttons_S[ 3].y = 1000;
			DM_Buttons_S[ 5].y = 1000;
		}

	}
	
	/// <summary>
	/// Uses the same press-and-release scheme over clickables 13 and 14 only, with its own tracked
	/// index. The shared MouseReleased still requires a fresh press.
	/// </summary>
	void Get_DMPostClicks()
	{
		if(STM_Flag == true || HM_Flag == true)
			return;

		Vector3 screenPos = new Vector3();
		Vector2 size = new Vector2();
		
		Rect r;
		int i = 0;	
		
		if(Input.GetMouseButton(0))
		{
			if(DM_Clicked_Post_Index == -1 && MouseReleased == true)
			{
				for(i = 13; i < 15; i++)
				{
					size = new Vector3(Screen.height/DM_BSizes[i].x,Screen.height/DM_BSizes[i].y,0);
					screenPos = HUD_Cam.WorldToScreenPoint(DM_Clickables[i].position);
					r = new Rect(screenPos.x - size.x * 0.5f, screenPos.y - size.y * 0.5f, size.x, size.y);
	
					if (r.Contains(Input.mousePosition))
					{
						DM_Clicked_Post_Index = i;
						PM_Click_Visual_T.position = DM_Clickables[i].position;
						break;
					}
				}
				MouseReleased = false;
			}
			else if(DM_Clicked_Post_Index != -1)
			{
				size = new Vector3(Screen.height/DM_BSizes[DM_Clicked_Post_Index].x,Screen.height/DM_BSizes[DM_Clicked_Post_Index].y,0);
				screenPos = HUD_Cam.WorldToScreenPoint(DM_Clickables[DM_Clicked_Post_Index].position);
				r = new Rect(screenPos.x - size.x * 0.5f, screenPos.y - size.y * 0.5f, size.x, size.y);
	
				if (r.Contains(Input.mousePosition))
				{
					PM_Click_Visual_T.position = DM_Clickables[DM_Clicked_Post_Index].position;
					PM_Click_Visual_T.localScale = new Vector3(80.0f/DM_BSizes[DM_Clicked_Post_Index].x,50.0f/DM_BSizes[DM_Clicked_Post_Index].y,1);
				}
				else
				{
					PM_Click_Visual_T.localPosition = new Vector3(10000f, PM_Click_Visual_T.localPosition.y, PM_Click_Visual_T.localPosition.z);
				}
			}
		}
		else
		{
			if(DM_Clicked_Post_Index != -1)
			{
				size = new Vector3(Screen.height/DM_BSizes[DM_Clicked_Post_Index].x,Screen.height/DM_BSizes[DM_Clicked_Post_Index].y,0);
				screenPos = HUD_Cam.WorldToScreenPoint(DM_Clickables[DM_Clicked_Post_Index].position);
				r = new Rect(screenPos.x - size.x * 0.5f, screenPos.y - size.y * 0.5f, size.x, size.y);
				
				if (r.Contains(Input.mousePosition))
					DM_ProcessPostClicks(DM_Clicked_Post_Index);
			}
			MouseReleased = true;
			DM_Clicked_Post_Index = -1;
			PM_Click_Visual_T.localPosition = new Vector3(10000f, PM_Click_Visual_T.localPosition.y, PM_Click_Visual_T.localPosition.z);
		}
	}
	
	/// <summary>
	/// Send (13) queues the share text in Game_Controller_Script.Post_Msg, with prefix t| or f|
	/// chosen by post. It also opens a login dialog when not logged in; the message is queued in
	/// either case. Both buttons set PostStatus 4, which reopens the death menu.
	/// </summary>
	void DM_ProcessPostClicks(int buttonIndex)
	{
		SM_Script_H.PlaySound(Sounds_List.Tap);
		if(buttonIndex == 13)
		{
			if(post ==0){
				if(!SocialPluginsCommon.instance.IsTwitterLoggedIn()){//First check if the user is logged into twitter
					Game_Controller_Script.Post_Msg.Add("t|" + textFieldString);
					SocialPluginsCommon.instance.showTwitterLoginDialog();//Then just show the login dialog

				}else{
					Game_Controller_Script.Post_Msg.Add("t|" + textFieldString);
				}
				
			}
			if(post==1){
				if(!SocialPluginsCommon.instance.IsFacebookLoggedIn()){//First check if the user is logged into facebook
					Game_Controller_Script.Post_Msg.Add("f|" + textFieldString);
					SocialPluginsCommon.instance.showFacebookLoginDialog();//Then just show the login dialog

				}else{
					Game_Controller_Script.Post_Msg.Add("f|" + textFieldString);
				}
				
			}
			PostStatus = 4;
		}
		else if(buttonIndex == 14)
		{
			PostStatus = 4;
			Debug.Log("cancle");
		}
	}
	
	/// <summary>
	/// Writes HeartsLeft, not HeartsUpdate, to the pause label and both death labels, so callers
	/// copy HeartsUpdate into HeartsLeft first when they want the new count shown. Saves when the
	/// menu controller exists.
	/// </summary>
	public void UpdateHeartsText()
	{
		PM_HeartsLeft_TM.text = string.Empty + Game_Controller_Script.HeartsLeft;
		DM_HeartsLeft_1_TM.text = string.Empty + Game_Controller_Script.HeartsLeft;
		DM_HeartsLeft_2_TM.text = string.Empty + Game_Controller_Script.HeartsLeft;
		
		if(LoadedFromMenu)
			Game_Controller_Script_H.SaveData();
	}
	
	/// <summary>
	/// Grants hearts for the time passed since HeartCharge, but only while below
	/// HeartsTimerStartLimit and only when a menu is interactive (death stage 4 or later, or pause
	/// stage 3). HeartCharge moves forward by whole periods only, keeping the partial one: in the
	/// example below it becomes 1250 − 50 = 1200, so the next heart is due 50 clock units later.
	/// </summary>
	public void HeartTimer()
	{
		int ChargeStart = Game_Controller_Script.HeartCharge;
		int ClockTime = Game_Controller_Script.instance.ToSeconds(DateTime.Now);
		int ChargeTime = Game_Controller_Script.HeartsChargeTime;
		int Hearts_Gotten = 0;
		
		// A ChargeTime of 0 skips the grant, which also keeps the division and modulo below from
		// dividing by zero.
		if(ChargeTime != 0)
		{
			if(Game_Controller_Script.HeartsLeft < Game_Controller_Script.HeartsTimerStartLimit)
			{
				
				if(DeathStatus >= 4 || PauseStatus == 3)
				{
					if(ClockTime - ChargeStart>= ChargeTime )
					{
						// Grants TimeReward hearts for each full ChargeTime period that has
						// passed, using integer division. With ChargeStart 1000, ClockTime 1250,
						// ChargeTime 100 and TimeReward 1, the player gets 2 hearts.
						Hearts_Gotten = Game_Controller_Script.TimeReward * ((ClockTime - ChargeStart) / ChargeTime);
						Game_Controller_Script.HeartsUpdate += Hearts_Gotten;
						
						if(Game_Controller_Script.HeartsUpdate > Game_Controller_Script.HeartsTimerStartLimit)//Clamp Hearts if they exceed the limit
							Game_Controller_Script.HeartsUpdate = Game_Controller_Script.HeartsTimerStartLimit;
								
						Game_Controller_Script.HeartCharge = ClockTime - ((ClockTime - ChargeStart) % ChargeTime);
						
						if(LoadedFromMenu)
							Game_Controller_Script_H.SaveData();
						
						HeartStatus = 0;
					}
				}
			}
			else
			{
				// At or above the limit, the charge start still moves forward by whole periods, so
				// no backlog builds up to be paid out once the count drops.
				Game_Controller_Script.HeartCharge = ClockTime - ((ClockTime - ChargeStart) % ChargeTime);
			}
		}
			
		// Starts the refill animation when HeartsUpdate is ahead of the shown HeartsLeft and no
		// animation is running.
		if(Game_Controller_Script.HeartsUpdate > Game_Controller_Script.HeartsLeft && HeartStatus == -1)
		{
			if(DeathStatus >= 4 || PauseStatus == 3)
				HeartStatus = 0;
		}
		if(HeartStatus != -1 && Story_Mode)
				updateHearts();
	}
	
	/// <summary>
	/// Heart refill animation in steps. Step 1 grows the three heart icons toward scale 1.3. Step 2
	/// plays frames 35 to 64 of an 8 × 8 sprite sheet at 14 frames per real second. Step 3 shrinks
	/// the icons back to 1, then copies HeartsUpdate into HeartsLeft and shows it.
	/// </summary>
	void updateHearts()
	{
		Transform PM_Heart_Icon;
		Transform DM_Failed_Heart;
		Transform DM_Success_Heart;
		
		PM_Heart_Icon = PM_Buttons_T[9].Find("PM_Heart");
		DM_Failed_Heart = DM_Clickables[9].Find("DM_Failed_Heart");
		DM_Success_Heart = DM_Clickables[7].Find("PM_Heart");
	
		if(HeartStatus == 0)
		{
			Curr_Lerp_ISin_Val = 0;
			moveTime = Time.time;
			HeartStatus = 1;
		}
		else
		{
			if(HeartStatus == 1)
			{
				Curr_Lerp_ISin_Val = (Time.time - moveTime) * 2 / MenuSpeedFactor;
				Curr_Lerp_Val = Mathf.Sin(Curr_Lerp_ISin_Val);
				
				PM_Heart_Icon.localScale =   new Vector3(Mathf.Lerp(PM_Heart_Icon.localScale.x,1.3f,Curr_Lerp_Val),PM_Heart_Icon.localScale.y ,PM_Heart_Icon.localScale.z);
				PM_Heart_Icon.localScale =   new Vector3(PM_Heart_Icon.localScale.x,PM_Heart_Icon.localScale.x ,PM_Heart_Icon.localScale.z);
				DM_Failed_Heart.localScale = new Vector3(Mathf.Lerp( DM_Failed_Heart.localScale.x,1.3f,Curr_Lerp_Val), DM_Failed_Heart.localScale.y, DM_Failed_Heart.localScale.z);
				DM_Failed_Heart.localScale = new Vector3(DM_Failed_Heart.localScale.x, DM_Failed_Heart.localScale.x, DM_Failed_Heart.localScale.z);
				DM_Success_Heart.localScale = new Vector3(Mathf.Lerp(DM_Success_Heart.localScale.x, 1.3f,Curr_Lerp_Val),DM_Success_Heart.localScale.y,DM_Success_Heart.localScale.z);
				DM_Success_Heart.localScale = new Vector3(DM_Success_Heart.localScale.x,DM_Success_Heart.localScale.x,DM_Success_Heart.localScale.z);
		
				if(Curr_Lerp_ISin_Val > 1.3f)
				{
					HeartStatus = 2;  
					Curr_Lerp_ISin_Val = 0;
					moveTime = Time.time;
				}
			}
			else if(HeartStatus == 2) 
			{
				SetFrameInSpriteSheet(8,8,(int)heartFrame,Heart_mat);
				heartFrame += Time.deltaTime * 14 / MenuSpeedFactor;
				
				if(heartFrame >= 64)
				{
					heartFrame = 35;
					SetFrameInSpriteSheet(8,8,64,Heart_mat);
					
					Curr_Lerp_ISin_Val = 0;
					moveTime = Time.time;
					HeartStatus = 3;  
				}
			}
			else if(HeartStatus == 3)
			{
				Curr_Lerp_ISin_Val = (Time.time - moveTime) * 2 / MenuSpeedFactor;
				Curr_Lerp_Val = Mathf.Sin(Curr_Lerp_ISin_Val);
				
				PM_Heart_Icon.localScale =   new Vector3(Mathf.Lerp(PM_Heart_Icon.localScale.x,1f,Curr_Lerp_Val),PM_Heart_Icon.localScale.y ,PM_Heart_Icon.localScale.z);
				PM_Heart_Icon.localScale =   new Vector3(PM_Heart_Icon.localScale.x,PM_Heart_Icon.localScale.x ,PM_Heart_Icon.localScale.z);
				DM_Failed_Heart.localScale = new Vector3(Mathf.Lerp( DM_Failed_Heart.localScale.x,1f,Curr_Lerp_Val), DM_Failed_Heart.localScale.y, DM_Failed_Heart.localScale.z);
				DM_Failed_Heart.localScale = new Vector3(DM_Failed_Heart.localScale.x, DM_Failed_Heart.localScale.x, DM_Failed_Heart.localScale.z);
				DM_Success_Heart.localScale = new Vector3(Mathf.Lerp(DM_Success_Heart.localScale.x, 1f,Curr_Lerp_Val),DM_Success_Heart.localScale.y,DM_Success_Heart.localScale.z);
				DM_Success_Heart.localScale = new Vector3(DM_Success_Heart.localScale.x,DM_Success_Heart.localScale.x,DM_Success_Heart.localScale.z);
				
				if(Curr_Lerp_ISin_Val > 1.54f)
				{
					HeartStatus = -1;
					Curr_Lerp_ISin_Val = 0;
					moveTime = Time.time;
				
					Game_Controller_Script.HeartsLeft = Game_Controller_Script.HeartsUpdate;
					UpdateHeartsText();
				}
			}
		}
	}
	
  /// <summary>
  /// Frame numbers start at 1. For frame 35 on an 8 × 8 sheet, the size is 0.125, the column offset
  /// is (34 % 8) × 0.125 = 0.25, and FrameY is floor(34 / 8) × 0.125 + 0.125 = 0.625. The offset is
  /// therefore (0.25, 0.375): the third column of the fifth row from the top.
  /// </summary>
  void SetFrameInSpriteSheet ( int numberOfFramesX, int numberOfFramesY, int FrameNumber , Material Input_Mat )
  {
      /* numberOfFramesX : Number of Columns in the sprite sheet.
         numberOfFramesY : Number of Rows in the sprite sheet.
         FrameNumber     : Current frame to be displayed from the sprite sheet. */
     float textureSizeX = 1.0f/numberOfFramesX ;
     float textureSizeY = 1.0f/numberOfFramesY ;
     
     //calculating the column, in which the current frame is present in.
     float FrameX = ((FrameNumber - 1) % (float)numberOfFramesX ) * textureSizeX;
      //calculating the row, in which the current frame is present in.
     float FrameY = Mathf.Floor ((FrameNumber - 1) / numberOfFramesX) * textureSizeY + textureSizeY;
      /* Need to add the y value with the texture size y, because the origin of y axis is at the bottom of the sprite sheet. */
     
     Input_Mat.mainTextureScale = new Vector2 (textureSizeX,textureSizeY);
     Input_Mat.mainTextureOffset = new Vector2 (FrameX,1 - FrameY);
  }
	
	/// <summary>
	/// Returns the upper edge of the bucket that holds val: with group 1000, 12345 gives 12000 +
	/// 1000 = 13000. Group 0 returns val unchanged and avoids dividing by zero.
	/// </summary>
	string GetEventName(int val, int group)
	{
		if(group == 0)
			return val + "";
		else 
			return val/group * group + group + "";
	}
	
	/// <summary>
	/// Called from Start and again when death stage 3 moves on to stage 4, after the tally has
	/// already committed the currency.
	/// </summary>
	void ResetInGameVariables()
	{
		Powerups_Main_Script.Currency_Units = 0;
		Score_and_Shaska_Displayer.Current_Visual_Mileage = 0;
		Level_Score = 0;
	}
	
	/// <summary>
	/// Parents a new copy under the HUD group at a fixed local position, so it moves with the HUD
	/// when SetupDeathMenu lifts the HUD away.
	/// </summary>
	void Instantiate_DreamMaker_Group_H()
	{
		Transform dg = ((GameObject)Instantiate(HUD_DreamMaker_Group_H)).transform;
		dg.parent = GameObject.Find("HUD_Main_Group/HUD_Group").transform;
		dg.localPosition = new Vector3(100,71,5);
		dg.localEulerAngles = new Vector3(0,0,0);
		dg.localScale = new Vector3(1,1,1);
	}
	
	/// <summary>
	/// On a device, a screen ratio between 1.3 and 1.4 either way round (1024 × 768 gives 1.333) in
	/// portrait orientation forces landscape right. Then, if the game is running and this call
	/// reports a resume, it opens the pause menu, so play comes back paused.
	/// </summary>
	public void OnApplicationPause(bool pause) 
	{
		Debug.Log("Application Paused : "+pause);
		
		if(!Application.isEditor)
		{
			float w = Screen.width;
			float h = Screen.height;
			float ratio1 = w/h;
			float ratio2 = h/w;
	
			print("screenwidth = "+w + " screenheight = " + h);
			print("ratio1 = "+ratio1 + " ratio2 = " + ratio2);
			
			if((ratio1 > 1.3f && ratio1 < 1.4f) || (ratio2 > 1.3f && ratio2 < 1.4f))
			{
				if(Screen.orientation == ScreenOrientation.Portrait)
					Screen.orientation = ScreenOrientation.LandscapeRight;
			}
				
				if(GamePaused == false && pause == false)
					MakeGamePause();
		}
	}
	
}
