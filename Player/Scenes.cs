// The game's scenes for the player: for each, its root objects, the game's scripts on them in the order they start,
// and the inspector values the scripts cannot run without. Content the scripts look up and the scenes do not name
// is made by the engine stand-in as blank placeholders.
using System;
using UnityEngine;

public static class Scenes
{
	public static void Register()
	{
		PlayerLoop.Scenes.Clear();
		PlayerLoop.Scenes.Add(new System.Collections.Generic.KeyValuePair<string, Action>("Boot", Boot));
		PlayerLoop.Scenes.Add(new System.Collections.Generic.KeyValuePair<string, Action>("Menu_06", Menu));
		for (int world = 1; world <= 3; world++)
		{
			int w = world;
			PlayerLoop.Scenes.Add(new System.Collections.Generic.KeyValuePair<string, Action>("World_" + w, () => World(w)));
		}
	}

	private static GameObject Root(string name, float x, float y, float z, params Type[] scripts)
	{
		GameObject go = new GameObject(name);
		go.transform.localPosition = new Vector3(x, y, z);
		foreach (Type t in scripts) go.AddComponent(t);
		return go;
	}

	private static GameObject Child(GameObject parent, string name, float x, float y, float z, params Type[] scripts)
	{
		GameObject go = Root(name, x, y, z, scripts);
		go.transform.parent = parent.transform;
		go.transform.localPosition = new Vector3(x, y, z);
		go.transform.localScale = Vector3.one;
		return go;
	}

	private static GameObject Child(GameObject parent, string name, float x, float y, float z, float sx, float sy)
	{
		GameObject go = Child(parent, name, x, y, z);
		go.transform.localScale = new Vector3(sx, sy, 1);
		return go;
	}

	private static GameObject Prefab(string name, params Type[] scripts)
	{
		GameObject go = PlayerLoop.NewAsset(name);
		foreach (Type t in scripts) go.AddComponent(t);
		return go;
	}

	// The shop's row templates that Shop_Script clones (a row is picked by its line's collider); the line is returned.
	private static GameObject ShopTemplets(Func<string, GameObject> make)
	{
		GameObject line = make("Line_Templet");
		line.AddComponent(typeof(BoxCollider));
		foreach (string t in new[] { "Text_Templet", "Req_Templet", "Req_Gold_Templet", "FreeItem_Templet" }) make(t);
		return line;
	}

	// The stats screen (made at the menu camera's centre; a run's result screen scales it up): Back at the top left.
	private static GameObject StatsMenu()
	{
		GameObject stats = Prefab("Stats_Menu", typeof(Stats_Menu_Script));
		Child(stats, "STM_Back_Button", -7, 4.6f, 0, 0.15f, 0.15f);
		return stats;
	}

	// Scene 0: the game controller and the music, both kept across scenes.
	private static void Boot()
	{
		GameObject controller = Root("Controller", 0, 0, 0, typeof(Game_Controller_Script), typeof(Localization), typeof(videoPlayer),
			typeof(Ach_Script), typeof(GameCenter_Script), typeof(AppUpdaterCheck), typeof(AdScript), typeof(IAP_Script), typeof(SocialPluginsCommon));
		Game_Controller_Script gc = controller.GetComponent<Game_Controller_Script>();
		gc.nitoBody_mat = new Material[3];
		gc.costumes_tex = new Texture2D[16];
		gc.Loading_Image_mat_list = new Material[3];
		MusicManager_Script music = Root("MusicManager", 0, 0, 0, typeof(MusicManager_Script)).GetComponent<MusicManager_Script>();
		string[] tracks = { "Menu_Music", "Start_Music", "Run_Music", "Death_Music", "Level3_Music" };
		music.BG_Musics = new AudioSource[tracks.Length];
		for (int i = 0; i < tracks.Length; i++)
		{
			music.BG_Musics[i] = Child(music.gameObject, tracks[i], 0, 0, 0, typeof(AudioSource)).GetComponent<AudioSource>();
			music.BG_Musics[i].loop = true;
		}
	}

	// Scene 1: the menus, each group at its own place for the menu camera to move to.
	private static void Menu()
	{
		Menu_UI_Script ui = Root("Menu_UI_GO", 0, 0, 0, typeof(Menu_UI_Script), typeof(FacebookLikeRutine_Script)).GetComponent<Menu_UI_Script>();
		ui.MM_OPM_CB_OnOff_mat = new Material[2];
		ui.CS_Play_Button_tex = new Texture2D[2];
		ui.Hearts_Menu = Prefab("Hearts_Menu", typeof(Hearts_Menu_Script));
		ui.Stats_Menu = StatsMenu();
		ui.exitConfirmationMenu = Prefab("ExitConfirmation_Menu", typeof(ExitConfirmation_Script));
		ui.PaidGamePopup_Menu = Prefab("PaidGamePopup_Menu", typeof(PGP_Menu_Script));
		// The like invitation, made at the menu camera's centre: OK and Like side by side below its text.
		GameObject like = Prefab("FacebookLike_Menu", typeof(FaceBookLikePopUp_Menu_Script));
		Child(like, "OK_Button", -2, -3, 0, 0.2f, 0.1f);
		Child(like, "Like_Button", 2, -3, 0, 0.2f, 0.1f);
		ui.GetComponent<FacebookLikeRutine_Script>().facebookLikeMenu = like.transform;
		GameObject cameraGroup = Root("Camera_Group", 0, 0, -10, typeof(Menu_Camera_Script));
		Child(cameraGroup, "Main Camera", 0, 0, 0, typeof(Camera)).tag = "MainCamera";
		Root("StartGameMenu", -40, 0, 0);
		GameObject main = Root("MainMenu", 0, 0, 0);
		Child(main, "MM_Heart_Group", -3, 2, 0);
		// The objectives panel (Menu_UI_Script shows it at x 5), scaled so that a list's 16 rows of 1.75 (Ach_Script) fill
		// the screen from its top: the tabs, Game Center and Back in a column on the left, the scroller over the list.
		GameObject objectives = Child(main, "MM_Objectives_Menu", 5, 4.5f, 0, 0.35f, 0.35f);
		Child(objectives, "MM_OM_Obj_Group", -14, 0, 0);
		string[] column = { "MM_OM_Endless_Button", "MM_OM_Story_Button", "MM_OM_Lifetime_Button", "MM_OM_GC", "MM_OM_Back_Button" };
		for (int i = 0; i < column.Length; i++) Child(objectives, column[i], -34, -2 - 5 * i, 0, 0.45f, 0.22f);
		Child(objectives, "MM_OM_Scroller", -14, -13, 0, 1.8f, 2.2f);
		Child(Child(main, "MM_Shop", 2, -1, 0), "Shop_Counter_Text_3", 0.5f, 0.5f, 0);
		Root("Murphy_01", -4, -2, 0);
		Root("Air_Particles", 0, 0, 5);
		Root("GenericMenu", 40, 0, 0);
		GameObject shop = Root("ShopMenu", 40, 0, 0);
		Shop(shop);
		ShopTemplets(n => Root(n, 40, 0, 100)).transform.localScale = new Vector3(64, 13, 1);
		GameObject zones = Root("ZoneSelectMenu", 80, 0, 0);
		// Zone select's arrows sit at x 17 and -11.3 (off at 24 and -18.3): scaled to the camera's view.
		zones.transform.localScale = new Vector3(0.45f, 0.45f, 0.45f);
		Child(zones, "ZSM_WSS_Group", 0, 0, 0);
		Child(zones, "ZSM_Back_Button", -15, 10, 0, 0.4f, 0.2f);
		// The chapter rows are clones of the template, 12 units apart in a group scaled to the screen; a row is picked by a
		// raycast on its own collider (Menu_UI_Script matches the hit collider's y with the row's).
		GameObject chapterSelect = Root("ChapterSelectMenu", 120, 0, 0);
		Child(chapterSelect, "CS_Back", -7, 4.6f, 0).transform.localScale = new Vector3(0.15f, 0.15f, 1);
		GameObject rows = Child(chapterSelect, "CS_Chapters_Main_Group", -3, -1.3f, 0);
		rows.transform.localScale = new Vector3(0.12f, 0.12f, 1);
		GameObject chapters = Child(rows, "CS_Chapters_Group", 0, 0, 0);
		Child(chapters, "-item_details_templet", 0, 0, 0, typeof(BoxCollider)).GetComponent<BoxCollider>().size = new Vector3(60, 10, 1);
		// The chosen row's panel (out of view until a row is chosen) with Play in the space the row opens below itself.
		Child(Child(chapters, "item_Selection", 0, 1000, 0), "CS_OK", 20, -9, 0);
		shop.AddComponent(typeof(Shop_Script));
	}

	// The shop's layout for the camera 10 units in front (8.66 units each side, 5.77 up and down): the tab buttons on
	// the right (Shop_Script slides Tab_Group off to the right while a tab is open), the rows of the open tab on the
	// left (SM_Item_Group slides off to the left on the tab list; rows 1.5 apart, Line_Templet 6.4 wide), the buttons
	// in the right quarter where a tap does not pick a row. Scales are the buttons' sizes for their GUI rects.
	private static void Shop(GameObject shop)
	{
		Child(shop, "SM_Back", 6.6f, 4.9f, 0, 0.2f, 0.1f);
		GameObject tabs = Child(shop, "Tab_Group", 9.75f, 0, 0);
		for (int i = 0; i < 6; i++) Child(tabs, "SM_Tab_" + (i + 1), -8.25f + 2.75f * (i % 3), i < 3 ? 1.3f : -1.3f, 0, 0.22f, 0.2f);
		GameObject message = Child(shop, "SM_Message_Group", 10000, 2, 4);
		Child(message, "SM_Message_Yes_Button", -3, -2.5f, 0, 0.25f, 0.15f);
		Child(message, "SM_Message_No_Button", 0, -2.5f, 0, 0.25f, 0.15f);
		Child(shop, "SM_Busy_Group", 1000, 1, 4);
		GameObject main = Child(shop, "SM_Item_Main_Group", -1, 0, 0, 0.12f, 0.12f);
		Child(main, "SM_Currency_DMG", 96, 32, 0);
		Child(main, "SM_Resore", 120, -33, 0, 2, 0.8f);
		GameObject selection = Child(Child(main, "SM_Item_Group", -118, 0, 0, 5f / 6f, 5f / 6f), "Selection_Group", 0, 1000, 0);
		Child(selection, "SM_Buy", 112, -5, 0, 1.6f, 0.8f);
		Child(selection, "SM_Maximum", 112, -5, 0, 1.6f, 0.8f);
	}

	// Scenes 2 to 4: a world's run. The level itself (patches of ground, path points, pits, orbs and obstacles) is laid
	// out by PatchesRandomizer and Elements_Generator_Script; the HUD is seen by an orthographic camera, 1 unit = 3.2 px.
	private static void World(int world)
	{
		Root("Patches", 0, 0, 0, typeof(PatchesRandomizer), typeof(Elements_Generator_Script));
		// Missions_Script starts before Tut_Script (story missions turn the tutorial on), and Tut_Script reads a tap on a
		// hint before Controller_Script would take it for a jump (Tut_Script.TutMouseDown).
		GameObject ball = Root("Ball", 0, 0, 0, typeof(InGame_Script), typeof(Missions_Script), typeof(Tut_Script), typeof(Controller_Script), typeof(CheckPoints_Main_Script),
			typeof(Pits_Main_Script), typeof(Powerups_Main_Script), typeof(Score_and_Shaska_Displayer), typeof(Energy_Main_Script));
		InGame_Script game = ball.GetComponent<InGame_Script>();
		game.Curr_World = world;
		GameObject mesh = Child(Child(ball, "Ball_Rot_T", 0, 0, 0), "Ball_Mesh", 0, 0, 0);
		foreach (string a in new[] { "Murphy_01", "armor_anim", "wings_anim" }) Child(mesh, a, 0, 0, 0, typeof(Animation));
		// The death clip holds its last frame (Controller_Script waits for it to pass its end).
		mesh.transform.Find("Murphy_01").GetComponent<Animation>()["death"].wrapMode = WrapMode.ClampForever;
		// The folded and the gliding wings loop (Controller_Script opens them only from "idle").
		foreach (string clip in new[] { "idle", "glide_w" }) mesh.transform.Find("wings_anim").GetComponent<Animation>()[clip].wrapMode = WrapMode.Loop;
		Controller_Script run = ball.GetComponent<Controller_Script>();
		run.jump_sprite_G = Child(ball, "Jump_Sprite_Group", 0, 0, 0).transform;
		run.Fireworks_PS = Child(ball, "Fireworks", 0, 0, 0).GetComponent<ParticleSystem>();
		run.curency_texture = new Texture2D[3];
		run.Current_Hearts_Group = Prefab("Current_Hearts_Group", typeof(Current_Hearts_Script));
		Score_and_Shaska_Displayer hud = ball.GetComponent<Score_and_Shaska_Displayer>();
		hud.World1SkyTexture = new Texture2D[2];
		hud.World3SkyTexture = new Texture2D[2];
		hud.sky_mats = new Material[2];
		hud.sky_tint_mats = new Material[2];
		Tut_Script tut = ball.GetComponent<Tut_Script>();
		tut.Disc_PF = Prefab("Disc_PF");
		Child(tut.Disc_PF, "Disc_Center", 0, 0, 0, typeof(Disc_Script));
		tut.Coin_PF = Prefab("Coin_PF", typeof(Powerup_Script));
		tut.Tut_NiceWork_Group_H = Prefab("Tut_NiceWork_Group", typeof(Tut_NiceWork_Script));

		GameObject camera = Root("Main Camera", -80, 40, 0, typeof(Camera), typeof(Camera_Follow_Script));
		camera.tag = "MainCamera";
		camera.GetComponent<Camera>().orthographic = true;

		// The HUD: the buttons the scripts hit-test each at their own place (units of the HUD camera).
		GameObject hudMain = Root("HUD_Main_Group", 0, 5000, 0, typeof(InGame_Localization));
		Camera hudCam = Child(hudMain, "HUD_Camera", 0, 0, -100, typeof(Camera)).GetComponent<Camera>();
		hudCam.orthographic = true;
		hudCam.orthographicSize = 100;
		GameObject hudGroup = Child(hudMain, "HUD_Group", 0, 0, 0);
		Child(hudGroup, "HUD_Pause", -130, 85, 0);
		Child(hudGroup, "HUD_otui_left", -130, -75, 0);
		run.HBT = Child(Child(hudGroup, "HUD_Boost", -90, -80, 0), "HUD_Boost_Text", 0, 0, 0).GetComponent<TextMesh>();
		GameObject headStarts = Child(hudGroup, "HUD_Head_Start_Group", 0, -80, 0);
		for (int i = 1; i <= 3; i++) Child(headStarts, "HUD_head_start_0" + i, 30 * i, 0, 0);
		GameObject powerups = Child(hudGroup, "HUD_PU_Group", 0, 0, 0);
		foreach (string p in new[] { "HUD_Destroyer", "HUD_Magnetism", "HUD_God" }) Child(powerups, p, 190, 0, 0);
		GameObject secondWind = Child(Child(hudMain, "HUD_SecondWind", 0, -500, 0), "SW_GroupToDisappear", 0, 0, 0);
		Child(secondWind, "SW_Activate", 0, 30, 0);
		Child(secondWind, "SW_Skip", 0, -60, 0);
		GameObject pause = Child(Child(hudMain, "PauseMenu", 0, 0, 0), "PM_Elements", 0, 0, 0);
		Child(pause, "PM_Resume", 0, 30, 0);
		Child(pause, "PM_Newgame", -60, -40, 0);
		Child(pause, "PM_Exit", 60, -40, 0);
		Child(pause, "PM_GroupCenter", 0, 0, 0);
		GameObject death = Child(hudMain, "DeathMenu", 0, 0, 0);
		GameObject dm = Child(death, "DM_Elements", 0, 0, 0);
		float[] at = { -40, -35, 40, -35, -40, -75, 40, -75, -110, -35, -110, -75, 110, -75, -110, 10, -85, 10, 110, 10, 85, 10, -40, -75, 40, -75 };
		string[] dmButtons = { "DM_Newgame", "DM_Exit", "DM_Stats", "DM_Store", "DM_TW", "DM_FB", "DM_GC", "DM_Success_Hearts_Group",
			"DM_Success_HeartsLeft", "DM_Failed_Hearts_Group", "DM_Failed_HeartsLeft", "DM_Chapters", "DM_Next" };
		for (int i = 0; i < dmButtons.Length; i++) Child(dm, dmButtons[i], at[2 * i], at[2 * i + 1], 0);
		Child(dm, "DM_GroupCenter", 0, 0, 0);
		// The tutorial's skip button and the hint's tap prompt (its English text is the scene's).
		GameObject tutHud = Child(hudMain, "Tut_Group", 0, 0, 0);
		Child(tutHud, "Tut_Skip_Button", 130, 60, 0, typeof(Tut_Skip_Button));
		Child(Child(tutHud, "Tut_Text_Group", 0, 0, 0), "Tut_TTC_Text", 0, -30, 0, typeof(TextMesh)).GetComponent<TextMesh>().text = "tap to continue";
		GameObject post = Child(death, "DM_Post_Group", 0, 0, 0);
		Child(post, "DM_Post", -40, -40, 0);
		Child(post, "DM_Post_Cancel", 40, -40, 0);

		// The sound effects, in the order of Sounds_List.
		SoundManager_Script sounds = Root("Sound_Manager", 0, 0, 0, typeof(SoundManager_Script)).GetComponent<SoundManager_Script>();
		string[] effects = Enum.GetNames(typeof(Sounds_List));
		sounds.Sounds_ASs = new AudioSource[effects.Length];
		for (int i = 0; i < effects.Length; i++)
			sounds.Sounds_ASs[i] = Child(sounds.gameObject, effects[i], 0, 0, 0).GetComponent<AudioSource>();
		Root("Obstacles_Break_Sound", 0, 0, 0);

		Root("GameOver_Text", 0, 0, 0);
		Root("World_Select_Cave", 0, 0, 0);
		Child(Root("Health_CP", 0, 0, 0), "healthcheckpoint", 0, 0, 0);
		Root("Ball_Center", 0, 0, 0);
		Root("Ball_Far_Collider", 0, 0, 0);
		Root("Ball_Near_Collider", 0, 0, 0, typeof(BoxCollider)).GetComponent<BoxCollider>().size = new Vector3(10, 10, 8);
		Root("Sky", 0, 0, 0);
		Root("Orb_Collection_V_Main_Group", 0, 0, 0);
		GameObject debug = Root("Debug_Info", 0, 0, 0, typeof(framespersecond), typeof(GUIText));
		debug.GetComponent<framespersecond>().enabled = false;
		debug.GetComponent<GUIText>().enabled = false;

		// The prefabs a run instantiates.
		game.InGame_Music_Prefab_H = Prefab("InGame_Music");
		game.HUD_DreamMaker_Group_H = Prefab("HUD_DreamMaker_Group");
		game.Stats_Menu = StatsMenu();
		game.ShopPromo_Menu = Prefab("ShopPromo_Menu", typeof(ShopPromo_Script));
		game.Hearts_Menu = Prefab("Hearts_Menu", typeof(Hearts_Menu_Script));
		game.Review_Menu = Prefab("Review_Menu", typeof(ReviewMenu_Script));
		game.Confirmation_Menu = Prefab("Confirmation_Menu", typeof(ConfirmationMenu_Script));
		game.Shop_Menu = Prefab("Shop_Menu");
		Child(Child(game.Shop_Menu, "Camera_Group", 0, 0, -10, typeof(InGame_Shop_Camera_Script)), "Main Camera", 0, 0, 0, typeof(Camera));
		Child(game.Shop_Menu, "Murphy_01", -4, -2, 0);
		Child(game.Shop_Menu, "GenericMenu", 0, 0, 0);
		ShopTemplets(n => Child(game.Shop_Menu, n, 0, 0, 100));
		game.Shop_Prefab = Prefab("ShopMenu", typeof(Shop_Script));
	}
}
