using System;
using System.Globalization;
using System.Linq;
using Xunit;
using static RunTests;

// J24, the story missions, through the player, and the rules they rest on. The level is random (seeded): the drives
// below look at it as a player would (the next crystal or obstacle, the pits ahead) and do not count on where it is.
public class StoryTests
{
	private const string Rows = "ChapterSelectMenu/CS_Chapters_Main_Group/CS_Chapters_Group/";
	private const string Result = "HUD_Main_Group/DeathMenu/DM_Elements";

	// A save that has won the chapters before this many unlocked, with this many hearts (a player who got this far).
	private static string StorySave(int unlocked, int hearts)
	{
		return MenuTests.MenuSave(game =>
		{
			game.Set("Game_Controller_Script", "MissionsUnlocked", unlocked);
			game.Set("Game_Controller_Script", "HeartsLeft", hearts);
			game.Set("Game_Controller_Script", "HeartsUpdate", hearts);
		});
	}

	// From the main menu: Story, world 1, the chapter's row (those low in the list brought up by a drag), its Play; then
	// the loading screen's tap.
	private static string Play(GameSession game, int chapter)
	{
		string shown = game.Do("wait 5", "tap MainMenu/MM_Story", "wait 3", "tap ChapterSelectMenu/CS_Worlds/CS_World_1", "wait 3");
		if (chapter > 6) MenuTests.DragOn(game, "ChapterSelectMenu/CS_Scroll_Ref", 500);
		return shown + game.Do("wait 2", "tap " + Rows + "CS_Chapter_" + chapter, "wait 2", "tap " + Rows + "item_Selection/CS_OK", "wait 6", "tap 480 320", "wait 2");
	}

	private static System.Collections.Generic.IEnumerable<object> Ahead(GameSession game, string group, string name, float x)
	{
		foreach (string p in new[] { "CurrentPatch", "NextPatch" })
			foreach (object c in Children(game.Get("InGame_Script", p), group))
				if (((string)M(c, "name")).StartsWith(name) && (bool)M(c, "activeSelf") && X(Pos(c)) > x) yield return c;
	}

	// Runs until the run is over, steering onto the next crystal (or obstacle), or with dodge into a lane clear of the
	// obstacles close ahead, and jumping the pits on the way.
	private static void Drive(GameSession game, string group, string name, bool jumpAlways = false, bool dodge = false)
	{
		for (int i = 0; i < 8000 && !(bool)game.Get("Game_Controller_Script", "GameOver"); i++)
		{
			object ball = Pos(game.Call("UnityEngine.GameObject", "Find", "Ball"));
			float x = X(ball);
			object next = Ahead(game, group, name, x - 2).OrderBy(c => X(Pos(c))).FirstOrDefault();
			float z = !dodge ? (next == null ? 0 : X(Pos(next), "z")) : new[] { 0f, -12f, 12f }.OrderBy(l => Math.Abs(l - X(ball, "z")))
				.FirstOrDefault(l => !Ahead(game, group, name, x - 2).Any(c => X(Pos(c)) < x + 300 && Math.Abs(X(Pos(c), "z") - l) < 12));
			string tilt = "tilt " + (-z / 100f).ToString(CultureInfo.InvariantCulture);
			float[] pits = new[] { "PC_Positions", "Next_PC_Positions" }.SelectMany(l => ((Array)game.Get("InGame_Script", l)).Cast<object>())
				.Select(p => X(p) - x).ToArray();
			bool jump = pits.Any(d => d > 40 && d < 90) || (jumpAlways && !pits.Any(d => d >= 90 && d < 300));
			game.Do(tilt, jump ? "tap 800 300" : "wait 0.05");
		}
		game.Do("wait 8");
	}

	// J24: a chapter picked in the chapter select starts with its dialog; collecting its crystals wins it, which
	// unlocks and saves the next chapter; Next on the result screen starts that one.
	[Fact]
	public void ChapterIsPlayedFromTheChapterSelectWonAndNextStartsTheFollowingOne()
	{
		string prefs = StorySave(4, 15);
		using (var game = new GameSession(prefs))
		{
			Assert.Contains("Mission 1.4: Collect 5 crystals", Play(game, 4));
			string dialog = game.Do("show HUD_Main_Group/Mission_DG_Group");
			Assert.Contains("DG_Title: 1.4 Magnetic", dialog);
			Assert.Contains("DG_Goal: Mission goal\\nCollect 5 crystals", dialog);
			Assert.True((bool)game.Get("InGame_Script", "GamePaused"));
			game.Do("tap 480 320", "wait 1");
			Assert.False((bool)game.Get("InGame_Script", "GamePaused"));
			Drive(game, "Crystals", "Crystal");
			Assert.Contains("Crystal 5 of 5", game.Output);
			Assert.Contains("Mission_Bar_Text: 5 / 5", game.Do("show HUD_Main_Group/HUD_Group/Mission_Bar_Group"));
			Assert.Contains("HUD_Collection_Notif_Text: C    mplete", game.Do("show HUD_Main_Group/HUD_Group/HUD_Collection_Notif_Group"));
			Assert.Contains("Mission complete: 1.4 Magnetic", game.Output);
			Assert.Contains("DM_CO_Group/Heading: 1.5 Moon Run", game.Do("show " + Result));
			Assert.Equal("5", MenuTests.SavedStats(game)[10]);
			Assert.Equal(15, game.Get("Game_Controller_Script", "HeartsLeft"));
			string next = game.Do("tap " + Result + "/DM_Next", "wait 6", "tap 480 320", "wait 2");
			Assert.Contains("Mission 1.5: Collect 8 crystals", next);
			Assert.Contains("DG_Title: 1.5 Moon Run", game.Do("show HUD_Main_Group/Mission_DG_Group"));
		}
	}

	// J25 in a story mission: chapter 3 carries the tutorial's boost and orb chain lessons; doing what the hints ask
	// (a tap on each, then holding the left half to boost) wins it, which unlocks and saves chapter 4.
	[Fact]
	public void ChapterThreeIsWonThroughItsTutorialLessons()
	{
		using (var game = new GameSession(StorySave(3, 15)))
		{
			Play(game, 3);
			game.Do("tap 480 320", "wait 1");
			string seen = "", lesson = "";
			for (int i = 0; i < 100 && !(bool)game.Get("Game_Controller_Script", "GameOver"); i++)
			{
				string shown = game.Do("show HUD_Main_Group/Tut_Group");
				seen += shown;
				if (shown.Contains("Tut_TTC_Text: tap to continue\n")) { lesson = shown; game.Do("tap 800 300"); }
				else if (lesson.Contains("Collect orbs")) game.Do("tilt -0.06", "hold 200 300 4.5", "tilt 0");
				else game.Do(lesson.Contains("hold the left side") ? "hold 200 300 1.5" : "wait 0.5");
			}
			game.Do("wait 8");
			Assert.Contains("Collect orbs in a row", seen);
			Assert.Contains("Mission complete: 1.3 First Hunt", game.Output);
			Assert.Contains("DM_CO_Group/Heading: 1.4 Magnetic", game.Do("show " + Result));
			Assert.Equal("4", MenuTests.SavedStats(game)[10]);
		}
	}

	// With the last chapter's row open, picking an earlier row closes the last and opens the new one, whose own
	// background fades out under its panel, with the row below it pushed down to make room.
	[Fact]
	public void PickingAnEarlierChapterAfterTheLastOpensIt()
	{
		using (var game = new GameSession(MenuTests.MenuSave()))
		{
			game.Do("wait 5", "tap MainMenu/MM_Story", "wait 3", "tap ChapterSelectMenu/CS_Worlds/CS_World_1", "wait 3");
			MenuTests.DragOn(game, "ChapterSelectMenu/CS_Scroll_Ref", 500);
			game.Do("wait 1");
			MenuTests.DragOn(game, "ChapterSelectMenu/CS_Scroll_Ref", 500);
			game.Do("wait 2", "tap " + Rows + "CS_Chapter_13", "wait 2", "tap " + Rows + "CS_Chapter_11", "wait 2");
			Assert.Equal(0f, (float)ShopTests.Renderer(game, Rows + "CS_Chapter_11/BG").material.color.a);
			Func<string, float> y = row => X(M(M(game.Call("UnityEngine.GameObject", "Find", Rows + row), "transform"), "localPosition"), "y");
			Assert.Equal(y("CS_Chapter_11") - 18, y("CS_Chapter_12"), 1);
		}
	}

	// A first start has every chapter open: both worlds show a progress of 13 and a chapter of world 2 plays.
	[Fact]
	public void FirstStartOpensEveryChapterOfBothWorlds()
	{
		using (var game = new GameSession(MenuTests.MenuSave()))
		{
			string progress = game.Do("wait 5", "tap MainMenu/MM_Story", "wait 3", "tap ChapterSelectMenu/CS_Worlds/CS_World_1", "wait 3",
				"show ChapterSelectMenu/CS_Progress_Group", "key Escape", "wait 2", "tap ChapterSelectMenu/CS_Worlds/CS_World_2", "wait 3",
				"show ChapterSelectMenu/CS_Progress_Group");
			Assert.Equal(2, progress.Split('\n').Count(l => l.EndsWith("CS_Progress_Group/Progress: 13")));
			string second = game.Do("tap " + Rows + "CS_Chapter_18", "wait 2", "tap " + Rows + "item_Selection/CS_OK", "wait 6", "tap 480 320", "wait 2");
			Assert.Contains("Mission 2.5: Collect 10 crystals", second);
		}
	}

	// From a save with three chapters won, a locked chapter's row shows no Play; chapter 1's Play shows the intro movie.
	[Fact]
	public void OnlyUnlockedChaptersPlayAndTheFirstShowsTheIntroMovie()
	{
		using (var game = new GameSession(StorySave(3, 15)))
		{
			string locked = Play(game, 5);
			Assert.DoesNotContain("Mission Started", locked);
			Assert.Equal(1, game.Get("UnityEngine.PlayerLoop", "LoadedLevel"));
			string first = game.Do("tap " + Rows + "CS_Chapter_1", "wait 2", "tap " + Rows + "item_Selection/CS_OK", "wait 6", "tap 480 320", "wait 2");
			Assert.Contains("Movie: World_1_Intro.mp4", first);
			Assert.Contains("Mission 1.1: Finish the training run", first);
			Assert.Equal(2, game.Get("UnityEngine.PlayerLoop", "LoadedLevel"));
		}
	}

	// Chapter 11 is a distance run, as its chapter type says: dodging the obstacles to its distance wins it.
	[Fact]
	public void ChapterElevenIsWonByItsDistance()
	{
		using (var game = new GameSession(MenuTests.MenuSave()))
		{
			Assert.Contains("Mission 1.11: Run 5500 m", Play(game, 11));
			game.Do("tap 480 320", "wait 1");
			Drive(game, "Obstacles", "Obstacle_", false, true);
			Assert.Contains("Mission complete: 1.11 Final Pieces", game.Output);
			Assert.Contains("DM_Mileage_Text: 5500", game.Do("show " + Result));
		}
	}

	// A goal missed loses the mission with its reason and costs a heart: chapter 2 against the clock, jumping all the way.
	[Fact]
	public void MissedGoalLosesTheMissionWithItsReasonAndAHeart()
	{
		using (var game = new GameSession(StorySave(2, 15)))
		{
			Play(game, 2);
			game.Do("tap 480 320", "wait 1");
			Drive(game, "Crystals", "Crystal", true);
			Assert.Contains("Mission failed: timeOut", game.Output);
			Assert.Contains("DM_Death_Type_Text: You did not make it in time", game.Do("show " + Result));
			Assert.Equal("14", MenuTests.SavedStats(game)[8]);
			Assert.Equal("2", MenuTests.SavedStats(game)[10]);
		}
	}

	// Three obstacles run into end a story run (a third of the energy each), the heart goes, and a retry with no hearts
	// left opens the hearts popup.
	[Fact]
	public void ThreeHitsEndAStoryRunAndRetryWithNoHeartsOpensTheHeartsPopup()
	{
		using (var game = new GameSession(StorySave(7, 1)))
		{
			Play(game, 5);
			game.Do("tap 480 320", "wait 1");
			Drive(game, "Obstacles", "Obstacle_");
			Assert.Equal(3, game.Output.Split('\n').Count(l => l == "Collidedwithobstacle"));
			Assert.Equal("normal", game.Get("InGame_Script", "Failed_Type").ToString());
			Assert.Contains("DM_Failed_HeartsLeft: 0", game.Do("show " + Result));
			Assert.Equal("0", MenuTests.SavedStats(game)[8]);
			string retry = game.Do("tap " + Result + "/DM_Newgame", "wait 2", "show " + Result + "/Hearts_Menu(Clone)");
			Assert.Contains("HM_HeartsLeft: 0", retry);
			Assert.Equal(2, game.Get("UnityEngine.PlayerLoop", "LoadedLevel"));
		}
	}
}
