/*
 * Runs the shop shown both during a run and from the main menu. It builds 41 item rows from scene
 * templates, keeps per-row buy flags and price tables, and reacts to drags, taps and invisible GUI
 * buttons laid over 3D objects. Start finds scene objects, fills the price tables (a separate set
 * for the androidBuildType.Amazon build), builds the rows and calls initial_tab and SM_Init.
 * Update then either animates the busy overlay while IAP_Script.busy is set, or runs
 * ShopMenu_Update, which calls storeUpdate, which drives the Open_Tab and Arrange_items state
 * machines. Purchases with in-game currency and added currency packs end in SM_Init, which
 * recomputes flags and row looks. Most state is shared with Game_Controller_Script and IAP_Script
 * through static fields, and most hidden objects are moved to far-off coordinates such as x 10000
 * or y 1000 rather than deactivated.
 */
using System;
using System.Collections.Generic;
using UnityEngine;
using Object = UnityEngine.Object;

[Serializable]
public class Shop_Script : MonoBehaviour
{
    /// <summary>
    /// The bar materials fill the five level bars of the selected upgrade in ShopMenu_Update.
    /// Upgrade one uses the destroyer bar, upgrade two the magnetism bar, upgrades three to seven
    /// the god bar, and levels not yet reached use the blank bar.
    /// </summary>
    public Material SM_Destroyer_Bar;

    public Material SM_Magnetism_Bar;

    public Material SM_God_Bar;

    public Material SM_Blank_Bar;

    /// <summary>
    /// SM_Update_Required swaps these materials onto the buy button. Buy is used for items not
    /// owned, equip for owned costume parts that are not worn, and unequip for the part being worn.
    /// </summary>
    public Material SM_Buy_mat;

    public Material SM_Equip_mat;

    public Material SM_Unequip_mat;

    /// <summary>
    /// Row background materials. The plain and max pair go on a row's Line object, and the selected
    /// pair goes on the selection background. The max variants mark rows that can no longer be
    /// bought.
    /// </summary>
    public Material Line_BG_mat;

    public Material Line_BG_Max_mat;

    public Material Line_BG_Selected_mat;

    public Material Line_BG_Selected_Max_mat;

    /// <summary>
    /// Drawn as the image of every GUI.Button in ShopMenu_GUI, so the click areas sit over the 3D
    /// buttons without hiding them.
    /// </summary>
    public Texture2D Transparent_Tex;

    /// <summary>
    /// Start makes this the active state of ButtonsGUIStyle, which every shop GUI button is drawn
    /// with.
    /// </summary>
    public GUIStyleState ButtonsGUIStyleState;

    /// <summary>
    /// play_Confirmation scrolls this material's texture offset from 1.2 toward -3.6 after a
    /// purchase. Leaving the shop sets the offset back to 1.2.
    /// </summary>
    public Material confirmation_mat;

    private Transform Shop_T;

    private Game_Controller_Script Game_Controller_Script_H;

    private Ach_Script Ach_Script_H;

    private InGame_Script InGame_Script_H;

    private Vector3 SM_Group_Center;

    /// <summary>
    /// Scene objects the shop addresses by slot, filled in Start. Slot 0 is back, 3 buy, 4 the item
    /// main group, 5 the maximum label, 8 the message box, 9 the currency panel, 16 the busy
    /// overlay, 17 restore and 18 play. Slots 6, 7, 10, 11, 13 and 14 are the six tab buttons, in
    /// tab order.
    /// </summary>
    private Transform[] SM_Buttons_T;

    /// <summary>
    /// Local positions of SM_Buttons_T, captured in Start. ShopMenu_Update uses them to bring the
    /// buy button, item main group and maximum label back from their off-screen x of 10000.
    /// </summary>
    private Vector3[] SM_Buttons_S;

    private TextMesh SM_C;

    private Renderer[] SM_Req_Digits = new Renderer[5];

    private Transform SM_Req_Gold_DG_T;

    private Renderer SM_Req_Gold_R;

    private Renderer SM_Req_R;

    private Renderer SM_OL_D1;

    /// <summary>
    /// Total shop rows across all six tabs. Per-row arrays are sized from it, and ShopMenu_Update
    /// clamps Curr_Item_Sel_int to it.
    /// </summary>
    private int SM_NumItems = 41;

    /// <summary>
    /// First row index of each tab after the first. Rows 0 to 6 are upgrades, 7 to 11 utilities, 12
    /// to 27 costumes, 28 and 29 worlds, 30 to 35 store purchases and 36 to 40 hearts. These bounds
    /// choose the price table in Start, the item kind in BuyItemFromCurrency and the visible rows
    /// in Deselect_Item.
    /// </summary>
    private int tab2_start = 7;

    private int tab3_start = 12;

    private int tab4_start = 28;

    private int tab5_start = 30;

    private int tab6_start = 36;

    /// <summary>
    /// Layout of the costume tab: three full-body sets come first, then the separate parts. These
    /// counts offset costume indexes in SM_Update_Required and BuyItemFromCurrency. helmet_count
    /// also sizes the helmet renderer array, of which Start fills the first eight.
    /// </summary>
    private int fullBodyArmor_count = 3;

    private int helmet_count = 9;

    private int chest_plate_count = 7;

    private int chadi_count = 3;

    /// <summary>
    /// Parent of every row. Its world y is the scroll position that storeUpdate changes. Open_Tab
    /// slides its local x between -118 (tab list shown) and -31 (a tab's items shown).
    /// </summary>
    private Transform SM_Item_Group_T;

    private Transform SM_Scroll_Ref_T;

    private Transform SM_Msg_Yes_T;

    private Transform SM_Msg_No_T;

    private Renderer SM_Buy_Button_Renderer;

    private Transform SM_Item_Bar_Group_T;

    /// <summary>
    /// The five level bars B1 to B5 shown under a selected upgrade.
    /// </summary>
    private Renderer[] SM_B_Rs;

    private MeshRenderer[] SM_Item_Title_MRs;

    private MeshRenderer[] SM_Desc_Title_MRs;

    private MeshRenderer[] SM_Desc_MRs;

    private MeshRenderer[] SM_Info_MRs;

    private Renderer SM_OCL_D1;

    private Renderer SM_OL_Next;

    private GUIStyle ButtonsGUIStyle;

    private GUIStyle ButtonsGUIStyle2;

    private GUIStyleState ButtonsGUIStyleState2;

    private float ShopIconZ;

    private AudioSource Button_Tap_Sound_AS;

    private string[] storelist;

    /// <summary>
    /// Row groups built in Start, one per item. Each holds the title, the Line background whose
    /// collider storeUpdate raycasts for taps, PriceText, Icon and the item icon. Costume rows also
    /// hold FreeCross.
    /// </summary>
    private Transform[] Shop_Item_T;

    /// <summary>
    /// Item icons. Start spaces them 15 units apart, and Arrange_items grows the selected one.
    /// </summary>
    private Transform[] SM_Items_T;

    /// <summary>
    /// Selection overlay holding the description text, the buy and maximum buttons and the level
    /// bars. It is parked at y 100 when nothing is selected; otherwise it sits a third of a row gap
    /// under the selected row.
    /// </summary>
    private Transform Selection_Group_T;

    /// <summary>
    /// Vertical step between row groups, measured in Start from rows 0 and 1. Rows are built 15
    /// units apart going down, so it is -15, and adding it to a row's y gives the y of the row
    /// beneath.
    /// </summary>
    private float Store_Item_Gap = 0;

    private float M_Move_Speed = 2f;

    /// <summary>
    /// Renderers of the character's helmet and chest plate meshes. change_mesh and
    /// SM_Update_Required enable the one that matches the worn or previewed part and disable the
    /// others.
    /// </summary>
    private Renderer[] helmets;

    private Renderer[] Chest_plate;

    private Renderer[] chadi;

    private Transform nito;

    private int Buttons_Num;

    /// <summary>
    /// Per-row affordability. SM_Init recomputes it by comparing Current_Currency with the row's
    /// price.
    /// </summary>
    private bool[] IsItemBuyable;

    /// <summary>
    /// Per-row flag saying whether a row can still be bought or used. SM_Init sets it false for
    /// maxed upgrades, owned wings, unlocked worlds, an enabled DreamMaker, and hearts rows once
    /// HeartsUpdate passes 999. ShopMenu_Update shows either the buy button or the maximum label
    /// from it, and ShopMenu_GUI only draws the buy click area while it is true. It is static and
    /// reallocated in each Start.
    /// </summary>
    [NonSerialized]
    public static bool[] IsItemBuyEnable;

    private string[] StoreItemDiscription;

    private string[] StorePowerUpDiscription;

    /// <summary>
    /// Currency granted per pack. applyIAP maps store entry n (n of 1 or more) to pack n - 1, so
    /// entry 1 grants 50000.
    /// </summary>
    private int[] CurrencyGainValue;

    /// <summary>
    /// Upgrade prices laid out by level. The price of upgrade i at level L is at index i + 7 * L,
    /// so each block of seven holds one level for all seven upgrades. It is static and reassigned
    /// in each Start.
    /// </summary>
    [NonSerialized]
    public static int[] PriceInCurrency_upgrades;

    /// <summary>
    /// Prices of the five utility rows, indexed by row minus tab2_start.
    /// </summary>
    [NonSerialized]
    public static int[] PriceInCurrency_utility;

    /// <summary>
    /// Prices of the sixteen costume rows, indexed by row minus tab3_start. PaidGameBonus can set
    /// entries to zero.
    /// </summary>
    [NonSerialized]
    public static int[] PriceInCurrency_costume;

    /// <summary>
    /// Hearts pack prices, indexed by row minus tab6_start.
    /// </summary>
    [NonSerialized]
    public static int[] PriceInCurrency_Hearts;

    /// <summary>
    /// World unlock prices, indexed by row minus tab4_start.
    /// </summary>
    [NonSerialized]
    public static int[] PriceInCurrency_Worlds;

    /// <summary>
    /// Store price strings that Start and preUpdateIapInfo put on rows 30 to 35. UpdateIapInfo
    /// later replaces them with IAP_Script.prizeList.
    /// </summary>
    [NonSerialized]
    public static string[] PriceInDollars;

    /// <summary>
    /// Currency symbol written into the Icon text of the store rows. UpdateIapInfo copies it from
    /// IAP_Script.
    /// </summary>
    [NonSerialized]
    public static string currencySymbols;

    private Animation Character_A;

    /// <summary>
    /// Hearts added by each pack, parallel to PriceInCurrency_Hearts.
    /// </summary>
    private int[] Hearts_Reward;

    private float Curr_Lerp_ISin_Val = 0f;

    private float Curr_Lerp_Val = 0f;

    private float StartTime;

    /// <summary>
    /// Selected row as a one-based number (row index + 1). It starts at -1. ShopMenu_Update clamps
    /// it into 1 to 41 each frame, so Curr_Item_Sel_int - 1 can index the row arrays.
    /// </summary>
    private int Curr_Item_Sel_int = -1;

    private float Curr_Item_Sel_float = 3f;

    /// <summary>
    /// True when the shop opens during a run (a Ball object exists) and false in the main menu. It
    /// decides where scene objects are looked up, how the shop closes and which sound player is
    /// used.
    /// </summary>
    private bool inside_menu;

    private SoundManager_Script SM_Script_H;

    private Camera Cam_cam;

    /// <summary>
    /// Top scroll limit per menu type, read through menu_type in Deselect_Item.
    /// </summary>
    private int[] Upperbond_list;

    /// <summary>
    /// Bottom scroll limit per tab, indexed by Tab_Number - 1. Start overwrites the first values
    /// with figures based on each tab's size.
    /// </summary>
    private int[] lowerbond_list;

    private int menu_type;

    /// <summary>
    /// Start and end values of the icon grow animation in Arrange_items. Deselect_Item returns
    /// every icon to the normal values.
    /// </summary>
    private Vector3 iconSelectedScale;

    private Vector3 iconNormalScale;

    private float iconSelectedPosZ;

    private float iconNormalPosZ;

    private float iconSelectedPosX;

    private float iconNormalPosX;

    private GameObject nito_temp;

    /// <summary>
    /// Tab to open directly when the shop starts, or 0 for the tab list. initial_tab consumes it
    /// and resets it to 0.
    /// </summary>
    [NonSerialized]
    public static int initial_menu;

    private Transform Orb_Rot;

    private Transform Orb_Rot_Ring;

    private Transform Orb_Busy_Text_T;

    private TextMesh Orb_Busy_Text;

    private Transform SM_Busy_Rot_Group;

    /// <summary>
    /// These drive the busy-overlay message animation. The angle is seconds since
    /// IAP_Script.MtdSinTime times MtdSinSpeed, so each phase that ends when the angle passes 1.5
    /// lasts 1.2 seconds.
    /// </summary>
    private float MtdSinAngle = 0f;

    private float MtdSinVal;

    private float MtdSinSpeed = 1.25f;

    /// <summary>
    /// Set while the not-enough-currency message is open. It stops scrolling and tapping in
    /// storeUpdate, and makes ShopMenu_GUI draw only the message's yes and no buttons.
    /// </summary>
    private bool UTBM_Flag;

    /// <summary>
    /// Drag state for storeUpdate. It is set after the first held frame inside the list area. It
    /// tells later frames to compare against the recorded start point, and tells the release frame
    /// to treat a press that did not drag as a tap.
    /// </summary>
    private bool LS_FirstTimeMouseDown;

    private Vector3 LS_StartMousePosition;

    private float LS_StartY;

    /// <summary>
    /// Set once the pointer moves more than 16 pixels. It stays set after release, so the list
    /// keeps easing into bounds until the next press clears it.
    /// </summary>
    private bool LS_Dragged;

    private float WantedListY;

    /// <summary>
    /// While set, a held press is ignored and the next release only clears it.
    /// </summary>
    private bool LS_JustStarted;

    /// <summary>
    /// Scroll limits for SM_Item_Group_T's world y. storeUpdate clamps the release target between
    /// them, and Deselect_Item refreshes both for the current tab.
    /// </summary>
    private float Upper_storebonds = 5f;

    private float Lower_storebonds;

    /// <summary>
    /// Zero-based row whose selection overlay is shown, or -1. Arrange_items compares it with hold
    /// to choose which rows must move.
    /// </summary>
    private int Selected_Item = -1;

    /// <summary>
    /// Set while a drag is in progress, so ShopMenu_GUI draws no buy click area during the drag.
    /// </summary>
    private bool Shop_Buy_Disable;

    /// <summary>
    /// True while the tab list is shown and false while a tab's items are shown. The back button
    /// and Escape use it to step back one level.
    /// </summary>
    private bool Tab_open = true;

    /// <summary>
    /// Local x of the currency panel and the restore button while items are shown. While the tab
    /// list is shown they sit 60 units further right.
    /// </summary>
    private float Cur_Start_val = 36f;

    private float Cur_Start_val_restore = 60f;

    private float tab_sin_Val = 0f;

    private float tab_lerp_Val = 0f;

    private float tab_time;

    /// <summary>
    /// Step of the Open_Tab animation: 1 starts it, 2 and 3 are its two timed phases, and 0 is
    /// idle.
    /// </summary>
    private int tab_state;

    private bool start_arr = true;

    private bool start_sel = true;

    /// <summary>
    /// Second row and last row of the current tab, set by Deselect_Item. Arrange_items chains row
    /// positions from arr_index through arrange_to.
    /// </summary>
    private int arrange_from;

    private int arrange_to;

    /// <summary>
    /// Row that Arrange_items eases toward arrange_target_y. Each frame, every row after it up to
    /// arrange_to is placed one gap below the row before it.
    /// </summary>
    private int arr_index;

    private float arrange_target_y;

    private GameObject temp_GO;

    /// <summary>
    /// Row just tapped (zero-based) and waiting to be selected, or -1 for none.
    /// </summary>
    private int hold = -1;

    /// <summary>
    /// Step of Arrange_items: 1 decides the move, 2 pushes rows down to open a gap, 3 pulls rows up
    /// to close one, 4 grows the selected icon, and 0 is idle.
    /// </summary>
    private int sel_state;

    private float alpha_angle = 0f;

    private float alpha_value = 0f;

    /// <summary>
    /// Current tab, 1 to 6. Deselect_Item uses it to choose the visible rows and the bottom scroll
    /// limit.
    /// </summary>
    private int Tab_Number = 1;

    private float Shop_top;

    private Renderer confirmation_R1;

    private Renderer confirmation_R2;

    /// <summary>
    /// Step of the purchase confirmation effect. Purchases set it to 1, play_Confirmation starts
    /// the effect and moves it to 2, and it returns to 0 when the effect ends.
    /// </summary>
    private int confirmation_play_state = 0;

    private float Sin_Val = 0f;

    private float Lerp_Val = 0f;

    public virtual void Start()
    {
        // These bounds are cast to int when stored, so 4.5 becomes 4 and 10.2 becomes 10.
        // lowerbond_list is rebuilt from tab sizes near the end of Start.
        float upperBound = 4.5f;
        float powerupsLowerBound = 10.2f;
        float utilitiesLowerBound = 7.5f;
        float heartsLowerBound = 7.4f;
        // Controller holds the game state components. The shop reads and writes much of its state
        // through them.
        GameObject controller = GameObject.Find("Controller");
        Game_Controller_Script_H = controller.GetComponent(typeof(Game_Controller_Script)) as Game_Controller_Script;
        Ach_Script_H = controller.GetComponent(typeof(Ach_Script)) as Ach_Script;
        Vector3 pos = transform.localPosition;
        pos.y = 0f;
        transform.localPosition = pos;
        Upperbond_list = new int[2];
        lowerbond_list = new int[6];
        Upperbond_list[0] = (int)upperBound;
        lowerbond_list[0] = (int)powerupsLowerBound;
        lowerbond_list[1] = (int)utilitiesLowerBound;
        lowerbond_list[2] = 18;
        lowerbond_list[3] = 9;
        lowerbond_list[4] = (int)upperBound;
        lowerbond_list[5] = (int)heartsLowerBound;
        iconSelectedScale = new Vector3(0.22f, 0.22f, 1f);
        iconNormalScale = new Vector3(0.13f, 0.13f, 1f);
        iconSelectedPosZ = -0.9f;
        iconNormalPosZ = 0f;
        iconSelectedPosX = -2f;
        iconNormalPosX = -2.36f;
        IsItemBuyable = new bool[SM_NumItems];
        IsItemBuyEnable = new bool[SM_NumItems];
        int i;
        // A Ball object exists only during a run, so its presence selects the in-run setup. There,
        // the shop's parent also holds the camera, the character and the confirmation objects. In
        // the main menu those are found by global name, and Camera.main is used.
        if (GameObject.Find("Ball"))
        {
            inside_menu = true;
            SM_Script_H = GameObject.Find("Sound_Manager").GetComponent(typeof(SoundManager_Script)) as SoundManager_Script;
            InGame_Script_H = GameObject.Find("Ball").GetComponent(typeof(InGame_Script)) as InGame_Script;
            Cam_cam = transform.parent.Find("Camera_Group/Main Camera").GetComponent(typeof(Camera)) as Camera;
            Character_A = transform.parent.Find("Murphy_01").GetComponent(typeof(Animation)) as Animation;
            confirmation_R1 = transform.parent.Find("GenericMenu/shop_confirmation/PowerLine1").GetComponent(typeof(Renderer)) as Renderer;
            confirmation_R2 = transform.parent.Find("GenericMenu/shop_confirmation/PowerLine2").GetComponent(typeof(Renderer)) as Renderer;
            // OnGUI draws no buttons while Menu_UI_Script.ClickingEnabled is false, so clicks are
            // switched back on here.
            Menu_UI_Script.ClickingEnabled = true;
        }
        else
        {
            Character_A = GameObject.Find("Murphy_01").GetComponent(typeof(Animation)) as Animation;
            inside_menu = false;
            pos = transform.localPosition;
            pos.y = 0f;
            transform.localPosition = pos;
            Cam_cam = Camera.main;
            confirmation_R1 = GameObject.Find("GenericMenu/shop_confirmation/PowerLine1").GetComponent(typeof(Renderer)) as Renderer;
            confirmation_R2 = GameObject.Find("GenericMenu/shop_confirmation/PowerLine2").GetComponent(typeof(Renderer)) as Renderer;
            Button_Tap_Sound_AS = GameObject.Find("Menu_UI_GO").GetComponent(typeof(AudioSource)) as AudioSource;
        }
        Upper_storebonds = Upperbond_list[0];
        ButtonsGUIStyle = new GUIStyle();
        ButtonsGUIStyle.active = ButtonsGUIStyleState;
        ButtonsGUIStyle2 = new GUIStyle();
        Shop_T = transform;
        // The loop below reads a position from every slot, so each of the 19 paths must exist
        // under the shop.
        Buttons_Num = 19;
        SM_Buttons_T = new Transform[Buttons_Num];
        SM_Buttons_S = new Vector3[Buttons_Num];
        SM_Buttons_T[0] = Shop_T.Find("SM_Back");
        SM_Buttons_T[1] = Shop_T.Find("SM_Back_bg");
        SM_Buttons_T[2] = Shop_T.Find("SM_Bl_Grad_Top");
        SM_Buttons_T[3] = Shop_T.Find("SM_Item_Main_Group/SM_Item_Group/Selection_Group/SM_Buy");
        SM_Buttons_T[4] = Shop_T.Find("SM_Item_Main_Group");
        SM_Buttons_T[5] = Shop_T.Find("SM_Item_Main_Group/SM_Item_Group/Selection_Group/SM_Maximum");
        SM_Buttons_T[6] = Shop_T.Find("Tab_Group/SM_Tab_1");
        SM_Buttons_T[7] = Shop_T.Find("Tab_Group/SM_Tab_2");
        SM_Buttons_T[8] = Shop_T.Find("SM_Message_Group");
        SM_Buttons_T[9] = Shop_T.Find("SM_Item_Main_Group/SM_Currency_DMG");
        SM_Buttons_T[10] = Shop_T.Find("Tab_Group/SM_Tab_3");
        SM_Buttons_T[11] = Shop_T.Find("Tab_Group/SM_Tab_4");
        SM_Buttons_T[12] = Shop_T.Find("Tab_Group/SM_Tab_sel");
        SM_Buttons_T[13] = Shop_T.Find("Tab_Group/SM_Tab_5");
        SM_Buttons_T[14] = Shop_T.Find("Tab_Group/SM_Tab_6");
        SM_Buttons_T[15] = Shop_T.Find("SM_Bl_Grad_Left");
        SM_Buttons_T[16] = Shop_T.Find("SM_Busy_Group");
        SM_Buttons_T[17] = Shop_T.Find("SM_Item_Main_Group/SM_Resore");
        SM_Buttons_T[18] = Shop_T.Find("SM_Play");
        // Start positions are captured before any button is moved off-screen below, so
        // SM_Buttons_S keeps the visible spots.
        for (i = 0; i < Buttons_Num; i++)
        {
            SM_Buttons_S[i] = SM_Buttons_T[i].localPosition;
        }
        // In the androidBuildType.Amazon build, the store-purchase tab button is moved to y 1000,
        // and its saved y is changed to match.
        if (IAP_Script.setAndroidType == androidBuildType.Amazon)
        {
            print("Go ");
            pos = SM_Buttons_T[13].position;
            pos.y = 1000f;
            SM_Buttons_T[13].position = pos;
            SM_Buttons_S[13].y = 1000f;
        }
        // The play button is parked at y 1000 in the main menu. ShopMenu_GUI only draws its click
        // area during a run.
        if (!inside_menu)
        {
            pos = SM_Buttons_T[18].localPosition;
            pos.y = 1000f;
            SM_Buttons_T[18].localPosition = pos;
        }
        SM_Group_Center = Shop_T.Find("SM_GroupCenter").localPosition;
        // Currency text inside the currency panel, refreshed by SM_Update_Currency.
        SM_C = SM_Buttons_T[9].Find("SM_Currency_DG/Total").GetComponent(typeof(TextMesh)) as TextMesh;
        Cur_Start_val = 36f;
        Cur_Start_val_restore = 60f;
        SM_Item_Group_T = SM_Buttons_T[4].Find("SM_Item_Group");
        SM_Items_T = new Transform[SM_NumItems];
        // Icons are restacked 15 units apart below icon 0. Store_Item_Gap is later derived from
        // this spacing.
        for (i = 0; i < SM_NumItems; i++)
        {
            SM_Items_T[i] = Shop_T.Find("SM_Item_Main_Group/SM_Item_Group/SM_Item_" + i);
            if (i != 0)
            {
                pos = SM_Items_T[i].localPosition;
                pos.y = SM_Items_T[i - 1].localPosition.y - 15f;
                SM_Items_T[i].localPosition = pos;
            }
        }
        SM_Scroll_Ref_T = Shop_T.Find("SM_Scroll_Ref");
        SM_Msg_Yes_T = SM_Buttons_T[8].Find("SM_Message_Yes_Button");
        SM_Msg_No_T = SM_Buttons_T[8].Find("SM_Message_No_Button");
        // The message box stays at x 10000, out of view, until DisplayUnableToBuyMessage brings it
        // in.
        pos = SM_Buttons_T[8].localPosition;
        pos.x = 10000f;
        SM_Buttons_T[8].localPosition = pos;
        SM_Buy_Button_Renderer = SM_Buttons_T[3].GetComponent(typeof(Renderer)) as Renderer;
        SM_Item_Bar_Group_T = SM_Item_Group_T.Find("Selection_Group/SM_Item_Bar_Group");
        SM_B_Rs = new Renderer[5];
        for (i = 0; i < 5; i++)
        {
            // The level bars are children named B1 to B5.
            SM_B_Rs[i] = SM_Item_Bar_Group_T.Find("B" + (i + 1)).GetComponent(typeof(Renderer)) as Renderer;
        }
        SM_Item_Title_MRs = new MeshRenderer[SM_NumItems];
        SM_Desc_Title_MRs = new MeshRenderer[SM_NumItems];
        SM_Desc_MRs = new MeshRenderer[SM_NumItems];
        // Two price sets: the androidBuildType.Amazon build uses its own values for every currency
        // price table. Hearts_Reward is the same in both, and CurrencyGainValue is set once for
        // both.
        if (IAP_Script.setAndroidType == androidBuildType.Amazon)
        {
            PriceInCurrency_upgrades = new int[42];
            PriceInCurrency_upgrades = new int[42]
            {
                750, 400, 1000, 1000, 1250, 1500, 1500, 2000, 1000, 3000,
                2000, 3000, 2500, 2500, 4000, 3500, 5000, 4000, 6000, 5000,
                5000, 8000, 4000, 13000, 10000, 13000, 10000, 10000, 15000, 8000, 20000, 15000,
                20000, 15000, 15000, 4000, 3500, 5000, 3000, 3000, 3000, 3000
            };
            PriceInCurrency_utility = new int[5] { 500, 1300, 3000, 2000, 13000 };
            PriceInCurrency_costume = new int[16]
            {
                30000, 35000, 40000, 5000, 13000, 15000, 10000, 5000, 5000, 10000,
                8000, 10000, 12000, 11000, 12000, 12000
            };
            PriceInCurrency_Hearts = new int[6];
            PriceInCurrency_Hearts = new int[6] { 5000, 18000, 35000, 60000, 90000, 90000 };
            Hearts_Reward = new int[6];
            Hearts_Reward = new int[6] { 5, 20, 50, 100, 50000000, 50000000 };
            PriceInCurrency_Worlds = new int[2] { 60000, 60000 };
        }
        else
        {
            PriceInCurrency_upgrades = new int[42];
            PriceInCurrency_upgrades = new int[42]
            {
                1500, 800, 2000, 2000, 2500, 3000, 3000, 4000, 2000, 6000,
                4000, 6000, 5000, 5000, 8000, 3500, 10000, 8000, 12000, 10000,
                10000, 16000, 8000, 25000, 20000, 25000, 20000, 20000, 30000, 15000, 40000, 30000,
                40000, 30000, 30000, 7500, 6500, 10000, 4999, 4999, 4999, 4999
            };
            PriceInCurrency_utility = new int[5] { 1000, 2500, 4500, 4000, 25000 };
            PriceInCurrency_costume = new int[16]
            {
                60000, 70000, 80000, 10000, 25000, 30000, 20000, 9000, 10000, 20000,
                16000, 19000, 24000, 22000, 24000, 24000
            };
            PriceInCurrency_Hearts = new int[6];
            PriceInCurrency_Hearts = new int[6] { 10000, 35000, 70000, 120000, 180000, 180000 };
            Hearts_Reward = new int[6];
            Hearts_Reward = new int[6] { 5, 20, 50, 100, 50000000, 50000000 };
            PriceInCurrency_Worlds = new int[2] { 120000, 120000 };
        }
        CurrencyGainValue = new int[5];
        CurrencyGainValue = new int[5] { 50000, 120000, 300000, 800000, 2500000 };
        // After this assignment, storelist refers to IAP_Script.productList itself. Its order
        // decides which entry applyIAP and SendIAPRequest treat as DreamMaker (entry 0) and which
        // as currency packs (entries 1 onward).
        storelist = new string[IAP_Script.productList.Length];
        storelist = IAP_Script.productList;
        // The description shown when a row is selected comes from Localization.Shop_Item_Desc, not
        // from this array.
        StoreItemDiscription = new string[SM_NumItems];
        StoreItemDiscription = new string[]
        {
            "A spirit that destroys obstacles in your path.",
            "An Amulet that attracts dream orbs.",
            "An amulet that grants invulnerability and speed.",
            "A magic stone that grants the possibility \nof escaping death.",
            "Achieve higher boost levels sooner.",
            "Strengthen your armor against collisions\n(endless mode only)",
            "Make the armor energy depletion slower\n(endless mode only)",
            "A little advantage never hurt anyone\nget a bonus 500 meters at the start",
            "Dart away with a 1000 meters headstart.",
            "Be like the wind with a 1500 meters bonus start.",
            "Need a second chance to set things right?  \n(endless mode only)",
            "Unlock the wings, tap and hold during jump\n to slowly glide over obstacles, and pits.",
            "A mechanical warrior from a different realm.\n Stronger agility gives him a great edge.",
            "Warlord of the mountain gods. \nsupreme in strength.",
            "Play as hades- the lord of the underworld,\nwith a penchant for speed.",
            "Give thanks to Leonidas and the brave 300! \nTO VICTORY!",
            "One small run for Nito, one giant leap \nfor night spirits.",
            "This might come in handy if there'��s water\nwithin those pesky pits.",
            "Football and endless running have one thing\nin common-they are both collision sports.",
            "They say silver has the power \nof thousand stars.",
            "Never be afraid again. wear the Viper!",
            "A helmet forged by the god of sun, helios,\nhimself.",
            "Possess this blessed silver chest piece and \nthe power of the stars is yours.",
            "Acquire the viper chest piece and\n strike terror into your foes.",
            "Let this be your loyal shield, buy the\nHelios chest-piece.",
            "Run with stars on your feet with the last\npiece of the Silver Armor.",
            "Take your speed to the next level in\nstyle with the Viper Shoes.",
            "Complete the armor that’s forged by a God\nand fit for one too.",
            "Unlock the mesmerising \"Sakura\" World \nin Endless mode.",
            "Venture through the \"Ruins\"  in the\nendless mode.",
            "Get 2 coins for every coin collected or\nawarded. A great long term investment for\nanyone having a penchent for Dream Orbs.",
            "When you need some dream orbs quick to \nbuy a new armour, or maybe some powerups?",
            "When your desires are many but patience \nis low get this large orb and get some\ngoodies from the shop",
            "Whats better than a large pouch of dream orbs?\nWhy, 3 large pouches full of orbs of course. ",
            "Wth so many dream orbs, you can equip \nyourself with the bestest things the realm \nhas to offer",
            "When there is no end to your desire for \ndream orbs or the things they can get you,\na large treasure chest is answer you seek.",
            "Get a small bunch of lives to spend in \nthe story mode.",
            "20 lives should be enough to help you \nthrough any of the levels you are stuck in",
            "50 lives are almost enough to take you \nthrough the story mode",
            "100 lives are almost enough to take you \nthrough the story mode",
            "Get infinite lives to make sure that \nnothing stops you in the story mode."
        };
        StorePowerUpDiscription = new string[42];
        StorePowerUpDiscription = new string[]
        {
            "Unlock for endless mode",
            "Nxt lvl: Increases duration by 2 sec.",
            "Nxt Lvl: destroy falling objects.",
            "Nxt Lvl: Increase effect time by 4 sec.",
            "Nxt Lvl: Destroy gates.",
            string.Empty,
            "Unlock for endless mode",
            "Nxt Lvl:Increase range by 25%",
            "Nxt Lvl:Increase duration by 2 seconds",
            "Nxt Lvl:Increase range by 20 %",
            "Nxt Lvl:Increase range by 25%",
            string.Empty,
            "Unlock for endless mode",
            "Nxt Lvl: Increases duration by 2 sec.",
            "Nxt Lvl: activates super speed.",
            "Nxt Lvl: Increase duration by 5 sec.",
            "Nxt Lvl: Increase duration by 9 sec.",
            string.Empty,
            string.Empty,
            "Nxt Lvl: You can revive Nito 2 times in one run",
            "Nxt Lvl: You can revive Nito 3 times in one run",
            "Nxt Lvl: You can revive Nito 4 times in one run",
            "Nxt Lvl: You can revive Nito 5 times in one run",
            string.Empty,
            string.Empty,
            "Nxt Lvl:Boost levels up after every 14 orbs",
            "Nxt Lvl:Boost levels up after every 12 orbs",
            "Nxt Lvl:Boost levels up after every 10 orbs",
            "Nxt Lvl:Boost levels up after every 8 orbs",
            string.Empty,
            string.Empty,
            "Nxt lvl: Increase strength by 2%",
            "Nxt lvl: Increase strength by 4%",
            "Nxt lvl: Increase strength by 6%",
            "Nxt lvl: Increase strength by 8%",
            string.Empty,
            string.Empty,
            "Nxt lvl: Slow down energy loss by 4%",
            "Nxt lvl: Slow down energy loss by 6%",
            "Nxt lvl: Slow down energy loss by 8%",
            "Nxt lvl: Slow down energy loss by 10%",
            string.Empty
        };
        Vector3 itemPos = default(Vector3);
        // Templates cloned for each row, then destroyed once all rows are built.
        GameObject lineTemplate = GameObject.Find("Line_Templet");
        GameObject textTemplate = GameObject.Find("Text_Templet");
        GameObject reqTemplate = GameObject.Find("Req_Templet");
        GameObject reqGoldTemplate = GameObject.Find("Req_Gold_Templet");
        GameObject freeItemTemplate = GameObject.Find("FreeItem_Templet");
        Selection_Group_T = GameObject.Find("Selection_Group").transform;
        GameObject itemGroup = null;
        Shop_Item_T = new Transform[SM_NumItems];
        GameObject emptyObject = new GameObject();
        GameObject child = new GameObject();
        child.name = "test";
        // Builds one row group per item. Each group is an empty parent at x 25, scale 11, three
        // units above the icon. It holds the title, a Line background clone (whose shadow child
        // moves under the icon), a PriceText clone, an Icon clone, and finally the icon itself.
        for (i = 0; i < SM_NumItems; i++)
        {
            SM_Item_Title_MRs[i] = SM_Buttons_T[4].Find("SM_Item_Group/SM_Item_Title_" + i).GetComponent(typeof(MeshRenderer)) as MeshRenderer;
            itemGroup = Object.Instantiate(emptyObject, new Vector3(0f, 0f, 0f), lineTemplate.transform.localRotation) as GameObject;
            itemGroup.name = "Item_" + i;
            itemGroup.transform.parent = SM_Item_Group_T;
            itemGroup.transform.localRotation = lineTemplate.transform.localRotation;
            itemGroup.transform.localScale = new Vector3(11f, 11f, 1f);
            float itemGroupX = 25f;
            itemPos = SM_Items_T[i].localPosition;
            itemPos = new Vector3(itemGroupX, itemPos.y + 3f, 0f);
            itemGroup.transform.localPosition = itemPos;
            // The title already exists in the scene, so it is moved into the group rather than
            // cloned.
            child = SM_Buttons_T[4].Find("SM_Item_Group/SM_Item_Title_" + i).gameObject;
            child.transform.localPosition = itemPos;
            child.transform.parent = itemGroup.transform;
            itemPos = SM_Items_T[i].localPosition;
            child = Object.Instantiate(lineTemplate, lineTemplate.transform.localPosition, lineTemplate.transform.localRotation) as GameObject;
            child.transform.parent = SM_Item_Group_T;
            child.transform.localPosition = new Vector3(23f, itemPos.y, 0.8f);
            child.transform.localScale = lineTemplate.transform.localScale;
            child.transform.localRotation = lineTemplate.transform.localRotation;
            child.name = "Line_" + i;
            // The shadow is taken off the Line clone and attached to the icon, so it follows the
            // icon when the icon grows on selection.
            child.transform.Find("shadow").parent = SM_Items_T[i];
            SM_Items_T[i].Find("shadow").localPosition = new Vector3(0f, 0f, 0.1f);
            SM_Items_T[i].Find("shadow").localScale = new Vector3(1.3f, 1.3f, 1f);
            child.transform.parent = itemGroup.transform;
            // The world position given to Instantiate is replaced right after parenting by local
            // (53.5, icon y + 4).
            child = Object.Instantiate(textTemplate, new Vector3(49f, itemPos.y - 4f, 0f), lineTemplate.transform.localRotation) as GameObject;
            child.transform.parent = SM_Item_Group_T;
            child.transform.localPosition = new Vector3(53.5f, itemPos.y + 4f, 0f);
            child.transform.localScale = textTemplate.transform.localScale;
            child.transform.localRotation = textTemplate.transform.localRotation;
            child.transform.parent = itemGroup.transform;
            child.name = "PriceText";
            TextMesh priceText = child.GetComponent("TextMesh") as TextMesh;
            // Chooses the price source by tab. Upgrades use the block for their current level; for
            // example, upgrade 2 at level 1 reads entry 2 + 7 = 9, which is 6000 in the non-Amazon
            // table. Store rows use PriceInDollars. The other tabs index their own table by row
            // minus the tab's start.
            if (i < tab2_start)
            {
                priceText.text = PriceInCurrency_upgrades[i + tab2_start * Game_Controller_Script.CurrentOrbLevels[i]].ToString();
            }
            else if (i < tab3_start)
            {
                priceText.text = PriceInCurrency_utility[i - tab2_start].ToString();
            }
            else if (i < tab4_start)
            {
                priceText.text = PriceInCurrency_costume[i - tab3_start].ToString();
                // Costume rows get a FreeCross clone parked 1000 above the price. PaidGameBonus
                // lowers it into view for parts made free.
                Transform freeCross = (Object.Instantiate(freeItemTemplate, child.transform.localPosition, lineTemplate.transform.localRotation) as GameObject).transform;
                freeCross.parent = child.transform.parent;
                freeCross.localPosition = child.transform.localPosition;
                pos = freeCross.localPosition;
                pos.y = freeCross.localPosition.y + 1000f;
                freeCross.localPosition = pos;
                freeCross.localRotation = child.transform.localRotation;
                freeCross.localScale = child.transform.localScale;
                freeCross.name = "FreeCross";
            }
            else if (i < tab5_start)
            {
                priceText.text = PriceInCurrency_Worlds[i - tab4_start].ToString();
            }
            else if (i < tab6_start)
            {
                priceText.text = PriceInDollars[i - tab5_start];
            }
            else
            {
                priceText.text = PriceInCurrency_Hearts[i - tab6_start].ToString();
            }
            // Store rows get the gold icon, a text whose content is the currency symbol. All other
            // rows get the requirement icon.
            if (i >= tab5_start && i < tab6_start)
            {
                child = Object.Instantiate(reqGoldTemplate, new Vector3(0f, 0f, 0f), lineTemplate.transform.localRotation) as GameObject;
                child.transform.parent = SM_Item_Group_T;
                child.transform.localPosition = new Vector3(52f, itemPos.y + 5f, 0f);
                child.transform.localScale = reqGoldTemplate.transform.localScale;
                child.transform.localRotation = reqGoldTemplate.transform.localRotation;
                child.name = "Icon";
                (child.GetComponent(typeof(TextMesh)) as TextMesh).text = currencySymbols;
            }
            else
            {
                child = Object.Instantiate(reqTemplate, new Vector3(0f, 0f, 0f), lineTemplate.transform.localRotation) as GameObject;
                child.transform.parent = SM_Item_Group_T;
                child.transform.localPosition = new Vector3(51f, itemPos.y + 2f, 0f);
                child.transform.localScale = reqTemplate.transform.localScale;
                child.transform.localRotation = reqTemplate.transform.localRotation;
                child.name = "Icon";
            }
            (child.transform.GetComponent(typeof(Renderer)) as Renderer).enabled = true;
            child.transform.parent = itemGroup.transform;
            // The icon is moved in last and keeps its world position, so the icon and the row move
            // together when Arrange_items shifts the group.
            SM_Items_T[i].parent = itemGroup.transform;
            Shop_Item_T[i] = itemGroup.transform;
        }
        ShopIconZ = SM_Items_T[1].localPosition.z;
        // Icons are 15 apart and groups sit 3 above them, so this gap is -15.
        Store_Item_Gap = Shop_Item_T[1].localPosition.y - Shop_Item_T[0].localPosition.y;
        Object.Destroy(lineTemplate);
        Object.Destroy(textTemplate);
        Object.Destroy(reqTemplate);
        Object.Destroy(reqGoldTemplate);
        Object.Destroy(freeItemTemplate);
        Shop_top = Shop_Item_T[0].position.y;
        SM_Info_MRs = new MeshRenderer[4 * tab2_start];
        // Now that rows exist, SmUpdatePrize writes upgrade prices and marks level-5 upgrades as
        // maxed.
        SmUpdatePrize();
        // Bottom scroll limit per tab, from its row count plus a margin. Tab 1 gives 7 + 3 = 10,
        // the costume tab 16 + 7 = 23, and hearts 5 + 3 = 8.
        lowerbond_list[0] = tab2_start + 3;
        lowerbond_list[1] = tab3_start - tab2_start + 3;
        lowerbond_list[2] = tab4_start - tab3_start + 7;
        lowerbond_list[3] = tab5_start - tab4_start + 3;
        lowerbond_list[4] = tab6_start - tab5_start + 3;
        lowerbond_list[5] = SM_NumItems - tab6_start + 3;
        helmets = new Renderer[helmet_count];
        Chest_plate = new Renderer[chest_plate_count];
        chadi = new Renderer[chadi_count];
        // The character comes from the shop's parent during a run and by global name in the menu.
        if (!inside_menu)
        {
            nito = GameObject.Find("Murphy_01").transform;
        }
        else
        {
            nito = transform.parent.Find("Murphy_01").transform;
        }
        // Fills helmets 0 to 7 from Helmet_01 to Helmet_08 and shows only index 4. The chest loop
        // below shows only chestArmor_00. change_mesh then applies the parts actually worn.
        for (i = 0; i < helmet_count - 1; i++)
        {
            helmets[i] = nito.Find("Murphy_6:Scale_Group/Murphy_6:Main_Control/Murphy_6:Skeleton_Group/Murphy_6:Chest/Murphy_6:Neck/Murphy_6:Head/Murphy_6:Helmet_0" + (i + 1)).GetComponent(typeof(Renderer)) as Renderer;
            if (i != 4)
            {
                helmets[i].enabled = false;
            }
            else
            {
                helmets[i].enabled = true;
            }
        }
        for (i = 0; i < 4; i++)
        {
            Chest_plate[i] = nito.Find("Murphy_6:Scale_Group/Murphy_6:Main_Control/Murphy_6:Skeleton_Group/Murphy_6:Chest/chestArmor_0" + i).GetComponent(typeof(Renderer)) as Renderer;
            if (i != 0)
            {
                Chest_plate[i].enabled = false;
            }
            else
            {
                Chest_plate[i].enabled = true;
            }
        }
        // Default textures, set before change_tex below replaces them with the worn parts'
        // textures.
        Game_Controller_Script_H.helmet_mat.mainTexture = Game_Controller_Script_H.costumes_tex[3];
        Game_Controller_Script_H.armor_mat.mainTexture = Game_Controller_Script_H.costumes_tex[3];
        Game_Controller_Script_H.chaddi_mat.mainTexture = Game_Controller_Script_H.costumes_tex[3];
        // When the armor bonus has been given, the game counts as paid, and PaidGameBonus makes
        // some costume parts free.
        if (Game_Controller_Script.armorBonusGiven)
        {
            Game_Controller_Script.PaidGame = true;
            PaidGameBonus();
        }
        StartTime = Time.time;
        change_mesh();
        change_tex();
        Tab_open = true;
        // The starting layout matches the end of Open_Tab's tab-list branch. The list sits at the
        // top scroll limit and the items at x -118. The currency panel is at 96, restore at 120
        // and the tab group at 9.75.
        pos = SM_Item_Group_T.position;
        pos.y = Upper_storebonds;
        SM_Item_Group_T.position = pos;
        pos = SM_Buttons_T[9].localPosition;
        pos.x = Cur_Start_val + 60f;
        SM_Buttons_T[9].localPosition = pos;
        pos = SM_Buttons_T[17].localPosition;
        pos.x = Cur_Start_val_restore + 60f;
        SM_Buttons_T[17].localPosition = pos;
        pos = SM_Item_Group_T.localPosition;
        pos.x = -118f;
        SM_Item_Group_T.localPosition = pos;
        pos = SM_Buttons_T[6].parent.localPosition;
        pos.x = 9.75f;
        SM_Buttons_T[6].parent.localPosition = pos;
        Curr_Item_Sel_float = 3f;
        Curr_Item_Sel_int = Mathf.RoundToInt(Curr_Item_Sel_float);
        // initial_tab may jump straight into a tab. SM_Init then computes buy flags and row looks,
        // which needs the rows and price tables built above.
        initial_tab();
        SM_Init();
        // In the main menu the shop object is deactivated after setup, so its Update and OnGUI do
        // not run while it is inactive.
        if (!inside_menu)
        {
            Shop_T.gameObject.SetActive(false);
        }
        // The busy overlay parts are looked up last. Update and displayIapMsgUpdate use them while
        // IAP_Script.busy is set.
        Orb_Rot = SM_Buttons_T[16].Find("SM_Busy_Rot_Group/SM_ORB_Rot");
        Orb_Rot_Ring = SM_Buttons_T[16].Find("SM_Busy_Rot_Group/SM_ORB_Ring");
        SM_Busy_Rot_Group = SM_Buttons_T[16].Find("SM_Busy_Rot_Group");
        Orb_Busy_Text = SM_Buttons_T[16].Find("SM_Busy_Text").GetComponent(typeof(TextMesh)) as TextMesh;
        Orb_Busy_Text_T = SM_Buttons_T[16].Find("SM_Busy_Text");
        setButtonLocalization();
    }

    /// <summary>
    /// Sets the play, message, restore and yes/no labels for the current language. Several labels
    /// are split over two or three TextMesh objects, whose texts and x offsets differ per language
    /// so the parts line up.
    /// </summary>
    private void setButtonLocalization()
    {
        print("Shop Translation");
        string[] playLabels = new string[3] { "play", "jouer", "juega" };
        float[] playOffsets = new float[3] { -1f, -1.9f, -1.9f };
        string[] messageTexts = new string[3] { "You have ran out of dream orbs\nDo you want to buy more?", "Vous n'avez pas orbes de r�ve.\nVoulez-vous acheter plus?", "usted no tiene orbes de sue�o.\n�Usted quiere comprar m�s?" };
        string[] restoreFirstTexts = new string[3] { "!r    p", "!r      a", "!r     c" };
        string[] restoreRestTexts = new string[3] { "estore   urchases", "estaurer      chats", "estaurar    ompras" };
        float[] restoreFirstOffsets = new float[3] { -4.27f, -4.42f, -4.42f };
        float[] restoreRestOffsets = new float[3] { 0.8f, 0.58f, 0.7f };
        string[] noFirstTexts = new string[3] { "!n", "!n", "!n" };
        string[] noRestTexts = new string[3] { "o", "on", "o" };
        float[] noOffsets = new float[3] { 3.34f, 4.2f, 3.34f };
        string[] yesFirstTexts = new string[3] { "!y", "!o", "!s" };
        string[] yesRestTexts = new string[3] { "es", "ui", "i" };
        float[] yesOffsets = new float[3] { 3.8f, 3.8f, 2.4f };
        // activeLanguage indexes every array here directly, so it must be 0, 1 or 2, matching
        // their length of three.
        int language = Localization.activeLanguage;
        Vector3 pos;
        (transform.Find("SM_Play/SM_Back_Button").GetComponent(typeof(TextMesh)) as TextMesh).text = playLabels[language];
        pos = transform.Find("SM_Play/SM_Back_Button").localPosition;
        pos.x = playOffsets[language];
        transform.Find("SM_Play/SM_Back_Button").localPosition = pos;
        (transform.Find("SM_Message_Group/SM_Message_No_Button/SM_Story_Text_1").GetComponent(typeof(TextMesh)) as TextMesh).text = noFirstTexts[language];
        (transform.Find("SM_Message_Group/SM_Message_No_Button/SM_Story_Text_2").GetComponent(typeof(TextMesh)) as TextMesh).text = noRestTexts[language];
        pos = transform.Find("SM_Message_Group/SM_Message_No_Button/SM_Story_Text_3").localPosition;
        pos.x = noOffsets[language];
        transform.Find("SM_Message_Group/SM_Message_No_Button/SM_Story_Text_3").localPosition = pos;
        (transform.Find("SM_Message_Group/SM_Message_Yes_Button/SM_Story_Text_1").GetComponent(typeof(TextMesh)) as TextMesh).text = yesFirstTexts[language];
        (transform.Find("SM_Message_Group/SM_Message_Yes_Button/SM_Story_Text_2").GetComponent(typeof(TextMesh)) as TextMesh).text = yesRestTexts[language];
        pos = transform.Find("SM_Message_Group/SM_Message_Yes_Button/SM_Story_Text_3").localPosition;
        pos.x = yesOffsets[language];
        transform.Find("SM_Message_Group/SM_Message_Yes_Button/SM_Story_Text_3").localPosition = pos;
        (transform.Find("SM_Message_Group/SM_Message_Text").GetComponent(typeof(TextMesh)) as TextMesh).text = messageTexts[language];
        (transform.Find("SM_Item_Main_Group/SM_Resore/SM_Text_1").GetComponent(typeof(TextMesh)) as TextMesh).text = restoreFirstTexts[language];
        (transform.Find("SM_Item_Main_Group/SM_Resore/SM_Text_4").GetComponent(typeof(TextMesh)) as TextMesh).text = restoreRestTexts[language];
        pos = transform.Find("SM_Item_Main_Group/SM_Resore/SM_Text_1").localPosition;
        pos.x = restoreFirstOffsets[language];
        transform.Find("SM_Item_Main_Group/SM_Resore/SM_Text_1").localPosition = pos;
        pos = transform.Find("SM_Item_Main_Group/SM_Resore/SM_Text_4").localPosition;
        pos.x = restoreRestOffsets[language];
        transform.Find("SM_Item_Main_Group/SM_Resore/SM_Text_4").localPosition = pos;
    }

    /// <summary>
    /// Each frame runs either the purchase-in-progress overlay or the normal shop. While
    /// IAP_Script.busy is set there is no scrolling, selection or tab animation, and OnGUI draws no
    /// buttons.
    /// </summary>
    public virtual void Update()
    {
        if (IAP_Script.busy)
        {
            // Spins the orb 50 degrees per second one way and its ring 70 degrees per second the
            // other way.
            Vector3 angles = Orb_Rot.localEulerAngles;
            angles.z = Orb_Rot.localEulerAngles.z + Time.deltaTime * 50f;
            Orb_Rot.localEulerAngles = angles;
            angles = Orb_Rot_Ring.localEulerAngles;
            angles.z = Orb_Rot_Ring.localEulerAngles.z - Time.deltaTime * 70f;
            Orb_Rot_Ring.localEulerAngles = angles;
            // The message animation runs only after displayIapMsg has set a state.
            if (IAP_Script.MtdState != 0)
            {
                displayIapMsgUpdate();
            }
            // A purchase result from IAP_Script arrives as a non-empty pID. applyIAP clears it
            // once a store entry matches.
            if (IAP_Script.pID != string.Empty)
            {
                print("apply");
                applyIAP(IAP_Script.pID);
            }
        }
        else
        {
            ShopMenu_Update();
            // UpdateIapInfo clears this flag, so prices are copied once per ready signal.
            if (IAP_Script.iapUpdateReady)
            {
                UpdateIapInfo();
            }
        }
    }

    /// <summary>
    /// Matches the purchased product id against storelist by substring and grants the first match.
    /// Entry 0 enables DreamMaker and gives its row the max look. An entry n above 0 adds currency
    /// pack n - 1; for example, entry 3 adds CurrencyGainValue[2] = 300000. Then the id is cleared,
    /// data is saved, analytics are logged and message 0 is shown through the busy overlay.
    /// </summary>
    public virtual void applyIAP(string ID)
    {
        int index = 0;
        while (index < storelist.Length)
        {
            if (!storelist[index].Contains(ID))
            {
                index++;
                continue;
            }
            if (index == 0)
            {
                Debug.Log("Dream Maker Bought");
                Game_Controller_Script.DreamMaker_Enabled = true;
                IsItemBuyEnable[tab5_start] = false;
                (Shop_Item_T[tab5_start].Find("Line_" + tab5_start).GetComponent(typeof(Renderer)) as Renderer).material = Line_BG_Max_mat;
            }
            else
            {
                Debug.Log("Currency Added");
                AddCurrency(index - 1);
            }
            // Clearing pID stops Update from applying the same purchase again next frame.
            IAP_Script.pID = string.Empty;
            Game_Controller_Script_H.SaveData();
            Dictionary<string, string> parameters = new Dictionary<string, string>();
            parameters["IAP"] = storelist[index];
            FlurryCommon.logEventWithParameters("PurchaseMade", parameters, false);
            // ShopOpendOnce marks the first purchase, so the unique-paying-user event is logged
            // only once.
            if (!Game_Controller_Script.ShopOpendOnce)
            {
                FlurryCommon.logEvent("uniquePayingUser", false);
                Game_Controller_Script.ShopOpendOnce = true;
            }
            displayIapMsg(0);
            break;
        }
    }

    /// <summary>
    /// Copies store prices and the currency symbol from IAP_Script onto rows 30 to 35, pairing row
    /// 30 + k with prizeList[k]. Rows past the list's length keep their text. Row 30 is skipped
    /// once DreamMaker is enabled, so its owned look with an empty price stays.
    /// </summary>
    public virtual void UpdateIapInfo()
    {
        IAP_Script.iapUpdateReady = false;
        int index = 0;
        while (index < IAP_Script.prizeList.Length)
        {
            print(IAP_Script.prizeList[index]);
            print(IAP_Script.currencySymbol);
            index++;
        }
        index = 0;
        currencySymbols = IAP_Script.currencySymbol;
        for (int i = tab5_start; i < tab6_start; i++)
        {
            if (index < IAP_Script.prizeList.Length)
            {
                if (index == 0)
                {
                    if (!Game_Controller_Script.DreamMaker_Enabled)
                    {
                        (Shop_Item_T[i].Find("PriceText").GetComponent("TextMesh") as TextMesh).text = IAP_Script.prizeList[index];
                        (Shop_Item_T[i].Find("Icon").GetComponent("TextMesh") as TextMesh).text = IAP_Script.currencySymbol;
                    }
                }
                else
                {
                    (Shop_Item_T[i].Find("PriceText").GetComponent("TextMesh") as TextMesh).text = IAP_Script.prizeList[index];
                    (Shop_Item_T[i].Find("Icon").GetComponent("TextMesh") as TextMesh).text = IAP_Script.currencySymbol;
                }
            }
            index++;
        }
        print("update Iap info complete");
        // storeReady tells initial_tab, Open_Tab and SendIAPRequest that no new product request is
        // needed.
        IAP_Script.storeReady = true;
        Game_Controller_Script_H.SaveData();
    }

    /// <summary>
    /// Same layout as UpdateIapInfo, but reads the static PriceInDollars and currencySymbols. Rows
    /// show the last known prices while a new store request is pending.
    /// </summary>
    public virtual void preUpdateIapInfo()
    {
        int index = 0;
        for (int i = tab5_start; i < tab6_start; i++)
        {
            if (index < PriceInDollars.Length)
            {
                if (index == 0)
                {
                    if (!Game_Controller_Script.DreamMaker_Enabled)
                    {
                        (Shop_Item_T[i].Find("PriceText").GetComponent("TextMesh") as TextMesh).text = PriceInDollars[index];
                        (Shop_Item_T[i].Find("Icon").GetComponent("TextMesh") as TextMesh).text = currencySymbols;
                    }
                }
                else
                {
                    (Shop_Item_T[i].Find("PriceText").GetComponent("TextMesh") as TextMesh).text = PriceInDollars[index];
                    (Shop_Item_T[i].Find("Icon").GetComponent("TextMesh") as TextMesh).text = currencySymbols;
                }
            }
            index++;
        }
    }

    /// <summary>
    /// Fills the store prices, and asks the store for data when it is not ready. When initial_menu
    /// names a tab, it jumps straight to that tab's item view without the Open_Tab animation. The
    /// positions set here are the end positions of Open_Tab's tab-opening branch: items at x -31,
    /// currency at Cur_Start_val and the tab group at 20.
    /// </summary>
    public virtual void initial_tab()
    {
        preUpdateIapInfo();
        if (!IAP_Script.storeReady)
        {
            IAP_Script.instance.requestProductData();
        }
        else
        {
            UpdateIapInfo();
        }
        print(initial_menu);
        if (initial_menu != 0)
        {
            // Tab_Number must be set before Deselect_Item, which lays out that tab's rows and
            // starts Arrange_items.
            Tab_Number = initial_menu;
            Tab_open = false;
            Deselect_Item();
            Vector3 pos = SM_Item_Group_T.localPosition;
            pos.y = 45f;
            SM_Item_Group_T.localPosition = pos;
            Selected_Item = -1;
            hold = -1;
            pos = SM_Buttons_T[9].localPosition;
            pos.x = Cur_Start_val;
            SM_Buttons_T[9].localPosition = pos;
            pos = SM_Item_Group_T.localPosition;
            pos.x = -31f;
            SM_Item_Group_T.localPosition = pos;
            pos = SM_Buttons_T[6].parent.localPosition;
            pos.x = 20f;
            SM_Buttons_T[6].parent.localPosition = pos;
            (SM_Buttons_T[0].Find("SM_Back_Button").GetComponent(typeof(TextMesh)) as TextMesh).text = ">back";
            sel_state = 1;
        }
        // Cleared so the jump happens once. storeUpdate calls initial_tab again whenever
        // initial_menu becomes non-zero while the shop runs.
        initial_menu = 0;
    }

    /// <summary>
    /// Starts the overlay message. It stores the localized text for msg in IAP_Script, records the
    /// time and sets MtdState to 1 for displayIapMsgUpdate, which Update runs while busy. Index 0
    /// follows a granted purchase, and 3 a request made before the store was ready.
    /// </summary>
    private void displayIapMsg(int msg)
    {
        IAP_Script.msgToDisplay = Localization.Iap_Text[msg];
        IAP_Script.MtdSinTime = Time.time;
        IAP_Script.MtdState = 1;
        print("displayIapMsg " + IAP_Script.MtdState);
    }

    /// <summary>
    /// Three-step overlay animation keyed on IAP_Script.MtdState. Step 1 puts the message on the
    /// busy text. Step 2 shrinks the spinner along the sine of the angle; past 1.5 (1.2 seconds) it
    /// hides the spinner at z 100 and restarts the clock. Step 3 holds the message another 1.2
    /// seconds, then clears busy, restores the spinner and its text, and parks the overlay at x
    /// 1000.
    /// </summary>
    private void displayIapMsgUpdate()
    {
        // The angle is recomputed from the shared start time on every call, so the resets to 0
        // below only affect the rest of that call.
        MtdSinAngle = (Time.time - IAP_Script.MtdSinTime) * MtdSinSpeed;
        MtdSinVal = Mathf.Sin(MtdSinAngle);
        Vector3 scale;
        Vector3 pos;
        if (IAP_Script.MtdState == 1)
        {
            Orb_Busy_Text.text = IAP_Script.msgToDisplay;
            scale = Orb_Busy_Text_T.localScale;
            scale.x = 0.1f;
            Orb_Busy_Text_T.localScale = scale;
            scale = Orb_Busy_Text_T.localScale;
            scale.y = 0.1f;
            Orb_Busy_Text_T.localScale = scale;
            IAP_Script.MtdState = 2;
        }
        if (IAP_Script.MtdState == 2)
        {
            scale = SM_Busy_Rot_Group.localScale;
            // At 0.6 seconds the angle is 0.75 and its sine about 0.68, so the spinner is at about
            // 0.32 scale.
            scale.x = Mathf.Lerp(1f, 0f, MtdSinVal);
            SM_Busy_Rot_Group.localScale = scale;
            scale = SM_Busy_Rot_Group.localScale;
            scale.y = Mathf.Lerp(1f, 0f, MtdSinVal);
            SM_Busy_Rot_Group.localScale = scale;
            if (!(MtdSinAngle <= 1.5f))
            {
                pos = SM_Busy_Rot_Group.localPosition;
                pos.z = 100f;
                SM_Busy_Rot_Group.localPosition = pos;
                // Resetting the angle stops the step-3 test below from passing in this same call.
                MtdSinAngle = 0f;
                IAP_Script.MtdSinTime = Time.time;
                IAP_Script.MtdState = 3;
                scale = Orb_Busy_Text_T.localScale;
                scale.x = 0.1f;
                Orb_Busy_Text_T.localScale = scale;
                scale = Orb_Busy_Text_T.localScale;
                scale.y = 0.1f;
                Orb_Busy_Text_T.localScale = scale;
                Orb_Busy_Text.text = IAP_Script.msgToDisplay;
            }
        }
        if (IAP_Script.MtdState == 3 && !(MtdSinAngle <= 1.5f))
        {
            // Clearing busy hands control back to ShopMenu_Update and lets OnGUI draw buttons
            // again.
            IAP_Script.busy = false;
            pos = SM_Busy_Rot_Group.localPosition;
            pos.z = 0f;
            SM_Busy_Rot_Group.localPosition = pos;
            SM_Busy_Rot_Group.localScale = new Vector3(1f, 1f, 1f);
            Orb_Busy_Text.text = "processing...";
            MtdSinAngle = 0f;
            pos = SM_Buttons_T[16].localPosition;
            pos.x = 1000f;
            SM_Buttons_T[16].localPosition = pos;
            IAP_Script.MtdSinTime = Time.time;
            IAP_Script.MtdState = 0;
            scale = Orb_Busy_Text_T.localScale;
            scale.x = 0.08f;
            Orb_Busy_Text_T.localScale = scale;
            scale = Orb_Busy_Text_T.localScale;
            scale.y = 0.08f;
            Orb_Busy_Text_T.localScale = scale;
        }
    }

    /// <summary>
    /// Per-frame shop logic while no purchase is busy. It covers scrolling and taps, the buy button
    /// look, the confirmation effect, the choice between buy and maximum, costume ownership looks,
    /// upgrade level bars and Escape handling.
    /// </summary>
    private void ShopMenu_Update()
    {
        int index = 0;
        Vector3 pos;
        // No scrolling, tapping, or tab and arrange animation while the not-enough-currency
        // message is open.
        if (!UTBM_Flag)
        {
            storeUpdate();
        }
        SM_Update_Required();
        if (confirmation_play_state > 0)
        {
            play_Confirmation();
        }
        // Clamping keeps Curr_Item_Sel_int - 1 inside the row arrays below; for example, -1
        // becomes 1.
        Curr_Item_Sel_int = Mathf.Clamp(Curr_Item_Sel_int, 1, SM_NumItems);
        Renderer selectionBG = Selection_Group_T.Find("Selection_BG").GetComponent(typeof(Renderer)) as Renderer;
        // A buyable row shows the buy button and restores the item main group's x. Otherwise the
        // buy button goes to x 10000, the maximum label comes back, and the row gets the max look.
        if (IsItemBuyEnable[Curr_Item_Sel_int - 1])
        {
            pos = SM_Buttons_T[3].localPosition;
            pos.x = SM_Buttons_S[3].x;
            SM_Buttons_T[3].localPosition = pos;
            pos = SM_Buttons_T[4].localPosition;
            pos.x = SM_Buttons_S[4].x;
            SM_Buttons_T[4].localPosition = pos;
            pos = SM_Buttons_T[5].localPosition;
            pos.x = 10000f;
            SM_Buttons_T[5].localPosition = pos;
            // Rows 11 to 28 (zero-based) are left out here. SM_Update_Required sets the selection
            // background for the costume and world rows among them.
            if (Curr_Item_Sel_int - 1 < tab3_start - 1 || Curr_Item_Sel_int - 1 > tab4_start)
            {
                selectionBG.material = Line_BG_Selected_mat;
                (Shop_Item_T[Curr_Item_Sel_int - 1].Find("Line_" + (Curr_Item_Sel_int - 1)).GetComponent(typeof(Renderer)) as Renderer).material = Line_BG_mat;
            }
        }
        else
        {
            pos = SM_Buttons_T[3].localPosition;
            pos.x = 10000f;
            SM_Buttons_T[3].localPosition = pos;
            pos = SM_Buttons_T[5].localPosition;
            pos.x = SM_Buttons_S[5].x;
            SM_Buttons_T[5].localPosition = pos;
            selectionBG.material = Line_BG_Selected_Max_mat;
            (Shop_Item_T[Curr_Item_Sel_int - 1].Find("Line_" + (Curr_Item_Sel_int - 1)).GetComponent(typeof(Renderer)) as Renderer).material = Line_BG_Max_mat;
            // Past row 7 (zero-based), a maxed row also loses its price text and icon, and the
            // price text shifts to x 2.2.
            if (Curr_Item_Sel_int - 1 > tab2_start)
            {
                Transform priceTextT = Shop_Item_T[Curr_Item_Sel_int - 1].Find("PriceText");
                pos = priceTextT.localPosition;
                pos.x = 2.2f;
                priceTextT.localPosition = pos;
                (priceTextT.GetComponent("TextMesh") as TextMesh).text = string.Empty;
                (Shop_Item_T[Curr_Item_Sel_int - 1].Find("Icon").GetComponent(typeof(Renderer)) as Renderer).enabled = false;
            }
        }
        // For the selected costume row, the buy-list entry Curr_Item_Sel_int - 12 is checked each
        // frame. If that entry is owned, the row it maps to gets the owned look.
        if (Curr_Item_Sel_int < tab4_start && Curr_Item_Sel_int >= tab3_start && Curr_Item_Sel_int != -1)
        {
            int costumeIndex = Curr_Item_Sel_int - tab3_start;
            if (Game_Controller_Script.costumes_buy_list[costumeIndex])
            {
                index = Curr_Item_Sel_int;
                // This maps a costumes_buy_list index back to its shop row. Entries 13..15 are the
                // full-body sets shown in the first three costume rows, so they go to row k - 13.
                // Entries 0..12 are single pieces shown after those three rows, so they go to row
                // k + 3. For example, list entry 14 is checked with index = Curr = 26 and lands on
                // row 26 - 13 = 13, which is the second costume row.
                if (costumeIndex > 12)
                {
                    (Shop_Item_T[index - 13].Find("PriceText").GetComponent("TextMesh") as TextMesh).text = string.Empty;
                    (Shop_Item_T[index - 13].Find("Line_" + (index - 13)).GetComponent(typeof(Renderer)) as Renderer).material = Line_BG_Max_mat;
                    (Shop_Item_T[index - 13].Find("Icon").GetComponent(typeof(Renderer)) as Renderer).enabled = false;
                }
                else
                {
                    (Shop_Item_T[index + 3].Find("PriceText").GetComponent("TextMesh") as TextMesh).text = string.Empty;
                    (Shop_Item_T[index + 3].Find("Line_" + (index + 3)).GetComponent(typeof(Renderer)) as Renderer).material = Line_BG_Max_mat;
                    (Shop_Item_T[index + 3].Find("Icon").GetComponent(typeof(Renderer)) as Renderer).enabled = false;
                }
            }
        }
        // Level bars exist only for the seven upgrades. For any other row the bar group is parked
        // at y 10000.
        if (Curr_Item_Sel_int > tab2_start)
        {
            pos = SM_Item_Bar_Group_T.localPosition;
            pos.y = 10000f;
            SM_Item_Bar_Group_T.localPosition = pos;
        }
        else
        {
            pos = SM_Item_Bar_Group_T.localPosition;
            pos.y = -3f;
            SM_Item_Bar_Group_T.localPosition = pos;
            // The first CurrentOrbLevels bars take the upgrade's colour and the rest are blank. At
            // level 3, B1 to B3 are coloured and B4 and B5 are blank.
            for (index = 0; index < Game_Controller_Script.CurrentOrbLevels[Curr_Item_Sel_int - 1]; index++)
            {
                if (Curr_Item_Sel_int == 1)
                {
                    SM_B_Rs[index].material = SM_Destroyer_Bar;
                }
                else if (Curr_Item_Sel_int == 2)
                {
                    SM_B_Rs[index].material = SM_Magnetism_Bar;
                }
                else if (Curr_Item_Sel_int == 3)
                {
                    SM_B_Rs[index].material = SM_God_Bar;
                }
                else if (Curr_Item_Sel_int == 4)
                {
                    SM_B_Rs[index].material = SM_God_Bar;
                }
                else if (Curr_Item_Sel_int == 5)
                {
                    SM_B_Rs[index].material = SM_God_Bar;
                }
                else if (Curr_Item_Sel_int == 6)
                {
                    SM_B_Rs[index].material = SM_God_Bar;
                }
                else if (Curr_Item_Sel_int == 7)
                {
                    SM_B_Rs[index].material = SM_God_Bar;
                }
            }
            for (index = Game_Controller_Script.CurrentOrbLevels[Curr_Item_Sel_int - 1]; index < 5; index++)
            {
                SM_B_Rs[index].material = SM_Blank_Bar;
            }
        }
        // Escape closes the message first. Otherwise it steps back from a tab to the tab list, and
        // from the tab list out of the shop, the same as the back button.
        if (UTBM_Flag)
        {
            if (Input.GetKeyUp(KeyCode.Escape))
            {
                play_tap_sound();
                pos = SM_Buttons_T[8].localPosition;
                pos.x = 10000f;
                SM_Buttons_T[8].localPosition = pos;
                UTBM_Flag = false;
            }
        }
        else if (Input.GetKeyUp(KeyCode.Escape))
        {
            play_tap_sound();
            if (!Tab_open)
            {
                Deselect_Item();
                Tab_open = true;
                tab_state = 1;
                Curr_Item_Sel_int = SM_NumItems;
            }
            else
            {
                // Puts the confirmation texture back to its 1.2 rest offset before leaving.
                Vector2 offset = confirmation_mat.mainTextureOffset;
                offset.y = 1.2f;
                confirmation_mat.mainTextureOffset = offset;
                // During a run, leaving restores the game's time scale, hands control back through
                // InGame_Script.SM_Flag, re-enables the main and HUD cameras and destroys the
                // whole shop hierarchy. In the main menu it reapplies the worn costume and asks
                // Menu_UI_Script for menu 1.
                if (inside_menu)
                {
                    Time.timeScale = InGame_Script.MenuSpeedFactor;
                    InGame_Script inGameScript = GameObject.Find("Ball").GetComponent(typeof(InGame_Script)) as InGame_Script;
                    Camera mainCamera = GameObject.Find("Main Camera").GetComponent(typeof(Camera)) as Camera;
                    Camera hudCamera = GameObject.Find("HUD_Main_Group/HUD_Camera").GetComponent(typeof(Camera)) as Camera;
                    inGameScript.SM_Flag = false;
                    mainCamera.enabled = true;
                    hudCamera.enabled = true;
                    Object.Destroy(transform.parent.gameObject);
                }
                else
                {
                    change_mesh();
                    change_tex();
                    Menu_UI_Script.NextMenu = 1;
                    Menu_UI_Script.MenuStatus = 1;
                }
            }
        }
    }

    /// <summary>
    /// Buttons are drawn only when menu clicks are enabled and no purchase is busy, so nothing can
    /// be pressed under the overlay.
    /// </summary>
    public virtual void OnGUI()
    {
        if (Menu_UI_Script.ClickingEnabled && !IAP_Script.busy)
        {
            ShopMenu_GUI();
        }
    }

    /// <summary>
    /// Draws transparent GUI buttons sized and placed over the 3D buttons. Each rect is centred on
    /// the object's screen point, with y flipped because screen points count from the bottom and
    /// GUI rects from the top. While the message is open only its yes and no buttons exist.
    /// Otherwise the buttons are back, restore, play (during a run), buy and the six tabs.
    /// </summary>
    public virtual void ShopMenu_GUI()
    {
        Vector3 screenPos = default(Vector3);
        Vector2 size = default(Vector2);
        Vector3 pos;
        if (UTBM_Flag)
        {
            size = WhatSize(SM_Msg_Yes_T);
            screenPos = Cam_cam.WorldToScreenPoint(SM_Msg_Yes_T.position);
            screenPos.y = Screen.height - screenPos.y;
            // Yes jumps to tab 5, the store-purchase tab, at the top of the list.
            if (GUI.Button(new Rect(screenPos.x - size.x * 0.5f, screenPos.y - size.y * 0.5f, size.x, size.y), Transparent_Tex, ButtonsGUIStyle))
            {
                play_tap_sound();
                pos = SM_Buttons_T[8].localPosition;
                pos.x = 10000f;
                SM_Buttons_T[8].localPosition = pos;
                Tab_Number = 5;
                pos = SM_Item_Group_T.position;
                pos.y = Upper_storebonds;
                SM_Item_Group_T.position = pos;
                Deselect_Item();
                UTBM_Flag = false;
            }
            size = WhatSize(SM_Msg_No_T);
            screenPos = Cam_cam.WorldToScreenPoint(SM_Msg_No_T.position);
            screenPos.y = Screen.height - screenPos.y;
            if (GUI.Button(new Rect(screenPos.x - size.x * 0.5f, screenPos.y - size.y * 0.5f, size.x, size.y), Transparent_Tex, ButtonsGUIStyle))
            {
                play_tap_sound();
                pos = SM_Buttons_T[8].localPosition;
                pos.x = 10000f;
                SM_Buttons_T[8].localPosition = pos;
                UTBM_Flag = false;
            }
        }
        else
        {
            // The back button takes the same steps as Escape in ShopMenu_Update.
            size = WhatSize(SM_Buttons_T[0]);
            screenPos = Cam_cam.WorldToScreenPoint(SM_Buttons_T[0].position);
            screenPos.y = Screen.height - screenPos.y;
            if (GUI.Button(new Rect(screenPos.x - size.x * 0.5f, screenPos.y - size.y * 0.5f, size.x, size.y), Transparent_Tex, ButtonsGUIStyle))
            {
                play_tap_sound();
                if (!Tab_open)
                {
                    Deselect_Item();
                    Tab_open = true;
                    tab_state = 1;
                    Curr_Item_Sel_int = SM_NumItems;
                }
                else
                {
                    Vector2 offset = confirmation_mat.mainTextureOffset;
                    offset.y = 1.2f;
                    confirmation_mat.mainTextureOffset = offset;
                    if (inside_menu)
                    {
                        Time.timeScale = InGame_Script.MenuSpeedFactor;
                        InGame_Script inGameScript = GameObject.Find("Ball").GetComponent(typeof(InGame_Script)) as InGame_Script;
                        Camera mainCamera = GameObject.Find("Main Camera").GetComponent(typeof(Camera)) as Camera;
                        Camera hudCamera = GameObject.Find("HUD_Main_Group/HUD_Camera").GetComponent(typeof(Camera)) as Camera;
                        inGameScript.SM_Flag = false;
                        mainCamera.enabled = true;
                        hudCamera.enabled = true;
                        Object.Destroy(transform.parent.gameObject);
                    }
                    else
                    {
                        change_mesh();
                        change_tex();
                        Menu_UI_Script.NextMenu = 1;
                        Menu_UI_Script.MenuStatus = 1;
                    }
                }
            }
            size = WhatSize(SM_Buttons_T[17]);
            screenPos = Cam_cam.WorldToScreenPoint(SM_Buttons_T[17].position);
            screenPos.y = Screen.height - screenPos.y;
            // Restore is sent as the special pack number 50, which SendIAPRequest turns into a
            // restore of completed transactions.
            if (GUI.Button(new Rect(screenPos.x - size.x * 0.5f, screenPos.y - size.y * 0.5f, size.x, size.y), Transparent_Tex, ButtonsGUIStyle))
            {
                play_tap_sound();
                SendIAPRequest(50);
            }
            // The play button exists only during a run. It closes the shop the same way as back,
            // then forwards a click to InGame_Script.
            if (inside_menu)
            {
                size = WhatSize(SM_Buttons_T[18]);
                screenPos = Cam_cam.WorldToScreenPoint(SM_Buttons_T[18].position);
                screenPos.y = Screen.height - screenPos.y;
                if (GUI.Button(new Rect(screenPos.x - size.x * 0.5f, screenPos.y - size.y * 0.5f, size.x, size.y), Transparent_Tex, ButtonsGUIStyle))
                {
                    play_tap_sound();
                    Time.timeScale = InGame_Script.MenuSpeedFactor;
                    InGame_Script inGameScript = GameObject.Find("Ball").GetComponent(typeof(InGame_Script)) as InGame_Script;
                    Camera mainCamera = GameObject.Find("Main Camera").GetComponent(typeof(Camera)) as Camera;
                    Camera hudCamera = GameObject.Find("HUD_Main_Group/HUD_Camera").GetComponent(typeof(Camera)) as Camera;
                    inGameScript.SM_Flag = false;
                    mainCamera.enabled = true;
                    hudCamera.enabled = true;
                    Object.Destroy(transform.parent.gameObject);
                    // The forwarded click is 12 when InGame_Script's menu type is 3, otherwise 0.
                    if (InGame_Script_H.CurrentMenuType == 3)
                    {
                        InGame_Script_H.DM_ProcessClicks(12);
                    }
                    else
                    {
                        InGame_Script_H.DM_ProcessClicks(0);
                    }
                }
            }
            // Curr_Item_Sel_int is one-based, so the row's flag is at index Curr_Item_Sel_int - 1.
            if (Curr_Item_Sel_int > 0 && IsItemBuyEnable[Curr_Item_Sel_int - 1])
            {
                size = WhatSize(SM_Buttons_T[3]);
                screenPos = Cam_cam.WorldToScreenPoint(SM_Buttons_T[3].position);
                screenPos.y = Screen.height - screenPos.y;
                // Shop_Buy_Disable is checked first, so no buy button is drawn at all during a
                // drag.
                if (!Shop_Buy_Disable && GUI.Button(new Rect(screenPos.x - size.x * 0.5f, screenPos.y - size.y * 0.5f, size.x, size.y), Transparent_Tex, ButtonsGUIStyle))
                {
                    play_tap_sound();
                    // Rows below 30, and one-based numbers above 36, are bought with in-game
                    // currency. The others go to the store as entry number - 31; for example, row
                    // 31 (one-based 32) sends entry 1, the first currency pack, and row 30 sends
                    // entry 0.
                    if (Curr_Item_Sel_int - 1 < tab5_start || Curr_Item_Sel_int > tab6_start)
                    {
                        BuyItemFromCurrency(Curr_Item_Sel_int - 1);
                        Game_Controller_Script_H.SaveData();
                        FlurryCommon.logEvent("In game currency used ", false);
                    }
                    else
                    {
                        SendIAPRequest(Curr_Item_Sel_int - (tab5_start + 1));
                    }
                }
            }
            // Each tab button selects its tab and scrolls to the top limit. It lays out the tab's
            // rows through Deselect_Item and starts the Open_Tab slide toward the item view.
            size = WhatSize(SM_Buttons_T[6]);
            screenPos = Cam_cam.WorldToScreenPoint(SM_Buttons_T[6].position);
            screenPos.y = Screen.height - screenPos.y;
            if (GUI.Button(new Rect(screenPos.x - size.x * 0.5f, screenPos.y - size.y * 0.5f, size.x, size.y), Transparent_Tex, ButtonsGUIStyle))
            {
                play_tap_sound();
                Tab_Number = 1;
                pos = SM_Item_Group_T.position;
                pos.y = Upper_storebonds;
                SM_Item_Group_T.position = pos;
                Deselect_Item();
                Tab_open = false;
                tab_state = 1;
            }
            size = WhatSize(SM_Buttons_T[7]);
            screenPos = Cam_cam.WorldToScreenPoint(SM_Buttons_T[7].position);
            screenPos.y = Screen.height - screenPos.y;
            if (GUI.Button(new Rect(screenPos.x - size.x * 0.5f, screenPos.y - size.y * 0.5f, size.x, size.y), Transparent_Tex, ButtonsGUIStyle))
            {
                play_tap_sound();
                Tab_Number = 2;
                pos = SM_Item_Group_T.position;
                pos.y = Upper_storebonds;
                SM_Item_Group_T.position = pos;
                Deselect_Item();
                Tab_open = false;
                tab_state = 1;
            }
            size = WhatSize(SM_Buttons_T[10]);
            screenPos = Cam_cam.WorldToScreenPoint(SM_Buttons_T[10].position);
            screenPos.y = Screen.height - screenPos.y;
            if (GUI.Button(new Rect(screenPos.x - size.x * 0.5f, screenPos.y - size.y * 0.5f, size.x, size.y), Transparent_Tex, ButtonsGUIStyle))
            {
                play_tap_sound();
                Tab_Number = 3;
                pos = SM_Item_Group_T.position;
                pos.y = Upper_storebonds;
                SM_Item_Group_T.position = pos;
                Deselect_Item();
                Tab_open = false;
                tab_state = 1;
            }
            size = WhatSize(SM_Buttons_T[11]);
            screenPos = Cam_cam.WorldToScreenPoint(SM_Buttons_T[11].position);
            screenPos.y = Screen.height - screenPos.y;
            if (GUI.Button(new Rect(screenPos.x - size.x * 0.5f, screenPos.y - size.y * 0.5f, size.x, size.y), Transparent_Tex, ButtonsGUIStyle))
            {
                play_tap_sound();
                Tab_Number = 4;
                pos = SM_Item_Group_T.position;
                pos.y = Upper_storebonds;
                SM_Item_Group_T.position = pos;
                Deselect_Item();
                Tab_open = false;
                tab_state = 1;
            }
            size = WhatSize(SM_Buttons_T[13]);
            screenPos = Cam_cam.WorldToScreenPoint(SM_Buttons_T[13].position);
            screenPos.y = Screen.height - screenPos.y;
            if (GUI.Button(new Rect(screenPos.x - size.x * 0.5f, screenPos.y - size.y * 0.5f, size.x, size.y), Transparent_Tex, ButtonsGUIStyle))
            {
                play_tap_sound();
                Tab_Number = 5;
                pos = SM_Item_Group_T.position;
                pos.y = Upper_storebonds;
                SM_Item_Group_T.position = pos;
                Deselect_Item();
                Tab_open = false;
                tab_state = 1;
            }
            size = WhatSize(SM_Buttons_T[14]);
            screenPos = Cam_cam.WorldToScreenPoint(SM_Buttons_T[14].position);
            screenPos.y = Screen.height - screenPos.y;
            if (GUI.Button(new Rect(screenPos.x - size.x * 0.5f, screenPos.y - size.y * 0.5f, size.x, size.y), Transparent_Tex, ButtonsGUIStyle))
            {
                play_tap_sound();
                Tab_Number = 6;
                pos = SM_Item_Group_T.position;
                pos.y = Upper_storebonds;
                SM_Item_Group_T.position = pos;
                Deselect_Item();
                Tab_open = false;
                tab_state = 1;
            }
        }
    }

    /// <summary>
    /// Refreshes the seven upgrade rows. Below level 5 a row shows the price for its current level;
    /// for example, upgrade 1 at level 4 shows entry 1 + 28 = 29, which is 15000 in the non-Amazon
    /// table. At level 5 the row gets the max look with no price or icon.
    /// </summary>
    private void SmUpdatePrize()
    {
        for (int i = 0; i < tab2_start; i++)
        {
            if (Game_Controller_Script.CurrentOrbLevels[i] < 5)
            {
                (Shop_Item_T[i].Find("PriceText").GetComponent("TextMesh") as TextMesh).text = PriceInCurrency_upgrades[i + tab2_start * Game_Controller_Script.CurrentOrbLevels[i]].ToString();
            }
            else
            {
                (Shop_Item_T[i].Find("PriceText").GetComponent("TextMesh") as TextMesh).text = string.Empty;
                (Shop_Item_T[i].Find("Line_" + i).GetComponent(typeof(Renderer)) as Renderer).material = Line_BG_Max_mat;
                (Shop_Item_T[i].Find("Icon").GetComponent(typeof(Renderer)) as Renderer).enabled = false;
            }
        }
    }

    /// <summary>
    /// Recomputes IsItemBuyEnable and IsItemBuyable for every row from saved game state and
    /// reapplies owned and maxed looks. Then it refreshes the currency, the selected item's buttons
    /// and the frame logic, and saves. Every flag starts true, so a row is blocked only by one of
    /// the cases below. It runs after setup, after each BuyItemFromCurrency call and after a
    /// currency pack is added.
    /// </summary>
    private void SM_Init()
    {
        int i;
        Vector3 pos;
        update_tab_count();
        for (i = 0; i < SM_NumItems; i++)
        {
            IsItemBuyable[i] = true;
            IsItemBuyEnable[i] = true;
        }
        for (i = 0; i < SM_NumItems; i++)
        {
            if (i < tab2_start)
            {
                if (Game_Controller_Script.CurrentOrbLevels[i] == 5)
                {
                    IsItemBuyEnable[i] = false;
                }
                if (IsItemBuyEnable[i])
                {
                    if (Game_Controller_Script.Current_Currency < PriceInCurrency_upgrades[i + tab2_start * Game_Controller_Script.CurrentOrbLevels[i]])
                    {
                        IsItemBuyable[i] = false;
                    }
                    else
                    {
                        IsItemBuyable[i] = true;
                    }
                }
            }
            else if (i < tab3_start)
            {
                // Utility slot 4 (row 11) is the wings unlock; once bought it is closed. Every
                // utility row also shows its OTUI count.
                if (Game_Controller_Script.Wings_bought && i - tab2_start == 4)
                {
                    IsItemBuyEnable[i] = false;
                    (Shop_Item_T[i].Find("PriceText").GetComponent("TextMesh") as TextMesh).text = string.Empty;
                    (Shop_Item_T[i].Find("Line_" + i).GetComponent(typeof(Renderer)) as Renderer).material = Line_BG_Max_mat;
                    (Shop_Item_T[i].Find("Icon").GetComponent(typeof(Renderer)) as Renderer).enabled = false;
                }
                (Shop_Item_T[i].Find("SM_Item_" + i + "/count_text").GetComponent(typeof(TextMesh)) as TextMesh).text = Game_Controller_Script.OTUI[i - tab2_start] + string.Empty;
                if (Game_Controller_Script.Current_Currency < PriceInCurrency_utility[i - tab2_start])
                {
                    IsItemBuyable[i] = false;
                }
                else
                {
                    IsItemBuyable[i] = true;
                }
            }
            else if (i < tab4_start)
            {
                int costumeIndex = i - tab3_start;
                if (Game_Controller_Script.Current_Currency < PriceInCurrency_costume[costumeIndex])
                {
                    IsItemBuyable[i] = false;
                }
                else
                {
                    IsItemBuyable[i] = true;
                }
                // Ownership is kept per buy-list entry, not per row. Entries 13 to 15 belong to
                // rows 12 to 14 and entries 0 to 12 to rows 15 to 27. For example, i = 12 checks
                // entry 0 and marks row 15, while i = 26 checks entry 14 and marks row 13. An
                // owned row's FreeCross is lifted 1000 up, out of view.
                if (Game_Controller_Script.costumes_buy_list[costumeIndex])
                {
                    print(costumeIndex);
                    if (costumeIndex > 12)
                    {
                        (Shop_Item_T[i - 13].Find("PriceText").GetComponent("TextMesh") as TextMesh).text = string.Empty;
                        (Shop_Item_T[i - 13].Find("Line_" + (i - 13)).GetComponent(typeof(Renderer)) as Renderer).material = Line_BG_Max_mat;
                        (Shop_Item_T[i - 13].Find("Icon").GetComponent(typeof(Renderer)) as Renderer).enabled = false;
                        Transform freeCross = Shop_Item_T[i - 13].Find("FreeCross");
                        pos = freeCross.localPosition;
                        pos.y = freeCross.localPosition.y + 1000f;
                        freeCross.localPosition = pos;
                    }
                    else
                    {
                        (Shop_Item_T[i + 3].Find("PriceText").GetComponent("TextMesh") as TextMesh).text = string.Empty;
                        (Shop_Item_T[i + 3].Find("Line_" + (i + 3)).GetComponent(typeof(Renderer)) as Renderer).material = Line_BG_Max_mat;
                        (Shop_Item_T[i + 3].Find("Icon").GetComponent(typeof(Renderer)) as Renderer).enabled = false;
                        Transform freeCross = Shop_Item_T[i + 3].Find("FreeCross");
                        pos = freeCross.localPosition;
                        pos.y = freeCross.localPosition.y + 1000f;
                        freeCross.localPosition = pos;
                    }
                }
            }
            else if (i < tab5_start)
            {
                int worldIndex = i - tab4_start;
                if (Game_Controller_Script.worldUnlockList[worldIndex])
                {
                    IsItemBuyEnable[i] = false;
                    (Shop_Item_T[i].Find("Line_" + i).GetComponent(typeof(Renderer)) as Renderer).material = Line_BG_Max_mat;
                    (Shop_Item_T[i].Find("PriceText").GetComponent("TextMesh") as TextMesh).text = string.Empty;
                    (Shop_Item_T[i].Find("Icon").GetComponent(typeof(Renderer)) as Renderer).enabled = false;
                }
            }
            else if (i < tab6_start)
            {
                // Row 30 is the DreamMaker store item and is closed once it is enabled. The
                // currency pack rows can always be bought again.
                if (i == tab5_start)
                {
                    if (Game_Controller_Script.DreamMaker_Enabled)
                    {
                        IsItemBuyEnable[i] = false;
                        (Shop_Item_T[i].Find("Line_" + i).GetComponent(typeof(Renderer)) as Renderer).material = Line_BG_Max_mat;
                        (Shop_Item_T[i].Find("PriceText").GetComponent("TextMesh") as TextMesh).text = string.Empty;
                        (Shop_Item_T[i].Find("Icon").GetComponent(typeof(Renderer)) as Renderer).enabled = false;
                    }
                    else
                    {
                        IsItemBuyEnable[i] = true;
                    }
                }
                else
                {
                    IsItemBuyable[i] = true;
                }
            }
            else
            {
                // Hearts rows close once HeartsUpdate exceeds 999.
                if (Game_Controller_Script.HeartsUpdate > 999)
                {
                    IsItemBuyEnable[i] = false;
                }
                else
                {
                    IsItemBuyEnable[i] = true;
                }
                IsItemBuyable[i] = true;
            }
        }
        // SM_Update_Required and ShopMenu_Update run now, so the buttons match the new flags in
        // this same frame.
        SM_Update_Currency();
        SM_Update_Required();
        ShopMenu_Update();
        Game_Controller_Script_H.SaveData();
    }

    /// <summary>
    /// In a paid game, makes some costume parts free. bonusPrices entries that are 0 mark costume
    /// slots 8, 11 and 14, which are rows 20, 23 and 26. For a part not yet owned, its price
    /// becomes 0, its price text is cleared, and its FreeCross moves down into view showing the
    /// former price. In the main menu it also writes the total of the five counters to
    /// Shop_Counter_Text_3 with two digits, so 7 becomes 07.
    /// </summary>
    public virtual void PaidGameBonus()
    {
        if (!Game_Controller_Script.PaidGame)
        {
            return;
        }
        int[] bonusPrices = new int[16]
        {
            10000, 10000, 10000, 10000, 25000, 30000, 20000, 9000, 0, 20000,
            16000, 0, 24000, 22000, 0, 24000
        };
        int[] originalPrices = new int[16]
        {
            10000, 10000, 10000, 10000, 25000, 30000, 20000, 9000, 10000, 20000,
            16000, 19000, 24000, 22000, 24000, 24000
        };
        Vector3 pos;
        for (int i = tab3_start; i < tab4_start; i++)
        {
            if (bonusPrices[i - tab3_start] == 0)
            {
                // The first three slots are full-body sets, whose ownership is at buy-list entry
                // slot + 13. Later slots are parts at entry slot - 3; for example, slot 8 checks
                // entry 5.
                if (i - tab3_start < 3)
                {
                    if (!Game_Controller_Script.costumes_buy_list[i - tab3_start + 13])
                    {
                        // The current price is kept for the FreeCross text before it is zeroed.
                        originalPrices[i - tab3_start] = PriceInCurrency_costume[i - tab3_start];
                        PriceInCurrency_costume[i - tab3_start] = 0;
                        (Shop_Item_T[i].Find("PriceText").GetComponent("TextMesh") as TextMesh).text = string.Empty;
                        Transform freeCross = Shop_Item_T[i].Find("FreeCross");
                        pos = freeCross.localPosition;
                        pos.y = freeCross.localPosition.y - 1000f;
                        freeCross.localPosition = pos;
                        (Shop_Item_T[i].Find("FreeCross/FreeItem_text").GetComponent("TextMesh") as TextMesh).text = originalPrices[i - tab3_start] + string.Empty;
                    }
                }
                else if (!Game_Controller_Script.costumes_buy_list[i - tab3_start - 3])
                {
                    originalPrices[i - tab3_start] = PriceInCurrency_costume[i - tab3_start];
                    PriceInCurrency_costume[i - tab3_start] = 0;
                    (Shop_Item_T[i].Find("PriceText").GetComponent("TextMesh") as TextMesh).text = string.Empty;
                    Transform freeCross = Shop_Item_T[i].Find("FreeCross");
                    pos = freeCross.localPosition;
                    pos.y = freeCross.localPosition.y - 1000f;
                    freeCross.localPosition = pos;
                    (Shop_Item_T[i].Find("FreeCross/FreeItem_text").GetComponent("TextMesh") as TextMesh).text = originalPrices[i - tab3_start] + string.Empty;
                }
                print("the index is 0 = " + PriceInCurrency_costume[i - tab3_start] + " " + i);
            }
        }
        if (!inside_menu)
        {
            int total = Game_Controller_Script.powerup_count + Game_Controller_Script.Utility_count + Game_Controller_Script.WorldUnlock_count + Game_Controller_Script.Costumes_count + Game_Controller_Script.Hearts_count;
            if (total < 10)
            {
                (GameObject.Find("Shop_Counter_Text_3").GetComponent(typeof(TextMesh)) as TextMesh).text = "0" + total;
            }
            else
            {
                (GameObject.Find("Shop_Counter_Text_3").GetComponent(typeof(TextMesh)) as TextMesh).text = string.Empty + total;
            }
        }
    }

    /// <summary>
    /// Shows the currency total on the currency panel.
    /// </summary>
    private void SM_Update_Currency()
    {
        SM_C.text = Game_Controller_Script.Current_Currency + string.Empty;
    }

    /// <summary>
    /// Refreshes the buy button material, the selection background and the character preview for
    /// the selected row. Costume rows preview the part on the character and choose Buy (not owned),
    /// Equip (owned, not worn) or Unequip (worn). Other rows reapply the worn costume through
    /// change_tex and change_mesh.
    /// </summary>
    private void SM_Update_Required()
    {
        // There is nothing to refresh without a selection.
        if (Curr_Item_Sel_int < 0)
        {
            return;
        }
        Renderer buyRenderer = SM_Buttons_T[3].GetComponent(typeof(Renderer)) as Renderer;
        Renderer selectionBG = Selection_Group_T.Find("Selection_BG").GetComponent(typeof(Renderer)) as Renderer;
        Vector3 pos;
        int index;
        if (Curr_Item_Sel_int < tab2_start + 1)
        {
            if (Game_Controller_Script.CurrentOrbLevels[Curr_Item_Sel_int - 1] < 4)
            {
                change_tex();
            }
            buyRenderer.material = SM_Buy_mat;
            change_mesh();
        }
        else if (Curr_Item_Sel_int < tab3_start + 1)
        {
            change_tex();
            change_mesh();
            buyRenderer.material = SM_Buy_mat;
        }
        else if (Curr_Item_Sel_int < tab4_start + 1)
        {
            // costumeIndex is the row minus 12: 0 to 2 are full-body sets, 3 to 6 helmet meshes, 7
            // to 9 textured helmets, 10 to 12 chest plates and 13 to 15 chadi parts. The branches
            // below reduce it step by step to the indexes the buy list and costume state use.
            int costumeIndex = Curr_Item_Sel_int - (tab3_start + 1);
            change_tex();
            change_mesh();
            // A full-body set previews helmet mesh index + 5, chest plate index + 1 and body
            // texture costumes_tex[index + 11]. Its ownership is buy-list entry index + 13.
            if (costumeIndex < fullBodyArmor_count)
            {
                for (index = 0; index < helmet_count - 1; index++)
                {
                    if (index != costumeIndex + 5)
                    {
                        helmets[index].enabled = false;
                    }
                    else
                    {
                        helmets[index].enabled = true;
                    }
                }
                for (index = 0; index < 4; index++)
                {
                    if (index != costumeIndex + 1)
                    {
                        Chest_plate[index].enabled = false;
                    }
                    else
                    {
                        Chest_plate[index].enabled = true;
                    }
                }
                Game_Controller_Script_H.nitoBody_mat[0].mainTexture = Game_Controller_Script_H.costumes_tex[costumeIndex + 11];
                Game_Controller_Script_H.nitoBody_mat[1].mainTexture = Game_Controller_Script_H.costumes_tex[costumeIndex + 11];
                Game_Controller_Script_H.nitoBody_mat[2].mainTexture = Game_Controller_Script_H.costumes_tex[costumeIndex + 11];
                Game_Controller_Script_H.feather_mat.mainTexture = Game_Controller_Script_H.blankness_mat;
                if (Game_Controller_Script.bodyTexture != costumeIndex + 1 && !Game_Controller_Script.costumes_buy_list[costumeIndex + 13])
                {
                    buyRenderer.material = SM_Buy_mat;
                    selectionBG.material = Line_BG_Selected_mat;
                }
                else if (Game_Controller_Script.bodyTexture != costumeIndex + 1 && Game_Controller_Script.costumes_buy_list[costumeIndex + 13])
                {
                    buyRenderer.material = SM_Equip_mat;
                    selectionBG.material = Line_BG_Selected_Max_mat;
                }
                else
                {
                    buyRenderer.material = SM_Unequip_mat;
                    selectionBG.material = Line_BG_Selected_Max_mat;
                }
            }
            else if (costumeIndex < helmet_count + 1)
            {
                // After subtracting 3, parts 0 to 3 are separate helmet meshes. Parts 4 to 6 share
                // helmet mesh 4 and differ only by texture costumes_tex[part - 3].
                costumeIndex -= fullBodyArmor_count;
                if (costumeIndex < 4)
                {
                    for (index = 0; index < helmet_count - 1; index++)
                    {
                        if (index != costumeIndex)
                        {
                            helmets[index].enabled = false;
                        }
                        else
                        {
                            helmets[index].enabled = true;
                        }
                    }
                }
                else
                {
                    for (index = 0; index < helmet_count - 1; index++)
                    {
                        if (index != 4)
                        {
                            helmets[index].enabled = false;
                        }
                        else
                        {
                            helmets[index].enabled = true;
                        }
                    }
                    Game_Controller_Script_H.helmet_mat.mainTexture = Game_Controller_Script_H.costumes_tex[costumeIndex - 3];
                }
                if (Game_Controller_Script.Helmet != costumeIndex && !Game_Controller_Script.costumes_buy_list[costumeIndex])
                {
                    buyRenderer.material = SM_Buy_mat;
                    selectionBG.material = Line_BG_Selected_mat;
                }
                else if (Game_Controller_Script.Helmet != costumeIndex && Game_Controller_Script.costumes_buy_list[costumeIndex])
                {
                    buyRenderer.material = SM_Equip_mat;
                    selectionBG.material = Line_BG_Selected_Max_mat;
                    Transform freeCross = Shop_Item_T[Curr_Item_Sel_int - 1].Find("FreeCross");
                    pos = freeCross.localPosition;
                    pos.y = freeCross.localPosition.y + 1000f;
                    freeCross.localPosition = pos;
                }
                else
                {
                    buyRenderer.material = SM_Unequip_mat;
                    selectionBG.material = Line_BG_Selected_Max_mat;
                }
            }
            else
            {
                change_tex();
                change_mesh();
            }
            // Chest plates are costumeIndex 10 to 12. They reach here unreduced, because the
            // branch above only reduced indexes below 10. For example, row 22 gives 10,
            // decremented to 9. It counts as worn when Chest_Plate is 1 and as owned at entry 7,
            // and it previews armor texture costumes_tex[1] with feather costumes_tex[5].
            if (costumeIndex < chest_plate_count + helmet_count - 3 && costumeIndex >= helmet_count + 1)
            {
                costumeIndex--;
                print("Chest_Plate " + costumeIndex);
                if (Game_Controller_Script.Chest_Plate != costumeIndex - 8 && !Game_Controller_Script.costumes_buy_list[costumeIndex - 2])
                {
                    buyRenderer.material = SM_Buy_mat;
                    selectionBG.material = Line_BG_Selected_mat;
                }
                else if (Game_Controller_Script.Chest_Plate != costumeIndex - 8 && Game_Controller_Script.costumes_buy_list[costumeIndex - 2])
                {
                    buyRenderer.material = SM_Equip_mat;
                    selectionBG.material = Line_BG_Selected_Max_mat;
                    // Owned parts lose their FreeCross marker.
                    Transform freeCross = Shop_Item_T[Curr_Item_Sel_int - 1].Find("FreeCross");
                    pos = freeCross.localPosition;
                    pos.y = freeCross.localPosition.y + 1000f;
                    freeCross.localPosition = pos;
                }
                else
                {
                    buyRenderer.material = SM_Unequip_mat;
                    selectionBG.material = Line_BG_Selected_Max_mat;
                }
                costumeIndex -= helmet_count;
                for (index = 0; index < 4; index++)
                {
                    if (index != 0)
                    {
                        Chest_plate[index].enabled = false;
                    }
                    else
                    {
                        Chest_plate[index].enabled = true;
                    }
                }
                Game_Controller_Script_H.armor_mat.mainTexture = Game_Controller_Script_H.costumes_tex[costumeIndex + 1];
                Game_Controller_Script_H.feather_mat.mainTexture = Game_Controller_Script_H.costumes_tex[costumeIndex + 5];
            }
            // Chadi parts are costumeIndex 13 to 15. They are reduced to buy-list entries 10 to 12
            // and worn values 1 to 3, and preview textures costumes_tex[1] to [3].
            if (costumeIndex < 18 && costumeIndex >= 13)
            {
                costumeIndex -= fullBodyArmor_count;
                if (Game_Controller_Script.Chadi != costumeIndex - 9 && !Game_Controller_Script.costumes_buy_list[costumeIndex])
                {
                    buyRenderer.material = SM_Buy_mat;
                    selectionBG.material = Line_BG_Selected_mat;
                }
                else if (Game_Controller_Script.Chadi != costumeIndex - 9 && Game_Controller_Script.costumes_buy_list[costumeIndex])
                {
                    buyRenderer.material = SM_Equip_mat;
                    selectionBG.material = Line_BG_Selected_Max_mat;
                    Transform freeCross = Shop_Item_T[Curr_Item_Sel_int - 1].Find("FreeCross");
                    pos = freeCross.localPosition;
                    pos.y = freeCross.localPosition.y + 1000f;
                    freeCross.localPosition = pos;
                }
                else
                {
                    buyRenderer.material = SM_Unequip_mat;
                    selectionBG.material = Line_BG_Selected_Max_mat;
                }
                costumeIndex -= 9;
                Game_Controller_Script_H.chaddi_mat.mainTexture = Game_Controller_Script_H.costumes_tex[costumeIndex];
            }
        }
        else if (Curr_Item_Sel_int < tab5_start + 1)
        {
            // World rows 28 and 29 map to worldUnlockList entries 0 and 1.
            int worldIndex = Curr_Item_Sel_int - (tab4_start + 1);
            if (Game_Controller_Script.worldUnlockList[worldIndex])
            {
                buyRenderer.material = SM_Buy_mat;
                selectionBG.material = Line_BG_Selected_Max_mat;
            }
            else
            {
                selectionBG.material = Line_BG_Selected_mat;
            }
        }
        else
        {
            change_tex();
            change_mesh();
        }
        // Hearts rows always show the buy material.
        if (Curr_Item_Sel_int > tab6_start)
        {
            buyRenderer.material = SM_Buy_mat;
            change_tex();
            change_mesh();
        }
    }

    /// <summary>
    /// Turns mouse or touch input into list scrolling and taps, then advances the tab and arrange
    /// animations. A press inside the list area (left three quarters of the screen, above the
    /// bottom eighth) records a start point on its first frame. Moving more than 16 pixels on
    /// either axis makes it a drag. Otherwise its release raycasts for a row's Line collider and
    /// selects that row.
    /// </summary>
    public virtual void storeUpdate()
    {
        Vector3 currentMousePos = default(Vector3);
        Vector3 pos;
        if (Input.GetMouseButton(0))
        {
            if (LS_JustStarted)
            {
                return;
            }
            // The first frame only records. LS_FirstTimeMouseDown is set at the end of this frame
            // only if the press is in the list area, so a press outside it re-records every frame
            // and never drags.
            if (!LS_FirstTimeMouseDown)
            {
                LS_StartY = SM_Item_Group_T.position.y;
                LS_StartMousePosition = Input.mousePosition;
                LS_StartMousePosition.z = 0f;
                LS_Dragged = false;
            }
            else
            {
                currentMousePos = Input.mousePosition;
                currentMousePos.z = 0f;
                if (Mathf.Abs(LS_StartMousePosition.y - currentMousePos.y) > 16f || !(Mathf.Abs(LS_StartMousePosition.x - currentMousePos.x) <= 16f))
                {
                    Shop_Buy_Disable = true;
                    LS_Dragged = true;
                    // Pointer travel is scaled to 6.75 world units per screen height. On a
                    // 1080-pixel screen, moving up 160 pixels gives a target 1.0 above the start.
                    // The list eases toward it at 15 times delta time rather than jumping.
                    WantedListY = LS_StartY - (LS_StartMousePosition.y - currentMousePos.y) * 6.75f / Screen.height;
                    pos = SM_Item_Group_T.position;
                    pos.y = Mathf.Lerp(SM_Item_Group_T.position.y, WantedListY, Time.deltaTime * 15f);
                    SM_Item_Group_T.position = pos;
                }
            }
            if (!(Input.mousePosition.x >= Screen.width * 0.75f) && !(Input.mousePosition.y <= Screen.height / 8))
            {
                LS_FirstTimeMouseDown = true;
            }
        }
        else
        {
            // Releasing lets the buy button be drawn again.
            Shop_Buy_Disable = false;
            if (LS_JustStarted)
            {
                LS_JustStarted = false;
                return;
            }
            // LS_Dragged is cleared only on the next press, so after a drag this branch runs every
            // frame. It eases the list into the clamped range between the upper and lower limits.
            if (LS_Dragged)
            {
                WantedListY = Mathf.Clamp(WantedListY, Upper_storebonds, Lower_storebonds);
                pos = SM_Item_Group_T.position;
                pos.y = Mathf.Lerp(SM_Item_Group_T.position.y, WantedListY, Time.deltaTime * 6f);
                SM_Item_Group_T.position = pos;
            }
            else if (LS_FirstTimeMouseDown)
            {
                RaycastHit hit;
                Transform hitTransform = null;
                // Casts a ray from the tap through the shop camera, up to 100 units. A miss leaves
                // hitTransform null.
                if (Physics.Raycast(Cam_cam.ScreenPointToRay(Input.mousePosition), out hit, 100f))
                {
                    hitTransform = hit.collider.transform;
                }
                if (!UTBM_Flag)
                {
                    for (int i = 0; i < SM_NumItems; i++)
                    {
                        if (Shop_Item_T[i].Find("Line_" + i) == hitTransform)
                        {
                            Select_Item(i);
                            LS_JustStarted = false;
                            LS_FirstTimeMouseDown = false;
                        }
                    }
                }
            }
            LS_FirstTimeMouseDown = false;
            LS_JustStarted = false;
        }
        // A non-zero initial_menu is applied here as well as in Start.
        if (initial_menu != 0)
        {
            initial_tab();
        }
        if (tab_state > 0)
        {
            Open_Tab();
        }
        if (sel_state > 0)
        {
            Arrange_items();
        }
    }

    /// <summary>
    /// Two-phase slide between the tab list and a tab's items, run while tab_state is non-zero.
    /// Each phase eases by the sine of elapsed time times 3 and ends once the angle passes 1.5 (0.5
    /// s), snapping to the end values. With Tab_open set, items slide out to x -118 with the panels
    /// 60 to the right, then the tab group returns to 9.75. Otherwise the tab group moves out to 20
    /// first, then items slide in to -31.
    /// </summary>
    private void Open_Tab()
    {
        int restoreTab = 5;
        float tabSpeed = 3f;
        Vector3 pos;
        if (Tab_open)
        {
            if (tab_state == 1)
            {
                setButtonLocalization();
                update_tab_count();
                tab_state = 2;
                tab_sin_Val = 0f;
                tab_lerp_Val = 0f;
                tab_time = Time.time;
                Selected_Item = -1;
                hold = -1;
            }
            else if (tab_state == 2)
            {
                tab_sin_Val = (Time.time - tab_time) * tabSpeed;
                tab_lerp_Val = Mathf.Sin(tab_sin_Val);
                pos = SM_Item_Group_T.localPosition;
                // At 0.25 s the angle is 0.75 and its sine about 0.68, so the item group is near x
                // -90.3.
                pos.x = Mathf.Lerp(-31f, -118f, tab_lerp_Val);
                SM_Item_Group_T.localPosition = pos;
                pos = SM_Buttons_T[9].localPosition;
                pos.x = Mathf.Lerp(Cur_Start_val, Cur_Start_val + 60f, tab_lerp_Val);
                SM_Buttons_T[9].localPosition = pos;
                // The restore button only moves with tab 5 open; on other tabs it keeps its far x.
                if (Tab_Number == restoreTab)
                {
                    pos = SM_Buttons_T[17].localPosition;
                    pos.x = Mathf.Lerp(Cur_Start_val_restore, Cur_Start_val_restore + 60f, tab_lerp_Val);
                    SM_Buttons_T[17].localPosition = pos;
                }
                if (!(tab_sin_Val <= 1.5f))
                {
                    pos = SM_Buttons_T[9].localPosition;
                    pos.x = Cur_Start_val + 60f;
                    SM_Buttons_T[9].localPosition = pos;
                    if (Tab_Number == restoreTab)
                    {
                        pos = SM_Buttons_T[17].localPosition;
                        pos.x = Cur_Start_val_restore + 60f;
                        SM_Buttons_T[17].localPosition = pos;
                    }
                    pos = SM_Item_Group_T.localPosition;
                    pos.x = -118f;
                    SM_Item_Group_T.localPosition = pos;
                    if (Localization.activeLanguage == 0)
                    {
                        (SM_Buttons_T[0].FindChild("SM_Back_Button").GetComponent(typeof(TextMesh)) as TextMesh).text = ">menu";
                    }
                    if (Localization.activeLanguage == 1)
                    {
                        (SM_Buttons_T[0].FindChild("SM_Back_Button").GetComponent(typeof(TextMesh)) as TextMesh).text = ">menu";
                    }
                    if (Localization.activeLanguage == 2)
                    {
                        (SM_Buttons_T[0].FindChild("SM_Back_Button").GetComponent(typeof(TextMesh)) as TextMesh).text = ">menu";
                    }
                    tab_state = 3;
                    tab_sin_Val = 0f;
                    tab_lerp_Val = 0f;
                    tab_time = Time.time;
                }
            }
            else if (tab_state == 3)
            {
                tab_sin_Val = (Time.time - tab_time) * tabSpeed;
                tab_lerp_Val = Mathf.Sin(tab_sin_Val);
                pos = SM_Buttons_T[6].parent.localPosition;
                pos.x = Mathf.Lerp(20f, 9.75f, tab_lerp_Val);
                SM_Buttons_T[6].parent.localPosition = pos;
                if (!(tab_sin_Val < 1.5f))
                {
                    pos = SM_Buttons_T[6].parent.localPosition;
                    pos.x = 9.75f;
                    SM_Buttons_T[6].parent.localPosition = pos;
                    (SM_Buttons_T[0].Find("SM_Back_Button").GetComponent(typeof(TextMesh)) as TextMesh).text = ">menu";
                    tab_state = 0;
                    tab_sin_Val = 0f;
                    tab_lerp_Val = 0f;
                    tab_time = Time.time;
                }
            }
        }
        else if (tab_state == 1)
        {
            // Opening a tab retries the product request when the store is not ready.
            if (!IAP_Script.storeReady)
            {
                IAP_Script.instance.requestProductData();
            }
            setButtonLocalization();
            tab_state = 2;
            tab_sin_Val = 0f;
            tab_time = Time.time;
            update_tab_count();
            tab_lerp_Val = 0f;
        }
        else if (tab_state == 2)
        {
            tab_sin_Val = (Time.time - tab_time) * tabSpeed;
            tab_lerp_Val = Mathf.Sin(tab_sin_Val);
            pos = SM_Buttons_T[6].parent.localPosition;
            pos.x = Mathf.Lerp(9.75f, 20f, tab_lerp_Val);
            SM_Buttons_T[6].parent.localPosition = pos;
            if (!(tab_sin_Val <= 1.5f))
            {
                pos = SM_Buttons_T[6].parent.localPosition;
                pos.x = 20f;
                SM_Buttons_T[6].parent.localPosition = pos;
                // Once a tab is open, the back label changes to the active language's back word.
                // The tab-list branch sets it to >menu.
                if (Localization.activeLanguage == 0)
                {
                    (SM_Buttons_T[0].FindChild("SM_Back_Button").GetComponent(typeof(TextMesh)) as TextMesh).text = ">back";
                }
                if (Localization.activeLanguage == 1)
                {
                    (SM_Buttons_T[0].FindChild("SM_Back_Button").GetComponent(typeof(TextMesh)) as TextMesh).text = ">retour";
                }
                if (Localization.activeLanguage == 2)
                {
                    (SM_Buttons_T[0].FindChild("SM_Back_Button").GetComponent(typeof(TextMesh)) as TextMesh).text = ">atras";
                }
                tab_state = 3;
                tab_sin_Val = 0f;
                tab_lerp_Val = 0f;
                tab_time = Time.time;
            }
        }
        else if (tab_state == 3)
        {
            tab_sin_Val = (Time.time - tab_time) * tabSpeed;
            tab_lerp_Val = Mathf.Sin(tab_sin_Val);
            pos = SM_Buttons_T[9].localPosition;
            pos.x = Mathf.Lerp(Cur_Start_val + 60f, Cur_Start_val, tab_lerp_Val);
            SM_Buttons_T[9].localPosition = pos;
            if (Tab_Number == restoreTab)
            {
                pos = SM_Buttons_T[17].localPosition;
                pos.x = Mathf.Lerp(Cur_Start_val_restore + 60f, Cur_Start_val_restore, tab_lerp_Val);
                SM_Buttons_T[17].localPosition = pos;
            }
            pos = SM_Item_Group_T.localPosition;
            pos.x = Mathf.Lerp(-118f, -31f, tab_lerp_Val);
            SM_Item_Group_T.localPosition = pos;
            if (!(tab_sin_Val <= 1.5f))
            {
                pos = SM_Buttons_T[9].localPosition;
                pos.x = Cur_Start_val;
                SM_Buttons_T[9].localPosition = pos;
                if (Tab_Number == restoreTab)
                {
                    pos = SM_Buttons_T[17].localPosition;
                    pos.x = Cur_Start_val_restore;
                    SM_Buttons_T[17].localPosition = pos;
                }
                pos = SM_Item_Group_T.localPosition;
                pos.x = -31f;
                SM_Item_Group_T.localPosition = pos;
                tab_state = 0;
                tab_sin_Val = 0f;
                tab_lerp_Val = 0f;
                tab_time = Time.time;
            }
        }
    }

    /// <summary>
    /// Records the tapped row in hold, then calls Deselect_Item. That re-lays the current tab and
    /// sets sel_state to 1, so Arrange_items moves rows to open a gap under the tapped row.
    /// </summary>
    private void Select_Item(int itemNumber)
    {
        hold = itemNumber;
        Deselect_Item();
    }

    /// <summary>
    /// Animates rows so the selected row has a gap beneath it for the selection overlay. Step 1
    /// compares hold with Selected_Item to decide which rows move. Step 2 eases row arr_index down
    /// to its target and step 3 eases it up; both chain the rows after it through arrange_to one
    /// gap apart, and rows past arrange_to keep their place. Step 4 grows the selected icon and
    /// fades in the overlay.
    /// </summary>
    private void Arrange_items()
    {
        int index = 0;
        int orbLevel;
        Vector3 pos;
        TextMesh descText;
        if (sel_state == 1)
        {
            // With no new row (a tab change or going back), the tab is rebuilt from its second
            // row. Rows hidden at y 1000 are already above the target, so step 3 snaps them at
            // once. For tab 2: row 7 is at 0, row 8 at -15, and rows 9 to 11 at -30, -45 and -60.
            if (hold < 0)
            {
                arr_index = arrange_from;
                arrange_target_y = Shop_Item_T[arr_index - 1].localPosition.y + Store_Item_Gap;
                sel_state = 3;
            }
            else if (hold > Selected_Item)
            {
                // For a selection below the current one, or with none, this shows the description.
                // Upgrades add the next-level line Shop_Item_PU_Desc[level + 6 * hold]; for
                // example, upgrade 2 at level 3 uses entry 15. The held row's Line is hidden while
                // the overlay covers it.
                descText = Selection_Group_T.Find("Item_Desc_Text").GetComponent(typeof(TextMesh)) as TextMesh;
                descText.text = Localization.Shop_Item_Desc[hold];
                if (hold < tab2_start)
                {
                    orbLevel = Game_Controller_Script.CurrentOrbLevels[hold];
                    descText.text = descText.text + "\n" + Localization.Shop_Item_PU_Desc[orbLevel + 6 * hold];
                }
                (Shop_Item_T[hold].Find("Line_" + hold).GetComponent("MeshRenderer") as MeshRenderer).enabled = false;
                // With a previous selection, rows Selected_Item + 1 to hold move up one gap. This
                // closes the old gap while rows after hold stay down, so the gap ends up under
                // hold.
                if (Selected_Item >= 0)
                {
                    arr_index = Selected_Item + 1;
                    arrange_target_y = Shop_Item_T[Selected_Item].localPosition.y + Store_Item_Gap;
                    arrange_to = hold;
                    sel_state = 3;
                }
                else
                {
                    // With no previous selection, rows after hold move down one gap. The shop's
                    // last row has nothing below it, so it goes straight to step 4.
                    arr_index = hold + 1;
                    if (hold != SM_NumItems - 1)
                    {
                        arrange_target_y = Shop_Item_T[arr_index].localPosition.y + Store_Item_Gap;
                        sel_state = 2;
                    }
                    else
                    {
                        Curr_Item_Sel_int = hold + 1;
                        Selected_Item = hold;
                        StartTime = Time.time;
                        Curr_Lerp_ISin_Val = 0f;
                        sel_state = 4;
                    }
                }
            }
            else if (hold < Selected_Item)
            {
                // For a selection above the current one, rows hold + 1 to Selected_Item move down
                // one gap, which moves the gap up to sit under hold.
                descText = Selection_Group_T.Find("Item_Desc_Text").GetComponent(typeof(TextMesh)) as TextMesh;
                descText.text = Localization.Shop_Item_Desc[hold];
                if (hold < tab2_start)
                {
                    orbLevel = Game_Controller_Script.CurrentOrbLevels[hold];
                    descText.text = descText.text + "\n" + Localization.Shop_Item_PU_Desc[orbLevel + 6 * hold];
                }
                arr_index = hold + 1;
                (Shop_Item_T[hold].Find("Line_" + hold).GetComponent("MeshRenderer") as MeshRenderer).enabled = false;
                arrange_target_y = Shop_Item_T[arr_index].localPosition.y + Store_Item_Gap;
                arrange_to = Selected_Item;
                sel_state = 2;
            }
            else if (hold == Selected_Item)
            {
                // Tapping the selected row again closes the gap by rebuilding the tab from its
                // second row, then clears the selection.
                arr_index = arrange_from;
                arrange_target_y = Shop_Item_T[arr_index - 1].localPosition.y + Store_Item_Gap;
                Selected_Item = -1;
                hold = -1;
                sel_state = 3;
            }
        }
        if (sel_state == 2)
        {
            pos = Shop_Item_T[arr_index].localPosition;
            pos.y = Mathf.Lerp(Shop_Item_T[arr_index].localPosition.y, arrange_target_y, Time.deltaTime * 30f);
            Shop_Item_T[arr_index].localPosition = pos;
            for (index = arr_index + 1; index <= arrange_to; index++)
            {
                pos = Shop_Item_T[index].localPosition;
                pos.y = Shop_Item_T[index - 1].localPosition.y + Store_Item_Gap;
                Shop_Item_T[index].localPosition = pos;
            }
            // Rows move down here, so the step ends once the row is within 0.02 of the target from
            // above.
            if (!(Shop_Item_T[arr_index].localPosition.y > arrange_target_y + 0.02f))
            {
                pos = Shop_Item_T[arr_index].localPosition;
                pos.y = arrange_target_y;
                Shop_Item_T[arr_index].localPosition = pos;
                for (index = arr_index + 1; index <= arrange_to; index++)
                {
                    pos = Shop_Item_T[index].localPosition;
                    pos.y = Shop_Item_T[index - 1].localPosition.y + Store_Item_Gap;
                    Shop_Item_T[index].localPosition = pos;
                }
                pos = Selection_Group_T.localPosition;
                // The overlay sits a third of a gap, 5 units, below the selected row.
                pos.y = Shop_Item_T[hold].localPosition.y + Store_Item_Gap / 3f;
                Selection_Group_T.localPosition = pos;
                Curr_Item_Sel_int = hold + 1;
                Selected_Item = hold;
                StartTime = Time.time;
                Curr_Lerp_ISin_Val = 0f;
                sel_state = 4;
            }
        }
        if (sel_state == 3)
        {
            pos = Shop_Item_T[arr_index].localPosition;
            pos.y = Mathf.Lerp(Shop_Item_T[arr_index].localPosition.y, arrange_target_y, Time.deltaTime * 30f);
            Shop_Item_T[arr_index].localPosition = pos;
            for (index = arr_index + 1; index <= arrange_to; index++)
            {
                pos = Shop_Item_T[index].localPosition;
                pos.y = Shop_Item_T[index - 1].localPosition.y + Store_Item_Gap;
                Shop_Item_T[index].localPosition = pos;
            }
            // Mirror of step 2 for upward moves.
            if (!(Shop_Item_T[arr_index].localPosition.y < arrange_target_y - 0.02f))
            {
                pos = Shop_Item_T[arr_index].localPosition;
                pos.y = arrange_target_y;
                Shop_Item_T[arr_index].localPosition = pos;
                for (index = arr_index + 1; index <= arrange_to; index++)
                {
                    pos = Shop_Item_T[index].localPosition;
                    pos.y = Shop_Item_T[index - 1].localPosition.y + Store_Item_Gap;
                    Shop_Item_T[index].localPosition = pos;
                }
                if (hold != Selected_Item && hold >= 0)
                {
                    pos = Selection_Group_T.localPosition;
                    pos.y = Shop_Item_T[hold].localPosition.y + Store_Item_Gap / 3f;
                    Selection_Group_T.localPosition = pos;
                    Curr_Item_Sel_int = hold + 1;
                    Selected_Item = hold;
                    StartTime = Time.time;
                    Curr_Lerp_ISin_Val = 0f;
                    sel_state = 4;
                }
                else
                {
                    // No row to select, so the overlay stays parked and the one-based selection is
                    // set to 40.
                    sel_state = 0;
                    Selected_Item = -1;
                    Curr_Item_Sel_int = SM_NumItems - 1;
                    hold = -1;
                }
            }
        }
        if (sel_state != 4)
        {
            return;
        }
        if (hold >= 0)
        {
            // A speed of 4 makes the grow last 1.5 / 4 = 0.375 s. The icon goes from scale 0.13 to
            // 0.22, z 0 to -0.9 and x -2.36 to -2, and the overlay alpha follows the same curve.
            Curr_Lerp_ISin_Val = (Time.time - StartTime) * 4f;
            Curr_Lerp_Val = Mathf.Sin(Curr_Lerp_ISin_Val);
            SM_Items_T[hold].localScale = Vector3.Lerp(iconNormalScale, iconSelectedScale, Curr_Lerp_Val);
            pos = SM_Items_T[hold].localPosition;
            pos.z = Mathf.Lerp(iconNormalPosZ, iconSelectedPosZ, Curr_Lerp_Val);
            SM_Items_T[hold].localPosition = pos;
            pos = SM_Items_T[hold].localPosition;
            pos.x = Mathf.Lerp(iconNormalPosX, iconSelectedPosX, Curr_Lerp_Val);
            SM_Items_T[hold].localPosition = pos;
            (Selection_Group_T.Find("Selection_BG").GetComponent(typeof(Renderer)) as Renderer).material.SetColor("_Color", new Color(255f, 255f, 255f, Curr_Lerp_Val));
            if (!(Curr_Lerp_ISin_Val <= 1.5f))
            {
                // The last row skipped step 2, so its overlay position is set here.
                if (hold == SM_NumItems - 1)
                {
                    pos = Selection_Group_T.localPosition;
                    pos.y = Shop_Item_T[hold].localPosition.y + Store_Item_Gap / 3f;
                    Selection_Group_T.localPosition = pos;
                }
                sel_state = 0;
            }
        }
        else
        {
            sel_state = 0;
        }
    }

    /// <summary>
    /// Resets the layout for the current Tab_Number. It parks the selection overlay at y 100 with
    /// zero alpha and moves rows of other tabs to y 1000. It returns every icon to normal size,
    /// shows every Line, puts the tab's first row at y 0 and starts Arrange_items step 1 to stack
    /// the rest. It also sets the tab's scroll limits.
    /// </summary>
    private void Deselect_Item()
    {
        int[] tabStarts = new int[6] { 0, tab2_start, tab3_start, tab4_start, tab5_start, tab6_start };
        // Tab 6 runs to the end of the list; 1000 is beyond any row index.
        int[] tabEnds = new int[6] { tab2_start, tab3_start, tab4_start, tab5_start, tab6_start, 1000 };
        Upper_storebonds = Upperbond_list[menu_type];
        Vector3 pos = Selection_Group_T.position;
        pos.y = 100f;
        Selection_Group_T.position = pos;
        (Selection_Group_T.Find("Selection_BG").GetComponent(typeof(Renderer)) as Renderer).material.SetColor("_Color", new Color(255f, 255f, 255f, 0f));
        alpha_angle = 90f;
        int i;
        for (i = 0; i < SM_NumItems; i++)
        {
            // Of the current tab's rows, only the first is placed here; Arrange_items places the
            // others.
            if (i < tabStarts[Tab_Number - 1] || i >= tabEnds[Tab_Number - 1])
            {
                pos = Shop_Item_T[i].localPosition;
                pos.y = 1000f;
                Shop_Item_T[i].localPosition = pos;
            }
            SM_Items_T[i].localScale = iconNormalScale;
            pos = SM_Items_T[i].localPosition;
            pos.z = iconNormalPosZ;
            SM_Items_T[i].localPosition = pos;
            pos = SM_Items_T[i].localPosition;
            pos.x = iconNormalPosX;
            SM_Items_T[i].localPosition = pos;
            (Shop_Item_T[i].Find("Line_" + i).GetComponent("MeshRenderer") as MeshRenderer).enabled = true;
        }
        switch (Tab_Number)
        {
            case 1:
                pos = Shop_Item_T[0].localPosition;
                pos.y = 0f;
                Shop_Item_T[0].localPosition = pos;
                arrange_from = 1;
                arrange_to = tab2_start - 1;
                break;
            case 2:
                pos = Shop_Item_T[tab2_start].localPosition;
                pos.y = 0f;
                Shop_Item_T[tab2_start].localPosition = pos;
                arrange_from = tab2_start + 1;
                arrange_to = tab3_start - 1;
                break;
            case 3:
                pos = Shop_Item_T[tab3_start].localPosition;
                pos.y = 0f;
                Shop_Item_T[tab3_start].localPosition = pos;
                arrange_from = tab3_start + 1;
                arrange_to = tab4_start - 1;
                break;
            case 4:
                pos = Shop_Item_T[tab4_start].localPosition;
                pos.y = 0f;
                Shop_Item_T[tab4_start].localPosition = pos;
                arrange_from = tab4_start + 1;
                arrange_to = tab5_start - 1;
                break;
            case 5:
                pos = Shop_Item_T[tab5_start].localPosition;
                pos.y = 0f;
                Shop_Item_T[tab5_start].localPosition = pos;
                print("Iap Tab");
                arrange_from = tab5_start + 1;
                arrange_to = tab6_start - 1;
                break;
            case 6:
                pos = Shop_Item_T[tab6_start].localPosition;
                pos.y = 0f;
                Shop_Item_T[tab6_start].localPosition = pos;
                // Once HeartsUpdate exceeds 999, rows 37 to 40 get the max look. Row 36 is left as
                // it is.
                for (i = tab6_start + 1; i < SM_NumItems; i++)
                {
                    if (Game_Controller_Script.HeartsUpdate > 999)
                    {
                        (Shop_Item_T[i].Find("Line_" + i).GetComponent(typeof(Renderer)) as Renderer).material = Line_BG_Max_mat;
                        (Shop_Item_T[i].Find("PriceText").GetComponent("TextMesh") as TextMesh).text = string.Empty;
                        (Shop_Item_T[i].Find("Icon").GetComponent(typeof(Renderer)) as Renderer).enabled = false;
                    }
                }
                arrange_from = tab6_start + 1;
                arrange_to = SM_NumItems - 1;
                break;
        }
        sel_state = 1;
        Lower_storebonds = lowerbond_list[Tab_Number - 1];
    }

    /// <summary>
    /// Refreshes the counter badges on the tab buttons after update_counter recomputes the counts.
    /// A non-zero count shows the number and its ring; zero hides both. Tab 5 has no badge.
    /// </summary>
    public virtual void update_tab_count()
    {
        Game_Controller_Script_H.update_counter();
        if (Game_Controller_Script.powerup_count != 0)
        {
            (SM_Buttons_T[6].Find("Count_Text").GetComponent(typeof(Renderer)) as Renderer).enabled = true;
            (SM_Buttons_T[6].Find("Count_Text/ring").GetComponent(typeof(Renderer)) as Renderer).enabled = true;
            (SM_Buttons_T[6].Find("Count_Text").GetComponent(typeof(TextMesh)) as TextMesh).text = Game_Controller_Script.powerup_count + string.Empty;
        }
        else
        {
            (SM_Buttons_T[6].Find("Count_Text").GetComponent(typeof(Renderer)) as Renderer).enabled = false;
            (SM_Buttons_T[6].Find("Count_Text/ring").GetComponent(typeof(Renderer)) as Renderer).enabled = false;
        }
        if (Game_Controller_Script.Utility_count != 0)
        {
            (SM_Buttons_T[7].Find("Count_Text").GetComponent(typeof(Renderer)) as Renderer).enabled = true;
            (SM_Buttons_T[7].Find("Count_Text/ring").GetComponent(typeof(Renderer)) as Renderer).enabled = true;
            (SM_Buttons_T[7].Find("Count_Text").GetComponent(typeof(TextMesh)) as TextMesh).text = Game_Controller_Script.Utility_count + string.Empty;
        }
        else
        {
            (SM_Buttons_T[7].Find("Count_Text").GetComponent(typeof(Renderer)) as Renderer).enabled = false;
            (SM_Buttons_T[7].Find("Count_Text/ring").GetComponent(typeof(Renderer)) as Renderer).enabled = false;
        }
        if (Game_Controller_Script.Costumes_count != 0)
        {
            (SM_Buttons_T[10].Find("Count_Text").GetComponent(typeof(Renderer)) as Renderer).enabled = true;
            (SM_Buttons_T[10].Find("Count_Text/ring").GetComponent(typeof(Renderer)) as Renderer).enabled = true;
            (SM_Buttons_T[10].Find("Count_Text").GetComponent(typeof(TextMesh)) as TextMesh).text = Game_Controller_Script.Costumes_count + string.Empty;
        }
        else
        {
            (SM_Buttons_T[10].Find("Count_Text").GetComponent(typeof(Renderer)) as Renderer).enabled = false;
            (SM_Buttons_T[10].Find("Count_Text/ring").GetComponent(typeof(Renderer)) as Renderer).enabled = false;
        }
        if (Game_Controller_Script.WorldUnlock_count != 0)
        {
            print("World Counter " + Game_Controller_Script.WorldUnlock_count);
            (SM_Buttons_T[11].Find("Count_Text").GetComponent(typeof(Renderer)) as Renderer).enabled = true;
            (SM_Buttons_T[11].Find("Count_Text/ring").GetComponent(typeof(Renderer)) as Renderer).enabled = true;
            (SM_Buttons_T[11].Find("Count_Text").GetComponent(typeof(TextMesh)) as TextMesh).text = Game_Controller_Script.WorldUnlock_count + string.Empty;
        }
        else
        {
            (SM_Buttons_T[11].Find("Count_Text").GetComponent(typeof(Renderer)) as Renderer).enabled = false;
            (SM_Buttons_T[11].Find("Count_Text/ring").GetComponent(typeof(Renderer)) as Renderer).enabled = false;
        }
        if (Game_Controller_Script.Hearts_count != 0)
        {
            (SM_Buttons_T[14].Find("Count_Text").GetComponent(typeof(Renderer)) as Renderer).enabled = true;
            (SM_Buttons_T[14].Find("Count_Text/ring").GetComponent(typeof(Renderer)) as Renderer).enabled = true;
            (SM_Buttons_T[14].Find("Count_Text").GetComponent(typeof(TextMesh)) as TextMesh).text = Game_Controller_Script.Hearts_count + string.Empty;
        }
        else
        {
            (SM_Buttons_T[14].Find("Count_Text").GetComponent(typeof(Renderer)) as Renderer).enabled = false;
            (SM_Buttons_T[14].Find("Count_Text/ring").GetComponent(typeof(Renderer)) as Renderer).enabled = false;
        }
    }

    /// <summary>
    /// Spends in-game currency on row itemNumber (zero-based), or equips or unequips a costume part
    /// already owned, then runs SM_Init to refresh every row. Not enough currency opens the message
    /// through DisplayUnableToBuyMessage. Store rows 30 to 35 change nothing here apart from that
    /// refresh.
    /// </summary>
    private void BuyItemFromCurrency(int itemNumber)
    {
        print("You bought this = " + itemNumber);
        if (itemNumber < tab2_start)
        {
            // The price checked and the price charged are the same entry: the check uses the level
            // before buying, and the charge uses level - 1 after the increment. For example,
            // upgrade 0 at level 2 costs entry 14, which is 8000 in the non-Amazon table, and ends
            // at level 3.
            if (Game_Controller_Script.Current_Currency >= PriceInCurrency_upgrades[itemNumber + tab2_start * Game_Controller_Script.CurrentOrbLevels[itemNumber]])
            {
                if (Game_Controller_Script.CurrentOrbLevels[itemNumber] < 5)
                {
                    // Going from level 4 to 5 reports the upgrade to Ach_Script as fully unlocked.
                    if (Game_Controller_Script.CurrentOrbLevels[itemNumber] == 4)
                    {
                        Ach_Script_H.OrbUnlocked(itemNumber);
                    }
                    Game_Controller_Script.CurrentOrbLevels[itemNumber]++;
                    Game_Controller_Script.CurrentOrbLevels[itemNumber] = Mathf.Clamp(Game_Controller_Script.CurrentOrbLevels[itemNumber], 1, 5);
                    play_animation("energy_full");
                    confirmation_play_state = 1;
                    Game_Controller_Script.Current_Currency -= PriceInCurrency_upgrades[itemNumber + tab2_start * (Game_Controller_Script.CurrentOrbLevels[itemNumber] - 1)];
                    if (Game_Controller_Script.CurrentOrbLevels[itemNumber] == 5)
                    {
                        IsItemBuyEnable[itemNumber] = false;
                    }
                    if (itemNumber == 0)
                    {
                        FlurryCommon.logEvent("Destroyer_" + Game_Controller_Script.CurrentOrbLevels[itemNumber], false);
                    }
                    else if (itemNumber == 1)
                    {
                        FlurryCommon.logEvent("Magnetism_" + Game_Controller_Script.CurrentOrbLevels[itemNumber], false);
                    }
                    else if (itemNumber == 2)
                    {
                        FlurryCommon.logEvent("God_" + Game_Controller_Script.CurrentOrbLevels[itemNumber], false);
                    }
                    else if (itemNumber == 3)
                    {
                        FlurryCommon.logEvent("2ndWind_" + Game_Controller_Script.CurrentOrbLevels[itemNumber], false);
                    }
                    else if (itemNumber == 4)
                    {
                        FlurryCommon.logEvent("Boost_" + Game_Controller_Script.CurrentOrbLevels[itemNumber], false);
                    }
                    else if (itemNumber == 5)
                    {
                        FlurryCommon.logEvent("Strength_" + Game_Controller_Script.CurrentOrbLevels[itemNumber], false);
                    }
                    else if (itemNumber == 6)
                    {
                        FlurryCommon.logEvent("Vitality_" + Game_Controller_Script.CurrentOrbLevels[itemNumber], false);
                    }
                }
                // The description is rebuilt after the purchase, so its next-level line matches
                // the new level.
                TextMesh descText = Selection_Group_T.FindChild("Item_Desc_Text").GetComponent(typeof(TextMesh)) as TextMesh;
                descText.text = Localization.Shop_Item_Desc[itemNumber];
                int orbLevel = Game_Controller_Script.CurrentOrbLevels[itemNumber];
                descText.text = descText.text + "\n" + Localization.Shop_Item_PU_Desc[orbLevel + 6 * itemNumber];
                SmUpdatePrize();
            }
            else
            {
                DisplayUnableToBuyMessage();
            }
        }
        else if (itemNumber < tab3_start)
        {
            // Utility rows become slots 0 to 4. Slot 4 unlocks wings. Slots 0 to 3 add one to
            // OTUI[itemNumber] and also set OTUI[4] (for slots 0 to 2) or OTUI[5] (for slot 3) to
            // 1.
            itemNumber -= tab2_start;
            print("utility " + itemNumber);
            if (Game_Controller_Script.Current_Currency >= PriceInCurrency_utility[itemNumber])
            {
                Game_Controller_Script.Current_Currency -= PriceInCurrency_utility[itemNumber];
                confirmation_play_state = 1;
                if (itemNumber == 4)
                {
                    Game_Controller_Script.Wings_bought = true;
                    FlurryCommon.logEvent("UnlockWings", false);
                }
                else
                {
                    Game_Controller_Script.OTUI[itemNumber]++;
                    if (itemNumber <= 2)
                    {
                        Game_Controller_Script.OTUI[4] = 1;
                    }
                    else if (itemNumber == 3)
                    {
                        Game_Controller_Script.OTUI[5] = 1;
                    }
                    if (itemNumber == 0)
                    {
                        FlurryCommon.logEvent("HeadStartX1", false);
                    }
                    else if (itemNumber == 1)
                    {
                        FlurryCommon.logEvent("HeadStartX2", false);
                    }
                    else if (itemNumber == 2)
                    {
                        FlurryCommon.logEvent("HeadStartX3", false);
                    }
                    else if (itemNumber == 3)
                    {
                        FlurryCommon.logEvent("2ndLife", false);
                    }
                }
            }
            else
            {
                DisplayUnableToBuyMessage();
            }
        }
        else if (itemNumber < tab4_start)
        {
            itemNumber -= tab3_start;
            // For full-body sets 0 to 2, buying or equipping sets Helmet to set + 8, Chest_Plate
            // and Chadi to set + 4, and bodyTexture to set + 1. Picking the worn set clears all of
            // them to 0 with Helmet 7, which change_mesh and change_tex show as mesh 4 with
            // texture 0.
            if (itemNumber < fullBodyArmor_count)
            {
                if (Game_Controller_Script.bodyTexture != itemNumber + 1 && !Game_Controller_Script.costumes_buy_list[itemNumber + 13])
                {
                    if (Game_Controller_Script.Current_Currency >= PriceInCurrency_costume[itemNumber])
                    {
                        Game_Controller_Script.Current_Currency -= PriceInCurrency_costume[itemNumber];
                        confirmation_play_state = 1;
                        play_animation("energy_full");
                        Game_Controller_Script.costumes_buy_list[itemNumber + 13] = true;
                        Game_Controller_Script.Helmet = itemNumber + 8;
                        Game_Controller_Script.Chest_Plate = itemNumber + 4;
                        Game_Controller_Script.Chadi = itemNumber + 4;
                        Game_Controller_Script.bodyTexture = itemNumber + 1;
                        Ach_Script_H.CostumeBought();
                    }
                    else
                    {
                        DisplayUnableToBuyMessage();
                    }
                }
                else if (Game_Controller_Script.bodyTexture != itemNumber + 1 && Game_Controller_Script.costumes_buy_list[itemNumber + 13])
                {
                    confirmation_play_state = 1;
                    Game_Controller_Script.Helmet = itemNumber + 8;
                    Game_Controller_Script.Chest_Plate = itemNumber + 4;
                    Game_Controller_Script.Chadi = itemNumber + 4;
                    Game_Controller_Script.bodyTexture = itemNumber + 1;
                }
                else
                {
                    Deselect_Item();
                    Game_Controller_Script.Chest_Plate = 0;
                    Game_Controller_Script.Chadi = 0;
                    Game_Controller_Script.bodyTexture = 0;
                    Game_Controller_Script.Helmet = Game_Controller_Script.bodyTexture + 7;
                    confirmation_play_state = 1;
                }
                change_tex();
                change_mesh();
            }
            else if (itemNumber < fullBodyArmor_count + 7)
            {
                // Helmet parts 0 to 3 are separate meshes. Their price is at part + 3 in the
                // costume table, which is their slot within the tab.
                if (itemNumber < 4 + fullBodyArmor_count)
                {
                    itemNumber -= fullBodyArmor_count;
                    if (Game_Controller_Script.Helmet != itemNumber && !Game_Controller_Script.costumes_buy_list[itemNumber])
                    {
                        if (Game_Controller_Script.Current_Currency >= PriceInCurrency_costume[itemNumber + 3])
                        {
                            Game_Controller_Script.Current_Currency -= PriceInCurrency_costume[itemNumber + 3];
                            confirmation_play_state = 1;
                            print("buy helmet mesh " + itemNumber);
                            play_animation("helmet_change");
                            Game_Controller_Script.costumes_buy_list[itemNumber] = true;
                            Game_Controller_Script.Helmet = itemNumber;
                            Ach_Script_H.CostumeBought();
                            if (itemNumber == 0)
                            {
                                FlurryCommon.logEvent("Costume_1_Spartan", false);
                            }
                            else if (itemNumber == 1)
                            {
                                FlurryCommon.logEvent("Costume_2_Space", false);
                            }
                            else if (itemNumber == 2)
                            {
                                FlurryCommon.logEvent("Costume_3_Scuba", false);
                            }
                            else if (itemNumber == 3)
                            {
                                FlurryCommon.logEvent("Costume_4_Football", false);
                            }
                        }
                        else
                        {
                            DisplayUnableToBuyMessage();
                        }
                    }
                    else if (Game_Controller_Script.Helmet != itemNumber && Game_Controller_Script.costumes_buy_list[itemNumber])
                    {
                        confirmation_play_state = 1;
                        Game_Controller_Script.Helmet = itemNumber;
                    }
                    else
                    {
                        Deselect_Item();
                        confirmation_play_state = 1;
                        // Unequipping falls back to the set's helmet, bodyTexture + 7: 7 without a
                        // set, or 8 to 10 with one.
                        Game_Controller_Script.Helmet = Game_Controller_Script.bodyTexture + 7;
                        change_tex();
                    }
                    change_mesh();
                }
                else
                {
                    itemNumber -= fullBodyArmor_count;
                    if (Game_Controller_Script.Helmet != itemNumber && !Game_Controller_Script.costumes_buy_list[itemNumber])
                    {
                        if (Game_Controller_Script.Current_Currency >= PriceInCurrency_costume[itemNumber + 3])
                        {
                            // Textured helmets use mesh 4. Helmet is set to 4 only so change_mesh
                            // shows that mesh, then to the part number 4 to 6, which change_tex
                            // turns into costumes_tex[1] to [3].
                            Game_Controller_Script.Helmet = 4;
                            change_mesh();
                            Game_Controller_Script.costumes_buy_list[itemNumber] = true;
                            Game_Controller_Script.Current_Currency -= PriceInCurrency_costume[itemNumber + 3];
                            confirmation_play_state = 1;
                            play_animation("helmet_change");
                            print("buy helmet texture " + itemNumber);
                            Game_Controller_Script.Helmet = itemNumber;
                            Ach_Script_H.CostumeBought();
                            if (itemNumber == 4)
                            {
                                FlurryCommon.logEvent("Costume_5_Helmet_Silver", false);
                            }
                            else if (itemNumber == 5)
                            {
                                FlurryCommon.logEvent("Costume_6_Helmet_Viper", false);
                            }
                            else if (itemNumber == 6)
                            {
                                FlurryCommon.logEvent("Costume_7_Helmet_Helios", false);
                            }
                        }
                        else
                        {
                            DisplayUnableToBuyMessage();
                        }
                    }
                    else if (Game_Controller_Script.Helmet != itemNumber && Game_Controller_Script.costumes_buy_list[itemNumber])
                    {
                        Game_Controller_Script.Helmet = 4;
                        confirmation_play_state = 1;
                        change_mesh();
                        Game_Controller_Script.Helmet = itemNumber;
                    }
                    else
                    {
                        Deselect_Item();
                        confirmation_play_state = 1;
                        Game_Controller_Script.Helmet = Game_Controller_Script.bodyTexture + 7;
                    }
                    change_tex();
                }
            }
            else if (itemNumber < 10 + fullBodyArmor_count)
            {
                itemNumber -= fullBodyArmor_count;
                if (Game_Controller_Script.Chest_Plate != itemNumber - 6 && !Game_Controller_Script.costumes_buy_list[itemNumber])
                {
                    if (Game_Controller_Script.Current_Currency >= PriceInCurrency_costume[itemNumber + 3])
                    {
                        Game_Controller_Script.costumes_buy_list[itemNumber] = true;
                        Game_Controller_Script.Current_Currency -= PriceInCurrency_costume[itemNumber + 3];
                        confirmation_play_state = 1;
                        itemNumber -= 6;
                        print("BUY chest plate" + itemNumber);
                        play_animation("armor_change");
                        Game_Controller_Script.Chest_Plate = itemNumber;
                        Ach_Script_H.CostumeBought();
                        if (itemNumber == 0)
                        {
                            FlurryCommon.logEvent("Costume_8_ChestPlate_Silver", false);
                        }
                        else if (itemNumber == 1)
                        {
                            FlurryCommon.logEvent("Costume_9_ChestPlate_Viper", false);
                        }
                        else if (itemNumber == 2)
                        {
                            FlurryCommon.logEvent("Costume_10_ChestPlate_Helios", false);
                        }
                    }
                    else
                    {
                        DisplayUnableToBuyMessage();
                    }
                }
                else if (Game_Controller_Script.Chest_Plate != itemNumber - 6 && Game_Controller_Script.costumes_buy_list[itemNumber])
                {
                    confirmation_play_state = 1;
                    itemNumber -= 6;
                    print("equipt chest plate" + itemNumber);
                    Game_Controller_Script.Chest_Plate = itemNumber;
                }
                else
                {
                    confirmation_play_state = 1;
                    Deselect_Item();
                    // Unequipping returns to the set's plate, bodyTexture + 3 (4 to 6), or to 0
                    // without a set.
                    if (Game_Controller_Script.bodyTexture == 0)
                    {
                        Game_Controller_Script.Chest_Plate = 0;
                    }
                    else
                    {
                        Game_Controller_Script.Chest_Plate = Game_Controller_Script.bodyTexture + 3;
                    }
                }
                change_tex();
                change_mesh();
            }
            else if (itemNumber < chadi_count + chest_plate_count + helmet_count + fullBodyArmor_count)
            {
                // Chadi parts are entries 10 to 12 with worn value part - 9 (1 to 3). Unequipping
                // falls back the same way as chest plates.
                itemNumber -= fullBodyArmor_count;
                if (Game_Controller_Script.Chadi != itemNumber - 9 && !Game_Controller_Script.costumes_buy_list[itemNumber])
                {
                    if (Game_Controller_Script.Current_Currency >= PriceInCurrency_costume[itemNumber + 3])
                    {
                        Game_Controller_Script.Current_Currency -= PriceInCurrency_costume[itemNumber + 3];
                        confirmation_play_state = 1;
                        Game_Controller_Script.costumes_buy_list[itemNumber] = true;
                        itemNumber -= 9;
                        print("BUY chadi" + itemNumber);
                        play_animation("boots_change");
                        Game_Controller_Script.Chadi = itemNumber;
                        Ach_Script_H.CostumeBought();
                        if (itemNumber == 0)
                        {
                            FlurryCommon.logEvent("Costume_11_FootArmor_Silver", false);
                        }
                        else if (itemNumber == 1)
                        {
                            FlurryCommon.logEvent("Costume_12_FootArmor_Viper", false);
                        }
                        else if (itemNumber == 2)
                        {
                            FlurryCommon.logEvent("Costume_13_FootArmor_Helios", false);
                        }
                    }
                    else
                    {
                        DisplayUnableToBuyMessage();
                    }
                }
                else if (Game_Controller_Script.Chadi != itemNumber - 9 && Game_Controller_Script.costumes_buy_list[itemNumber])
                {
                    itemNumber -= 9;
                    print("Equipt chadi" + itemNumber);
                    confirmation_play_state = 1;
                    Game_Controller_Script.Chadi = itemNumber;
                }
                else
                {
                    if (Game_Controller_Script.bodyTexture == 0)
                    {
                        Game_Controller_Script.Chadi = 0;
                    }
                    else
                    {
                        Game_Controller_Script.Chadi = Game_Controller_Script.bodyTexture + 3;
                    }
                    Deselect_Item();
                    confirmation_play_state = 1;
                    print("Un-Equipt chadi " + (itemNumber - 9));
                }
                change_tex();
            }
        }
        else if (itemNumber < tab5_start)
        {
            print(itemNumber + " and " + (itemNumber - tab4_start));
            int worldIndex = itemNumber - tab4_start;
            if (Game_Controller_Script.Current_Currency >= PriceInCurrency_Worlds[worldIndex])
            {
                // An unlocked world is not charged again, and unlocking world 0 reports the
                // achievement.
                if (!Game_Controller_Script.worldUnlockList[worldIndex])
                {
                    if (worldIndex == 0)
                    {
                        Ach_Script_H.World_Unlocked();
                    }
                    Game_Controller_Script.Current_Currency -= PriceInCurrency_Worlds[worldIndex];
                    confirmation_play_state = 1;
                    Game_Controller_Script.worldUnlockList[worldIndex] = true;
                    IsItemBuyEnable[itemNumber] = false;
                    FlurryCommon.logEvent("Sakura", false);
                }
            }
            else
            {
                DisplayUnableToBuyMessage();
            }
        }
        else if (itemNumber >= tab6_start)
        {
            int heartsPack = itemNumber - tab6_start;
            if (Game_Controller_Script.Current_Currency >= PriceInCurrency_Hearts[heartsPack])
            {
                Game_Controller_Script.HeartsUpdate += Hearts_Reward[heartsPack];
                Game_Controller_Script.Current_Currency -= PriceInCurrency_Hearts[heartsPack];
                // Buying pack 4, the last hearts row shown, closes every hearts row.
                if (heartsPack == PriceInCurrency_Hearts.Length - 2)
                {
                    for (int i = tab6_start; i < SM_NumItems; i++)
                    {
                        IsItemBuyEnable[i] = false;
                        (Shop_Item_T[i].Find("Line_" + i).GetComponent(typeof(Renderer)) as Renderer).material = Line_BG_Max_mat;
                        (Shop_Item_T[i].Find("PriceText").GetComponent("TextMesh") as TextMesh).text = string.Empty;
                        (Shop_Item_T[i].Find("Icon").GetComponent(typeof(Renderer)) as Renderer).enabled = false;
                    }
                }
                confirmation_play_state = 1;
                if (heartsPack == 0)
                {
                    FlurryCommon.logEvent("HeartsX5", false);
                }
                else if (heartsPack == 1)
                {
                    FlurryCommon.logEvent("HeartsX20", false);
                }
                else if (heartsPack == 2)
                {
                    FlurryCommon.logEvent("HeartsX50", false);
                }
                else if (heartsPack == 3)
                {
                    FlurryCommon.logEvent("HeartsX100", false);
                }
                else if (heartsPack == 4)
                {
                    FlurryCommon.logEvent("Hearts_Unlimited", false);
                }
            }
            else
            {
                DisplayUnableToBuyMessage();
            }
        }
        // SM_Init recomputes every flag and look from the new currency and ownership, then saves.
        SM_Init();
    }

    /// <summary>
    /// Applies textures for the worn parts. Helmet 4 to 6 takes costumes_tex[Helmet - 3]; any other
    /// value takes texture 0. A Chest_Plate above 3 takes costumes_tex[Chest_Plate + 7] (11 to 13)
    /// with a blank feather; otherwise it uses its own texture with feather
    /// costumes_tex[Chest_Plate + 4]. Chadi follows the plate's rule without the feather. A
    /// bodyTexture of 1 to 3 takes costumes_tex[11] to [13].
    /// </summary>
    private void change_tex()
    {
        if (Game_Controller_Script.Helmet > 3 && Game_Controller_Script.Helmet < 7)
        {
            Game_Controller_Script_H.helmet_mat.mainTexture = Game_Controller_Script_H.costumes_tex[Game_Controller_Script.Helmet - 3];
        }
        else
        {
            Game_Controller_Script_H.helmet_mat.mainTexture = Game_Controller_Script_H.costumes_tex[0];
        }
        if (Game_Controller_Script.Chest_Plate > 3)
        {
            Game_Controller_Script_H.armor_mat.mainTexture = Game_Controller_Script_H.costumes_tex[Game_Controller_Script.Chest_Plate + 7];
            Game_Controller_Script_H.feather_mat.mainTexture = Game_Controller_Script_H.blankness_mat;
        }
        else
        {
            Game_Controller_Script_H.armor_mat.mainTexture = Game_Controller_Script_H.costumes_tex[Game_Controller_Script.Chest_Plate];
            Game_Controller_Script_H.feather_mat.mainTexture = Game_Controller_Script_H.costumes_tex[Game_Controller_Script.Chest_Plate + 4];
        }
        if (Game_Controller_Script.Chadi > 3)
        {
            Game_Controller_Script_H.chaddi_mat.mainTexture = Game_Controller_Script_H.costumes_tex[Game_Controller_Script.Chadi + 7];
        }
        else
        {
            Game_Controller_Script_H.chaddi_mat.mainTexture = Game_Controller_Script_H.costumes_tex[Game_Controller_Script.Chadi];
        }
        if (Game_Controller_Script.bodyTexture != 0)
        {
            Game_Controller_Script_H.nitoBody_mat[0].mainTexture = Game_Controller_Script_H.costumes_tex[Game_Controller_Script.bodyTexture + 10];
        }
        else
        {
            Game_Controller_Script_H.nitoBody_mat[0].mainTexture = Game_Controller_Script_H.costumes_tex[0];
        }
    }

    /// <summary>
    /// Enables the helmet and chest plate meshes for the worn values. Helmet 0 to 3 shows that
    /// mesh, above 7 shows mesh Helmet - 3 (5 to 7 for sets), and 4 to 7 show the shared mesh 4. A
    /// Chest_Plate above 3 shows chestArmor Chest_Plate - 3; otherwise chestArmor_00 is shown.
    /// </summary>
    private void change_mesh()
    {
        int i;
        if (Game_Controller_Script.Helmet < 4)
        {
            for (i = 0; i < helmet_count - 1; i++)
            {
                if (i != Game_Controller_Script.Helmet)
                {
                    helmets[i].enabled = false;
                }
                else
                {
                    helmets[i].enabled = true;
                }
            }
        }
        else if (Game_Controller_Script.Helmet > 7)
        {
            for (i = 0; i < helmet_count - 1; i++)
            {
                if (i != Game_Controller_Script.Helmet - 3)
                {
                    helmets[i].enabled = false;
                }
                else
                {
                    helmets[i].enabled = true;
                }
            }
        }
        else
        {
            for (i = 0; i < helmet_count - 1; i++)
            {
                if (i != 4)
                {
                    helmets[i].enabled = false;
                }
                else
                {
                    helmets[i].enabled = true;
                }
            }
        }
        if (Game_Controller_Script.Chest_Plate > 3)
        {
            for (i = 0; i < 4; i++)
            {
                if (i != Game_Controller_Script.Chest_Plate - 3)
                {
                    Chest_plate[i].enabled = false;
                }
                else
                {
                    Chest_plate[i].enabled = true;
                }
            }
        }
        else
        {
            for (i = 0; i < 4; i++)
            {
                if (i != 0)
                {
                    Chest_plate[i].enabled = false;
                }
                else
                {
                    Chest_plate[i].enabled = true;
                }
            }
        }
    }

    /// <summary>
    /// Adds the pack's currency, starts the confirmation effect and refreshes every row, since a
    /// higher total can make rows affordable.
    /// </summary>
    private void AddCurrency(int currencyPackNumber)
    {
        Game_Controller_Script.Current_Currency += CurrencyGainValue[currencyPackNumber];
        confirmation_play_state = 1;
        SM_Init();
    }

    /// <summary>
    /// Starts a store purchase for storelist entry currencyPackNumber (0 to 5), or for 50 a restore
    /// of completed transactions. It shows the busy overlay at x 8.5 and sets IAP_Script.busy.
    /// Outside the editor, if the store is not ready, it only requests product data and shows
    /// message 3.
    /// </summary>
    private void SendIAPRequest(int currencyPackNumber)
    {
        Vector3 pos;
        if (!IAP_Script.storeReady && !Application.isEditor)
        {
            IAP_Script.instance.requestProductData();
            IAP_Script.busy = true;
            pos = SM_Buttons_T[16].localPosition;
            pos.x = 8.5f;
            SM_Buttons_T[16].localPosition = pos;
            displayIapMsg(3);
            return;
        }
        Debug.Log("currencyPackNumber " + currencyPackNumber);
        pos = SM_Buttons_T[16].localPosition;
        pos.x = 8.5f;
        SM_Buttons_T[16].localPosition = pos;
        // Saves before handing over to the store.
        Game_Controller_Script_H.SaveData();
        FlurryCommon.logEvent("In app perchase request made", false);
        IAP_Script.busy = true;
        // Each pack number maps to the storelist entry with the same index.
        if (currencyPackNumber == 0)
        {
            IAP_Script.instance.purchaseProduct(storelist[0], 1);
        }
        if (currencyPackNumber == 1)
        {
            IAP_Script.instance.purchaseProduct(storelist[1], 1);
        }
        if (currencyPackNumber == 2)
        {
            IAP_Script.instance.purchaseProduct(storelist[2], 1);
        }
        if (currencyPackNumber == 3)
        {
            IAP_Script.instance.purchaseProduct(storelist[3], 1);
        }
        if (currencyPackNumber == 4)
        {
            IAP_Script.instance.purchaseProduct(storelist[4], 1);
        }
        if (currencyPackNumber == 5)
        {
            IAP_Script.instance.purchaseProduct(storelist[5], 1);
        }
        if (currencyPackNumber == 50)
        {
            IAP_Script.instance.restoreCompletedTransactions();
        }
    }

    /// <summary>
    /// Brings the message box to local (8.5, 2, 4) and sets UTBM_Flag, which switches input to the
    /// message's yes and no buttons.
    /// </summary>
    private void DisplayUnableToBuyMessage()
    {
        UTBM_Flag = true;
        Vector3 pos = SM_Buttons_T[8].localPosition;
        pos.x = 8.5f;
        SM_Buttons_T[8].localPosition = pos;
        pos = SM_Buttons_T[8].localPosition;
        pos.y = 2f;
        SM_Buttons_T[8].localPosition = pos;
        pos = SM_Buttons_T[8].localPosition;
        pos.z = 4f;
        SM_Buttons_T[8].localPosition = pos;
    }

    /// <summary>
    /// Estimates a 3D button's on-screen size in pixels for its GUI rect: screen height over field
    /// of view over camera distance, times 600, times the object's world scale. For example, a
    /// 720-pixel screen, a 60-degree view and distance 20 give 360 pixels per unit, so a scale of
    /// 0.5 gives 180 pixels.
    /// </summary>
    public virtual Vector2 WhatSize(Transform target)
    {
        float factor = Screen.height / Cam_cam.fieldOfView / (Cam_cam.transform.position - target.position).magnitude * 600f;
        return new Vector2
        {
            y = target.lossyScale.y * factor,
            x = target.lossyScale.x * factor
        };
    }

    /// <summary>
    /// Purchase confirmation effect. Step 1 shows both confirmation renderers, plays the
    /// character's particle system and records the time. Step 2 scrolls the texture offset from 1.2
    /// toward -3.6 along the sine of elapsed seconds, then hides the renderers once past 1.5 (1.5
    /// s).
    /// </summary>
    public virtual void play_Confirmation()
    {
        if (confirmation_play_state == 1)
        {
            confirmation_R1.enabled = true;
            confirmation_R2.enabled = true;
            confirmation_play_state = 2;
            Sin_Val = 0f;
            if (inside_menu)
            {
                (transform.parent.Find("Murphy_01/Particle_system").GetComponent(typeof(ParticleSystem)) as ParticleSystem).Play();
            }
            else
            {
                (nito.Find("Particle_system").GetComponent(typeof(ParticleSystem)) as ParticleSystem).Play();
            }
            StartTime = Time.time;
        }
        if (confirmation_play_state == 2)
        {
            Sin_Val = (Time.time - StartTime) * 1f;
            Lerp_Val = Mathf.Sin(Sin_Val);
            Vector2 offset = confirmation_mat.mainTextureOffset;
            // While Menu_UI_Script.NextMenu is 1, the texture is held at its 1.2 rest offset.
            if (Menu_UI_Script.NextMenu != 1)
            {
                offset.y = Mathf.Lerp(1.2f, -3.6f, Lerp_Val);
            }
            else
            {
                offset.y = 1.2f;
            }
            confirmation_mat.mainTextureOffset = offset;
            if (!(Sin_Val <= 1.5f))
            {
                confirmation_play_state = 0;
                confirmation_R1.enabled = false;
                confirmation_R2.enabled = false;
            }
        }
    }

    /// <summary>
    /// Cross-fades the character to clipName over 0.5 s at half speed, then queues a cross-fade
    /// back to idle, also at half speed.
    /// </summary>
    public virtual void play_animation(string clipName)
    {
        Character_A.CrossFade(clipName, 0.5f);
        Character_A[clipName].speed = 0.5f;
        Character_A.CrossFadeQueued("idle", 0.5f);
        Character_A["idle"].speed = 0.5f;
    }

    /// <summary>
    /// With sound enabled, plays the tap through the menu's AudioSource in the main menu, or
    /// through the sound manager during a run.
    /// </summary>
    public virtual void play_tap_sound()
    {
        if (Game_Controller_Script.SoundEnabled)
        {
            if (!inside_menu)
            {
                Button_Tap_Sound_AS.Play();
            }
            else
            {
                SM_Script_H.PlaySound(Sounds_List.Tap);
            }
        }
    }

    public virtual void Main()
    {
    }
}
