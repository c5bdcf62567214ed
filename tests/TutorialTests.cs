using System;
using System.Linq;
using Xunit;

// J25, the tutorial of a world 1 endless run, through the player, and the rules it rests on.
public class TutorialTests
{
	private const string Tut = "HUD_Main_Group/Tut_Group";

	// A save with the tutorial turned on in the options.
	private static string TutorialSave()
	{
		string prefs = MenuTests.MenuSave();
		using (var game = new GameSession(prefs))
			game.Do("wait 5", "tap MainMenu/MM_Options", "wait 1", "tap MainMenu/MM_Options_Menu/MM_OPM_Tut_Group/MM_OPM_Tut_CB", "wait 1");
		return prefs;
	}

	// The hint on screen, "" when none.
	private static string Hint(string shown)
	{
		string line = shown.Split('\n').FirstOrDefault(l => l.StartsWith(Tut + "/Tut_Text_Group/Tut_Text: "));
		return line == null ? "" : line.Substring(line.IndexOf(": ") + 2);
	}

	// Plays the lessons as a user does: a tap on each hint waiting for it ("tap to continue"), then what the hint asks.
	// Stops when a waiting hint holds `until` (not tapped) or the tutorial is over; returns all that was shown.
	private static string Play(GameSession game, string until = null)
	{
		string seen = "", lesson = "";
		for (int i = 0; i < 300; i++)
		{
			string shown = game.Do("show " + Tut);
			seen += shown + "\n";
			if (shown.Contains("show: no")) break;
			if (shown.Contains("Tut_TTC_Text: tap to continue\n"))
			{
				lesson = Hint(shown);
				if (until != null && lesson.Contains(until)) break;
				game.Do("tap 800 300");
				continue;
			}
			// The discs stand 1000, 1300 and 1600 into the patch: in the middle, to the left, to the right.
			float x = RunTests.BallX(game) % 3000;
			if (lesson.StartsWith("Tilt your device")) game.Do(i % 4 < 2 ? "tilt 0.3" : "tilt -0.3", "wait 0.5");
			else if (lesson.StartsWith("Tap the right side")) { game.Do("tap 800 300", "wait 1"); lesson = ""; }
			else if (lesson.StartsWith("Tilt to dodge")) game.Do(x < 1400 ? "tilt -0.14" : "tilt 0.14", "wait 0.2");
			else if (lesson.StartsWith("When the boost meter")) game.Do("tilt 0", "hold 200 300 1.5");
			// Between two rows of orbs, in reach of both, boosting all along.
			else if (lesson.StartsWith("Collect orbs")) game.Do("tilt -0.06", "hold 200 300 4.5", "tilt 0");
			else game.Do("tilt 0", "wait 0.5");
		}
		return seen;
	}

	// J25: with the tutorial on, a world 1 endless run teaches tilt, energy, jump, discs, boost and the orb chain, each
	// hint holding the run until tapped, and ends with the closing messages.
	[Fact]
	public void WorldOneEndlessRunTeachesTheLessonsToTheEnd()
	{
		using (var game = new GameSession(TutorialSave()))
		{
			RunTests.StartRun(game);
			Assert.Contains("Welcome, runner!", game.Do("show " + Tut));
			string first = Play(game, "Tilt your device");
			Assert.DoesNotContain("skipped", first);
			float x = RunTests.BallX(game);
			game.Do("wait 1");
			Assert.InRange(RunTests.BallX(game) - x, 0, 1);
			int from = game.Lines.Count;
			string seen = Play(game);
			// The taps on the hints are not jumps; the jump lesson's tap is.
			Assert.Equal(1, game.Lines.Skip(from).Count(l => l == "JUMPING"));
			foreach (string lesson in new[] { "Tilt your device", "armor energy", "Tap the right side", "dodge the discs", "hold the left side",
				"Collect orbs in a row", "Higher boost levels", "Tutorial complete!", "Now run as far as you can!" })
				Assert.Contains(lesson, seen);
			Assert.Contains("Tut_NW_Text: Good Job", seen);
			Assert.DoesNotContain("try that again", seen);
			Assert.False((bool)game.Get("InGame_Script", "Tut_Mode"));
			Assert.Equal(1, game.Get("Energy_Main_Script", "Lives"));
		}
	}

	// A step failed is done again: a disc run into puts the runner back before the discs with the hint again.
	[Fact]
	public void AFailedStepIsRetried()
	{
		using (var game = new GameSession(TutorialSave()))
		{
			RunTests.StartRun(game);
			Play(game, "dodge the discs");
			Assert.Contains("Collidedwithobstacle", game.Do("tap 800 300", "tilt 0", "wait 4"));
			Assert.Contains("Let's try that again.", game.Do("show " + Tut));
			Assert.InRange(RunTests.BallX(game), 6200, 6900);
			string again = Play(game, "dodge the discs");
			Assert.Contains("Tut_TTC_Text: tap to continue\n" + Tut + "/Tut_Text_Group/Tut_Text: Tilt to dodge the discs!", again);
		}
	}

	// The skip button shows after the first hint; tapped, and the notice tapped, the tutorial ends and the next
	// patches are the run's own again (orbs).
	[Fact]
	public void SkipEndsTheTutorial()
	{
		using (var game = new GameSession(TutorialSave()))
		{
			RunTests.StartRun(game);
			Assert.Contains("is not on screen", game.Do("tap " + Tut + "/Tut_Skip_Button"));
			Play(game, "Tilt your device");
			game.Do("tap 800 300", "wait 1", "tap " + Tut + "/Tut_Skip_Button", "wait 1");
			Assert.Contains("Tutorial skipped.", game.Do("show " + Tut));
			Assert.Contains("show: no", game.Do("tap 800 300", "wait 1", "show " + Tut));
			Assert.False((bool)game.Get("InGame_Script", "Tut_Mode"));
			while (Convert.ToSingle(game.Get("PatchesRandomizer", "PreviousTotalDistance")) == 0) game.Do("wait 0.5");
			Assert.Contains(((System.Collections.IEnumerable)RunTests.M(game.Get("InGame_Script", "NextPatch"), "transform")).Cast<object>(), t => (string)RunTests.M(t, "name") == "Orbs");
		}
	}

	// The tutorial is off in world 2 with the option on, and in world 1 with the option off.
	[Fact]
	public void TutorialIsOffInOtherWorldsAndWithTheOptionOff()
	{
		using (var game = new GameSession(TutorialSave()))
		{
			// World 2 bought, and picked in zone select.
			game.Do("wait 5");
			((bool[])game.Get("Game_Controller_Script", "worldUnlockList"))[0] = true;
			game.Do("tap MainMenu/MM_Endless", "wait 3");
			game.Set("Menu_UI_Script", "ZSM_CurrentWorld", 2);
			game.Do("tap ZoneSelectMenu/ZSM_SelectLevel_Button", "wait 5", "tap 480 320", "wait 8");
			Assert.Equal(3, game.Get("UnityEngine.PlayerLoop", "LoadedLevel"));
			Assert.Contains("show: no", game.Do("show " + Tut));
		}
		using (var game = new GameSession(MenuTests.MenuSave()))
		{
			RunTests.StartRun(game);
			Assert.Contains("show: no", game.Do("wait 8", "show " + Tut));
			Assert.False((bool)game.Get("InGame_Script", "Tut_Mode"));
		}
	}
}
