/*
 * Rewrites the text of the menu labels to match Localization.activeLanguage, and moves some of
 * them. The labels sit on the main menu, credits, info, objectives, options, zone select and
 * chapter select screens. Two entries of Menus_Group_T are switched on for the whole run and
 * switched off at the end. One of three language branches then writes the same set of labels and
 * offsets, each with its own values. Afterwards it sets the language checkbox frame, refreshes the
 * language arrays, forwards the call to the stats menu if one is assigned, and copies a mission
 * title onto each chapter.
 */
using UnityEngine;

public partial class Menu_UI_Script:MonoBehaviour{
	/// <summary>
	/// Takes no arguments and returns nothing; all work is done on scene objects. Every name and
	/// path it looks up must exist, because each lookup result is used at once and a null throws
	/// NullReferenceException. The three branches write the same labels and offsets, so calling it
	/// again after the language changes overwrites every value the previous call set. Calling it
	/// twice with the same language gives the same result.
	/// </summary>
	void setButtonLocalization()
	{
		// Groups 3 and 4 are switched on before any lookup, because GameObject.Find only returns
		// active objects. Any searched object that lives under these groups would come back null
		// while they are hidden, and the .transform read would then throw. The SetActive(false)
		// calls at the end of the method hide both groups again once every step has succeeded.
		Menus_Group_T[3].gameObject.SetActive(true);
		// Menus_Group_T must have at least five entries, because indexes 1, 3 and 4 are all used
		// here. With a shorter array this line or the previous one throws
		// IndexOutOfRangeException, and that happens before any text is changed.
		Menus_Group_T[4].gameObject.SetActive(true);
		// The main-menu buttons are direct children of Menus_Group_T[1], found by name with
		// Transform.Find. Unlike GameObject.Find, Transform.Find also returns inactive children. A
		// wrong name gives null, and the method throws on the first child lookup inside a branch.
		Transform EndlessScreenButton = Menus_Group_T[1].Find("MM_Endless");
		Transform ShopScreenButton = Menus_Group_T[1].Find("MM_Shop");
		// The Play button is still looked up and written in every branch, although all three
		// branches give it identical text. A per-language Play label needs only its strings
		// changed in one branch.
		Transform PlayScreenButton = Menus_Group_T[1].Find("MM_Play");
		Transform StoryScreenButton = Menus_Group_T[1].Find("MM_Story");
		// This button carries both the trophy label pieces and MM_Objectives_Icon. Each branch
		// moves the icon along x to suit that language's label.
		Transform ObjectivesButton = Menus_Group_T[1].Find("MM_Objectives");
		// These screens are found by path with GameObject.Find, walking down from the object named
		// MainMenu. Each result's .transform is read straight away, so a renamed or missing screen
		// throws here, before any label has been touched.
		Transform creditScreen = GameObject.Find("MainMenu/MM_Credits_Menu").transform;
		Transform infoScreen = GameObject.Find("MainMenu/MM_Info_Menu").transform;
		Transform objectivesScreen = GameObject.Find("MainMenu/MM_Objectives_Menu").transform;
		Transform optionsScreen = GameObject.Find("MainMenu/MM_Options_Menu").transform;
		// ZoneSelectMenu and ChapterSelectMenu are found by bare name, so an active object with
		// that name anywhere in the scene is used. A second active object with the same name could
		// be picked instead of the intended menu.
		Transform zoneScreen = GameObject.Find("ZoneSelectMenu").transform;
		// chapterScreen supplies the back button, the progress and title pieces, and the two world
		// cards. In every branch those receive the largest share of position changes.
		Transform chapterScreen  = GameObject.Find("ChapterSelectMenu").transform;
		// Value 0 selects the English strings, 1 the French strings and 2 the Spanish strings. Any
		// other value matches no branch, so every label and offset keeps whatever it held before.
		// The checkbox frame, language arrays, stats menu and chapter titles after the branches
		// are still updated for that value.
		if( Localization.activeLanguage == 0 )
		{
			((TextMesh) EndlessScreenButton.Find("MM_Endless_Text_1").GetComponent(typeof(TextMesh))).text = "!w";
			((TextMesh) EndlessScreenButton.Find("MM_Endless_Text_2").GetComponent(typeof(TextMesh))).text = "orld\n  {__}";
			((TextMesh) EndlessScreenButton.Find("MM_Endless_Text_3").GetComponent(typeof(TextMesh))).text = "!";
			((TextMesh) EndlessScreenButton.Find("MM_Endless_Text_4").GetComponent(typeof(TextMesh))).text = "select";
			// Vector3 is a struct and localPosition is a property that returns a copy, so x is
			// changed on a local copy and written back. Assigning localPosition.x directly does
			// not compile. Only x changes, so y and z keep the values set in the scene. English
			// puts the third Endless piece at 4.55, against 5 for French and 4 for Spanish.
			Vector3 _endlessVec = EndlessScreenButton.Find("MM_Endless_Text_3").transform.localPosition;
			_endlessVec.x = 4.55f;
			// Without this write-back, the edit to _endlessVec would be lost and the piece would
			// stay wherever the previous language left it.
			EndlessScreenButton.Find("MM_Endless_Text_3").transform.localPosition = _endlessVec;
			
			((TextMesh) PlayScreenButton.Find("MM_Play_Text_1").GetComponent(typeof(TextMesh))).text = "!;p";
			((TextMesh) PlayScreenButton.Find("MM_Play_Text_2").GetComponent(typeof(TextMesh))).text = "lay\n {_";
			((TextMesh) PlayScreenButton.Find("MM_Play_Text_3").GetComponent(typeof(TextMesh))).text = "!";
			
			((TextMesh) ShopScreenButton.Find("MM_Shop_Text_1").GetComponent(typeof(TextMesh))).text = "!;s";
			((TextMesh) ShopScreenButton.Find("MM_Shop_Text_2").GetComponent(typeof(TextMesh))).text = "hop\n{_}";
			// The two Shop pieces are moved as a pair, so the first stays left of the second.
			// English uses -2.21 and 0.18, a gap of 2.39. French uses -5.03 and -2.68, a gap of
			// 2.35, and Spanish uses -4.14 and -1.76, a gap of 2.38. Changing one value of a pair
			// without the other changes that gap.
			Vector3 _vec = ShopScreenButton.Find("MM_Shop_Text_1").transform.localPosition;
			_vec.x = -2.21f;
			ShopScreenButton.Find("MM_Shop_Text_1").transform.localPosition = _vec;
			// _vec4 is read from a different child than _vec, so the first write has no effect on
			// it and the two pairs could be applied in either order.
			Vector3 _vec4 = ShopScreenButton.Find("MM_Shop_Text_2").transform.localPosition;
			_vec4.x = 0.18f;
			ShopScreenButton.Find("MM_Shop_Text_2").transform.localPosition = _vec4;
			
			((TextMesh) StoryScreenButton.Find("MM_Story_Text_1").GetComponent(typeof(TextMesh))).text = "=S      \"";
			((TextMesh) StoryScreenButton.Find("MM_Story_Text_2").GetComponent(typeof(TextMesh))).text = "TORY\n{_}";
			((TextMesh) StoryScreenButton.Find("MM_Story_Text_3").GetComponent(typeof(TextMesh))).text = "\"";
			((TextMesh) StoryScreenButton.Find("MM_Story_Text_4").GetComponent(typeof(TextMesh))).text = "MODE";
			((TextMesh) GameObject.Find("MM_Heart_Group/MM_Heart_GetMore/DM_GetMore_text1").GetComponent(typeof(TextMesh))).text = "get";
			((TextMesh) GameObject.Find("MM_Heart_Group/MM_Heart_GetMore/DM_GetMore_text2").GetComponent(typeof(TextMesh))).text = "more";
			
			// Story_Text_4 goes to x 0 in all three branches. The step therefore only clears any x
			// the object held before, and it is the same for every language.
			Vector3 _vec8 = StoryScreenButton.Find("MM_Story_Text_4").transform.localPosition;
			_vec8.x = 0;
			StoryScreenButton.Find("MM_Story_Text_4").transform.localPosition = _vec8;

			((TextMesh) ObjectivesButton.Find("MM_Objectives_Text_1").GetComponent(typeof(TextMesh))).text = "!=T";
			((TextMesh) ObjectivesButton.Find("MM_Objectives_Text_2").GetComponent(typeof(TextMesh))).text = "ROPHY\n{___}";
			
			// The trophy icon sits at x 3.58 for English, 5.24 for French and 3.54 for Spanish.
			// The French label has two more letters than the English one, and its icon sits 1.66
			// further right.
			Vector3 _vec9 = ObjectivesButton.Find("MM_Objectives_Icon").transform.localPosition;
			_vec9.x = 3.58f;
			// Only the icon moves; the two Objectives text pieces keep their scene positions in
			// every language.
			ObjectivesButton.Find("MM_Objectives_Icon").transform.localPosition = _vec9;
			
			//Credits Screen
			((TextMesh) creditScreen.Find("MM_CR_Back_Button/MM_CR_Back_Button").GetComponent(typeof(TextMesh))).text = ">back";
			((TextMesh) creditScreen.Find("MM_CR_Text_Group/MM_CR_Text_1/MM_CR_Titles").GetComponent(typeof(TextMesh))).text = "\n\n\n\n\n" +
                                           												"Game Design & Art Direction\n''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''\n\n\n" +
                                           												"Development Lead\n''''''''''''''''''''''''''''''''''''''''''''''\n\n\n" +
                                           												"Development\n''''''''''''''''''''''''''''''''\n\n\n" +
                                           												"Story\n'''''''''''''''\n\n\n" +
                                           												"Animation\n'''''''''''''''''''''''''''\n\n\n" +
                                           												"Cinematics\n'''''''''''''''''''''''''''''\n\n\n" +
                                           												"Additional Art\n'''''''''''''''''''''''''''''''''''''";
			((TextMesh) creditScreen.Find("MM_CR_Text_Group/MM_CR_Text_2/MM_CR_Titles").GetComponent(typeof(TextMesh))).text = "QA\n''''''''''''\n\n\n\n\n\n\n\n\n\n\n\n\n\n\n\n" +
														"Production\n''''''''''''''''''''''''''''\n\n\n\n" +
														"Voice Acting\n'''''''''''''''''''''''''''''''''''\n\n\n" +
														"Special Thanks\n''''''''''''''''''''''''''''''''''''''''";
			((TextMesh) infoScreen.Find("MM_IN_Back_Button/MM_OM_Back_Button").GetComponent(typeof(TextMesh))).text = ">back";
			((TextMesh) infoScreen.Find("MM_IN_Eula_Button/MM_IN_Eula_Button_Text_1").GetComponent(typeof(TextMesh))).text = ";e";
			((TextMesh) infoScreen.Find("MM_IN_Eula_Button/MM_IN_Eula_Button_Text_2").GetComponent(typeof(TextMesh))).text = "ula\n{_}";
			((TextMesh) infoScreen.Find("MM_IN_Privacy_Button/MM_IN_Privacy_Button_Text_1").GetComponent(typeof(TextMesh))).text = ";p";
			((TextMesh) infoScreen.Find("MM_IN_Privacy_Button/MM_IN_Privacy_Button_Text_2").GetComponent(typeof(TextMesh))).text = "rivacy policy\n{________}";
			((TextMesh) infoScreen.Find("MM_IN_Top_Text").GetComponent(typeof(TextMesh))).text = "By purchasing and/or using this application,\n" +
															"you agree to the terms of the End User License Agreement\n" +
															"and Zentrix Privacy Policy and Terms of Service.";
			((TextMesh) infoScreen.Find("MM_IN_TOS_Button/MM_IN_TOS_Button_Text_1").GetComponent(typeof(TextMesh))).text = ";t";
			((TextMesh) infoScreen.Find("MM_IN_TOS_Button/MM_IN_TOS_Button_Text_2").GetComponent(typeof(TextMesh))).text = "erms of service\n{_________}";
			
			// The Terms of Service pieces are placed as a pair: English uses -4.2 and 0.7. French
			// keeps 0.7 for the second piece but moves the first to -4.58, and Spanish uses -4.66
			// and 1.52.
			Vector3 _vec10 = infoScreen.Find("MM_IN_TOS_Button/MM_IN_TOS_Button_Text_1").transform.localPosition;
			_vec10.x = -4.2f;
			infoScreen.Find("MM_IN_TOS_Button/MM_IN_TOS_Button_Text_1").transform.localPosition = _vec10;
			// The second TOS piece is read, edited and written on its own copy. Its y and z are
			// left as the scene set them.
			Vector3 _vec11 = infoScreen.Find("MM_IN_TOS_Button/MM_IN_TOS_Button_Text_2").transform.localPosition;
			_vec11.x = 0.7f;
			infoScreen.Find("MM_IN_TOS_Button/MM_IN_TOS_Button_Text_2").transform.localPosition = _vec11;
	
			// The Privacy pieces follow the same pattern. English uses -3.9 and 0.6, French -2.11
			// and 0.6, and Spanish -4.66 and 1.57. French moves the first piece about 1.8 to the
			// right, a far larger shift than on the other buttons.
			Vector3 _vec12 = infoScreen.Find("MM_IN_Privacy_Button/MM_IN_Privacy_Button_Text_1").transform.localPosition;
			_vec12.x = -3.9f;
			infoScreen.Find("MM_IN_Privacy_Button/MM_IN_Privacy_Button_Text_1").transform.localPosition = _vec12;
			// Privacy_Text_2 is the longer of the two pieces in every language, so only the first
			// piece's x differs between English and French.
			Vector3 _vec13 = infoScreen.Find("MM_IN_Privacy_Button/MM_IN_Privacy_Button_Text_2").transform.localPosition;
			_vec13.x = 0.6f;
			infoScreen.Find("MM_IN_Privacy_Button/MM_IN_Privacy_Button_Text_2").transform.localPosition = _vec13;

			((TextMesh) objectivesScreen.Find("MM_OM_Back_Button/MM_OM_Back_Button_Text").GetComponent(typeof(TextMesh))).text = ">back";
			((TextMesh) objectivesScreen.Find("MM_OM_Endless_Button_Text/MM_OM_Endless_Button_Text").GetComponent(typeof(TextMesh))).text = "endless";
			((TextMesh) objectivesScreen.Find("MM_OM_Lifetime_Button_Text/MM_OM_Lifetime_Button_Text").GetComponent(typeof(TextMesh))).text = "lifetime";
			((TextMesh) objectivesScreen.Find("MM_OM_Story_Button_Text/MM_OM_Story_Button_Text").GetComponent(typeof(TextMesh))).text = "STORY";
			((TextMesh) objectivesScreen.Find("MM_OM_Tip").GetComponent(typeof(TextMesh))).text = "Complete Trophies to get Bonus Dream Orbs";

			((TextMesh) optionsScreen.Find("MM_OPM_Back_Button/MM_OPM_Back_Button_Text").GetComponent(typeof(TextMesh))).text = ">back";
			((TextMesh) optionsScreen.Find("MM_OPM_Credits_Button/MM_OPM_Credits_Text_1").GetComponent(typeof(TextMesh))).text = "=C          \"";
			((TextMesh) optionsScreen.Find("MM_OPM_Credits_Button/MM_OPM_Credits_Text_2").GetComponent(typeof(TextMesh))).text = "REDITS\n{___}";
			((TextMesh) optionsScreen.Find("MM_OPM_Credits_Button/MM_OPM_Credits_Text_3").GetComponent(typeof(TextMesh))).text = "\"";
			((TextMesh) optionsScreen.Find("MM_OPM_Info_Button/MM_OPM_Info_Text_1").GetComponent(typeof(TextMesh))).text = "=       \"";
			((TextMesh) optionsScreen.Find("MM_OPM_Info_Button/MM_OPM_Info_Text_2").GetComponent(typeof(TextMesh))).text = "I";
			((TextMesh) optionsScreen.Find("MM_OPM_Info_Button/MM_OPM_Info_Text_3").GetComponent(typeof(TextMesh))).text = "NFO";
			((TextMesh) optionsScreen.Find("MM_OPM_Info_Button/MM_OPM_Info_Text_4").GetComponent(typeof(TextMesh))).text = "\"";
			((TextMesh) optionsScreen.Find("MM_OPM_Music_Group/MM_OPM_Music_Title").GetComponent(typeof(TextMesh))).text = "Music";
			((TextMesh) optionsScreen.Find("MM_OPM_Sound_Group/MM_OPM_Sound_Title").GetComponent(typeof(TextMesh))).text = "Sound";
			((TextMesh) optionsScreen.Find("MM_OPM_Tut_Group/MM_OPM_Tut_SubTitle").GetComponent(typeof(TextMesh))).text = "(ENDLESS ONLY)";
			((TextMesh) optionsScreen.Find("MM_OPM_Tut_Group/MM_OPM_Tut_Title").GetComponent(typeof(TextMesh))).text = "Tutorial";
			((TextMesh) optionsScreen.Find("MM_OPM_language_Group/MM_OPM_language_Title").GetComponent(typeof(TextMesh))).text = "Language";
			
			((TextMesh) zoneScreen.Find("ZSM_Back_Button/ZSM_Back_Button_Text").GetComponent(typeof(TextMesh))).text = ">back";
			((TextMesh) zoneScreen.Find("ZSM_Text").GetComponent(typeof(TextMesh))).text = "tap\nto\nselect";
			((TextMesh) zoneScreen.Find("ZSM_World_Title_Group/ZSM_World_Title_1").GetComponent(typeof(TextMesh))).text = "world     : canyon";
			((TextMesh) zoneScreen.Find("ZSM_World_Title_Group/ZSM_World_Title_2").GetComponent(typeof(TextMesh))).text = "world     : sakura";
			((TextMesh) zoneScreen.Find("ZSM_World_Title_Group/ZSM_World_Title_3").GetComponent(typeof(TextMesh))).text = "world     : ruins";

			((TextMesh) chapterScreen.Find("CS_Back/CS_Back_Text").GetComponent(typeof(TextMesh))).text = "@BACK";
			((TextMesh) chapterScreen.Find("CS_Progress_Group/Title1").GetComponent(typeof(TextMesh))).text = "P";
			((TextMesh) chapterScreen.Find("CS_Progress_Group/Title2").GetComponent(typeof(TextMesh))).text = "    ROGRESS";
			((TextMesh) chapterScreen.Find("CS_Title/CS_Title_Text_1").GetComponent(typeof(TextMesh))).text = "=M";
			((TextMesh) chapterScreen.Find("CS_Title/CS_Title_Text_2").GetComponent(typeof(TextMesh))).text = "ISSION ";
			((TextMesh) chapterScreen.Find("CS_Title/CS_Title_Text_3").GetComponent(typeof(TextMesh))).text = "S";
			((TextMesh) chapterScreen.Find("CS_Title/CS_Title_Text_4").GetComponent(typeof(TextMesh))).text = "ELECT";
			
			// The chapter screen title is built from four pieces placed left to right. English
			// uses x values -2, -0.73, 0.84 and 1.96. Only x is touched, so all four pieces keep
			// their scene heights.
			Vector3 _vec14 = chapterScreen.Find("CS_Title/CS_Title_Text_1").transform.localPosition;
			_vec14.x = -2f;
			chapterScreen.Find("CS_Title/CS_Title_Text_1").transform.localPosition = _vec14;
			// Piece 2 starts 1.27 to the right of piece 1, which leaves room for the first piece's
			// text.
			Vector3 _vec15 = chapterScreen.Find("CS_Title/CS_Title_Text_2").transform.localPosition;
			_vec15.x = -0.73f;
			chapterScreen.Find("CS_Title/CS_Title_Text_2").transform.localPosition = _vec15;
			// Pieces 3 and 4 start at 0.84 and 1.96, 1.12 apart. The French branch reuses these
			// same two values.
			Vector3 _vec16 = chapterScreen.Find("CS_Title/CS_Title_Text_3").transform.localPosition;
			_vec16.x = 0.84f;
			chapterScreen.Find("CS_Title/CS_Title_Text_3").transform.localPosition = _vec16;
			// Piece 4 is the rightmost piece of the title; Spanish pushes it further out, to 2.39.
			Vector3 _vec17 = chapterScreen.Find("CS_Title/CS_Title_Text_4").transform.localPosition;
			_vec17.x = 1.96f;
			chapterScreen.Find("CS_Title/CS_Title_Text_4").transform.localPosition = _vec17;
            
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_1a_Text").GetComponent(typeof(TextMesh))).text = "T";
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_1b_Text").GetComponent(typeof(TextMesh))).text = "T";
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_1c_Text").GetComponent(typeof(TextMesh))).text = "S";
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_2a_Text").GetComponent(typeof(TextMesh))).text = "AP";
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_2b_Text").GetComponent(typeof(TextMesh))).text = "O";
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_2c_Text").GetComponent(typeof(TextMesh))).text = "ELECT";

            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_1a_Text").GetComponent(typeof(TextMesh))).text = "T";
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_1b_Text").GetComponent(typeof(TextMesh))).text = "T";
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_1c_Text").GetComponent(typeof(TextMesh))).text = "S";
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_2a_Text").GetComponent(typeof(TextMesh))).text = "AP";
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_2b_Text").GetComponent(typeof(TextMesh))).text = "O";
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_2c_Text").GetComponent(typeof(TextMesh))).text = "ELECT";
            
            // Whole vectors are assigned here, so y and z are replaced as well, unlike the
            // copy-and-edit steps above. English places the six pieces on two heights, 0 and
            // -0.069. French and Spanish lift some pieces to y 0.63 to 1, and because every branch
            // writes y, switching back to English brings them down again.
            chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_1a_Text").transform.localPosition = new Vector3( -2.1f, 0f, 0f );
            chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_1b_Text").transform.localPosition = new Vector3( -0.96f, 0f, 0f );
            chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_1c_Text").transform.localPosition = new Vector3( 0.051f, 0f, 0f );
            // The two-argument Vector3 constructor sets z to 0, so this gives the same z as the
            // three-argument calls around it.
            chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_2a_Text").transform.localPosition = new Vector3( -1.677313f, 0f );
            chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_2b_Text").transform.localPosition = new Vector3( -0.61f, -0.069f, 0f );
            // Pieces 2b and 2c share y -0.069, slightly below the 0 row of the other four pieces.
            chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_2c_Text").transform.localPosition = new Vector3( 1.23f, -0.069f, 0f );

            // World 2 receives exactly the same six positions as world 1, so the two world cards
            // look alike. Keeping them alike means editing both blocks together.
            chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_1a_Text").transform.localPosition = new Vector3( -2.1f, 0f, 0f );
            chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_1b_Text").transform.localPosition = new Vector3( -0.96f, 0f, 0f );
            chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_1c_Text").transform.localPosition = new Vector3( 0.051f, 0f, 0f );
            // As for world 1, the two-argument constructor leaves z at 0 for piece 2a.
            chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_2a_Text").transform.localPosition = new Vector3( -1.677313f, 0f );
            chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_2b_Text").transform.localPosition = new Vector3( -0.61f, -0.069f, 0f );
            chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_2c_Text").transform.localPosition = new Vector3( 1.23f, -0.069f, 0f );
		}
		else if( Localization.activeLanguage == 1 )
		{
			((TextMesh) EndlessScreenButton.Find("MM_Endless_Text_1").GetComponent(typeof(TextMesh))).text = "!;s";
			((TextMesh) EndlessScreenButton.Find("MM_Endless_Text_2").GetComponent(typeof(TextMesh))).text = "ans fin\n  {__}";
			((TextMesh) EndlessScreenButton.Find("MM_Endless_Text_3").GetComponent(typeof(TextMesh))).text = "!";
			((TextMesh) EndlessScreenButton.Find("MM_Endless_Text_4").GetComponent(typeof(TextMesh))).text = "mode";
			// The French third Endless piece sits at x 5, which is 0.45 to the right of the
			// English 4.55.
			Vector3 _endlessVec = EndlessScreenButton.Find("MM_Endless_Text_3").transform.localPosition;
			_endlessVec.x = 5f;
			// Writing the copy back moves the piece; it still keeps its scene y and z.
			EndlessScreenButton.Find("MM_Endless_Text_3").transform.localPosition = _endlessVec;
			
			((TextMesh) PlayScreenButton.Find("MM_Play_Text_1").GetComponent(typeof(TextMesh))).text = "!;p";
			((TextMesh) PlayScreenButton.Find("MM_Play_Text_2").GetComponent(typeof(TextMesh))).text = "lay\n {_";
			((TextMesh) PlayScreenButton.Find("MM_Play_Text_3").GetComponent(typeof(TextMesh))).text = "!";
			
			((TextMesh) ShopScreenButton.Find("MM_Shop_Text_1").GetComponent(typeof(TextMesh))).text = "!;m";
			((TextMesh) ShopScreenButton.Find("MM_Shop_Text_2").GetComponent(typeof(TextMesh))).text = "agasin\n{___}";
			// The French Shop pair sits at -5.03 and -2.68, both well left of the English values.
			// The first piece moves 2.82 and the second 2.86.
			Vector3 _vec = ShopScreenButton.Find("MM_Shop_Text_1").transform.localPosition;
			_vec.x = -5.03f;
			ShopScreenButton.Find("MM_Shop_Text_1").transform.localPosition = _vec;
			// The second Shop piece shifts left by 2.86 from the English 0.18 to reach -2.68.
			Vector3 _vec4 = ShopScreenButton.Find("MM_Shop_Text_2").transform.localPosition;
			_vec4.x = -2.68f;
			ShopScreenButton.Find("MM_Shop_Text_2").transform.localPosition = _vec4;
			
			((TextMesh) StoryScreenButton.Find("MM_Story_Text_1").GetComponent(typeof(TextMesh))).text = "=H         \"";
			((TextMesh) StoryScreenButton.Find("MM_Story_Text_2").GetComponent(typeof(TextMesh))).text = "ISTOIRE\n{___}";
			((TextMesh) StoryScreenButton.Find("MM_Story_Text_3").GetComponent(typeof(TextMesh))).text = "\"";
			((TextMesh) StoryScreenButton.Find("MM_Story_Text_4").GetComponent(typeof(TextMesh))).text = "MODE";
			((TextMesh) GameObject.Find("MM_Heart_Group/MM_Heart_GetMore/DM_GetMore_text1").GetComponent(typeof(TextMesh))).text = "plus";
			((TextMesh) GameObject.Find("MM_Heart_Group/MM_Heart_GetMore/DM_GetMore_text2").GetComponent(typeof(TextMesh))).text = "";
			
			// The same x 0 reset as in the other branches, repeated so the French branch also
			// fixes this piece's x.
			Vector3 _vec8 = StoryScreenButton.Find("MM_Story_Text_4").transform.localPosition;
			_vec8.x = 0;
			StoryScreenButton.Find("MM_Story_Text_4").transform.localPosition = _vec8;

			((TextMesh) ObjectivesButton.Find("MM_Objectives_Text_1").GetComponent(typeof(TextMesh))).text = "!=T";
			((TextMesh) ObjectivesButton.Find("MM_Objectives_Text_2").GetComponent(typeof(TextMesh))).text = "ROPHEES\n{___}";
			
			// At 5.24, the French icon sits 1.66 to the right of its English position.
			Vector3 _vec9 = ObjectivesButton.Find("MM_Objectives_Icon").transform.localPosition;
			_vec9.x = 5.24f;
			ObjectivesButton.Find("MM_Objectives_Icon").transform.localPosition = _vec9;
			
			//Credits Screen
			((TextMesh) creditScreen.Find("MM_CR_Back_Button/MM_CR_Back_Button").GetComponent(typeof(TextMesh))).text = ">retour";
			((TextMesh) creditScreen.Find("MM_CR_Text_Group/MM_CR_Text_1/MM_CR_Titles").GetComponent(typeof(TextMesh))).text = "\n\n\n\n\n" +
                                           												"Direction artistique et Design\n''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''\n\n\n" +
                                           												"Plan du développement\n'''''''''''''''''''''''''''''''''''''''''''''''''''\n\n\n" +
                                           												"Développement\n''''''''''''''''''''''''''''''''''\n\n\n" +
                                           												"Histoire\n'''''''''''''''''\n\n\n" +
                                           												"Animation\n'''''''''''''''''''''''''''\n\n\n" +
                                           												"Scènes cinématiques\n''''''''''''''''''''''''''''''''''''''\n\n\n" +
                                           												"Ajouts artistiques\n'''''''''''''''''''''''''''''''''''''''";
			((TextMesh) creditScreen.Find("MM_CR_Text_Group/MM_CR_Text_2/MM_CR_Titles").GetComponent(typeof(TextMesh))).text = "QA\n''''''''''''\n\n\n\n\n\n\n\n\n\n\n\n\n\n\n\n" +
														"Production\n''''''''''''''''''''''''''''\n\n\n\n" +
														"Voix\n'''''''''''''''\n\n\n" +
														"Remerciements spéciaux\n''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''";
			((TextMesh) infoScreen.Find("MM_IN_Back_Button/MM_OM_Back_Button").GetComponent(typeof(TextMesh))).text = ">retour";
			((TextMesh) infoScreen.Find("MM_IN_Eula_Button/MM_IN_Eula_Button_Text_1").GetComponent(typeof(TextMesh))).text = ";e";
			((TextMesh) infoScreen.Find("MM_IN_Eula_Button/MM_IN_Eula_Button_Text_2").GetComponent(typeof(TextMesh))).text = "ula\n{_}";
			((TextMesh) infoScreen.Find("MM_IN_Privacy_Button/MM_IN_Privacy_Button_Text_1").GetComponent(typeof(TextMesh))).text = ";v";
			((TextMesh) infoScreen.Find("MM_IN_Privacy_Button/MM_IN_Privacy_Button_Text_2").GetComponent(typeof(TextMesh))).text = "ie privée\n{____}";
			((TextMesh) infoScreen.Find("MM_IN_Top_Text").GetComponent(typeof(TextMesh))).text = "Par l'achat et/ou l'usage de cette application, \n" +
															"vous vous conformez aux termes des règles et des \n" +
															"lois concernant la vie privée et l'usage des services \n" +
															"de l' [End User License Agreement] et de l'[Zentrix].";
			((TextMesh) infoScreen.Find("MM_IN_TOS_Button/MM_IN_TOS_Button_Text_1").GetComponent(typeof(TextMesh))).text = ";t";
			((TextMesh) infoScreen.Find("MM_IN_TOS_Button/MM_IN_TOS_Button_Text_2").GetComponent(typeof(TextMesh))).text = "ermes de service\n{_________}";
			
			// The French first TOS piece goes to -4.58, 0.38 further left than English; the second
			// stays at 0.7.
			Vector3 _vec10 = infoScreen.Find("MM_IN_TOS_Button/MM_IN_TOS_Button_Text_1").transform.localPosition;
			_vec10.x = -4.58f;
			infoScreen.Find("MM_IN_TOS_Button/MM_IN_TOS_Button_Text_1").transform.localPosition = _vec10;
			// The second TOS piece gets the same x as in English, although its text differs.
			Vector3 _vec11 = infoScreen.Find("MM_IN_TOS_Button/MM_IN_TOS_Button_Text_2").transform.localPosition;
			_vec11.x = 0.7f;
			infoScreen.Find("MM_IN_TOS_Button/MM_IN_TOS_Button_Text_2").transform.localPosition = _vec11;
	
			// The French first Privacy piece moves right to -2.11, 1.79 further right than the
			// English -3.9.
			Vector3 _vec12 = infoScreen.Find("MM_IN_Privacy_Button/MM_IN_Privacy_Button_Text_1").transform.localPosition;
			_vec12.x = -2.11f;
			infoScreen.Find("MM_IN_Privacy_Button/MM_IN_Privacy_Button_Text_1").transform.localPosition = _vec12;
			// The second Privacy piece stays at 0.6, as in English.
			Vector3 _vec13 = infoScreen.Find("MM_IN_Privacy_Button/MM_IN_Privacy_Button_Text_2").transform.localPosition;
			_vec13.x = 0.6f;
			infoScreen.Find("MM_IN_Privacy_Button/MM_IN_Privacy_Button_Text_2").transform.localPosition = _vec13;

			((TextMesh) objectivesScreen.Find("MM_OM_Back_Button/MM_OM_Back_Button_Text").GetComponent(typeof(TextMesh))).text = ">retour";
			((TextMesh) objectivesScreen.Find("MM_OM_Endless_Button_Text/MM_OM_Endless_Button_Text").GetComponent(typeof(TextMesh))).text = "sans fin";
			((TextMesh) objectivesScreen.Find("MM_OM_Lifetime_Button_Text/MM_OM_Lifetime_Button_Text").GetComponent(typeof(TextMesh))).text = "eternite";
			((TextMesh) objectivesScreen.Find("MM_OM_Story_Button_Text/MM_OM_Story_Button_Text").GetComponent(typeof(TextMesh))).text = "HISTOIRE";
			((TextMesh) objectivesScreen.Find("MM_OM_Tip").GetComponent(typeof(TextMesh))).text = "Remporte les Trophées pour recevoir des Orbes de Songes en Bonus";

			((TextMesh) optionsScreen.Find("MM_OPM_Back_Button/MM_OPM_Back_Button_Text").GetComponent(typeof(TextMesh))).text = ">retour";
			((TextMesh) optionsScreen.Find("MM_OPM_Credits_Button/MM_OPM_Credits_Text_1").GetComponent(typeof(TextMesh))).text = "=C          \"";
			((TextMesh) optionsScreen.Find("MM_OPM_Credits_Button/MM_OPM_Credits_Text_2").GetComponent(typeof(TextMesh))).text = "REDITS\n{___}";
			((TextMesh) optionsScreen.Find("MM_OPM_Credits_Button/MM_OPM_Credits_Text_3").GetComponent(typeof(TextMesh))).text = "\"";
			((TextMesh) optionsScreen.Find("MM_OPM_Info_Button/MM_OPM_Info_Text_1").GetComponent(typeof(TextMesh))).text = "=       \"";
			((TextMesh) optionsScreen.Find("MM_OPM_Info_Button/MM_OPM_Info_Text_2").GetComponent(typeof(TextMesh))).text = "I";
			((TextMesh) optionsScreen.Find("MM_OPM_Info_Button/MM_OPM_Info_Text_3").GetComponent(typeof(TextMesh))).text = "NFO";
			((TextMesh) optionsScreen.Find("MM_OPM_Info_Button/MM_OPM_Info_Text_4").GetComponent(typeof(TextMesh))).text = "\"";
			((TextMesh) optionsScreen.Find("MM_OPM_Music_Group/MM_OPM_Music_Title").GetComponent(typeof(TextMesh))).text = "Musique";
			((TextMesh) optionsScreen.Find("MM_OPM_Sound_Group/MM_OPM_Sound_Title").GetComponent(typeof(TextMesh))).text = "Son";
			((TextMesh) optionsScreen.Find("MM_OPM_Tut_Group/MM_OPM_Tut_SubTitle").GetComponent(typeof(TextMesh))).text = "(sans fin seulement)";
			((TextMesh) optionsScreen.Find("MM_OPM_Tut_Group/MM_OPM_Tut_Title").GetComponent(typeof(TextMesh))).text = "Didacticiel";
			((TextMesh) optionsScreen.Find("MM_OPM_language_Group/MM_OPM_language_Title").GetComponent(typeof(TextMesh))).text = "Langue";
				
			((TextMesh) zoneScreen.Find("ZSM_Back_Button/ZSM_Back_Button_Text").GetComponent(typeof(TextMesh))).text = ">retour";
			((TextMesh) zoneScreen.Find("ZSM_Text").GetComponent(typeof(TextMesh))).text = "cliquer\npour\nselectionner";
			((TextMesh) zoneScreen.Find("ZSM_World_Title_Group/ZSM_World_Title_1").GetComponent(typeof(TextMesh))).text = "monde     : canyon";
			((TextMesh) zoneScreen.Find("ZSM_World_Title_Group/ZSM_World_Title_2").GetComponent(typeof(TextMesh))).text = "monde     : sakura";
			((TextMesh) zoneScreen.Find("ZSM_World_Title_Group/ZSM_World_Title_3").GetComponent(typeof(TextMesh))).text = "monde     : ruins";

			((TextMesh) chapterScreen.Find("CS_Back/CS_Back_Text").GetComponent(typeof(TextMesh))).text = "@RETOUR";
			((TextMesh) chapterScreen.Find("CS_Progress_Group/Title1").GetComponent(typeof(TextMesh))).text = "P";
			((TextMesh) chapterScreen.Find("CS_Progress_Group/Title2").GetComponent(typeof(TextMesh))).text = "    ROGRESSION";
			((TextMesh) chapterScreen.Find("CS_Title/CS_Title_Text_1").GetComponent(typeof(TextMesh))).text = "=M";
			((TextMesh) chapterScreen.Find("CS_Title/CS_Title_Text_2").GetComponent(typeof(TextMesh))).text = "ISSIONS";
			((TextMesh) chapterScreen.Find("CS_Title/CS_Title_Text_3").GetComponent(typeof(TextMesh))).text = "";
			((TextMesh) chapterScreen.Find("CS_Title/CS_Title_Text_4").GetComponent(typeof(TextMesh))).text = "";
			
			// The French title fills only pieces 1 and 2 and leaves pieces 3 and 4 empty. Pieces 1
			// and 2 move right, to -0.9 and 0.62, against -2 and -0.73 in English.
			Vector3 _vec14 = chapterScreen.Find("CS_Title/CS_Title_Text_1").transform.localPosition;
			_vec14.x = -0.9f;
			chapterScreen.Find("CS_Title/CS_Title_Text_1").transform.localPosition = _vec14;
			// Piece 2 sits 1.52 to the right of piece 1 here, compared with 1.27 in English.
			Vector3 _vec15 = chapterScreen.Find("CS_Title/CS_Title_Text_2").transform.localPosition;
			_vec15.x = 0.62f;
			chapterScreen.Find("CS_Title/CS_Title_Text_2").transform.localPosition = _vec15;
			// Piece 3 has empty text in this branch but is still placed at 0.84. Switching to a
			// language that fills it again then finds it at a known x.
			Vector3 _vec16 = chapterScreen.Find("CS_Title/CS_Title_Text_3").transform.localPosition;
			_vec16.x = 0.84f;
			chapterScreen.Find("CS_Title/CS_Title_Text_3").transform.localPosition = _vec16;
			// Piece 4 is also empty in this branch yet is reset to 1.96, the same value English
			// uses.
			Vector3 _vec17 = chapterScreen.Find("CS_Title/CS_Title_Text_4").transform.localPosition;
			_vec17.x = 1.96f;
			chapterScreen.Find("CS_Title/CS_Title_Text_4").transform.localPosition = _vec17;
            
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_1a_Text").GetComponent(typeof(TextMesh))).text = "C";
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_1b_Text").GetComponent(typeof(TextMesh))).text = "P";
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_1c_Text").GetComponent(typeof(TextMesh))).text = "S";
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_2a_Text").GetComponent(typeof(TextMesh))).text = "LIQUER";
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_2b_Text").GetComponent(typeof(TextMesh))).text = "OUR";
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_2c_Text").GetComponent(typeof(TextMesh))).text = "ELECTIONNER";
            
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_1a_Text").GetComponent(typeof(TextMesh))).text = "C";
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_1b_Text").GetComponent(typeof(TextMesh))).text = "P";
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_1c_Text").GetComponent(typeof(TextMesh))).text = "S";
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_2a_Text").GetComponent(typeof(TextMesh))).text = "LIQUER";
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_2b_Text").GetComponent(typeof(TextMesh))).text = "OUR";
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_2c_Text").GetComponent(typeof(TextMesh))).text = "ELECTIONNER";
            
            // The French world pieces form two rows: 1a, 1b, 2a and 2b at y 0.65 or 0.63, and 1c
            // with 2c at y 0. Pieces 1b and 2b move right to x 1 and 1.79, where English places
            // them at -0.96 and -0.61.
            chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_1a_Text").transform.localPosition = new Vector3( -1.8f, 0.65f, 0f );
            chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_1b_Text").transform.localPosition = new Vector3( 1f, 0.63f, 0f );
            chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_1c_Text").transform.localPosition = new Vector3( -1.82f, 0f, 0f );
            // 2a goes to -0.56 on the upper row, which puts it between 1a at -1.8 and 1b at 1.
            chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_2a_Text").transform.localPosition = new Vector3( -0.56f, 0.65f, 0f );
            chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_2b_Text").transform.localPosition = new Vector3( 1.79f, 0.63f, 0f );
            // 2c goes to x 0.37 on the lower row, to the right of 1c at -1.82.
            chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_2c_Text").transform.localPosition = new Vector3( 0.37f, 0f, 0f );

            // World 2 copies the six French positions of world 1 exactly, as in the other
            // branches.
            chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_1a_Text").transform.localPosition = new Vector3( -1.8f, 0.65f, 0f );
            chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_1b_Text").transform.localPosition = new Vector3( 1f, 0.63f, 0f );
            chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_1c_Text").transform.localPosition = new Vector3( -1.82f, 0f, 0f );
            // 2a and 2b on world 2 use the same upper-row heights, 0.65 and 0.63, as on world 1.
            chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_2a_Text").transform.localPosition = new Vector3( -0.56f, 0.65f, 0f );
            chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_2b_Text").transform.localPosition = new Vector3( 1.79f, 0.63f, 0f );
            chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_2c_Text").transform.localPosition = new Vector3( 0.37f, 0f, 0f );
		}
		else if( Localization.activeLanguage == 2 )
		{
			((TextMesh) EndlessScreenButton.Find("MM_Endless_Text_1").GetComponent(typeof(TextMesh))).text = "!;s";
			((TextMesh) EndlessScreenButton.Find("MM_Endless_Text_2").GetComponent(typeof(TextMesh))).text = "in fin\n {__}";
			((TextMesh) EndlessScreenButton.Find("MM_Endless_Text_3").GetComponent(typeof(TextMesh))).text = "!";
			((TextMesh) EndlessScreenButton.Find("MM_Endless_Text_4").GetComponent(typeof(TextMesh))).text = "modo";
			// The Spanish third Endless piece goes to x 4, 0.55 left of the English 4.55.
			Vector3 _endlessVec = EndlessScreenButton.Find("MM_Endless_Text_3").transform.localPosition;
			_endlessVec.x = 4f;
			// As elsewhere, only x changes and the scene y and z are kept.
			EndlessScreenButton.Find("MM_Endless_Text_3").transform.localPosition = _endlessVec;
			
			((TextMesh) PlayScreenButton.Find("MM_Play_Text_1").GetComponent(typeof(TextMesh))).text = "!;p";
			((TextMesh) PlayScreenButton.Find("MM_Play_Text_2").GetComponent(typeof(TextMesh))).text = "lay\n {_";
			((TextMesh) PlayScreenButton.Find("MM_Play_Text_3").GetComponent(typeof(TextMesh))).text = "!";
			
			((TextMesh) ShopScreenButton.Find("MM_Shop_Text_1").GetComponent(typeof(TextMesh))).text = "!;t";
			((TextMesh) ShopScreenButton.Find("MM_Shop_Text_2").GetComponent(typeof(TextMesh))).text = "ienda\n{__}";
			// The Spanish Shop pair sits at -4.14 and -1.76, between the English and French
			// positions.
			Vector3 _vec = ShopScreenButton.Find("MM_Shop_Text_1").transform.localPosition;
			_vec.x = -4.14f;
			ShopScreenButton.Find("MM_Shop_Text_1").transform.localPosition = _vec;
			// The second Shop piece moves to -1.76, 1.94 left of English, which keeps the gap
			// between the pieces near 2.38.
			Vector3 _vec4 = ShopScreenButton.Find("MM_Shop_Text_2").transform.localPosition;
			_vec4.x = -1.76f;
			ShopScreenButton.Find("MM_Shop_Text_2").transform.localPosition = _vec4;
			
			((TextMesh) StoryScreenButton.Find("MM_Story_Text_1").GetComponent(typeof(TextMesh))).text = "=H         \"";
			((TextMesh) StoryScreenButton.Find("MM_Story_Text_2").GetComponent(typeof(TextMesh))).text = "ISTORIA\n{___}";
			((TextMesh) StoryScreenButton.Find("MM_Story_Text_3").GetComponent(typeof(TextMesh))).text = "\"";
			((TextMesh) StoryScreenButton.Find("MM_Story_Text_4").GetComponent(typeof(TextMesh))).text = "MODO";
			((TextMesh) GameObject.Find("MM_Heart_Group/MM_Heart_GetMore/DM_GetMore_text1").GetComponent(typeof(TextMesh))).text = "obten";
			((TextMesh) GameObject.Find("MM_Heart_Group/MM_Heart_GetMore/DM_GetMore_text2").GetComponent(typeof(TextMesh))).text = "mas";
			
			// The same x 0 reset for Story_Text_4, present in every branch.
			Vector3 _vec8 = StoryScreenButton.Find("MM_Story_Text_4").transform.localPosition;
			_vec8.x = 0;
			StoryScreenButton.Find("MM_Story_Text_4").transform.localPosition = _vec8;

			((TextMesh) ObjectivesButton.Find("MM_Objectives_Text_1").GetComponent(typeof(TextMesh))).text = "!=T";
			((TextMesh) ObjectivesButton.Find("MM_Objectives_Text_2").GetComponent(typeof(TextMesh))).text = "ROFEO\n{___}";
			
			// The Spanish trophy icon sits at 3.54, only 0.04 left of English.
			Vector3 _vec9 = ObjectivesButton.Find("MM_Objectives_Icon").transform.localPosition;
			_vec9.x = 3.54f;
			ObjectivesButton.Find("MM_Objectives_Icon").transform.localPosition = _vec9;
			
			//Credits Screen
			((TextMesh) creditScreen.Find("MM_CR_Back_Button/MM_CR_Back_Button").GetComponent(typeof(TextMesh))).text = ">atras";
			((TextMesh) creditScreen.Find("MM_CR_Text_Group/MM_CR_Text_1/MM_CR_Titles").GetComponent(typeof(TextMesh))).text = "\n\n\n\n\n" +
                                           												"Diseño de Juego Y Dirección de Arte\n'''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''\n\n\n" +
                                           												"Lider del Desarrollo\n'''''''''''''''''''''''''''''''''''''''''''''''''\n\n\n" +
                                           												"Desarrollo\n'''''''''''''''''''''''''''\n\n\n" +
                                           												"Historia\n'''''''''''''''''''\n\n\n" +
                                           												"Animación\n'''''''''''''''''''''''''''\n\n\n" +
                                           												"Cinemáticas\n'''''''''''''''''''''''''''''\n\n\n" +
                                           												"Arte Adicional\n'''''''''''''''''''''''''''''''''''''";
			((TextMesh) creditScreen.Find("MM_CR_Text_Group/MM_CR_Text_2/MM_CR_Titles").GetComponent(typeof(TextMesh))).text = "QA\n''''''''''''\n\n\n\n\n\n\n\n\n\n\n\n\n\n\n\n" +
														"Producción\n''''''''''''''''''''''''''''\n\n\n\n" +
														"Actuación de Voz\n''''''''''''''''''''''''''''''''''''''''''''\n\n\n" +
														"Agradecimiento Especial\n'''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''''";
			((TextMesh) infoScreen.Find("MM_IN_Back_Button/MM_OM_Back_Button").GetComponent(typeof(TextMesh))).text = ">atras";
			((TextMesh) infoScreen.Find("MM_IN_Eula_Button/MM_IN_Eula_Button_Text_1").GetComponent(typeof(TextMesh))).text = ";e";
			((TextMesh) infoScreen.Find("MM_IN_Eula_Button/MM_IN_Eula_Button_Text_2").GetComponent(typeof(TextMesh))).text = "ula\n{_}";
			((TextMesh) infoScreen.Find("MM_IN_Privacy_Button/MM_IN_Privacy_Button_Text_1").GetComponent(typeof(TextMesh))).text = ";p";
			((TextMesh) infoScreen.Find("MM_IN_Privacy_Button/MM_IN_Privacy_Button_Text_2").GetComponent(typeof(TextMesh))).text = "oliza de privacidad\n{________}";
			((TextMesh) infoScreen.Find("MM_IN_Top_Text").GetComponent(typeof(TextMesh))).text = "Al comprar y/o usar esta aplicación, usted acepta los \n" +
															"términos del Acuerdo de Licencia de Usuario Final y \"Zentrix\" \n" +
															"Póliza de Privacidad y los Términos de Servicio.";
			((TextMesh) infoScreen.Find("MM_IN_TOS_Button/MM_IN_TOS_Button_Text_1").GetComponent(typeof(TextMesh))).text = ";t";
			((TextMesh) infoScreen.Find("MM_IN_TOS_Button/MM_IN_TOS_Button_Text_2").GetComponent(typeof(TextMesh))).text = "erminos de servicio\n{_________}";
			
			// Spanish moves the first TOS piece to -4.66 and the second to 1.52. The second piece
			// sits 0.82 further right than in English or French.
			Vector3 _vec10 = infoScreen.Find("MM_IN_TOS_Button/MM_IN_TOS_Button_Text_1").transform.localPosition;
			_vec10.x = -4.66f;
			infoScreen.Find("MM_IN_TOS_Button/MM_IN_TOS_Button_Text_1").transform.localPosition = _vec10;
			// Spanish is the only language that moves the second TOS piece off 0.7.
			Vector3 _vec11 = infoScreen.Find("MM_IN_TOS_Button/MM_IN_TOS_Button_Text_2").transform.localPosition;
			_vec11.x = 1.52f;
			infoScreen.Find("MM_IN_TOS_Button/MM_IN_TOS_Button_Text_2").transform.localPosition = _vec11;
	
			// The Spanish Privacy pair uses -4.66 and 1.57. The first piece shares its x with the
			// first TOS piece.
			Vector3 _vec12 = infoScreen.Find("MM_IN_Privacy_Button/MM_IN_Privacy_Button_Text_1").transform.localPosition;
			_vec12.x = -4.66f;
			infoScreen.Find("MM_IN_Privacy_Button/MM_IN_Privacy_Button_Text_1").transform.localPosition = _vec12;
			// The second Privacy piece moves to 1.57, 0.97 right of the 0.6 used by English and
			// French.
			Vector3 _vec13 = infoScreen.Find("MM_IN_Privacy_Button/MM_IN_Privacy_Button_Text_2").transform.localPosition;
			_vec13.x = 1.57f;
			infoScreen.Find("MM_IN_Privacy_Button/MM_IN_Privacy_Button_Text_2").transform.localPosition = _vec13;

			((TextMesh) objectivesScreen.Find("MM_OM_Back_Button/MM_OM_Back_Button_Text").GetComponent(typeof(TextMesh))).text = ">atras";
			((TextMesh) objectivesScreen.Find("MM_OM_Endless_Button_Text/MM_OM_Endless_Button_Text").GetComponent(typeof(TextMesh))).text = "sin fin";
			((TextMesh) objectivesScreen.Find("MM_OM_Lifetime_Button_Text/MM_OM_Lifetime_Button_Text").GetComponent(typeof(TextMesh))).text = "total";
			((TextMesh) objectivesScreen.Find("MM_OM_Story_Button_Text/MM_OM_Story_Button_Text").GetComponent(typeof(TextMesh))).text = "HISTORIA";
			((TextMesh) objectivesScreen.Find("MM_OM_Tip").GetComponent(typeof(TextMesh))).text = "Completa Trofeos para conseguir Orbes de Sueño de Bono";

			((TextMesh) optionsScreen.Find("MM_OPM_Back_Button/MM_OPM_Back_Button_Text").GetComponent(typeof(TextMesh))).text = ">atras";
			((TextMesh) optionsScreen.Find("MM_OPM_Credits_Button/MM_OPM_Credits_Text_1").GetComponent(typeof(TextMesh))).text = "=C            \"";
			((TextMesh) optionsScreen.Find("MM_OPM_Credits_Button/MM_OPM_Credits_Text_2").GetComponent(typeof(TextMesh))).text = "REDITOS\n{____}";
			((TextMesh) optionsScreen.Find("MM_OPM_Credits_Button/MM_OPM_Credits_Text_3").GetComponent(typeof(TextMesh))).text = "\"";
			((TextMesh) optionsScreen.Find("MM_OPM_Info_Button/MM_OPM_Info_Text_1").GetComponent(typeof(TextMesh))).text = "=       \"";
			((TextMesh) optionsScreen.Find("MM_OPM_Info_Button/MM_OPM_Info_Text_2").GetComponent(typeof(TextMesh))).text = "I";
			((TextMesh) optionsScreen.Find("MM_OPM_Info_Button/MM_OPM_Info_Text_3").GetComponent(typeof(TextMesh))).text = "NFO";
			((TextMesh) optionsScreen.Find("MM_OPM_Info_Button/MM_OPM_Info_Text_4").GetComponent(typeof(TextMesh))).text = "\"";
			((TextMesh) optionsScreen.Find("MM_OPM_Music_Group/MM_OPM_Music_Title").GetComponent(typeof(TextMesh))).text = "Musica";
			((TextMesh) optionsScreen.Find("MM_OPM_Sound_Group/MM_OPM_Sound_Title").GetComponent(typeof(TextMesh))).text = "Sonido";
			((TextMesh) optionsScreen.Find("MM_OPM_Tut_Group/MM_OPM_Tut_SubTitle").GetComponent(typeof(TextMesh))).text = "(SOLO SIN FIN)";
			((TextMesh) optionsScreen.Find("MM_OPM_Tut_Group/MM_OPM_Tut_Title").GetComponent(typeof(TextMesh))).text = "Tutorial";
			((TextMesh) optionsScreen.Find("MM_OPM_language_Group/MM_OPM_language_Title").GetComponent(typeof(TextMesh))).text = "Idioma";
			
			((TextMesh) zoneScreen.Find("ZSM_Back_Button/ZSM_Back_Button_Text").GetComponent(typeof(TextMesh))).text = ">atras";
			((TextMesh) zoneScreen.Find("ZSM_Text").GetComponent(typeof(TextMesh))).text = "pulsa\npara\nseleccionar";
			((TextMesh) zoneScreen.Find("ZSM_World_Title_Group/ZSM_World_Title_1").GetComponent(typeof(TextMesh))).text = "mundo     : canyon";
			((TextMesh) zoneScreen.Find("ZSM_World_Title_Group/ZSM_World_Title_2").GetComponent(typeof(TextMesh))).text = "mundo     : sakura";
			((TextMesh) zoneScreen.Find("ZSM_World_Title_Group/ZSM_World_Title_3").GetComponent(typeof(TextMesh))).text = "mundo     : ruins";

			((TextMesh) chapterScreen.Find("CS_Back/CS_Back_Text").GetComponent(typeof(TextMesh))).text = "@ATRAS";
			((TextMesh) chapterScreen.Find("CS_Progress_Group/Title1").GetComponent(typeof(TextMesh))).text = "P";
			((TextMesh) chapterScreen.Find("CS_Progress_Group/Title2").GetComponent(typeof(TextMesh))).text = "    ROGRESO";
			((TextMesh) chapterScreen.Find("CS_Title/CS_Title_Text_1").GetComponent(typeof(TextMesh))).text = "=M";
			((TextMesh) chapterScreen.Find("CS_Title/CS_Title_Text_2").GetComponent(typeof(TextMesh))).text = "ISION ";
			((TextMesh) chapterScreen.Find("CS_Title/CS_Title_Text_3").GetComponent(typeof(TextMesh))).text = "S";
			((TextMesh) chapterScreen.Find("CS_Title/CS_Title_Text_4").GetComponent(typeof(TextMesh))).text = "ELECCIONAR";
			
			// The Spanish title fills all four pieces and uses x -2, -0.84, 0.35 and 2.39. Only
			// piece 1 keeps its English x.
			Vector3 _vec14 = chapterScreen.Find("CS_Title/CS_Title_Text_1").transform.localPosition;
			_vec14.x = -2f;
			chapterScreen.Find("CS_Title/CS_Title_Text_1").transform.localPosition = _vec14;
			// Piece 2 moves 0.11 left of English, to -0.84.
			Vector3 _vec15 = chapterScreen.Find("CS_Title/CS_Title_Text_2").transform.localPosition;
			_vec15.x = -0.84f;
			chapterScreen.Find("CS_Title/CS_Title_Text_2").transform.localPosition = _vec15;
			// Piece 3 moves to 0.35, 0.49 left of the 0.84 used by English and French.
			Vector3 _vec16 = chapterScreen.Find("CS_Title/CS_Title_Text_3").transform.localPosition;
			_vec16.x = 0.35f;
			chapterScreen.Find("CS_Title/CS_Title_Text_3").transform.localPosition = _vec16;
			// Piece 4 goes to 2.39, 0.43 right of the English 1.96, the largest x this piece takes
			// in any language.
			Vector3 _vec17 = chapterScreen.Find("CS_Title/CS_Title_Text_4").transform.localPosition;
			_vec17.x = 2.39f;
			chapterScreen.Find("CS_Title/CS_Title_Text_4").transform.localPosition = _vec17;
            
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_1a_Text").GetComponent(typeof(TextMesh))).text = "P";
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_1b_Text").GetComponent(typeof(TextMesh))).text = "P";
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_1c_Text").GetComponent(typeof(TextMesh))).text = "S";
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_2a_Text").GetComponent(typeof(TextMesh))).text = "ULSA";
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_2b_Text").GetComponent(typeof(TextMesh))).text = "ARA";
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_2c_Text").GetComponent(typeof(TextMesh))).text = "ELECCIONAR";
            
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_1a_Text").GetComponent(typeof(TextMesh))).text = "P";
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_1b_Text").GetComponent(typeof(TextMesh))).text = "P";
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_1c_Text").GetComponent(typeof(TextMesh))).text = "S";
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_2a_Text").GetComponent(typeof(TextMesh))).text = "ULSA";
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_2b_Text").GetComponent(typeof(TextMesh))).text = "ARA";
            ((TextMesh) chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_2c_Text").GetComponent(typeof(TextMesh))).text = "ELECCIONAR";

            // The Spanish world pieces use two rows: y 1 or 0.9 for 1a, 1b, 2a and 2b, and y 0.27
            // or 0.19 for 1c and 2c. These heights are all above the French ones.
            chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_1a_Text").transform.localPosition = new Vector3( -1.33f, 1f, 0f );
            chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_1b_Text").transform.localPosition = new Vector3( 0.61f, 1f, 0f );
            chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_1c_Text").transform.localPosition = new Vector3( -1.77f, 0.27f, 0f );
            // 2a sits at -0.48 between 1a at -1.33 and 1b at 0.61, at y 0.9, just below their row
            // at 1.
            chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_2a_Text").transform.localPosition = new Vector3( -0.48f, 0.9f, 0f );
            chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_2b_Text").transform.localPosition = new Vector3( 1.25f, 0.9f, 0f );
            // 2c sits at x 0.23 and y 0.19, just below 1c at y 0.27.
            chapterScreen.Find("CS_Worlds/CS_World_1/CS_World_Text/CS_World_2c_Text").transform.localPosition = new Vector3( 0.23f, 0.19f, 0f );

            // World 2 repeats the six Spanish positions of world 1.
            chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_1a_Text").transform.localPosition = new Vector3( -1.33f, 1f, 0f );
            chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_1b_Text").transform.localPosition = new Vector3( 0.61f, 1f, 0f );
            chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_1c_Text").transform.localPosition = new Vector3( -1.77f, 0.27f, 0f );
            // As on world 1, the world 2 pieces 2a and 2b share y 0.9.
            chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_2a_Text").transform.localPosition = new Vector3( -0.48f, 0.9f, 0f );
            chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_2b_Text").transform.localPosition = new Vector3( 1.25f, 0.9f, 0f );
            chapterScreen.Find("CS_Worlds/CS_World_2/CS_World_Text/CS_World_2c_Text").transform.localPosition = new Vector3( 0.23f, 0.19f, 0f );
		}
		
		// MM_OPM_language_Group is a field of this class, separate from the optionsScreen lookup
		// above. Renderer.material gives this renderer its own material instance, so the frame
		// change touches only this checkbox. A missing MM_OPM_language_CB child or a missing
		// MeshRenderer throws here.
		Material _selectedLangMaterial = ((MeshRenderer)MM_OPM_language_Group.Find("MM_OPM_language_CB").GetComponent(typeof(MeshRenderer))).material;
		// The third argument is activeLanguage plus one: English 0 gives 1, French 1 gives 2 and
		// Spanish 2 gives 3. The two leading 2 arguments are passed unchanged for every language.
		// A value outside 0 to 2 still reaches this call, for example 5 passes 6.
		SetFrameInSpriteSheet(2, 2, Localization.activeLanguage+1, _selectedLangMaterial);
		
		// Runs after the on-screen labels are written and before the chapter loop, which reads
		// Localization.Missions_Titles. Keep this call ahead of that loop if the steps are
		// reordered.
		Localization.instance.setLanguageArrays();
		
		// A Unity object tests false when it is null or destroyed, so the stats menu is only
		// relabelled when Stats_Menu_H is assigned and alive. The cast inside expects a
		// Stats_Menu_Script on it, and the call throws if GetComponent finds none.
		if( Stats_Menu_H )
		{
			((Stats_Menu_Script)Stats_Menu_H.GetComponent(typeof(Stats_Menu_Script))).setButtonLocalization();
		}
		
		// Each chapter transform takes its title from Localization.Missions_Titles at the same
		// index, so that array needs at least CS_Chapters_T.Length entries. With 5 chapters,
		// indexes 0 to 4 are read. An empty CS_Chapters_T skips the loop. Each chapter also needs
		// a child named Title with a TextMesh, looked up here by type name rather than typeof.
		for( int _chapter = 0; _chapter < CS_Chapters_T.Length; _chapter++ )
		{
			((TextMesh)CS_Chapters_T[_chapter].Find("Title").GetComponent("TextMesh")).text = Localization.Missions_Titles[_chapter];
		}
		
		// Switches group 3 off again after all lookups that needed it active. This is reached only
		// if every earlier step succeeded, so an exception above leaves the group showing.
		Menus_Group_T[3].gameObject.SetActive(false);
		// Group 4 is hidden last, so both groups end inactive after a successful run, whatever
		// state they were in before the call.
		Menus_Group_T[4].gameObject.SetActive(false);
	}
}
