/*
 * Holds the menu system's state: public textures, materials and prefab references set in the Unity
 * inspector, cached handles to menu transforms and other scripts, and scroll and lerp values. A
 * few static flags and counters are shared by every instance and can be read from other classes
 * through the type name. The constructor copies the chapter count into the list end, and
 * completionHandler reports an error or logs a result.
 */
using UnityEngine;

[System.Serializable]
public partial class Menu_UI_Script : MonoBehaviour
{
	public Texture2D Transparent_Tex;
    private GUIStyle ButtonsGUIStyle;
	public GUIStyleState ButtonsGUIStyleState;
	private GUIStyle ButtonsGUIStyle2;
	public Texture2D clickTexture;
	[System.NonSerialized]
	public static int ZSM_CurrentWorld=1;
	[System.NonSerialized]
	public static int MenuStatus;
	[System.NonSerialized]
	public static int CurrentMenu;
	[System.NonSerialized]
	public static int NextMenu;
	[System.NonSerialized]
	public static bool ClickingEnabled=true;
	private Game_Controller_Script Game_Controller_Script_H;
	private Menu_Camera_Script Menu_Camera_Script_H;
	private Ach_Script Ach_Script_H;
	private Shop_Script Shop_Script_H;
	
	/// <summary>
	/// Created empty; no array is allocated in the code shown here.
	/// </summary>
	private Transform[] Menus_Group_T;
	private int[] Menu_Buttons_Num;
	//Main Screen Variables
	private Vector3 SGM_Group_Center;
	private Transform[] SGM_Buttons_T;
	private Vector3[] SGM_Buttons_S;
	//Main Main Menu Variables
	private Vector3 MM_Group_Center;
	private Transform[] MM_Buttons_T;
	private Vector3[] MM_Buttons_S;
	public bool MM_OL_Flag;
	private int MM_OL_Selected=1;
	private Transform MM_OM_Back_B_T;
	private Transform MM_OM_GC_T;
	private Transform MM_OM_Scroller_T;
	private Transform MM_OM_Endless_B_T;
	private Transform MM_OM_Story_B_T;
	private Transform MM_OM_Lifetime_B_T;
	private Transform MM_OM_Obj_S_Group_T;
	private Transform MM_OM_Obj_A_Group_T;
	private Transform MM_OM_Obj_M_Group_T;
	private Transform MM_OM_OG_T;
	private TextMesh MM_HeartsLeft_TM;
	private Transform MM_OPM_Sound_B_T;
	private Transform MM_OPM_Music_B_T;
	private Transform MM_OPM_Tut_B_T;
	private Transform MM_OPM_language_Group;
	private Transform MM_OPM_Credits_B_T;
	private Transform MM_OPM_Info_B_T;
	private Transform MM_OPM_Back_B_T;
	private bool MM_OPM_Flag;
	public Material[] MM_OPM_CB_OnOff_mat;
	private bool MM_Credits_Flag;
	private bool MM_Info_Flag;
	private Transform MM_CR_Scroller_T;
	private Transform MM_CR_Back_B_T;
	private Transform MM_CR_Text_G_T;
	private Transform MM_IN_Back_B_T;
	private Transform MM_IN_EULA_B_T;
	private Transform MM_IN_PP_B_T;
	private Transform MM_IN_TOS_B_T;
	//SM_ScreenMenu
	private Vector3 SM_Group_Center;
	private Transform[] SM_Buttons_T;
	private Vector3[] SM_Buttons_S;
	private AudioSource Button_Tap_Sound_AS;
    [System.NonSerialized]
    public static bool GC_msg_enabled = false;
	public Texture2D GPGSIcon;
	private Animation Character_A;
	
	//ZSM_ZombieSelectMenu
	private Vector3 ZSM_Group_Center;
	private Transform[] ZSM_Buttons_T;
	private Vector3[] ZSM_Buttons_S;
	//Chapter Select Screen
	private Vector3 CS_Group_Center;
	private Transform[] CS_Buttons_T;
	private Vector3[] CS_Buttons_S;
	/// <summary>
	/// Read by the constructor to set SC_List_end, so it must hold its value before the constructor
	/// body runs.
	/// </summary>
	private int CS_NumChapters=26;
	private Transform CS_Chapters_Group_T;
	private Transform[] CS_Chapters_T;
	private Transform CS_Scroll_Ref_T;
	private Material CS_BG_mat;
	private string[] Mission_List_Title;
	private string[] Mission_List_Decs;
	
	private float Curr_Lerp_ISin_Val;
	private float Curr_Lerp_Val;
	/// <summary>
	/// The initial value is 2.0; no code shown here reads it.
	/// </summary>
	private float M_Move_Speed=2.0f;
	private float StartTime;
	
	//endless
	private float Curr_Item_Sel_float=1.0f;
	private int Scrolling_Flag;
	private float Scroll_St_M_Pos;
	private float Scroll_St_CISF;
	private float Wanted_CISF=3.0f;
	private float Scroll_Prev_CISF;
	private float Scroll_Curr_Velocity;
	private int Sign_Scroll_Curr_Velocity=1;
	//Objective
	private int MM_OM_Scroller_Flag;
	private float Scroll_St_MOOG_M_Pos;
	private float Scroll_St_MOOG;
	private float Wanted_MOOG;
	private float Scroll_Prev_MOOG;
	private float MOOG_Scroll_Curr_Velocity;

	public GameObject Stats_Menu;
	private bool STM_Instantiated_Flag;
	public bool MM_STM_Flag;
	private GameObject Stats_Menu_H;
	
	public GameObject Hearts_Menu;
	public bool MM_HM_Flag;
	public bool MM_RM_Flag;
	public GameObject exitConfirmationMenu;
	[System.NonSerialized]
	public static bool MM_CM_Flag;
	
	public GameObject PaidGamePopup_Menu;
	public bool PGP_Flag;
	
	private float ZSM_WorldSelectFloatVal;
	private Transform ZSM_Visual_World_Group_T;
	private Transform[] ZSM_World_Titles;
	private TextMesh ZSM_Text_TM;
	public float idle_time;
	private MusicManager_Script MusicManager_Script_H;
	private bool ZSM_World_Screen_Scrolling_Once;
	
	private Vector3[] itemsPosInit;
	private Vector3[] itemsScaleInit;
	
	//heart
	public Material Heart_mat;
	private float heartFrame=35;
	private float moveTime;
	/// <summary>
	/// Starts at -1, a value that can't be a valid array index.
	/// </summary>
	private int HeartStatus=-1;
	
	private int CS_move_bg;
	private bool LS_FirstTimeMouseDown;
	private Vector3 LS_StartMousePosition;
	private float LS_StartY;
	private bool LS_Dragged;
	private float WantedListY;
	private bool LS_JustStarted;
	
	private float Upper_storebonds=5;
	private float Lower_storebonds;
	/// <summary>
	/// Both selection fields start at -1, so no index is held at first.
	/// </summary>
	private int CS_Selected=-1;
	private int CS_privious_Selected=-1;
	private bool list_set=true;
	private bool list_reset=true;
	private int CS_item_gap=12;
	private float move_to;
	private int CS_Speed=16;
	private float alpha_angle;
	private float alpha_value;
	private bool world_select=true;

	public Texture2D[] CS_Play_Button_tex;

	/// <summary>
	/// SC_List_start starts at the int default of 0, and SC_List_end is set to 26 in the
	/// constructor, giving an initial range of 0 to 26.
	/// </summary>
	private int SC_List_start;
	private int SC_List_end;
	private int change_status;

	/// <summary>
	/// Field initializers run before this body, so CS_NumChapters is already 26 here and
	/// SC_List_end becomes 26. Changing the chapter count therefore also changes this end value.
	/// </summary>
	public Menu_UI_Script()
	{
		SC_List_end = CS_NumChapters;
	}

	/// <summary>
	/// If error is non-null, it is logged with Debug.LogError and result is ignored. If error is
	/// null, result is passed to Prime31.Utils.logObject, even when result is null too.
	/// </summary>
	public void completionHandler( string error, System.Object result )
	{
		if( error != null )
			Debug.LogError( error );
		else
			Prime31.Utils.logObject( result );
	}
}
