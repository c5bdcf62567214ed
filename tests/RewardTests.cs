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
		return MenuTests.MenuSave(game =>
		{
			game.Set("Game_Controller_Script", "Total_Games", games);
			game.Set("Game_Controller_Script", "Current_Currency", orbs);
			if (more != null) more(game);
		});
	}

	private static string StartRun(GameSession game) { return RunTests.StartRun(game); }
	private static string RunToResult(GameSession game) { return RunTests.RunToResult(game); }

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

	// J22: Twitter on the result screen opens the post panel with the run's message; Post, logged out, shows the login
	// dialog and the queued message goes out once logged in; Facebook the same.
	[Fact]
	public void ShareQueuesThePostShowsTheLoginAndPostsOnceLoggedIn()
	{
		using (var game = new GameSession(MenuTests.MenuSave()))
		{
			StartRun(game);
			RunToResult(game);
			int score = Shown(game.Do("show " + Result), "DM_Score_Text");
			string panel = game.Do("tap " + Result + "/DM_TW", "wait 2", "show " + Death + "/DM_Post_Group");
			Assert.Contains("DM_Post_Text: I Scored " + score, panel);
			string posted = game.Do("tap " + Death + "/DM_Post_Group/DM_Post", "wait 16");
			Assert.Contains("Twitter login dialog: logged in", posted);
			Assert.True(posted.IndexOf("Twitter post: I Scored " + score) > posted.IndexOf("Twitter login dialog"));
			posted = game.Do("tap " + Result + "/DM_FB", "wait 2", "tap " + Death + "/DM_Post_Group/DM_Post", "wait 16");
			Assert.Contains("Facebook login dialog", posted);
			Assert.True(posted.IndexOf("Facebook post: I Scored " + score) > posted.IndexOf("Facebook login dialog"));
		}
	}

	// The queue is sent every 15 s: a post queued soon after another waits for the next send, goes out once, and a
	// share while logged in asks for no login.
	[Fact]
	public void QueuedPostsGoOutAtTheNextSendAndOnlyOnce()
	{
		using (var game = new GameSession(MenuTests.MenuSave()))
		{
			StartRun(game);
			RunToResult(game);
			game.Do("tap " + Result + "/DM_TW", "wait 2", "tap " + Death + "/DM_Post_Group/DM_Post", "wait 2");
			string queued = game.Do("tap " + Result + "/DM_TW", "wait 2", "tap " + Death + "/DM_Post_Group/DM_Post", "wait 2");
			Assert.DoesNotContain("login dialog", queued);
			Assert.DoesNotContain("Twitter post", queued);
			Assert.Contains("Twitter post", game.Do("wait 15"));
			game.Do("wait 45");
			Assert.Equal(2, game.Lines.Count(l => l.StartsWith("Twitter post: ")));
		}
	}

	// The promo's title, in English, by the category (1 based) that also names the shop tab it opens.
	private static readonly string[] PromoTitles = { "Have you tried\\nthe shop?", "Need a little help?", "Want to try on a\\ndifferent helmet?",
		"Unlock a complete\\nnew world!", "Need more orbs?" };

	// J23: after the third game the promo offers an item and its Shop opens that item's tab in the run's shop; on the
	// 20th game the review prompt's Rate opens the store page and gives 500 orbs, once: it is not asked again.
	[Fact]
	public void PromoOpensItsShopTabAndReviewRateGivesOrbs()
	{
		using (var game = new GameSession(Save(2, 10000)))
		{
			StartRun(game);
			RunToResult(game);
			string title = Regex.Match(game.Do("show " + Promo), "SPM_MsgBody_Title: (.*)").Groups[1].Value;
			int category = Array.IndexOf(PromoTitles, title) + 1;
			Assert.True(category > 0, title);
			string shop = game.Do("tap " + Promo + "/Shop", "wait 3");
			Assert.Contains(category.ToString(), shop.Split('\n'));
			Assert.Contains("show: no " + Promo, game.Do("show " + Promo));
			Assert.Contains("SM_Back_Button", game.Do("show Shop_Menu(Clone)"));
		}
		string prefs = Save(19, 1000);
		using (var game = new GameSession(prefs))
		{
			StartRun(game);
			RunToResult(game);
			Assert.DoesNotContain("show: no", game.Do("show " + Review));
			int wallet = Wallet(game);
			Assert.Contains("OpenURL itms-apps://", game.Do("tap " + Review + "/Rate_Button", "wait 1"));
			Assert.Equal(wallet + 500, Wallet(game));
			Assert.Contains("show: no " + Review, game.Do("show " + Review));
		}
		// Twenty games on, the answered prompt is not shown again.
		using (var game = new GameSession(prefs))
		{
			game.Do("wait 5");
			game.Set("Game_Controller_Script", "Total_Games", 39);
			MenuTests.SaveData(game);
			StartRun(game);
			RunToResult(game);
			Assert.Contains("show: no " + Review, game.Do("show " + Review));
		}
	}

	// The promo comes on every 16th game and Later closes it; the 80th game, a multiple of 16 and 20, has the review.
	[Fact]
	public void PromoOnASixteenthGameClosesOnLaterAndLeavesTheEightiethToTheReview()
	{
		using (var game = new GameSession(Save(15, 10000)))
		{
			StartRun(game);
			RunToResult(game);
			Assert.Contains("SPM_MsgBody_Title", game.Do("show " + Promo));
			Assert.Contains("show: no " + Promo, game.Do("tap " + Promo + "/Later", "wait 1", "show " + Promo));
			Assert.Contains("STM_TG_DMG/D_Text: 16", game.Do("tap " + Result + "/DM_Stats", "wait 1", "show " + Result + "/Stats_Menu(Clone)/STM_Stats_Group/STM_TG_DMG"));
		}
		using (var game = new GameSession(Save(79, 10000)))
		{
			StartRun(game);
			RunToResult(game);
			Assert.Contains("show: no " + Promo, game.Do("show " + Promo));
			Assert.DoesNotContain("show: no", game.Do("show " + Review));
		}
	}

	// The promo offers only what the wallet pays for and the user does not own: with about 10,000 orbs three costume
	// pieces are affordable (slots 3, 7 and 8), and the owned one (slot 3, the first helmet, buy-list entry 0) is left out.
	[Fact]
	public void PromoOffersOnlyAffordableItemsNotOwned()
	{
		string prefs = Save(2, 10000, g => ((bool[])g.Get("Game_Controller_Script", "costumes_buy_list"))[0] = true);
		using (var game = new GameSession(prefs))
		{
			StartRun(game);
			string run = RunToResult(game);
			Assert.InRange(Wallet(game), 10000, 15999);
			Assert.Contains("tempCat : 2 : 2", run.Split('\n'));
			Assert.Contains("tempCat : 3 : 0", run.Split('\n'));
		}
	}

	// With all but the worlds owned, the promo offers a world (tab 4) or the orb packs (tab 5); in each language its title
	// and text are of the tab its Shop opens.
	[Fact]
	public void PromoTitleAndTextAreOfTheTabItOpensInEachLanguage()
	{
		string[][] words = { new[] { "world", "orb" }, new[] { "monde", "orbe" }, new[] { "mundo", "orbe" } };
		for (int language = 0; language < 3; language++)
		{
			int l = language;
			string prefs = Save(2, 130000, g =>
			{
				MenuTests.Language(g, l);
				Array.Fill((int[])g.Get("Game_Controller_Script", "CurrentOrbLevels"), 2);
				Array.Fill((bool[])g.Get("Game_Controller_Script", "costumes_buy_list"), true);
				((int[])g.Get("Game_Controller_Script", "OTUI"))[4] = 1;
				((int[])g.Get("Game_Controller_Script", "OTUI"))[5] = 1;
				g.Set("Game_Controller_Script", "Wings_bought", true);
			});
			using (var game = new GameSession(prefs))
			{
				StartRun(game);
				RunToResult(game);
				string shown = game.Do("show " + Promo).ToLowerInvariant();
				string title = Regex.Match(shown, "spm_msgbody_title: (.*)").Groups[1].Value;
				string text = Regex.Match(shown, "spm_msgbody_text: (.*)").Groups[1].Value;
				int tab = title.Contains(words[l][0]) ? 4 : 5;
				Assert.Contains(words[l][tab - 4], title);
				Assert.Contains(words[l][tab - 4], text);
				Assert.Contains(tab.ToString(), game.Do("tap " + Promo + "/Shop", "wait 3").Split('\n'));
			}
		}
	}

	// In French the review prompt's Rate is pressed as in English: it opens the store page.
	[Fact]
	public void ReviewRateIsPressedInFrench()
	{
		using (var game = new GameSession(Save(19, 1000, g => MenuTests.Language(g, 1))))
		{
			StartRun(game);
			RunToResult(game);
			Assert.Contains("OpenURL itms-apps://", game.Do("tap " + Review + "/Rate_Button", "wait 1"));
		}
	}

	// Later keeps the review for the next 20th game; Never stops it; neither gives orbs.
	[Fact]
	public void ReviewLaterAsksAgainAndNeverDoesNot()
	{
		string prefs = MenuTests.MenuSave();
		string[] answers = { "Later_Button", "Never_Button", null };
		for (int k = 0; k < answers.Length; k++)
			using (var game = new GameSession(prefs))
			{
				game.Do("wait 5");
				game.Set("Game_Controller_Script", "Total_Games", 19 + 20 * k);
				MenuTests.SaveData(game);
				StartRun(game);
				RunToResult(game);
				string shown = game.Do("show " + Review);
				if (answers[k] == null) { Assert.Contains("show: no " + Review, shown); break; }
				Assert.DoesNotContain("show: no", shown);
				int wallet = Wallet(game);
				Assert.Contains("show: no " + Review, game.Do("tap " + Review + "/" + answers[k], "wait 1", "show " + Review));
				Assert.Equal(wallet, Wallet(game));
			}
	}
}
