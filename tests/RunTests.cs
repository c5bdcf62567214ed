using System;
using System.Collections;
using System.Linq;
using System.Reflection;
using System.Text.RegularExpressions;
using Xunit;

// The endless run through the player: J16 run, J17 pause, J18 result screen, J28 music and sounds, J29 ads, and the
// rules the run rests on. The level is random (seeded), so the tests find what they need in it (orbs, pits) and do
// not count on where it is.
public class RunTests
{
	private const string Result = "HUD_Main_Group/DeathMenu/DM_Elements";

	// A save made by a first start, so the menu opens without the first-visit invitation.
	internal static string NewSave()
	{
		string prefs = GameSession.NewPrefsFile();
		using (var first = new GameSession(prefs)) first.Do("wait 5");
		return prefs;
	}

	// From the main menu to a running world 1: zone select, the loading screen, its tap.
	internal static string StartRun(GameSession game)
	{
		return game.Do("wait 5", "tap MainMenu/MM_Endless", "wait 3", "tap ZoneSelectMenu/ZSM_SelectLevel_Button", "wait 5", "tap 480 320", "wait 1");
	}

	// Runs until the result screen is up (at most a few minutes of game time); returns what the run printed.
	internal static string RunToResult(GameSession game)
	{
		int from = game.Lines.Count;
		for (int i = 0; i < 60 && !game.Lines.Skip(from).Any(l => l.StartsWith("Chartboost interstitial")); i++) game.Do("wait 5");
		game.Do("wait 1");
		return string.Join("\n", game.Lines.Skip(from));
	}

	internal static object M(object o, string name)
	{
		Type t = o.GetType();
		PropertyInfo p = t.GetProperty(name);
		return p != null ? p.GetValue(o) : t.GetField(name).GetValue(o);
	}

	internal static float X(object vector, string axis = "x") { return (float)M(vector, axis); }
	internal static float F(GameSession game, string type, string field) { return Convert.ToSingle(game.Get(type, field)); }
	internal static int Shown(string output, string label) { return int.Parse(Regex.Match(output, label + ": (-?\\d+)").Groups[1].Value); }

	// The ball's place along x (the path runs along x).
	internal static float BallX(GameSession game) { return X(M(M(game.Call("UnityEngine.GameObject", "Find", "Ball"), "transform"), "position")); }

	// J16: the run from the menu ends in the result screen with the numbers the run made, and the totals are saved.
	[Fact]
	public void EndlessRunEndsInTheResultScreenAndTheTotalsAreSaved()
	{
		string prefs = NewSave();
		using (var game = new GameSession(prefs))
		{
			string loading = game.Do("wait 5", "tap MainMenu/MM_Endless", "wait 3", "tap ZoneSelectMenu/ZSM_SelectLevel_Button", "wait 5", "show HUD_Main_Group/HUD_Camera/Loading_Screen_Group");
			Assert.Contains("LS_Tip: ", loading);
			Assert.Contains("LS_TapToStart_Text: tap to continue", loading);
			game.Do("tap 480 320", "wait 12");
			Assert.True(BallX(game) > 3000);
			Assert.Contains("JUMPING", game.Do("tap 800 300", "wait 2"));
			// Boost once charged (the HUD shows level 1).
			for (int i = 0; i < 50 && !game.Do("show HUD_Main_Group/HUD_Group/HUD_Boost").Contains("HUD_Boost_Text: 1x"); i++) game.Do("wait 0.2");
			Assert.Contains("Sound: Boost", game.Do("hold 200 300 2", "tilt 0.1", "wait 1"));
			RunToResult(game);
			string shown = game.Do("show " + Result);
			Assert.Equal((int)game.Get("Game_Controller_Script", "Total_Mileage"), Shown(shown, "DM_Mileage_Text"));
			Assert.True(Shown(shown, "DM_Mileage_Text") > 500);
			Assert.Equal((int)game.Get("Game_Controller_Script", "Total_Score"), Shown(shown, "DM_Score_Text"));
			Assert.Equal((int)game.Get("Game_Controller_Script", "Current_Currency"), Shown(shown, "DM_Currency_Text"));
		}
		using (var again = new GameSession(prefs))
		{
			again.Do("wait 5");
			Assert.Equal(1, again.Get("Game_Controller_Script", "Total_Games"));
			Assert.True((int)again.Get("Game_Controller_Script", "Total_Mileage") > 500);
		}
	}

	// J17: the pause button, Escape and Menu pause with the numbers and the objective; Resume goes on; New game and
	// Exit ask first, and Exit's yes goes to the main menu.
	[Fact]
	public void PauseShowsTheNumbersResumesAndExitsAfterTheQuestion()
	{
		using (var game = new GameSession(NewSave()))
		{
			StartRun(game);
			string paused = game.Do("wait 8", "tap HUD_Main_Group/HUD_Group/HUD_Pause", "wait 1", "show HUD_Main_Group/PauseMenu");
			Assert.True((bool)game.Get("InGame_Script", "GamePaused"));
			Assert.True(Shown(paused, "PM_Mileage_Text") > 0);
			Assert.Contains("PM_CO/Heading: First Dash", paused);
			float x = BallX(game);
			game.Do("wait 2");
			Assert.Equal(x, BallX(game));
			game.Do("tap HUD_Main_Group/PauseMenu/PM_Elements/PM_Resume", "wait 2");
			Assert.False((bool)game.Get("InGame_Script", "GamePaused"));
			Assert.True(BallX(game) > x);
			game.Do("key Escape", "wait 1");
			Assert.True((bool)game.Get("InGame_Script", "GamePaused"));
			game.Do("key Escape", "wait 2", "key Menu", "wait 1");
			Assert.True((bool)game.Get("InGame_Script", "GamePaused"));
			// The Menu key in the pause menu asks to quit; No leaves the pause menu answering.
			game.Do("key Menu", "wait 1", "tap HUD_Main_Group/HUD_Camera/Confirmation_Menu(Clone)/SM_Message_No_Button", "wait 1");
			game.Do("tap HUD_Main_Group/PauseMenu/PM_Elements/PM_Resume", "wait 1");
			Assert.False((bool)game.Get("InGame_Script", "GamePaused"));
			game.Do("key Menu", "wait 1");
			string asked = game.Do("tap HUD_Main_Group/PauseMenu/PM_Elements/PM_Newgame", "wait 1", "show HUD_Main_Group/HUD_Camera");
			Assert.Contains("SM_Message_line_01: Are you sure you want to quit?", asked);
			game.Do("key Escape", "wait 1", "tap HUD_Main_Group/PauseMenu/PM_Elements/PM_Exit", "wait 1");
			game.Do("tap HUD_Main_Group/HUD_Camera/Confirmation_Menu(Clone)/SM_Message_Yes_Button", "wait 5", "tap 480 320", "wait 2");
			Assert.Equal(1, game.Get("UnityEngine.PlayerLoop", "LoadedLevel"));
			Assert.Equal(0, game.Get("Game_Controller_Script", "Total_Games"));
		}
	}

	// The pause menu speaks the language chosen: in Spanish its New game reads "atras", as on the story runs.
	[Fact]
	public void PauseMenuSpeaksTheChosenLanguage()
	{
		using (var game = new GameSession(MenuTests.MenuSave(g => MenuTests.Language(g, 2))))
		{
			StartRun(game);
			string paused = game.Do("wait 3", "tap HUD_Main_Group/HUD_Group/HUD_Pause", "wait 1", "show HUD_Main_Group/PauseMenu/PM_Elements/PM_Newgame/Endless");
			Assert.Contains("Endless/Text_1: !a\n", paused + "\n");
			Assert.Contains("Endless/Text_2: tras\\n{_}", paused);
		}
	}

	// J18: the result screen's Stats, Game Center and Store open and close; Retry runs the same world again; Exit
	// goes to the main menu.
	[Fact]
	public void ResultScreenOpensStatsGameCenterAndStoreRetriesAndExits()
	{
		using (var game = new GameSession(NewSave()))
		{
			StartRun(game);
			RunToResult(game);
			string stats = game.Do("tap " + Result + "/DM_Stats", "wait 1", "show " + Result + "/Stats_Menu(Clone)/STM_Stats_Group/STM_TG_DMG");
			Assert.Contains("STM_TG_DMG/D_Text: 1", stats);
			game.Do("key Escape", "wait 1");
			Assert.Contains("Game Center achievements shown", game.Do("tap " + Result + "/DM_GC", "wait 1"));
			Assert.Contains("STORE CLICKED", game.Do("tap " + Result + "/DM_Store", "wait 2"));
			Assert.Contains("PriceText", game.Do("show Shop_Menu(Clone)"));
			game.Do("key Escape", "wait 2");
			Assert.Contains("IN-GAME LOADING START", game.Do("tap " + Result + "/DM_Newgame", "wait 5", "tap 480 320", "wait 3"));
			Assert.Equal(2, game.Get("UnityEngine.PlayerLoop", "LoadedLevel"));
			Assert.True(BallX(game) > 0);
			RunToResult(game);
			Assert.Equal(2, game.Get("Game_Controller_Script", "Total_Games"));
			game.Do("tap " + Result + "/DM_Exit", "wait 5", "tap 480 320", "wait 2");
			Assert.Equal(1, game.Get("UnityEngine.PlayerLoop", "LoadedLevel"));
		}
	}

	// J28: the run's and the death's music and the effects play; with sound and music off in the options they do not.
	[Fact]
	public void MusicAndSoundsFollowTheRunAndTheOptions()
	{
		using (var game = new GameSession(NewSave()))
		{
			Assert.Contains("Sound: Run_Music", StartRun(game));
			Assert.Contains("Sound: Jump", game.Do("wait 8", "tap 800 300", "wait 1"));
			int from = game.Lines.Count;
			RunToResult(game);
			string end = string.Join("\n", game.Lines.Skip(from));
			Assert.Contains("Sound: Death_Music", end);
			Assert.Contains("Sound stopped: Run_Music", end);
			Assert.Equal(0.9f, Volume(game, "Menu_Music"));
		}
		using (var quiet = new GameSession(NewSave()))
		{
			quiet.Do("wait 5", "tap MainMenu/MM_Options", "wait 2", "tap MainMenu/MM_Options_Menu/MM_OPM_Sound_Group/MM_OPM_Sound_CB", "wait 1",
				"tap MainMenu/MM_Options_Menu/MM_OPM_Music_Group/MM_OPM_Music_CB", "wait 1", "key Escape", "wait 2");
			int from = quiet.Lines.Count;
			StartRun(quiet);
			quiet.Do("wait 8", "tap 800 300", "wait 1");
			RunToResult(quiet);
			string run = string.Join("\n", quiet.Lines.Skip(from));
			Assert.Contains("JUMPING", run);
			Assert.DoesNotContain("Sound: ", run);
		}
	}

	// J29: an interstitial is asked for once a run has finished, not before.
	[Fact]
	public void InterstitialIsAskedForAfterAFinishedRun()
	{
		using (var game = new GameSession(NewSave()))
		{
			Assert.DoesNotContain("ShowInterstitial Called", StartRun(game) + game.Do("wait 10"));
			RunToResult(game);
			Assert.Equal(1, game.Lines.Count(l => l == "Chartboost interstitial shown at Default"));
		}
	}

	// Energy drains by time on an endless run (6 a second on easy patches) and running out of it ends the run.
	[Fact]
	public void EnergyDrainsOverTheRunAndRunningOutEndsIt()
	{
		using (var game = new GameSession(NewSave()))
		{
			StartRun(game);
			game.Do("wait 8");
			float drained = 100;
			for (int i = 0; i < 3; i++)
			{
				// The least of three half seconds, in case an obstacle is hit in one.
				float before = F(game, "Energy_Main_Script", "CurrentEnergy");
				game.Do("wait 0.5");
				drained = Math.Min(drained, before - F(game, "Energy_Main_Script", "CurrentEnergy"));
			}
			Assert.InRange(drained, 2.9f, 3.1f);
			game.Set("Energy_Main_Script", "CurrentEnergy", 1f);
			game.Do("wait 1");
			Assert.Equal(0f, F(game, "Energy_Main_Script", "CurrentEnergy"));
			RunToResult(game);
			Assert.Equal(0, game.Get("Energy_Main_Script", "Lives"));
			Assert.Equal("normal", game.Get("InGame_Script", "Failed_Type").ToString());
			Assert.Contains("DM_Mileage_Text", game.Do("show " + Result));
		}
	}

	// At the end of a patch the checkpoint turns the energy left into bonus orbs (40 a second while it drains 70 a
	// second, times the patch type) and refills the energy.
	[Fact]
	public void CheckpointTurnsTheEnergyLeftIntoBonusOrbsAndRefillsIt()
	{
		using (var game = new GameSession(NewSave()))
		{
			StartRun(game);
			while (F(game, "PatchesRandomizer", "PreviousTotalDistance") == 0) game.Do("wait 0.1");
			Assert.Equal(3000f, F(game, "PatchesRandomizer", "PreviousTotalDistance"));
			Assert.True((bool)game.Get("Controller_Script", "play_coins"));
			string bonus = game.Do("wait 2", "show HUD_Main_Group/HUD_Group/HUD_Currency_Group/HUD_Currency_Bonus_Text");
			Assert.Contains("HUD_Currency_Bonus_Text: +  56    1", bonus);
			Assert.False((bool)game.Get("Controller_Script", "play_coins"));
			Assert.InRange(F(game, "Energy_Main_Script", "CurrentEnergy"), 95f, 100f);
			game.Do("wait 4");
			Assert.True((int)game.Get("Powerups_Main_Script", "Currency_Units") >= 56);
		}
	}

	// An orb in reach of the runner is collected: it goes and adds a coin.
	[Fact]
	public void AnOrbInReachIsCollectedForACoin()
	{
		using (var game = new GameSession(NewSave()))
		{
			StartRun(game);
			while (F(game, "PatchesRandomizer", "PreviousTotalDistance") == 0) game.Do("wait 0.1");
			float x = BallX(game);
			object orb = Children(game.Get("InGame_Script", "CurrentPatch"), "Orbs").Where(o => X(Pos(o)) > x + 150).OrderBy(o => X(Pos(o))).First();
			float orbX = X(Pos(orb));
			int before = (int)game.Get("Powerups_Main_Script", "Currency_Units");
			game.Do(Tilt(orb));
			while (BallX(game) < orbX + 5) game.Do("wait 0.1");
			Assert.False((bool)M(orb, "activeSelf"));
			Assert.True((int)game.Get("Powerups_Main_Script", "Currency_Units") > before);
			Assert.Contains("Sound: Coins", game.Output);
		}
	}

	// A pit in the way is fallen into: the runner sinks and the run ends in the result screen.
	[Fact]
	public void RunningIntoAPitEndsTheRun()
	{
		using (var game = new GameSession(NewSave()))
		{
			StartRun(game);
			float pit = 0;
			while (pit == 0)
			{
				// A user who got this far: each patch's end is run to until one with a pit is next.
				float end = F(game, "PatchesRandomizer", "PreviousTotalDistance") + 3000;
				foreach (string list in new[] { "PC_Positions", "Next_PC_Positions" })
					foreach (object p in (Array)game.Get("InGame_Script", list))
						if (pit == 0 && X(p) > BallX(game) + 300) pit = X(p);
				if (pit == 0) { game.Set("Controller_Script", "CurrentDistanceOnPath", end - 100 - F(game, "PatchesRandomizer", "PreviousTotalDistance")); game.Do("wait 1"); }
			}
			game.Set("Energy_Main_Script", "CurrentEnergy", 100f);
			game.Set("Controller_Script", "CurrentDistanceOnPath", pit - 200 - F(game, "PatchesRandomizer", "PreviousTotalDistance"));
			Assert.Contains("Fell into a pit", game.Do("wait 2"));
			Assert.True((bool)game.Get("InGame_Script", "PitFallingStart"));
			Assert.InRange(BallX(game), pit - 50, pit + 6);
			RunToResult(game);
			Assert.Equal("pit", game.Get("InGame_Script", "Failed_Type").ToString());
			Assert.Contains("DM_Score_Text", game.Do("show " + Result));
		}
	}

	// A finished run updates the totals and the wallet once, before the objectives' rewards are added (the wallet is
	// the tallied orbs), and not again when the result screen is built anew after the share panel.
	[Fact]
	public void StatsAreUpdatedOnceForAFinishedRun()
	{
		using (var game = new GameSession(NewSave()))
		{
			StartRun(game);
			RunToResult(game);
			string shown = game.Do("show " + Result);
			int wallet = (int)game.Get("Game_Controller_Script", "Current_Currency");
			Assert.Equal(Shown(shown, "DM_Currency_Text"), wallet);
			Assert.True(wallet > (int)game.Get("Game_Controller_Script", "Total_Currency"));
			Assert.Equal(Shown(shown, "DM_Mileage_Text"), game.Get("Game_Controller_Script", "Total_Mileage"));
			game.Do("tap " + Result + "/DM_TW", "wait 2", "tap HUD_Main_Group/DeathMenu/DM_Post_Group/DM_Post_Cancel", "wait 2");
			Assert.Contains("cancle", game.Output);
			Assert.Equal(1, game.Get("Game_Controller_Script", "Total_Games"));
			Assert.Equal(Shown(shown, "DM_Mileage_Text"), game.Get("Game_Controller_Script", "Total_Mileage"));
			Assert.Equal(wallet, game.Get("Game_Controller_Script", "Current_Currency"));
		}
	}

	// An obstacle run into is smashed and costs energy (10 and 5 a kind) and the runner's boost streak.
	[Fact]
	public void AnObstacleRunIntoIsSmashedAndCostsEnergy()
	{
		using (var game = new GameSession(NewSave()))
		{
			StartRun(game);
			while (F(game, "PatchesRandomizer", "PreviousTotalDistance") == 0 || (bool)game.Get("Controller_Script", "play_coins")) game.Do("wait 0.1");
			float x = BallX(game);
			object obstacle = Children(game.Get("InGame_Script", "CurrentPatch"), "Obstacles").Concat(Children(game.Get("InGame_Script", "NextPatch"), "Obstacles"))
				.Where(o => ((string)M(o, "name")).StartsWith("Obstacle_") && X(Pos(o)) > x + 60).OrderBy(o => X(Pos(o))).First();
			float obstacleX = X(Pos(obstacle));
			int kind = int.Parse(((string)M(obstacle, "name")).Substring(9));
			game.Do(Tilt(obstacle));
			while (BallX(game) < obstacleX - 30) game.Do("wait 0.02");
			float before = F(game, "Energy_Main_Script", "CurrentEnergy");
			Assert.Contains("Collidedwithobstacle", game.Do("wait 0.3"));
			Assert.Equal("Smashed", M(obstacle, "name"));
			Assert.InRange(before - F(game, "Energy_Main_Script", "CurrentEnergy"), 10 + 5 * kind, 10 + 5 * kind + 2);
		}
	}

	// The tilt that steers the runner onto an object's lane.
	internal static string Tilt(object go) { return "tilt " + (-X(Pos(go), "z") / 100f).ToString(System.Globalization.CultureInfo.InvariantCulture); }

	// The volume of one of the music manager's tracks.
	private static float Volume(GameSession game, string track)
	{
		return (float)M(Component(game, "MusicManager/" + track, "UnityEngine.AudioSource"), "volume");
	}

	internal static object Pos(object go) { return M(M(go, "transform"), "position"); }

	// The script of a type on the object at a path.
	internal static object Component(GameSession game, string path, string type)
	{
		object go = game.Call("UnityEngine.GameObject", "Find", path);
		return go.GetType().GetMethod("GetComponent", new[] { typeof(Type) }).Invoke(go, new object[] { game.Type(type) });
	}

	// The children of a patch's group, as game objects.
	internal static System.Collections.Generic.IEnumerable<object> Children(object patch, string group)
	{
		foreach (object g in (IEnumerable)M(patch, "transform"))
			if ((string)M(g, "name") == group)
				foreach (object c in (IEnumerable)g) yield return M(c, "gameObject");
	}
}
