using System;
using System.IO;
using System.Linq;
using Xunit;

// The menu jobs J2 to J9 through the player, and the rules they rest on.
public class MenuTests
{
	// A save made by a first start, its Facebook-like invitation closed, so later starts open on the idle main menu.
	internal static string MenuSave(Action<GameSession> arrange = null)
	{
		string prefs = GameSession.NewPrefsFile();
		using (var game = new GameSession(prefs))
		{
			game.Do("wait 5", "tap FacebookLike_Menu(Clone)/OK_Button", "wait 1");
			if (arrange != null)
			{
				arrange(game);
				SaveData(game);
			}
		}
		return prefs;
	}

	// The language chosen in the options (0 English, 1 French, 2 Spanish), as the language button saves it.
	internal static void Language(GameSession game, int language) { game.Call("UnityEngine.PlayerPrefs", "SetInt", "activeLanguage", language); }

	// The saved "Stats" fields (Game_Controller_Script.SaveStats order).
	internal static string[] SavedStats(GameSession game)
	{
		string line = game.Do("prefs").Split('\n').First(l => l.StartsWith("Stats = "));
		return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(line.Substring(8))).Split('|');
	}

	internal static void SaveData(GameSession game)
	{
		object gc = game.Get("Game_Controller_Script", "instance");
		gc.GetType().GetMethod("SaveData").Invoke(gc, null);
	}

	// A drag that starts on the screen point of the object at a path, as a finger put on it.
	internal static string DragOn(GameSession game, string path, float dy)
	{
		object go = game.Type("UnityEngine.GameObject").GetMethod("Find", new[] { typeof(string) }).Invoke(null, new object[] { path });
		object t = go.GetType().GetProperty("transform").GetValue(go);
		object cam = game.Type("UnityEngine.PlayerLoop").GetMethod("CameraFor").Invoke(null, new[] { t });
		object p = cam.GetType().GetMethod("WorldToScreenPoint").Invoke(cam, new[] { t.GetType().GetProperty("position").GetValue(t) });
		Func<string, int> f = n => (int)Math.Round((float)p.GetType().GetField(n).GetValue(p));
		return game.Do("drag " + f("x") + " " + f("y") + " 0 " + dy + " 1");
	}

	private static string Line(string shown, string path)
	{
		return shown.Split('\n').FirstOrDefault(l => l.StartsWith(path + ":")) ?? "";
	}

	// J2: main menu to zone select, chapter select and the shop and back, by Back buttons and Escape; the next menu grows
	// once the camera has reached it.
	[Fact]
	public void MenuNavigationMovesTheCameraToEachMenuAndBack()
	{
		using (var game = new GameSession(MenuSave()))
		{
			game.Do("wait 5", "tap MainMenu/MM_Endless", "wait 0.5");
			Assert.Equal(3, game.Get("Menu_UI_Script", "MenuStatus"));
			game.Do("wait 2.5");
			Assert.Equal("ZoneSelectMenu/ZSM_Text: tap\\nto\\nselect", Line(game.Do("show ZoneSelectMenu"), "ZoneSelectMenu/ZSM_Text"));
			Assert.Contains("show: no MainMenu", game.Do("show MainMenu"));
			game.Do("key Escape", "wait 3");
			Assert.Equal("MainMenu/MM_Play/MM_Play_Text_1: !;p", Line(game.Do("show MainMenu/MM_Play"), "MainMenu/MM_Play/MM_Play_Text_1"));
			game.Do("tap MainMenu/MM_Story", "wait 3");
			Assert.Equal("ChapterSelectMenu/CS_Back/CS_Back_Text: @BACK", Line(game.Do("show ChapterSelectMenu/CS_Back"), "ChapterSelectMenu/CS_Back/CS_Back_Text"));
			game.Do("tap ChapterSelectMenu/CS_Back", "wait 3", "tap MainMenu/MM_Endless", "wait 3", "tap ZoneSelectMenu/ZSM_Back_Button", "wait 3");
			Assert.Contains("show: no ZoneSelectMenu", game.Do("show ZoneSelectMenu"));
			game.Do("tap MainMenu/MM_Shop", "wait 3");
			Assert.Contains("show: no MainMenu", game.Do("show MainMenu"));
			game.Do("tap ShopMenu/SM_Back", "wait 3");
			Assert.Equal("MainMenu/MM_Play/MM_Play_Text_1: !;p", Line(game.Do("show MainMenu/MM_Play"), "MainMenu/MM_Play/MM_Play_Text_1"));
			Assert.Contains("show: no ShopMenu", game.Do("show ShopMenu"));
		}
	}

	// J3: the sound, music and tutorial boxes flip their settings, the music follows, and all are saved in "Stats".
	[Fact]
	public void OptionTogglesFlipSaveAndTheMusicFollows()
	{
		using (var game = new GameSession(MenuSave()))
		{
			game.Do("wait 5", "tap MainMenu/MM_Options", "wait 1");
			Assert.Contains("Sound stopped: Menu_Music", game.Do("tap MainMenu/MM_Options_Menu/MM_OPM_Music_Group/MM_OPM_Music_CB", "wait 1"));
			Assert.Contains("Sound: Menu_Music", game.Do("tap MainMenu/MM_Options_Menu/MM_OPM_Music_Group/MM_OPM_Music_CB", "wait 1"));
			game.Do("tap MainMenu/MM_Options_Menu/MM_OPM_Sound_Group/MM_OPM_Sound_CB", "wait 1");
			Assert.DoesNotContain("Sound: Menu_UI_GO", game.Do("tap MainMenu/MM_Options_Menu/MM_OPM_Tut_Group/MM_OPM_Tut_CB", "wait 1"));
			string[] stats = SavedStats(game);
			Assert.Equal(new[] { "False", "True", "True" }, new[] { stats[13], stats[14], stats[17] });
			const string music = "MainMenu/MM_Options_Menu/MM_OPM_Music_Group/MM_OPM_Music_Title";
			Assert.EndsWith("(off screen)", Line(game.Do("tap MainMenu/MM_Options_Menu/MM_OPM_Back_Button", "wait 1", "show " + music), music));
		}
	}

	// J4: the language button cycles English, French, Spanish; labels and tables follow; the next start keeps it.
	[Fact]
	public void LanguageCyclesChangesLabelsAndTablesAndIsUsedAtTheNextStart()
	{
		string prefs = MenuSave();
		using (var game = new GameSession(prefs))
		{
			game.Do("wait 5", "tap MainMenu/MM_Options", "wait 1", "tap MainMenu/MM_Options_Menu/MM_OPM_language_Group", "wait 1");
			Assert.Contains("MM_OPM_Music_Title: Musique", game.Do("show MainMenu/MM_Options_Menu"));
			Assert.Contains("activeLanguage = 1", game.Do("prefs"));
			game.Do("tap MainMenu/MM_Options_Menu/MM_OPM_language_Group", "wait 1");
			Assert.Contains("MM_OPM_Music_Title: Musica", game.Do("show MainMenu/MM_Options_Menu"));
			game.Do("tap MainMenu/MM_Options_Menu/MM_OPM_language_Group", "wait 1");
			Assert.Contains("MM_OPM_Music_Title: Music", game.Do("show MainMenu/MM_Options_Menu"));
			game.Do("tap MainMenu/MM_Options_Menu/MM_OPM_language_Group", "wait 1");
		}
		using (var again = new GameSession(prefs))
		{
			Assert.Contains("MM_OPM_Music_Title: Musique", again.Do("wait 5", "show MainMenu/MM_Options_Menu"));
			Assert.Contains("CS_Chapter_1/Title: 1.1 La nuit commence", again.Do("tap MainMenu/MM_Story", "wait 3", "show ChapterSelectMenu"));
		}
	}

	// J5: the credits open at the top, a drag moves them on, they roll by themselves; Info opens the three addresses.
	[Fact]
	public void CreditsScrollByDragAndByThemselvesAndInfoOpensItsAddresses()
	{
		const string titles = "MainMenu/MM_Credits_Menu/MM_CR_Text_Group/MM_CR_Text_1/MM_CR_Titles";
		using (var game = new GameSession(MenuSave()))
		{
			game.Do("wait 5", "tap MainMenu/MM_Options", "wait 1", "tap MainMenu/MM_Options_Menu/MM_OPM_Credits_Button", "wait 2");
			Assert.DoesNotContain("(off screen)", Line(game.Do("show " + titles), titles));
			DragOn(game, "MainMenu/MM_Credits_Menu/MM_CR_Scroller", 400);
			Assert.EndsWith("(off screen)", Line(game.Do("wait 4", "show " + titles), titles));
			game.Do("tap MainMenu/MM_Credits_Menu/MM_CR_Back_Button", "wait 1", "tap MainMenu/MM_Options_Menu/MM_OPM_Credits_Button", "wait 5");
			Assert.DoesNotContain("(off screen)", Line(game.Do("show " + titles), titles));
			Assert.EndsWith("(off screen)", Line(game.Do("wait 40", "show " + titles), titles));
			string opened = game.Do("key Escape", "wait 1", "tap MainMenu/MM_Options_Menu/MM_OPM_Info_Button", "wait 1",
				"tap MainMenu/MM_Info_Menu/MM_IN_Eula_Button", "tap MainMenu/MM_Info_Menu/MM_IN_Privacy_Button", "tap MainMenu/MM_Info_Menu/MM_IN_TOS_Button");
			Assert.Contains("OpenURL http://tos.legal.example/legalapp/mobileeula/US/en/OTHER/", opened);
			Assert.Contains("OpenURL http://tos.legal.example/legalapp/WEBPRIVACY/US/en/PC/", opened);
			Assert.Contains("OpenURL http://tos.legal.example/legalapp/WEBTERMS/US/en/PC/", opened);
		}
	}

	// J6: the stats screen shows the saved lifetime totals and bests; Back and Escape close it.
	[Fact]
	public void StatsScreenShowsTheSavedTotalsAndClosesByBackAndEscape()
	{
		string prefs = MenuSave();
		using (var game = new GameSession(prefs))
		{
			game.Do("wait 5");
			game.Set("Game_Controller_Script", "Total_Games", 12);
			game.Set("Game_Controller_Script", "Highest_Score", 4321);
			game.Set("Game_Controller_Script", "Total_Mileage", 9876);
			SaveData(game);
		}
		using (var game = new GameSession(prefs))
		{
			string shown = game.Do("wait 5", "tap MainMenu/MM_Stats", "wait 1", "show Stats_Menu(Clone)");
			Assert.Contains("STM_TG_DMG/D_Text: 12", shown);
			Assert.Contains("STM_HS_DMG/D_Text: 4321", shown);
			Assert.Contains("STM_TM_DMG/D_Text: 9876", shown);
			// A tap on any of the numbers leaves it open.
			string[] taps = shown.Split('\n').Where(l => l.Contains("/D_Text: ")).Select(l => "tap " + l.Substring(0, l.IndexOf(':'))).ToArray();
			Assert.Contains("STM_TG_DMG/D_Text: 12", game.Do(taps.Append("wait 1").Append("show Stats_Menu(Clone)").ToArray()));
			Assert.Contains("show: no Stats_Menu(Clone)", game.Do("tap Stats_Menu(Clone)/STM_Back_Button", "wait 1", "show Stats_Menu(Clone)"));
			Assert.Contains("STM_TG_DMG/D_Text: 12", game.Do("tap MainMenu/MM_Stats", "wait 1", "show Stats_Menu(Clone)"));
			Assert.Contains("show: no Stats_Menu(Clone)", game.Do("key Escape", "wait 1", "show Stats_Menu(Clone)"));
			Assert.Contains("show: no ExitConfirmation_Menu(Clone)", game.Do("show ExitConfirmation_Menu(Clone)"));
		}
	}

	// J7: the objectives panel's tabs show each list with its done/total count; drags bring each list's last row into
	// view; the chosen tab does not answer; Game Center shows achievements.
	[Fact]
	public void ObjectivesPanelTabsCountsDragAndGameCenter()
	{
		const string group = "MainMenu/MM_Objectives_Menu/MM_OM_Obj_Group/";
		string prefs = MenuSave();
		using (var game = new GameSession(prefs))
		{
			game.Do("wait 5");
			((bool[])game.Get("Ach_Script", "AchUnlockArray_S"))[0] = true;
			((bool[])game.Get("Ach_Script", "AchUnlockArray_S"))[2] = true;
			((bool[])game.Get("Ach_Script", "AchUnlockArray_M"))[0] = true;
			SaveData(game);
		}
		using (var game = new GameSession(prefs))
		{
			string shown = game.Do("wait 5", "tap MainMenu/MM_Objectives", "wait 1", "show MainMenu/MM_Objectives_Menu");
			Assert.Contains("Ach_Total: / 30", shown);
			Assert.Contains("Ach_Done: 2", shown);
			Assert.Equal(group + "MM_OM_Obj_S_Group/Item_0/Heading: First Dash", Line(shown, group + "MM_OM_Obj_S_Group/Item_0/Heading"));
			Assert.Equal(group + "MM_OM_Obj_S_Group/Item_0/Done: DONE", Line(shown, group + "MM_OM_Obj_S_Group/Item_0/Done"));
			Assert.EndsWith("(off screen)", Line(shown, group + "MM_OM_Obj_S_Group/Item_29/Heading"));
			Assert.Contains("Ach_Total: / 30", game.Do("tap MainMenu/MM_Objectives_Menu/MM_OM_Endless_Button", "wait 1", "show MainMenu/MM_Objectives_Menu"));
			// Quick drags up from the list's foot (the scroller's box) to its end.
			string[] toEnd = Enumerable.Repeat(new[] { "drag 485 100 0 500 0.3", "wait 2" }, 4).SelectMany(c => c).Append("show MainMenu/MM_Objectives_Menu").ToArray();
			Assert.Equal(group + "MM_OM_Obj_S_Group/Item_29/Heading: Endless", Line(game.Do(toEnd), group + "MM_OM_Obj_S_Group/Item_29/Heading"));
			shown = game.Do("tap MainMenu/MM_Objectives_Menu/MM_OM_Story_Button", "wait 1", "show MainMenu/MM_Objectives_Menu");
			Assert.Contains("Ach_Total: / 26", shown);
			Assert.Contains("Ach_Done: 1", shown);
			Assert.Equal(group + "MM_OM_Obj_M_Group/Item_0/Heading: 1.1 The Night Starts", Line(shown, group + "MM_OM_Obj_M_Group/Item_0/Heading"));
			Assert.Equal(group + "MM_OM_Obj_M_Group/Item_25/Heading: 2.13 Deception", Line(game.Do(toEnd), group + "MM_OM_Obj_M_Group/Item_25/Heading"));
			shown = game.Do("tap MainMenu/MM_Objectives_Menu/MM_OM_Lifetime_Button", "wait 1", "show MainMenu/MM_Objectives_Menu");
			Assert.Contains("Ach_Total: / 21", shown);
			Assert.Contains("Ach_Done: 0", shown);
			Assert.Equal(group + "MM_OM_Obj_A_Group/Item_0/Heading: First Run", Line(shown, group + "MM_OM_Obj_A_Group/Item_0/Heading"));
			Assert.Equal(group + "MM_OM_Obj_A_Group/Item_20/Heading: Legend", Line(game.Do(toEnd), group + "MM_OM_Obj_A_Group/Item_20/Heading"));
			Assert.Contains("Game Center achievements shown", game.Do("tap MainMenu/MM_Objectives_Menu/MM_OM_GC"));
			game.Do("tap MainMenu/MM_Objectives_Menu/MM_OM_Back_Button", "wait 1");
			Assert.EndsWith("(off screen)", Line(game.Do("show MainMenu/MM_Objectives_Menu"), "MainMenu/MM_Objectives_Menu/MM_OM_Progress_Group/Ach_Total"));
		}
	}

	// J9: Escape on the idle main menu asks to quit; No closes the question, Yes ends the program.
	[Fact]
	public void EscapeAsksToQuitNoClosesYesEnds()
	{
		using (var game = new GameSession(MenuSave()))
		{
			game.Do("wait 5", "key Escape", "wait 1");
			Assert.DoesNotContain("show: no", game.Do("show ExitConfirmation_Menu(Clone)"));
			game.Do("tap ExitConfirmation_Menu(Clone)/SM_Message_No_Button", "wait 1");
			Assert.Contains("show: no ExitConfirmation_Menu(Clone)", game.Do("show ExitConfirmation_Menu(Clone)"));
			Assert.Contains("Flurry event: Stats open", game.Do("tap MainMenu/MM_Stats", "wait 1"));
			game.Do("key Escape", "wait 1", "key Escape", "wait 1");
			Assert.Equal(false, game.Get("UnityEngine.PlayerLoop", "QuitRequested"));
			game.Do("tap ExitConfirmation_Menu(Clone)/SM_Message_Yes_Button");
			Assert.Equal(true, game.Get("UnityEngine.PlayerLoop", "QuitRequested"));
		}
	}

	// Options rest on the save: a start with music off keeps the menu track silent, and the toggles read back.
	[Fact]
	public void SavedOptionsAreReadAtStartAndMusicOffKeepsTheMenuTrackSilent()
	{
		string prefs = MenuSave();
		using (var game = new GameSession(prefs))
			game.Do("wait 5", "tap MainMenu/MM_Options", "wait 1", "tap MainMenu/MM_Options_Menu/MM_OPM_Music_Group/MM_OPM_Music_CB",
				"tap MainMenu/MM_Options_Menu/MM_OPM_Tut_Group/MM_OPM_Tut_CB", "wait 1");
		using (var game = new GameSession(prefs))
		{
			Assert.DoesNotContain("Sound: Menu_Music", game.Do("wait 5"));
			Assert.Equal(false, game.Get("Game_Controller_Script", "MusicEnabled"));
			Assert.Equal(true, game.Get("Game_Controller_Script", "Tut_Mode"));
			Assert.Equal(true, game.Get("Game_Controller_Script", "SoundEnabled"));
		}
	}
}
