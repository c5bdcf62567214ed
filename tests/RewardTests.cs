using System;
using System.Linq;
using System.Text.RegularExpressions;
using Xunit;

// J21 objectives and rewards, J22 sharing, J23 promo and review through the player, and the rules they rest on. The
// saves are made by the game: a first start, then statics a user could have (games played, orbs, items) and its
// own SaveData before the menu is used.
public class RewardTests
{
	private const string Death = "HUD_Main_Group/DeathMenu";
	private const string Result = Death + "/DM_Elements";
	private const string Panel = "MainMenu/MM_Objectives_Menu";
	private const string Promo = Result + "/ShopPromo_Menu(Clone)";
	private const string Review = Result + "/Review_Menu(Clone)";

	// A save with this many games played and orbs in the wallet.
	private static string Save(int games, int orbs, Action<GameSession> more = null)
	{
		string prefs = MenuTests.MenuSave();
		using (var game = new GameSession(prefs))
		{
			game.Do("wait 5");
			game.Set("Game_Controller_Script", "Total_Games", games);
			game.Set("Game_Controller_Script", "Current_Currency", orbs);
			if (more != null) more(game);
			MenuTests.SaveData(game);
		}
		return prefs;
	}

	// From the main menu to a running world 1.
	private static string StartRun(GameSession game)
	{
		return game.Do("wait 5", "tap MainMenu/MM_Endless", "wait 3", "tap ZoneSelectMenu/ZSM_SelectLevel_Button", "wait 5", "tap 480 320", "wait 1");
	}

	// Runs until the result screen is up and idle; returns what the run printed.
	private static string RunToResult(GameSession game)
	{
		int from = game.Lines.Count;
		for (int i = 0; i < 60 && !game.Lines.Skip(from).Any(l => l.StartsWith("Chartboost interstitial")); i++) game.Do("wait 5");
		game.Do("wait 1");
		return string.Join("\n", game.Lines.Skip(from));
	}

	private static int Shown(string output, string label) { return int.Parse(Regex.Match(output, label + ": (-?\\d+)").Groups[1].Value); }
	private static int Wallet(GameSession game) { return (int)game.Get("Game_Controller_Script", "Current_Currency"); }

	// The tally's rows on the result screen: their headings, in order.
	private static string[] Tallied(GameSession game)
	{
		return Regex.Matches(game.Do("show " + Death + "/DM_Trophy_Group"), @"Ach_Item_\d+/Heading: ([^\n(]+)").Select(m => m.Groups[1].Value.Trim()).ToArray();
	}

	// The endless objectives panel: heading to reward for the rows marked done.
	private static System.Collections.Generic.Dictionary<string, int> DoneInPanel(string shown)
	{
		var done = new System.Collections.Generic.Dictionary<string, int>();
		foreach (Match m in Regex.Matches(shown, @"MM_OM_Obj_S_Group/(Item_\d+)/Done: DONE"))
		{
			string item = m.Groups[1].Value;
			string heading = Regex.Match(shown, "MM_OM_Obj_S_Group/" + item + "/Heading: ([^\n(]+)").Groups[1].Value.Trim();
			done[heading] = int.Parse(Regex.Match(shown, "MM_OM_Obj_S_Group/" + item + @"/Reward: \+(\d+)").Groups[1].Value);
		}
		return done;
	}

	// J21: the objectives met in a run are tallied on the result screen, each adding its reward to the run's orbs and
	// one to the multiplier; they are saved, shown done in the objectives panel, and the lifetime "First Run" with them.
	[Fact]
	public void ObjectivesMetInARunAreTalliedPaidAndStayDone()
	{
		string prefs = MenuTests.MenuSave();
		using (var game = new GameSession(prefs))
		{
			StartRun(game);
			string run = RunToResult(game);
			Assert.Contains("Achievement unlocked: First Run", run);
			string[] rows = Tallied(game);
			Assert.Contains("First Dash", rows);
			Assert.True(rows.Length >= 2);
			string shown = game.Do("show " + Result);
			Assert.Equal(rows.Length + 1, Shown(shown, "DM_Multiplier_Text"));
			int orbs = (int)game.Get("Game_Controller_Script", "Total_Currency");
			game.Do("tap " + Result + "/DM_Exit", "wait 5", "tap 480 320", "wait 2");
			var done = DoneInPanel(game.Do("tap MainMenu/MM_Objectives", "wait 1", "show " + Panel));
			Assert.Equal(rows.OrderBy(r => r), done.Keys.OrderBy(r => r));
			Assert.Equal(orbs + done.Values.Sum(), Shown(shown, "DM_Currency_Text"));
			Assert.Equal(orbs + done.Values.Sum(), Wallet(game));
		}
		using (var game = new GameSession(prefs))
		{
			string shown = game.Do("wait 5", "tap MainMenu/MM_Objectives", "wait 1", "show " + Panel);
			Assert.Contains("First Dash", DoneInPanel(shown).Keys);
			shown = game.Do("tap " + Panel + "/MM_OM_Lifetime_Button", "wait 1", "show " + Panel);
			Assert.Contains("MM_OM_Obj_A_Group/Item_0/Done: DONE", shown);
			Assert.Contains("Ach_Done: 1", shown);
		}
	}

	// An objective done in one run is not met, tallied or paid again in the next; the pause menu then shows the first
	// one still open.
	[Fact]
	public void ADoneObjectiveIsNotPaidTwice()
	{
		using (var game = new GameSession(MenuTests.MenuSave()))
		{
			StartRun(game);
			RunToResult(game);
			string[] first = Tallied(game);
			int wallet = Wallet(game);
			game.Do("tap " + Result + "/DM_Newgame", "wait 5", "tap 480 320", "wait 3");
			string paused = game.Do("tap HUD_Main_Group/HUD_Group/HUD_Pause", "wait 1", "show HUD_Main_Group/PauseMenu");
			Assert.DoesNotContain("PM_CO/Heading: First Dash", paused);
			Assert.Contains("PM_CO/Heading: Boost Off", paused);
			game.Do("tap HUD_Main_Group/PauseMenu/PM_Elements/PM_Resume", "wait 2");
			RunToResult(game);
			string[] second = Tallied(game);
			Assert.Empty(first.Intersect(second));
			Assert.Equal(1, game.Lines.Count(l => l == "Objective met: First Dash"));
			// The wallet grows by the second run's tally: its orbs plus only the new rows' rewards.
			Assert.Equal(wallet + Shown(game.Do("show " + Result), "DM_Currency_Text"), Wallet(game));
		}
	}

	// Lifetime counters come back after a restart: a user with 9 head starts used gets "Quick Starter" on the 10th.
	[Fact]
	public void LifetimeCountersComeBackAfterARestart()
	{
		string prefs = Save(1, 0, g =>
		{
			g.Set("Ach_Script", "TotalHeadStartsUsed", 9);
			((int[])g.Get("Game_Controller_Script", "OTUI"))[0] = 1;
		});
		using (var game = new GameSession(prefs))
		{
			StartRun(game);
			Assert.Contains("Achievement unlocked: Quick Starter", game.Do("tap HUD_Main_Group/HUD_Group/HUD_Head_Start_Group/HUD_head_start_01", "wait 1"));
		}
		using (var game = new GameSession(prefs))
		{
			game.Do("wait 5");
			Assert.Equal(10, game.Get("Ach_Script", "TotalHeadStartsUsed"));
			Assert.True(((bool[])game.Get("Ach_Script", "AchUnlockArray_A"))[8]);
		}
	}
}
