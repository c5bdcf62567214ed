/*
 * Builds the menu system's startup state. It finds the five menu groups, records each button's
 * starting local position in a matching `_S` array, and hides some panels by moving them far
 * off-screen. It clones one chapter row per mission from a template and sets each row's status and
 * type visuals from the unlock count. It then applies device-specific offsets and loads save data
 * to settle the hearts display. The helper calls at the end run only after all stored positions
 * are final. `updateCount` separately refreshes the shop counter text from the controller's
 * counts.
 */
using UnityEngine;
using System;

public partial class Menu_UI_Script : MonoBehaviour
{
    public void Start()
    {
        ButtonsGUIStyleState.background = clickTexture;
        ClickingEnabled = true;
        // Starts with `CurrentMenu` and `NextMenu` equal, so no menu change is pending at startup.
        MenuStatus = 4;
        CurrentMenu = 1;
        NextMenu = 1;
        Character_A = (GameObject.Find("Murphy_01").GetComponent(typeof(Animation)) as Animation);
        // Records the start time as the baseline for idle-time measurement against `Time.time`.
        idle_time = Time.time;
        ZSM_CurrentWorld = 1;
        FacebookCombo.init();
        Mission_List_Title = new String[] { "1.1 The Night Starts", "1.2 Hyper Speed", "1.3 First Hunt", "1.4 Magnetic", "1.5 Moon Run", "1.6 Erosion", "1.7 Rally", "1.8 Rally II", "1.9 The Destroyer", "1.10 It Gets Easier", "1.11 Final Pieces", "1.12 Find SparQ", "1.13 Battle", "2.1 The God Amulet I", "2.2 The God Amulet II", "2.3 Siper's Hideout", "2.4 Running An Errand", "2.5 Earning The Wings", "2.6 Clueless", "2.7 Going To Lotch", "2.8 The Gamble", "2.9 Run Like Hell", "2.10 Last Run", "2.11 All Is Lost", "2.12 DOMO", "2.13 Deception" };
        Mission_List_Decs = new String[] { String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty, String.Empty };
        ButtonsGUIStyle = new GUIStyle();
        ButtonsGUIStyle.active = ButtonsGUIStyleState;
        ButtonsGUIStyle2 = new GUIStyle();
        Game_Controller_Script_H = (GameObject.Find("Controller").GetComponent(typeof(Game_Controller_Script)) as Game_Controller_Script);
        Menu_Camera_Script_H = (GameObject.Find("Camera_Group").GetComponent(typeof(Menu_Camera_Script)) as Menu_Camera_Script);
        Ach_Script_H = (GameObject.Find("Controller").GetComponent(typeof(Ach_Script)) as Ach_Script);
        Shop_Script_H = (GameObject.Find("ShopMenu").GetComponent(typeof(Shop_Script)) as Shop_Script);
        Button_Tap_Sound_AS = (this.gameObject.GetComponent(typeof(AudioSource)) as AudioSource);
        MusicManager_Script_H = (GameObject.Find("MusicManager").GetComponent(typeof(MusicManager_Script)) as MusicManager_Script);
        // The five menu groups share one index in both arrays: 0 start-game, 1 main, 2 shop, 3
        // zone select, 4 chapter select. `Menu_Buttons_Num[k]` sizes that group's `_T` and `_S`
        // arrays.
        Menus_Group_T = new Transform[5];
        Menu_Buttons_Num = new int[5];
        //SGM
        Menus_Group_T[0] = GameObject.Find("StartGameMenu").transform;
        Menu_Buttons_Num[0] = 1;
        SGM_Buttons_T = new Transform[Menu_Buttons_Num[0]];
        SGM_Buttons_S = new Vector3[Menu_Buttons_Num[0]];
        SGM_Buttons_T[0] = Menus_Group_T[0].Find("SGM_Loading");
        // Each `_S` entry is copied right after its transform is found, so it holds the position
        // as laid out in the scene, before any hiding or device offsets below.
        for (int i = 0; i < Menu_Buttons_Num[0]; i++)
            SGM_Buttons_S[i] = SGM_Buttons_T[i].localPosition;
        SGM_Group_Center = Menus_Group_T[0].Find("SGM_GroupCenter").localPosition;
        //MM
        Menus_Group_T[1] = GameObject.Find("MainMenu").transform;
        // Position is a struct copy, so y is changed on a local copy and written back; the same
        // pattern recurs throughout.
        var _vect = Menus_Group_T[1].transform.position;
        _vect.y = 0;
        Menus_Group_T[1].transform.position = _vect;
        // This count must match the sixteen finds below, or the position loop will hit an
        // unassigned slot.
        Menu_Buttons_Num[1] = 16;
        MM_Buttons_T = new Transform[Menu_Buttons_Num[1]];
        MM_Buttons_S = new Vector3[Menu_Buttons_Num[1]];
        MM_Buttons_T[0] = Menus_Group_T[1].Find("MM_Endless");
        MM_Buttons_T[1] = Menus_Group_T[1].Find("MM_Shop");
        MM_Buttons_T[2] = Menus_Group_T[1].Find("MM_GC");
        MM_Buttons_T[3] = Menus_Group_T[1].Find("MM_Story");
        MM_Buttons_T[4] = Menus_Group_T[1].Find("MM_Objectives");
        MM_Buttons_T[5] = Menus_Group_T[1].Find("MM_Stats");
        MM_Buttons_T[6] = Menus_Group_T[1].Find("MM_Options");
        MM_Buttons_T[7] = Menus_Group_T[1].Find("MM_Objectives_Menu");
        MM_Buttons_T[8] = Menus_Group_T[1].Find("MM_DR_Title_Group");
        MM_Buttons_T[9] = Menus_Group_T[1].Find("MM_Heart_Group");
        MM_Buttons_T[10] = Menus_Group_T[1].Find("MM_HeartsLeft");
        MM_Buttons_T[11] = Menus_Group_T[1].Find("MM_Options_Menu");
        MM_Buttons_T[12] = Menus_Group_T[1].Find("MM_Credits_Menu");
        MM_Buttons_T[13] = Menus_Group_T[1].Find("MM_Info_Menu");
        MM_Buttons_T[14] = Menus_Group_T[1].Find("MM_Play");
        MM_Buttons_T[15] = Menus_Group_T[1].Find("MM_Facebook");
        for (int i = 0; i < Menu_Buttons_Num[1]; i++)
            MM_Buttons_S[i] = MM_Buttons_T[i].localPosition;
        MM_Group_Center = Menus_Group_T[1].Find("MM_GroupCenter").localPosition;
        // Sub-panel controls are looked up under their parent panels (`[7]` objectives, `[11]`
        // options, `[12]` credits, `[13]` info) rather than from the scene root.
        MM_OM_Back_B_T = MM_Buttons_T[7].Find("MM_OM_Back_Button");
        MM_OM_GC_T = MM_Buttons_T[7].Find("MM_OM_GC");
        MM_OM_Endless_B_T = MM_Buttons_T[7].Find("MM_OM_Endless_Button");
        MM_OM_Story_B_T = MM_Buttons_T[7].Find("MM_OM_Story_Button");
        MM_OM_Lifetime_B_T = MM_Buttons_T[7].Find("MM_OM_Lifetime_Button");
        MM_OM_Scroller_T = MM_Buttons_T[7].Find("MM_OM_Scroller");
        MM_OM_OG_T = MM_Buttons_T[7].Find("MM_OM_Obj_Group");
        MM_OM_Obj_S_Group_T = MM_OM_OG_T.Find("MM_OM_Obj_S_Group");
        MM_OM_Obj_A_Group_T = MM_OM_OG_T.Find("MM_OM_Obj_A_Group");
        MM_OM_Obj_M_Group_T = MM_OM_OG_T.Find("MM_OM_Obj_M_Group");
        var _vect3 = MM_Buttons_T[7].localPosition;
        _vect3.x = 10000;
        MM_Buttons_T[7].localPosition = _vect3;
        MM_HeartsLeft_TM = (MM_Buttons_T[10].GetComponent(typeof(TextMesh)) as TextMesh);
        MM_OPM_Sound_B_T = MM_Buttons_T[11].Find("MM_OPM_Sound_Group/MM_OPM_Sound_CB");
        MM_OPM_Music_B_T = MM_Buttons_T[11].Find("MM_OPM_Music_Group/MM_OPM_Music_CB");
        MM_OPM_Tut_B_T = MM_Buttons_T[11].Find("MM_OPM_Tut_Group/MM_OPM_Tut_CB");
        MM_OPM_language_Group = MM_Buttons_T[11].Find("MM_OPM_language_Group");
        MM_OPM_Credits_B_T = MM_Buttons_T[11].Find("MM_OPM_Credits_Button");
        MM_OPM_Info_B_T = MM_Buttons_T[11].Find("MM_OPM_Info_Button");
        MM_OPM_Back_B_T = MM_Buttons_T[11].Find("MM_OPM_Back_Button");
        MM_CR_Scroller_T = MM_Buttons_T[12].Find("MM_CR_Scroller");
        MM_CR_Back_B_T = MM_Buttons_T[12].Find("MM_CR_Back_Button");
        MM_CR_Text_G_T = MM_Buttons_T[12].Find("MM_CR_Text_Group");
        MM_IN_EULA_B_T = MM_Buttons_T[13].Find("MM_IN_Eula_Button");
        MM_IN_PP_B_T = MM_Buttons_T[13].Find("MM_IN_Privacy_Button");
        MM_IN_TOS_B_T = MM_Buttons_T[13].Find("MM_IN_TOS_Button");
        MM_IN_Back_B_T = MM_Buttons_T[13].Find("MM_IN_Back_Button");
        //SM
        Menus_Group_T[2] = GameObject.Find("ShopMenu").transform;
        Menu_Buttons_Num[2] = 12;
        SM_Buttons_T = new Transform[Menu_Buttons_Num[2]];
        SM_Buttons_S = new Vector3[Menu_Buttons_Num[2]];
        SM_Buttons_T[0] = Menus_Group_T[2].Find("SM_Back");
        SM_Buttons_T[1] = Menus_Group_T[2].Find("SM_Back_bg");
        SM_Buttons_T[2] = Menus_Group_T[2].Find("SM_Bl_Grad_Top");
        SM_Buttons_T[3] = Menus_Group_T[2].Find("SM_Item_Main_Group");
        SM_Buttons_T[4] = Menus_Group_T[2].Find("Tab_Group/SM_Tab_1");
        SM_Buttons_T[5] = Menus_Group_T[2].Find("Tab_Group/SM_Tab_2");
        SM_Buttons_T[6] = Menus_Group_T[2].Find("Tab_Group/SM_Tab_3");
        SM_Buttons_T[7] = Menus_Group_T[2].Find("Tab_Group/SM_Tab_4");
        SM_Buttons_T[8] = Menus_Group_T[2].Find("Tab_Group/SM_Tab_sel");
        SM_Buttons_T[9] = Menus_Group_T[2].Find("Tab_Group/SM_Tab_5");
        SM_Buttons_T[10] = Menus_Group_T[2].Find("Tab_Group/SM_Tab_6");
        SM_Buttons_T[11] = Menus_Group_T[2].Find("SM_Bl_Grad_Left");

        // Records shop element positions before the build-type check below, which then edits both
        // the live position and the stored copy.
        for (int i = 0; i < Menu_Buttons_Num[2]; i++)
            SM_Buttons_S[i] = SM_Buttons_T[i].localPosition;

        // For the Android build type checked here, tab 5 is lifted to y = 1000.
        // `SM_Buttons_S[9].y` is set to match, so anything restoring stored positions keeps the
        // tab hidden too.
        if (IAP_Script.setAndroidType == androidBuildType.Amazon)
        {
            print("Go ");
            var _vect5 = SM_Buttons_T[9].position;
            _vect5.y = 1000;
            SM_Buttons_T[9].position = _vect5;
            SM_Buttons_S[9].y = 1000;
        }
        SM_Group_Center = Menus_Group_T[2].Find("SM_GroupCenter").localPosition;
        //ZSM
        Menus_Group_T[3] = GameObject.Find("ZoneSelectMenu").transform;
        Menu_Buttons_Num[3] = 6;
        ZSM_Buttons_T = new Transform[Menu_Buttons_Num[3]];
        ZSM_Buttons_S = new Vector3[Menu_Buttons_Num[3]];
        ZSM_Buttons_T[0] = Menus_Group_T[3].Find("ZSM_Left_Button");
        ZSM_Buttons_T[1] = Menus_Group_T[3].Find("ZSM_Right_Button");
        ZSM_Buttons_T[2] = Menus_Group_T[3].Find("ZSM_SelectLevel_Button");
        ZSM_Buttons_T[3] = Menus_Group_T[3].Find("ZSM_Back_Button");
        ZSM_Buttons_T[4] = Menus_Group_T[3].Find("ZSM_World_Title_Group");
        ZSM_Buttons_T[5] = Menus_Group_T[3].Find("ZSM_Text");
        for (int i = 0; i < Menu_Buttons_Num[3]; i++)
            ZSM_Buttons_S[i] = ZSM_Buttons_T[i].localPosition;

        ZSM_Group_Center = Menus_Group_T[3].Find("ZSM_GroupCenter").localPosition;
        ZSM_Visual_World_Group_T = GameObject.Find("ZSM_WSS_Group/ZSM_Visual_World_Group").transform;

        // One title per world, found by 1-based name. For example, index 0 finds
        // `ZSM_World_Title_1`.
        ZSM_World_Titles = new Transform[Game_Controller_Script.NumWorlds];
        for (var I = 0; I < ZSM_World_Titles.Length; I++)
            ZSM_World_Titles[I] = ZSM_Buttons_T[4].Find("ZSM_World_Title_" + (I + 1));

        ZSM_Text_TM = (ZSM_Buttons_T[5].GetComponent(typeof(TextMesh)) as TextMesh);

        //CS
        Menus_Group_T[4] = GameObject.Find("ChapterSelectMenu").transform;
        var _vect7 = Menus_Group_T[4].localPosition;
        _vect7.y = 0;
        Menus_Group_T[4].localPosition = _vect7;

        Menu_Buttons_Num[4] = 13;
        CS_Buttons_T = new Transform[Menu_Buttons_Num[4]];
        CS_Buttons_S = new Vector3[Menu_Buttons_Num[4]];
        CS_Buttons_T[0] = Menus_Group_T[4].Find("CS_Back");
        CS_Buttons_T[1] = Menus_Group_T[4].Find("CS_Bl_Grad_Top");
        CS_Buttons_T[2] = Menus_Group_T[4].Find("CS_Chapters_Main_Group");
        CS_Buttons_T[3] = Menus_Group_T[4].Find("CS_Chapters_Main_Group/CS_Chapters_Group/item_Selection/CS_OK");
        CS_Buttons_T[4] = Menus_Group_T[4].Find("CS_Title");
        CS_Buttons_T[5] = Menus_Group_T[4].Find("CS_Worlds/CS_World_1");
        CS_Buttons_T[6] = Menus_Group_T[4].Find("CS_Worlds/CS_World_2");
        CS_Buttons_T[7] = Menus_Group_T[4].Find("CS_Chapters_Main_Group/CS_Chapters_Group/item_Selection");
        CS_Buttons_T[8] = Menus_Group_T[4].Find("CS_Bl_Grad_Down");
        CS_Buttons_T[9] = Menus_Group_T[4].Find("CS_Bl_Grad_left");
        CS_Buttons_T[10] = Menus_Group_T[4].Find("CS_Worlds");
        CS_Buttons_T[11] = Menus_Group_T[4].Find("CS_Scroll_Ref");
        CS_Buttons_T[12] = Menus_Group_T[4].Find("CS_Progress_Group");
        var Chapters_templet = Menus_Group_T[4].Find("CS_Chapters_Main_Group/CS_Chapters_Group/-item_details_templet");

        for (int i = 0; i < Menu_Buttons_Num[4]; i++)
            CS_Buttons_S[i] = CS_Buttons_T[i].localPosition;

        // Like the objectives panel, the selection item is pushed to y = 1000 only after its
        // original spot was saved in `CS_Buttons_S[7]`.
        var _vect9 = CS_Buttons_T[7].localPosition;
        _vect9.y = 1000;
        CS_Buttons_T[7].localPosition = _vect9;

        CS_Group_Center = Menus_Group_T[4].Find("CS_GroupCenter").localPosition;
        CS_Chapters_Group_T = CS_Buttons_T[2].Find("CS_Chapters_Group");

        Transform instantiatedItem = null;
        // Running y coordinate for the next cloned row. It starts at the template's own y.
        var initialYPosition = Chapters_templet.localPosition.y;
        CS_Chapters_T = new Transform[CS_NumChapters];
        // Per-chapter choice of which `Type_n` child (1 to 10) stays visible. For example, chapter
        // index 0 keeps `Type_8` and index 3 keeps `Type_3`.
        var Chapter_Type = new int[] { 8, 7, 8, 3, 3, 1, 4, 4, 5, 4, 4, 1, 2, 3, 1, 10, 4, 3, 8, 1, 6, 2, 4, 1, 2, 2 };

        for (var I = 0; I < CS_NumChapters; I++)
        {

            // The clone is made at the template's world position, then reparented. Scale, rotation
            // and position are copied as local values so each row matches the template inside the
            // same parent.
            instantiatedItem = (Transform)Instantiate(Chapters_templet, Chapters_templet.transform.position, Quaternion.identity);
            instantiatedItem.name = "CS_Chapter_" + (I + 1);
            instantiatedItem.parent = Chapters_templet.parent;
            instantiatedItem.localScale = Chapters_templet.localScale;
            instantiatedItem.localRotation = Chapters_templet.localRotation;
            instantiatedItem.localPosition = Chapters_templet.localPosition;
            var _vect11 = instantiatedItem.localPosition;
            _vect11.y = initialYPosition;
            instantiatedItem.localPosition = _vect11;


            (instantiatedItem.Find("Title").GetComponent("TextMesh") as TextMesh).text = Localization.Missions_Titles[I];
            // Each row sits 12 units below the previous one. If the template is at y = 0, rows go
            // to 0, -12, -24 and so on.
            initialYPosition = initialYPosition - 12;
            CS_Chapters_T[I] = instantiatedItem.gameObject.transform;
            // Rows below the unlock count show `Status_1`; every other row shows `Status_3`. With
            // `MissionsUnlocked` = 5, indexes 0 to 4 get `Status_1` and index 5 onward gets
            // `Status_3`.
            if (I < Game_Controller_Script.MissionsUnlocked)
            {
                (CS_Chapters_T[I].Find("Status/Status_1").GetComponent(typeof(Renderer)) as Renderer).enabled = true;
                (CS_Chapters_T[I].Find("Status/Status_2").GetComponent(typeof(Renderer)) as Renderer).enabled = false;
                (CS_Chapters_T[I].Find("Status/Status_3").GetComponent(typeof(Renderer)) as Renderer).enabled = false;
            }
            else
            {
                (CS_Chapters_T[I].Find("Status/Status_1").GetComponent(typeof(Renderer)) as Renderer).enabled = false;
                (CS_Chapters_T[I].Find("Status/Status_2").GetComponent(typeof(Renderer)) as Renderer).enabled = false;
                (CS_Chapters_T[I].Find("Status/Status_3").GetComponent(typeof(Renderer)) as Renderer).enabled = true;
            }

            (CS_Chapters_T[I].Find("Type/Type_" + Chapter_Type[I]).GetComponent(typeof(Renderer)) as Renderer).enabled = true;

            // Every type child other than the chosen one is destroyed, leaving each row with
            // exactly one type visual out of the ten.
            for (var Type = 1; Type <= 10; Type++)
                if (Type != Chapter_Type[I])
                    Destroy(CS_Chapters_T[I].Find("Type/Type_" + Type).gameObject);

        }


        // Runs after the loop, so it overrides one row. With `MissionsUnlocked` = 5, index 4
        // switches from `Status_1` to `Status_2`, marking the most recently unlocked chapter.
        if (Game_Controller_Script.MissionsUnlocked < 27)
        {
            (CS_Chapters_T[(Game_Controller_Script.MissionsUnlocked - 1)].Find("Status/Status_1").GetComponent(typeof(Renderer)) as Renderer).enabled = false;
            (CS_Chapters_T[(Game_Controller_Script.MissionsUnlocked - 1)].Find("Status/Status_2").GetComponent(typeof(Renderer)) as Renderer).enabled = true;
            (CS_Chapters_T[(Game_Controller_Script.MissionsUnlocked - 1)].Find("Status/Status_3").GetComponent(typeof(Renderer)) as Renderer).enabled = false;
        }



        // Without this, the template would stay visible as an extra unnumbered row at the top of
        // the list.
        Destroy(Chapters_templet.gameObject);

       // The progress number is written only while `MissionsUnlocked` is 13 or less. Above that,
       // the text keeps whatever the scene holds.
       if (Game_Controller_Script.MissionsUnlocked <= 13)
            ((CS_Buttons_T[12].Find("Progress")).GetComponent(typeof(TextMesh)) as TextMesh).text = (Game_Controller_Script.MissionsUnlocked) + String.Empty;

        CS_Scroll_Ref_T = Menus_Group_T[4].Find("CS_Scroll_Ref");
        CS_BG_mat = ((Menus_Group_T[4].Find("CS_BG")).GetComponent(typeof(Renderer)) as Renderer).material;

        // When this device flag is set, it adjusts several stored start positions and a few live
        // transforms. The options back button moves 0.5 right. The shop back background's y scale
        // becomes 0.17. The options button is placed at y = 6.5 in both its live and stored
        // positions.
        if (Game_Controller_Script.Ipad)
        {
            var _vect13 = MM_OPM_Back_B_T.localPosition;
            _vect13.x = MM_OPM_Back_B_T.localPosition.x + 0.5f;
            MM_OPM_Back_B_T.localPosition = _vect13;
            // Changing only `_S` entries moves where those elements settle once stored positions
            // are applied, without moving them now.
            CS_Buttons_S[1].y = 4.55f;
            CS_Buttons_S[8].y = -0.5f;
            CS_Buttons_S[10].z = -1;
            var _vect15 = Menus_Group_T[2].Find("SM_Back_bg").localScale;
            _vect15.y = 0.17f;
            Menus_Group_T[2].Find("SM_Back_bg").localScale = _vect15;
            SM_Buttons_S[0].y = -0.5f;
            MM_Buttons_S[6].y = 6.5f;
            var _vect17 = MM_Buttons_T[6].localPosition;
            _vect17.y = 6.5f;
            MM_Buttons_T[6].localPosition = _vect17;

            var _vect19 = MM_Buttons_T[7].Find("MM_OM_Progress_Group").localPosition;
            _vect19.x = 2.8f;
            MM_Buttons_T[7].Find("MM_OM_Progress_Group").localPosition = _vect19;

        }
        // When this flag is set, each listed stored x shifts by one unit in either direction. Main
        // menu buttons 0, 1 and 5 go left, and 2, 3, 4, 9 and 10 go right.
        if (Game_Controller_Script.IPhone5)
        {
            CS_Buttons_S[2].x = CS_Buttons_S[2].x + 1;
            CS_Buttons_S[12].x = CS_Buttons_S[12].x - 1;
            MM_Buttons_S[0].x = MM_Buttons_S[0].x - 1;
            MM_Buttons_S[1].x = MM_Buttons_S[1].x - 1;
            MM_Buttons_S[2].x = MM_Buttons_S[2].x + 1;
            MM_Buttons_S[3].x = MM_Buttons_S[3].x + 1;
            MM_Buttons_S[4].x = MM_Buttons_S[4].x + 1;
            MM_Buttons_S[5].x = MM_Buttons_S[5].x - 1;
            MM_Buttons_S[9].x = MM_Buttons_S[9].x + 1;
            MM_Buttons_S[10].x = MM_Buttons_S[10].x + 1;

            // The two worlds' next-button visuals are mirrored, at x = 4.2 and x = -4.2.
            var _vect21 = CS_Buttons_T[10].Find("CS_World_1/next_button_visual").localPosition;
            _vect21.x = 4.2f;
            CS_Buttons_T[10].Find("CS_World_1/next_button_visual").localPosition = _vect21;
            var _vect23 = CS_Buttons_T[10].Find("CS_World_2/next_button_visual").localPosition;
            _vect23.x = -4.2f;
            CS_Buttons_T[10].Find("CS_World_2/next_button_visual").localPosition = _vect23;

            var _vect25 = MM_Buttons_T[7].Find("MM_OM_Progress_Group").localPosition;
            _vect25.x = 3.6f;
            MM_Buttons_T[7].Find("MM_OM_Progress_Group").localPosition = _vect25;
        }

        // Heart detecting 
        SetFrameInSpriteSheet(8, 8, 64, Heart_mat);
        // Compared against the first '|'-separated field of the decrypted `"Store"` preference.
        var cur_store = "1.0";
        var store_str = String.Empty;
        // Save data is loaded first, so the hearts fields read and changed below hold stored
        // values, and `SaveData` writes them back.
        Game_Controller_Script_H.GetData();
        if (PlayerPrefs.HasKey("Store"))
        {
            var encryptedStore = PlayerPrefs.GetString("Store");
            var decryptedStore = Decrypt(encryptedStore);
            // If the decrypted text has no '|', _array[0] is the whole string.
            var _array = decryptedStore.Split('|');
            store_str = _array[0];
            Debug.Log(" More Hearts Added old= " + store_str + " new= " + cur_store);
            // On a match, `HeartsUpdate` gains 10 and is saved at once. This check runs on every
            // `Start` that finds a matching `"Store"` value.
            if (store_str == cur_store)
            {
                Game_Controller_Script.HeartsUpdate += 10;
                Game_Controller_Script_H.SaveData();

            }
        }

        // The hearts timer runs only while `HeartsLeft` is below the start limit. Reaching the
        // limit exactly turns it off.
        if (Game_Controller_Script.HeartsLeft < Game_Controller_Script.HeartsTimerStartLimit)
            Game_Controller_Script.HeartsTimerOn = true;
        else
            Game_Controller_Script.HeartsTimerOn = false;

        // Up to 999, the counter shows `HeartsLeft`. Above 999, the counter and heart group are
        // raised by 1000 in both live and stored positions, so the hearts display stays out of
        // view.
        if (Game_Controller_Script.HeartsUpdate <= 999)
            MM_HeartsLeft_TM.text = String.Empty + Game_Controller_Script.HeartsLeft;
        else
        {

            var _vect27 = MM_Buttons_T[10].position;
            _vect27.y = MM_Buttons_T[10].position.y + 1000;
            MM_Buttons_T[10].position = _vect27;
            MM_Buttons_S[10].y = MM_Buttons_S[10].y + 1000;

            var _vect29 = MM_Buttons_T[9].position;
            _vect29.y = MM_Buttons_T[9].position.y + 1000;
            MM_Buttons_T[9].position = _vect29;
            MM_Buttons_S[9].y = MM_Buttons_S[9].y + 1000;
        }
        ((MM_Buttons_T[4].Find("MM_Objectives_Progress_Text_Group/MM_O_P_Text_1")).GetComponent(typeof(TextMesh)) as TextMesh).text = String.Empty + Game_Controller_Script.NumObjectiveCompleted;
        ((MM_Buttons_T[1].Find("MM_Shop_CC_Text_Group/MM_Shop_CC_Text")).GetComponent(typeof(TextMesh)) as TextMesh).text = String.Empty + Game_Controller_Script.Current_Currency;
        
        // These run last, after every `_S` array has received its hiding and device offsets and
        // after save data is loaded.
        setInitialButtonPos();
        SetScreenResolution();
        setButtonLocalization();

    }

    /// <summary>
    /// Sums five shop category counts from the controller and shows the total with at least two
    /// digits. `update_counter` is called first so the counts are fresh before they are read.
    /// </summary>
    public void updateCount()
    {
        Game_Controller_Script_H.update_counter();
        var _count = Game_Controller_Script.powerup_count + Game_Controller_Script.Utility_count + Game_Controller_Script.WorldUnlock_count + Game_Controller_Script.Costumes_count + Game_Controller_Script.Hearts_count;
        // Totals under 10 get a leading zero, so 7 shows as "07" while 12 shows as "12".
        if (_count < 10)
            (GameObject.Find("Shop_Counter_Text_3").GetComponent(typeof(TextMesh)) as TextMesh).text = "0" + _count;
        else
            (GameObject.Find("Shop_Counter_Text_3").GetComponent(typeof(TextMesh)) as TextMesh).text = String.Empty + _count;
    }
}
