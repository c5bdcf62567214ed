using System;
using System.Text.RegularExpressions;
using Xunit;

// J8 through the player, and the refill rules it rests on (limit 15, TimeReward 3 per 900 s by default).
public class HeartsTests
{
	internal static int Now(GameSession game)
	{
		object gc = game.Get("Game_Controller_Script", "instance");
		return (int)gc.GetType().GetMethod("ToSeconds").Invoke(gc, new object[] { DateTime.Now });
	}

	// A save with this many hearts, last charged that many seconds ago, as a user has it after losing missions.
	private static string HeartsSave(int hearts, int chargedAgo)
	{
		return MenuTests.MenuSave(game =>
		{
			game.Set("Game_Controller_Script", "HeartsLeft", hearts);
			game.Set("Game_Controller_Script", "HeartsUpdate", hearts);
			game.Set("Game_Controller_Script", "HeartCharge", Now(game) - chargedAgo);
		});
	}

	// J8: hearts come back over the time away, the popup shows the count and the countdown, Buy opens the shop's
	// hearts tab, and Story with no hearts opens the popup.
	[Fact]
	public void HeartsRefillOverTimeAwayAndThePopupShowsCountCountdownAndBuy()
	{
		using (var game = new GameSession(HeartsSave(2, 2000)))
		{
			Assert.Contains("MainMenu/MM_HeartsLeft: 8", game.Do("wait 8", "show MainMenu/MM_HeartsLeft"));
			string shown = game.Do("tap MainMenu/MM_Heart_Group", "wait 1", "show Hearts_Menu(Clone)");
			Assert.Contains("Hearts_Menu(Clone)/HM_HeartsLeft: 8", shown);
			Assert.Contains("Hearts_Menu(Clone)/Info_text_2: Claim 3 Hearts after", shown);
			Assert.Matches(new Regex(@"Hearts_Menu\(Clone\)/Timer: 0:1[01]:\d+\n"), shown + "\n");
			Assert.Contains("show: no Hearts_Menu(Clone)", game.Do("tap Hearts_Menu(Clone)/HM_Back_Button", "wait 1", "show Hearts_Menu(Clone)"));
			string shop = game.Do("tap MainMenu/MM_Heart_Group", "wait 1", "tap Hearts_Menu(Clone)/HM_Buy", "wait 3");
			Assert.Contains("6", shop.Split('\n'));
			Assert.Equal(2, game.Get("Menu_UI_Script", "CurrentMenu"));
		}
		using (var game = new GameSession(HeartsSave(0, 10)))
		{
			string story = game.Do("wait 5", "tap MainMenu/MM_Story", "wait 3");
			Assert.Contains("Flurry event: Hearts open", story);
			Assert.Contains("Hearts_Menu(Clone)/HM_HeartsLeft: 0", game.Do("show Hearts_Menu(Clone)"));
			Assert.Equal(1, game.Get("Menu_UI_Script", "CurrentMenu"));
		}
	}

	// However long the time away, the refill stops at the limit, and the charge mark keeps only the part interval.
	[Fact]
	public void RefillAcrossARestartStopsAtTheLimitAndKeepsThePartInterval()
	{
		using (var game = new GameSession(HeartsSave(2, 100000)))
		{
			Assert.Contains("MainMenu/MM_HeartsLeft: 15", game.Do("wait 8", "show MainMenu/MM_HeartsLeft"));
			string[] stats = MenuTests.SavedStats(game);
			Assert.Equal("15", stats[8]);
			Assert.InRange(Now(game) - int.Parse(stats[9]), 100, 130);
		}
	}

	// The clock counts a leap year's last day whole, in the controller and the popup alike, and a charge time of a day
	// (as the tuning page may give) shows its countdown.
	[Fact]
	public void ClockCountsLeapYearsAndADayLongChargeShowsItsCountdown()
	{
		using (var game = new GameSession(HeartsSave(2, 10)))
		{
			game.Do("wait 5");
			game.Set("Game_Controller_Script", "HeartsChargeTime", 86400);
			string shown = game.Do("tap MainMenu/MM_Heart_Group", "wait 1", "show Hearts_Menu(Clone)");
			Assert.Matches(new Regex(@"Hearts_Menu\(Clone\)/Timer: 23:59:\d+\n"), shown + "\n");
			Assert.DoesNotContain("Exception", game.Output);
			object popup = RunTests.Component(game, "Hearts_Menu(Clone)", "Hearts_Menu_Script");
			foreach (object clock in new[] { game.Get("Game_Controller_Script", "instance"), popup })
			{
				Func<DateTime, int> seconds = t => (int)clock.GetType().GetMethod("ToSeconds").Invoke(clock, new object[] { t });
				Assert.Equal(86400, seconds(new DateTime(2025, 1, 1)) - seconds(new DateTime(2024, 12, 31)));
			}
		}
	}

	// With full hearts the timer does not stock time: a heart lost later waits a whole interval.
	[Fact]
	public void FullHeartsStockNoTimeForALaterLoss()
	{
		using (var game = new GameSession(HeartsSave(15, 100000)))
		{
			game.Do("wait 5");
			game.Set("Game_Controller_Script", "HeartsLeft", 14);
			game.Set("Game_Controller_Script", "HeartsUpdate", 14);
			game.Do("wait 5");
			Assert.Equal(14, game.Get("Game_Controller_Script", "HeartsUpdate"));
			Assert.InRange(Now(game) - (int)game.Get("Game_Controller_Script", "HeartCharge"), 100, 130);
		}
	}
}
