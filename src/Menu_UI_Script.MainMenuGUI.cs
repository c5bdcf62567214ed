/*
 * Turns taps into menu actions for the main menu and its sub-panels, using invisible
 * immediate-mode GUI buttons laid over 3D button objects. An if/else chain on the panel flags
 * picks exactly one panel per call: the MM_OL tabs, options, credits, info, or the root menu. The
 * MM_STM, MM_HM and MM_CM flags make it return without drawing any button. Each button maps its
 * Transform's world position into GUI space. A press plays the tap sound, flips flags, and moves
 * panel Transforms between their shown positions and a parked value of 10000, often saving through
 * Game_Controller_Script_H afterwards.
 */
using UnityEngine;

public partial class Menu_UI_Script : MonoBehaviour
{
    /// <summary>
    /// GUI.Button and GUI.RepeatButton only act during an OnGUI pass, so this method has to be
    /// called from one. The flags are tested in a fixed priority order, so if several are true at
    /// once, only the first panel in the chain gets buttons.
    /// </summary>
    public virtual void MainMenu_GUI()
    {
        // _BP holds a button's centre in GUI pixels, _BP_D its width and height from WhatSize, and
        // _pos is scratch for editing one axis of a localPosition.
        Vector3 _BP;
        Vector2 _BP_D;
        Vector3 _pos;

        if (MM_OL_Flag == true)
        {
            // The size comes from WhatSize and is used directly as the pixel width and height of
            // the hit rectangle.
            _BP_D = WhatSize(MM_OM_Endless_B_T);
            _BP = Camera.main.WorldToScreenPoint(MM_OM_Endless_B_T.position);
            // WorldToScreenPoint measures y from the bottom of the screen, while GUI rectangles
            // measure it from the top. With Screen.height 1024, a screen y of 1000 becomes a GUI y
            // of 24, near the top edge.
            _BP.y = Screen.height - _BP.y;
            // The && short-circuits, so the tab that is already selected gets no GUI.Button call
            // at all and cannot be pressed again. The rect is centred on the object: a centre of
            // (300,24) with size (100,40) gives the rect (250,4,100,40).
            if (MM_OL_Selected != 1 && GUI.Button (new Rect (_BP.x - _BP_D.x * 0.5f, _BP.y - _BP_D.y * 0.5f, _BP_D.x, _BP_D.y), Transparent_Tex, ButtonsGUIStyle)) 
            {
                play_tap_sound();

                // MM_OL_Selected is the single source of which tab is active; the guards on all
                // three tab buttons compare against it.
                MM_OL_Selected = 1;
                UpdateAchProgressInfo();
                Wanted_MOOG = 0;
                // Wanted_MOOG and MM_OM_OG_T's local y are reset to 0 together on every tab
                // switch, on Back, and when Credits opens.
                _pos = MM_OM_OG_T.localPosition;
                _pos.y = 0;
                MM_OM_OG_T.localPosition = _pos;
                // Of the three object groups, tab 1 leaves only S at y 0 and parks A and M at
                // 10000. Tab 2 keeps only M and tab 3 keeps only A.
                _pos = MM_OM_Obj_S_Group_T.localPosition;
                _pos.y = 0;
                MM_OM_Obj_S_Group_T.localPosition = _pos;
                _pos = MM_OM_Obj_A_Group_T.localPosition;
                _pos.y = 10000;
                MM_OM_Obj_A_Group_T.localPosition = _pos;
                _pos = MM_OM_Obj_M_Group_T.localPosition;
                _pos.y = 10000;
                MM_OM_Obj_M_Group_T.localPosition = _pos;
                // The highlight child of MM_Buttons_T[7] first takes the tab's localPosition, then
                // its z is forced to -2.5. This puts it at a fixed depth regardless of the tab's
                // own z.
                MM_Buttons_T[7].Find("MM_OM_Selected_Button_BG").localPosition = MM_OM_Endless_B_T.localPosition;
                _pos = MM_Buttons_T[7].Find("MM_OM_Selected_Button_BG").localPosition;
                _pos.z = -2.5f;
                MM_Buttons_T[7].Find("MM_OM_Selected_Button_BG").localPosition = _pos;

                // Saving right after the change persists the newly chosen tab.
                Game_Controller_Script_H.SaveData();
            }
            _BP_D = WhatSize(MM_OM_Story_B_T);
            _BP = Camera.main.WorldToScreenPoint(MM_OM_Story_B_T.position);
            _BP.y = Screen.height - _BP.y;
            if (MM_OL_Selected != 2 && GUI.Button (new Rect (_BP.x - _BP_D.x * 0.5f, _BP.y - _BP_D.y * 0.5f, _BP_D.x, _BP_D.y), Transparent_Tex, ButtonsGUIStyle)) 
            {
                play_tap_sound();

                MM_OL_Selected = 2;
                UpdateAchProgressInfo();
                Wanted_MOOG = 0;
                _pos = MM_OM_OG_T.localPosition;
                _pos.y = 0;
                MM_OM_OG_T.localPosition = _pos;
                _pos = MM_OM_Obj_S_Group_T.localPosition;
                _pos.y =  10000;
                MM_OM_Obj_S_Group_T.localPosition = _pos;
                _pos = MM_OM_Obj_A_Group_T.localPosition;
                _pos.y = 10000;
                MM_OM_Obj_A_Group_T.localPosition = _pos;
                _pos = MM_OM_Obj_M_Group_T.localPosition;
                _pos.y = 0;
                MM_OM_Obj_M_Group_T.localPosition = _pos;
                // Same highlight move as tab 1, here onto the Story tab.
                MM_Buttons_T[7].Find("MM_OM_Selected_Button_BG").localPosition = MM_OM_Story_B_T.localPosition;
                _pos = MM_Buttons_T[7].Find("MM_OM_Selected_Button_BG").localPosition;
                _pos.z = -2.5f;
                MM_Buttons_T[7].Find("MM_OM_Selected_Button_BG").localPosition = _pos;

                Game_Controller_Script_H.SaveData();
            }
            _BP_D = WhatSize(MM_OM_Lifetime_B_T);
            _BP = Camera.main.WorldToScreenPoint(MM_OM_Lifetime_B_T.position);
            _BP.y = Screen.height - _BP.y;
            if (MM_OL_Selected != 3 && GUI.Button (new Rect (_BP.x - _BP_D.x * 0.5f, _BP.y - _BP_D.y * 0.5f, _BP_D.x, _BP_D.y), Transparent_Tex, ButtonsGUIStyle)) 
            {
                play_tap_sound();

                MM_OL_Selected = 3;
                UpdateAchProgressInfo();
                Wanted_MOOG = 0;
                _pos = MM_OM_OG_T.localPosition;
                _pos.y = 0;
                MM_OM_OG_T.localPosition = _pos;
                _pos = MM_OM_Obj_S_Group_T.localPosition;
                _pos.y =  10000;
                MM_OM_Obj_S_Group_T.localPosition = _pos;
                _pos = MM_OM_Obj_A_Group_T.localPosition;
                _pos.y = 0;
                MM_OM_Obj_A_Group_T.localPosition = _pos;
                _pos = MM_OM_Obj_M_Group_T.localPosition;
                _pos.y =  10000;
                MM_OM_Obj_M_Group_T.localPosition = _pos;
                // Same highlight move, onto the Lifetime tab.
                MM_Buttons_T[7].Find("MM_OM_Selected_Button_BG").localPosition = MM_OM_Lifetime_B_T.localPosition;
                _pos = MM_Buttons_T[7].Find("MM_OM_Selected_Button_BG").localPosition;
                _pos.z = -2.5f;
                MM_Buttons_T[7].Find("MM_OM_Selected_Button_BG").localPosition = _pos;
            }

            //GC
            _BP_D = WhatSize(MM_OM_GC_T);
            // Both this button and the next one are built from MM_OM_GC_T. Each calls
            // GameCenter_Script.instance.ShowAchievements when pressed.
            _BP = Camera.main.WorldToScreenPoint(MM_OM_GC_T.position);
            _BP.y = Screen.height - _BP.y;
            if (GUI.Button (new Rect (_BP.x - _BP_D.x * 0.5f, _BP.y - _BP_D.y * 0.5f, _BP_D.x, _BP_D.y), Transparent_Tex, ButtonsGUIStyle)) 
            {
                play_tap_sound();
                print("GameCenter");
                GameCenter_Script.instance.ShowAchievements();
            }
            _BP_D = WhatSize(MM_OM_GC_T);
            _BP = Camera.main.WorldToScreenPoint(MM_OM_GC_T.position);
            _BP.y = Screen.height - _BP.y;
            if (GUI.Button (new Rect (_BP.x - _BP_D.x * 0.5f, _BP.y - _BP_D.y * 0.5f, _BP_D.x, _BP_D.y), Transparent_Tex, ButtonsGUIStyle))
            {
                play_tap_sound();

                print("GameCenter");

                GameCenter_Script.instance.ShowAchievements();
            }

            _BP_D = WhatSize(MM_OM_Back_B_T);
            _BP = Camera.main.WorldToScreenPoint(MM_OM_Back_B_T.position);
            _BP.y = Screen.height - _BP.y;
            // Clearing MM_OL_Flag lets the next call fall through to the later branches.
            // MM_Buttons_T[7] is parked at x 10000, and the same Wanted_MOOG and MM_OM_OG_T reset
            // as a tab switch is done.
            if (GUI.Button (new Rect (_BP.x - _BP_D.x * 0.5f, _BP.y - _BP_D.y * 0.5f, _BP_D.x, _BP_D.y), Transparent_Tex, ButtonsGUIStyle)) 
            {
                play_tap_sound();

                MM_OL_Flag = false;
                _pos = MM_Buttons_T[7].localPosition;
                _pos.x =  10000;
                MM_Buttons_T[7].localPosition = _pos; 
                Wanted_MOOG = 0;
                _pos = MM_OM_OG_T.localPosition;
                _pos.y = 0;
                MM_OM_OG_T.localPosition = _pos;
            }
            _BP_D = WhatSize(MM_OM_Scroller_T);
            _BP = Camera.main.WorldToScreenPoint(MM_OM_Scroller_T.position);
            _BP.y = Screen.height - _BP.y;
            // RepeatButton returns true on every pass while it is held. The flag is only moved
            // from 0 to 1, so any other value already in MM_OM_Scroller_Flag is left untouched.
            if (GUI.RepeatButton (new Rect (_BP.x - _BP_D.x * 0.5f, _BP.y - _BP_D.y * 0.5f, _BP_D.x, _BP_D.y), Transparent_Tex, ButtonsGUIStyle2)) 
            {
                if (MM_OM_Scroller_Flag == 0)
                    MM_OM_Scroller_Flag = 1;
            }
        }
        else if (MM_STM_Flag == true)
        {
            // No buttons are handled while MM_STM_Flag is set.
            return;
        }
        else if (MM_OPM_Flag == true)
        {
            // The options panel has three on/off toggles, one language cycler, two panel openers
            // and Back. Each toggle flips a static setting on Game_Controller_Script and then
            // swaps its button's material.
            _BP_D = WhatSize(MM_OPM_Sound_B_T);
            _BP = Camera.main.WorldToScreenPoint(MM_OPM_Sound_B_T.position);
            _BP.y = Screen.height - _BP.y;
            if (GUI.Button (new Rect (_BP.x - _BP_D.x * 0.5f, _BP.y - _BP_D.y * 0.5f, _BP_D.x, _BP_D.y), Transparent_Tex, ButtonsGUIStyle)) 
            {
                play_tap_sound();
                // The material is picked from MM_OPM_CB_OnOff_mat by boolToInt of the new value,
                // so the button always shows the state just stored.
                Game_Controller_Script.SoundEnabled = !Game_Controller_Script.SoundEnabled;
                ((MM_OPM_Sound_B_T.GetComponent("Renderer") as Renderer)).material = MM_OPM_CB_OnOff_mat[boolToInt(Game_Controller_Script.SoundEnabled)];

                Game_Controller_Script_H.SaveData();
            }
            _BP_D = WhatSize(MM_OPM_Music_B_T);
            _BP = Camera.main.WorldToScreenPoint(MM_OPM_Music_B_T.position);
            _BP.y = Screen.height - _BP.y;
            if (GUI.Button (new Rect (_BP.x - _BP_D.x * 0.5f, _BP.y - _BP_D.y * 0.5f, _BP_D.x, _BP_D.y), Transparent_Tex, ButtonsGUIStyle)) 
            {
                play_tap_sound();
                // Same flip, material swap and save as the sound toggle, for music.
                Game_Controller_Script.MusicEnabled = !Game_Controller_Script.MusicEnabled;
                ((MM_OPM_Music_B_T.GetComponent("Renderer") as Renderer)).material = MM_OPM_CB_OnOff_mat[boolToInt(Game_Controller_Script.MusicEnabled)];

                Game_Controller_Script_H.SaveData();
            }
            _BP_D = WhatSize(MM_OPM_Tut_B_T);
            _BP = Camera.main.WorldToScreenPoint(MM_OPM_Tut_B_T.position);
            _BP.y = Screen.height - _BP.y;
            if (GUI.Button (new Rect (_BP.x - _BP_D.x * 0.5f, _BP.y - _BP_D.y * 0.5f, _BP_D.x, _BP_D.y), Transparent_Tex, ButtonsGUIStyle)) 
            {
                play_tap_sound();
                // Here the setting is saved before the material is updated; the two steps do not
                // depend on each other.
                Game_Controller_Script.Tut_Mode = !Game_Controller_Script.Tut_Mode;
                Game_Controller_Script_H.SaveData();
                ((MM_OPM_Tut_B_T.GetComponent("Renderer") as Renderer)).material = MM_OPM_CB_OnOff_mat[boolToInt(Game_Controller_Script.Tut_Mode)];
            }
            _BP_D = WhatSize(MM_OPM_language_Group);
            _BP = Camera.main.WorldToScreenPoint(MM_OPM_language_Group.position);
            _BP.y = Screen.height - _BP.y;
            if (GUI.Button (new Rect (_BP.x - _BP_D.x * 0.5f, _BP.y - _BP_D.y * 0.5f, _BP_D.x, _BP_D.y), Transparent_Tex, ButtonsGUIStyle)) 
            {
                play_tap_sound();
                // activeLanguage cycles 0 → 1 → 2 → 0; for example, 2 wraps back to 0 rather than
                // becoming 3.
                if(Localization.activeLanguage < 2)
                    Localization.activeLanguage += 1;
                else 
                    Localization.activeLanguage = 0;

                // setActiveLanguage runs after the index changes so it applies the new value.
                // setButtonLocalization then relabels the buttons, and the choice is saved last.
                Localization.instance.setActiveLanguage();
                print(Localization.activeLanguage + "");
                setButtonLocalization();
                Game_Controller_Script_H.SaveData();
            }
            _BP_D = WhatSize(MM_OPM_Credits_B_T);
            _BP = Camera.main.WorldToScreenPoint(MM_OPM_Credits_B_T.position);
            _BP.y = Screen.height - _BP.y;
            if (GUI.Button (new Rect (_BP.x - _BP_D.x * 0.5f, _BP.y - _BP_D.y * 0.5f, _BP_D.x, _BP_D.y), Transparent_Tex, ButtonsGUIStyle)) 
            {
                play_tap_sound();
                // The flags are swapped so that the next call enters the credits branch instead of
                // options. The credits text group is reset to y 0, the options panel
                // MM_Buttons_T[11] is parked, and MM_Buttons_T[12] is shown at x 5.
                MM_Credits_Flag = true;
                MM_OPM_Flag = false;
                _pos = MM_CR_Text_G_T.localPosition;
                _pos.y = 0;
                MM_CR_Text_G_T.localPosition = _pos;
                Wanted_MOOG = 0;
                _pos = MM_Buttons_T[11].localPosition;
                _pos.x =  10000;
                MM_Buttons_T[11].localPosition = _pos;
                _pos = MM_Buttons_T[12].localPosition;
                _pos.x = 5;
                MM_Buttons_T[12].localPosition = _pos; 
            }
            _BP_D = WhatSize(MM_OPM_Info_B_T);
            _BP = Camera.main.WorldToScreenPoint(MM_OPM_Info_B_T.position);
            _BP.y = Screen.height - _BP.y;
            if (GUI.Button (new Rect (_BP.x - _BP_D.x * 0.5f, _BP.y - _BP_D.y * 0.5f, _BP_D.x, _BP_D.y), Transparent_Tex, ButtonsGUIStyle)) 
            {
                play_tap_sound();
                // This mirrors the Credits opener for the info panel, MM_Buttons_T[13]. The
                // credits text and Wanted_MOOG are left alone.
                MM_Info_Flag = true;
                MM_OPM_Flag = false;
                _pos = MM_Buttons_T[11].localPosition;
                _pos.x =  10000;
                MM_Buttons_T[11].localPosition = _pos; 
                _pos = MM_Buttons_T[13].localPosition;
                _pos.x = 5;
                MM_Buttons_T[13].localPosition = _pos;
            }
            _BP_D = WhatSize(MM_OPM_Back_B_T);
            _BP = Camera.main.WorldToScreenPoint(MM_OPM_Back_B_T.position);
            _BP.y = Screen.height - _BP.y;
            if (GUI.Button (new Rect (_BP.x - _BP_D.x * 0.5f, _BP.y - _BP_D.y * 0.5f, _BP_D.x, _BP_D.y), Transparent_Tex, ButtonsGUIStyle)) 
            {
                play_tap_sound();

                // Clearing MM_OPM_Flag with no other flag set makes the next call land on the root
                // menu.
                MM_OPM_Flag = false;
                _pos = MM_Buttons_T[11].localPosition;
                _pos.x =  10000;
                MM_Buttons_T[11].localPosition = _pos; 
            }
        }
        else if (MM_Credits_Flag == true)
        {
            _BP_D = WhatSize(MM_CR_Back_B_T);
            _BP = Camera.main.WorldToScreenPoint(MM_CR_Back_B_T.position);
            _BP.y = Screen.height - _BP.y;
            if (GUI.Button (new Rect (_BP.x - _BP_D.x * 0.5f, _BP.y - _BP_D.y * 0.5f, _BP_D.x, _BP_D.y), Transparent_Tex, ButtonsGUIStyle)) 
            {
                play_tap_sound();

                // This reverses the Credits opener: options becomes active again, MM_Buttons_T[11]
                // returns to x 5 and the credits panel is parked.
                MM_Credits_Flag = false;
                MM_OPM_Flag = true;
                _pos = MM_Buttons_T[11].localPosition;
                _pos.x =  5;
                MM_Buttons_T[11].localPosition = _pos;
                _pos = MM_Buttons_T[12].localPosition;
                _pos.x =  10000;
                MM_Buttons_T[12].localPosition = _pos;
            }
            _BP_D = WhatSize(MM_CR_Scroller_T);
            _BP = Camera.main.WorldToScreenPoint(MM_CR_Scroller_T.position);
            _BP.y = Screen.height - _BP.y;
            // The credits scroller writes the same MM_OM_Scroller_Flag as the MM_OL scroller, with
            // the same 0-to-1 rule.
            if (GUI.RepeatButton (new Rect (_BP.x - _BP_D.x * 0.5f, _BP.y - _BP_D.y * 0.5f, _BP_D.x, _BP_D.y), Transparent_Tex, ButtonsGUIStyle2)) 
            {
                if (MM_OM_Scroller_Flag == 0)
                    MM_OM_Scroller_Flag = 1;
            }
        }
        else if (MM_Info_Flag == true)
        {
            _BP_D = WhatSize(MM_IN_EULA_B_T);
            _BP = Camera.main.WorldToScreenPoint(MM_IN_EULA_B_T.position);
            _BP.y = Screen.height - _BP.y;
            if (GUI.Button (new Rect (_BP.x - _BP_D.x * 0.5f, _BP.y - _BP_D.y * 0.5f, _BP_D.x, _BP_D.y), Transparent_Tex, ButtonsGUIStyle)) 
            {
                play_tap_sound();
                // Each of the three info buttons opens a fixed web address through
                // Application.OpenURL; none of them changes menu state.
                Application.OpenURL("http://tos.legal.example/legalapp/mobileeula/US/en/OTHER/");
            }
            _BP_D = WhatSize(MM_IN_PP_B_T);
            _BP = Camera.main.WorldToScreenPoint(MM_IN_PP_B_T.position);
            _BP.y = Screen.height - _BP.y;
            if (GUI.Button (new Rect (_BP.x - _BP_D.x * 0.5f, _BP.y - _BP_D.y * 0.5f, _BP_D.x, _BP_D.y), Transparent_Tex, ButtonsGUIStyle)) 
            {
                play_tap_sound();
                Application.OpenURL("http://tos.legal.example/legalapp/WEBPRIVACY/US/en/PC/");
            }
            _BP_D = WhatSize(MM_IN_TOS_B_T);
            _BP = Camera.main.WorldToScreenPoint(MM_IN_TOS_B_T.position);
            _BP.y = Screen.height - _BP.y;
            if (GUI.Button (new Rect (_BP.x - _BP_D.x * 0.5f, _BP.y - _BP_D.y * 0.5f, _BP_D.x, _BP_D.y), Transparent_Tex, ButtonsGUIStyle)) 
            {
                play_tap_sound();
                Application.OpenURL("http://tos.legal.example/legalapp/WEBTERMS/US/en/PC/");
            }
            _BP_D = WhatSize(MM_IN_Back_B_T);
            _BP = Camera.main.WorldToScreenPoint(MM_IN_Back_B_T.position);
            _BP.y = Screen.height - _BP.y;
            if (GUI.Button (new Rect (_BP.x - _BP_D.x * 0.5f, _BP.y - _BP_D.y * 0.5f, _BP_D.x, _BP_D.y), Transparent_Tex, ButtonsGUIStyle)) 
            {
                play_tap_sound();

                // This reverses the Info opener, returning to options with MM_Buttons_T[11] shown
                // at x 5 and MM_Buttons_T[13] parked.
                MM_Info_Flag = false;
                MM_OPM_Flag = true;
                _pos = MM_Buttons_T[11].localPosition;
                _pos.x =  5;
                MM_Buttons_T[11].localPosition = _pos;
                _pos = MM_Buttons_T[13].localPosition;
                _pos.x =  10000;
                MM_Buttons_T[13].localPosition = _pos;
            }
        }
        else if (MM_HM_Flag == true || MM_CM_Flag == true)
        {
            // While the hearts or CM overlay flag is set, the root buttons are suppressed, so taps
            // cannot pass through the overlay.
            return;
        }
        else
        {
            // The root menu's buttons are taken from fixed indices into MM_Buttons_T. Navigation
            // buttons do not switch screens here; they set NextMenu to a target code and
            // MenuStatus to 1.
            _BP_D = WhatSize(MM_Buttons_T[0]);
            _BP = Camera.main.WorldToScreenPoint(MM_Buttons_T[0].position);
            _BP.y = Screen.height - _BP.y;
            if (GUI.Button(new Rect(_BP.x - _BP_D.x * 0.5f, _BP.y - _BP_D.y * 0.5f, _BP_D.x, _BP_D.y),Transparent_Tex, ButtonsGUIStyle)) 
            {
                (GameObject.Find("Air_Particles").GetComponent("ParticleEmitter") as ParticleEmitter).minEmission = 0;
                (GameObject.Find("Air_Particles").GetComponent("ParticleEmitter") as ParticleEmitter).maxEmission = 0;

                // Before requesting NextMenu 3, it zeroes both emission limits of the
                // Air_Particles emitter and clears ZSM_World_Screen_Scrolling_Once. It also hides
                // any achievement popup shown by Ach_Script_H.
                ZSM_World_Screen_Scrolling_Once = false;
                play_tap_sound();
                NextMenu = 3;
                MenuStatus = 1;
                Ach_Script_H.HideAchievement();
                FlurryCommon.logEvent("Zone Select Opened", false);
            }
            _BP_D = WhatSize(MM_Buttons_T[14]);
            _BP = Camera.main.WorldToScreenPoint(MM_Buttons_T[14].position);
            _BP.y = Screen.height - _BP.y;
            if (GUI.Button(new Rect(_BP.x - _BP_D.x * 0.5f, _BP.y - _BP_D.y * 0.5f, _BP_D.x, _BP_D.y), Transparent_Tex, ButtonsGUIStyle)) 
            {
                (GameObject.Find("Air_Particles").GetComponent("ParticleEmitter") as ParticleEmitter).minEmission = 0;
                (GameObject.Find("Air_Particles").GetComponent("ParticleEmitter") as ParticleEmitter).maxEmission = 0;
                // The world group's x is moved to ZSM_WorldSelectFloatVal and the ZSM text is
                // cleared before NextMenu 0 is requested.
                _pos = ZSM_Visual_World_Group_T.localPosition;
                _pos.x = ZSM_WorldSelectFloatVal;
                ZSM_Visual_World_Group_T.localPosition = _pos;
                ZSM_Text_TM.text = "";
                play_tap_sound();
                FlurryCommon.logEvent("Endless Started", false);
                NextMenu = 0;
                MenuStatus = 1;
            }
            _BP_D = WhatSize(MM_Buttons_T[3]);
            _BP = Camera.main.WorldToScreenPoint(MM_Buttons_T[3].position);
            _BP.y = Screen.height - _BP.y;
            if (GUI.Button(new Rect(_BP.x - _BP_D.x * 0.5f, _BP.y - _BP_D.y * 0.5f, _BP_D.x, _BP_D.y),Transparent_Tex, ButtonsGUIStyle)) 
            {
                play_tap_sound();
                // With zero or fewer hearts, the hearts menu is spawned instead of navigating.
                // MM_HM_Flag then makes later calls return early until it is cleared.
                if ( Game_Controller_Script.HeartsLeft <= 0)
                {
                    Instantiate(Hearts_Menu);
                    MM_HM_Flag = true;
                    FlurryCommon.logEvent("Hearts open", false);
                }
                else
                {
                    FlurryCommon.logEvent("Chapters Select opened", false);
                    NextMenu = 4;
                    MenuStatus = 1;
                }
            }
            _BP_D = WhatSize(MM_Buttons_T[1]);
            _BP = Camera.main.WorldToScreenPoint(MM_Buttons_T[1].position);
            _BP.y = Screen.height - _BP.y;
            if (GUI.Button(new Rect(_BP.x - _BP_D.x * 0.5f, _BP.y - _BP_D.y * 0.5f, _BP_D.x, _BP_D.y),  Transparent_Tex, ButtonsGUIStyle)) {
                play_tap_sound();
                FlurryCommon.logEvent("Shop opened", false);
                // ShopStareTime is reset to 0 each time the shop is opened from here, before
                // NextMenu 2 is requested.
                Ach_Script.ShopStareTime = 0;
                NextMenu = 2;
                MenuStatus = 1;
            }
            _BP_D = WhatSize(MM_Buttons_T[2]);
            _BP = Camera.main.WorldToScreenPoint(MM_Buttons_T[2].position);
            _BP.y = Screen.height - _BP.y;
            if (GUI.Button(new Rect(_BP.x - _BP_D.x * 0.5f, _BP.y - _BP_D.y * 0.5f, _BP_D.x, _BP_D.y), Transparent_Tex, ButtonsGUIStyle)) {
                play_tap_sound();
                print("GameCenter");
                // GCAuthTry is called first, then the achievements view is shown, in the same
                // press.
                Game_Controller_Script.instance.GCAuthTry();
                GameCenter_Script.instance.ShowAchievements();
            }
            _BP_D = WhatSize(MM_Buttons_T[15]);
            _BP = Camera.main.WorldToScreenPoint(MM_Buttons_T[15].position);
            _BP.y = Screen.height - _BP.y;
            if (GUI.Button(new Rect(_BP.x - _BP_D.x * 0.5f, _BP.y - _BP_D.y * 0.5f, _BP_D.x, _BP_D.y), Transparent_Tex, ButtonsGUIStyle)) 
            {
                play_tap_sound();
                print ("Facebook");
                // SendMessage calls the named routine on the components of this GameObject,
                // passing an empty string.
                SendMessage("StartFacebookRutine","");
            }
            _BP_D = WhatSize(MM_Buttons_T[6]);
            _BP = Camera.main.WorldToScreenPoint(MM_Buttons_T[6].position);
            _BP.y = Screen.height - _BP.y;
            if (GUI.Button(new Rect(_BP.x - _BP_D.x * 0.5f, _BP.y - _BP_D.y * 0.5f, _BP_D.x, _BP_D.y), Transparent_Tex, ButtonsGUIStyle)) 
            {
                play_tap_sound();
                // Setting MM_OPM_Flag moves the next call into the options branch. The three
                // toggle materials are refreshed first so they match the current settings, and the
                // options panel MM_Buttons_T[11] is brought to x 5.
                MM_OPM_Flag = true;
                ((MM_OPM_Sound_B_T.GetComponent("Renderer") as Renderer)).material = MM_OPM_CB_OnOff_mat[boolToInt(Game_Controller_Script.SoundEnabled)];
                
                ((MM_OPM_Music_B_T.GetComponent("Renderer") as Renderer)).material = MM_OPM_CB_OnOff_mat[boolToInt(Game_Controller_Script.MusicEnabled)];
                
                ((MM_OPM_Tut_B_T.GetComponent("Renderer") as Renderer)).material = MM_OPM_CB_OnOff_mat[boolToInt(Game_Controller_Script.Tut_Mode)];

                _pos = MM_Buttons_T[11].localPosition;
                _pos.x =  5;
                MM_Buttons_T[11].localPosition = _pos; 
            }
            _BP_D = WhatSize(MM_Buttons_T[5]);
            _BP = Camera.main.WorldToScreenPoint(MM_Buttons_T[5].position);
            _BP.y = Screen.height - _BP.y;
            if (GUI.Button(new Rect(_BP.x - _BP_D.x * 0.5f, _BP.y - _BP_D.y * 0.5f, _BP_D.x, _BP_D.y), Transparent_Tex, ButtonsGUIStyle)) 
            {
                play_tap_sound();
                FlurryCommon.logEvent("Stats open", false);
                // Stats and objectives only log an event and call their display methods; they
                // change no flags in this method.
                DisplayStatsMenu();
            }
            _BP_D = WhatSize(MM_Buttons_T[4]);
            _BP = Camera.main.WorldToScreenPoint(MM_Buttons_T[4].position);
            _BP.y = Screen.height - _BP.y;
            if (GUI.Button(new Rect(_BP.x - _BP_D.x * 0.5f, _BP.y - _BP_D.y * 0.5f, _BP_D.x, _BP_D.y), Transparent_Tex, ButtonsGUIStyle)) 
            {
                play_tap_sound();
                FlurryCommon.logEvent("Objective viewed ", false);
                DisplayObjectivesListMenu();
            }
            _BP_D = WhatSize(MM_Buttons_T[9]);
            _BP = Camera.main.WorldToScreenPoint(MM_Buttons_T[9].position);
            _BP.y = Screen.height - _BP.y;
            if (GUI.Button(new Rect(_BP.x - _BP_D.x * 0.5f, _BP.y - _BP_D.y * 0.5f, _BP_D.x, _BP_D.y), Transparent_Tex, ButtonsGUIStyle)) 
            {
                play_tap_sound();
                FlurryCommon.logEvent("Hearts open", false);
                // Unlike the hearts check on MM_Buttons_T[3], this button opens the hearts menu
                // whatever HeartsLeft is. It sets MM_HM_Flag in the same way.
                Instantiate(Hearts_Menu);
                MM_HM_Flag = true;
            }
        }
    }
}
