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
		return go;
	}

	private static GameObject Prefab(string name, params Type[] scripts)
	{
		GameObject go = PlayerLoop.NewAsset(name);
		foreach (Type t in scripts) go.AddComponent(t);
		return go;
	}

	private static Camera MainCamera(GameObject parent, string name)
	{
		GameObject cam = Child(parent, name, 0, 0, 0, typeof(Camera), typeof(AudioListener));
		cam.tag = "MainCamera";
		return cam.GetComponent<Camera>();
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
		Menu_UI_Script ui = Root("Menu_UI_GO", 0, 0, 0, typeof(Menu_UI_Script), typeof(FacebookLikeRutine_Script), typeof(AudioSource)).GetComponent<Menu_UI_Script>();
		ui.MM_OPM_CB_OnOff_mat = new Material[2];
		ui.CS_Play_Button_tex = new Texture2D[2];
		ui.Hearts_Menu = Prefab("Hearts_Menu", typeof(Hearts_Menu_Script));
		ui.Stats_Menu = Prefab("Stats_Menu", typeof(Stats_Menu_Script));
		ui.exitConfirmationMenu = Prefab("ExitConfirmation_Menu", typeof(ExitConfirmation_Script));
		ui.PaidGamePopup_Menu = Prefab("PaidGamePopup_Menu", typeof(PGP_Menu_Script));
		ui.GetComponent<FacebookLikeRutine_Script>().facebookLikeMenu = Prefab("FacebookLike_Menu", typeof(FaceBookLikePopUp_Menu_Script)).transform;
		GameObject cameraGroup = Root("Camera_Group", 0, 0, -10, typeof(Menu_Camera_Script));
		MainCamera(cameraGroup, "Main Camera");
		Root("StartGameMenu", -40, 0, 0);
		GameObject main = Root("MainMenu", 0, 0, 0);
		Child(main, "MM_Heart_Group", -3, 2, 0);
		Child(Child(main, "MM_Shop", 2, -1, 0), "Shop_Counter_Text_3", 0.5f, 0.5f, 0, typeof(TextMesh));
		Root("Murphy_01", -4, -2, 0, typeof(Animation));
		Root("Air_Particles", 0, 0, 5, typeof(ParticleEmitter));
		Root("GenericMenu", 40, 0, 0);
		GameObject shop = Root("ShopMenu", 40, 0, 0);
		Root("Line_Templet", 40, 0, 100, typeof(BoxCollider));
		Root("Text_Templet", 40, 0, 100, typeof(TextMesh));
		Root("Req_Templet", 40, 0, 100, typeof(MeshRenderer));
		Root("Req_Gold_Templet", 40, 0, 100, typeof(TextMesh), typeof(MeshRenderer));
		Root("FreeItem_Templet", 40, 0, 100);
		Child(Root("ZoneSelectMenu", 80, 0, 0), "ZSM_WSS_Group", 0, 0, 0);
		Root("ChapterSelectMenu", 120, 0, 0);
		shop.AddComponent(typeof(Shop_Script));
	}

	// Scenes 2 to 4: a world's run.
	private static void World(int world)
	{
		Root("World_" + world, 0, 0, 0);
	}
}
