using System;
using System.Linq;
using Xunit;
using static RunTests;

// J19 revives and bought boosts, J20 power-ups, through the player, and the rules they rest on. The level is random, so
// the tests look for what they need in it (pits, orbs, obstacles, power-up orbs).
public class BoostTests
{
	private const string Hud = "HUD_Main_Group/HUD_Group/";
	private const string SecondWind = "HUD_Main_Group/HUD_SecondWind/SW_GroupToDisappear/";

	// A save with these head starts and extra lives (OTUI), upgrade levels, wings and hearts, as a user has it after
	// shopping.
	private static string BoostSave(int[] otui, int[] levels, bool wings, int hearts)
	{
		return MenuTests.MenuSave(game =>
		{
			game.Set("Game_Controller_Script", "OTUI", otui);
			game.Set("Game_Controller_Script", "CurrentOrbLevels", levels);
			game.Set("Game_Controller_Script", "Wings_bought", wings);
			game.Set("Game_Controller_Script", "HeartsLeft", hearts);
			game.Set("Game_Controller_Script", "HeartsUpdate", hearts);
			game.Set("Game_Controller_Script", "HeartCharge", HeartsTests.Now(game));
		});
	}

	// The saved "Store" fields (Game_Controller_Script.SaveStore order: OTUI from 4, upgrade levels from 10).
	private static string[] SavedStore(GameSession game)
	{
		string line = game.Do("prefs").Split('\n').First(l => l.StartsWith("Store = "));
		return System.Text.Encoding.UTF8.GetString(Convert.FromBase64String(line.Substring(8))).Split('|');
	}

	private static int[] Otui(GameSession game) { return (int[])game.Get("Game_Controller_Script", "OTUI"); }
	private static bool On(GameSession game, string type, string field) { return (bool)game.Get(type, field); }
	private static float Energy(GameSession game) { return F(game, "Energy_Main_Script", "CurrentEnergy"); }

	// Runs on for that long as a user does: each pit in the way is jumped and the energy is kept up (these tests are
	// about the boosts, not about energy). Returns what was printed.
	private static string Run(GameSession game, float seconds)
	{
		int from = game.Lines.Count;
		for (int i = 0; i < seconds * 10; i++)
		{
			float x = BallX(game);
			bool pit = new[] { "PC_Positions", "Next_PC_Positions" }.SelectMany(l => ((Array)game.Get("InGame_Script", l)).Cast<object>()).Any(p => X(p) > x + 35 && X(p) < x + 100);
			if (Energy(game) > 0 && Energy(game) < 20 && !On(game, "Controller_Script", "play_coins")) game.Set("Energy_Main_Script", "CurrentEnergy", 100f);
			game.Do(pit && !On(game, "Controller_Script", "InAir") ? "tap 800 300" : "wait 0.05", "wait 0.05");
		}
		return string.Join("\n", game.Lines.Skip(from));
	}

	// Runs the player in steps of that command until the condition holds (at most a thousand steps); returns what was
	// printed.
	private static string Until(GameSession game, Func<bool> done, string step)
	{
		string printed = "";
		for (int i = 0; i < 1000 && !done(); i++) printed += game.Do(step);
		return printed;
	}

	// Runs on past the start's dash and the first checkpoint's pay-out (the energy is held full until then).
	private static void PastTheStart(GameSession game)
	{
		Until(game, () => F(game, "PatchesRandomizer", "PreviousTotalDistance") > 0 && !On(game, "Controller_Script", "play_coins"), "wait 0.1");
		Run(game, 1);
	}

	// The energy runs out; returns what was printed over the next seconds.
	private static string Die(GameSession game, float seconds)
	{
		game.Set("Energy_Main_Script", "CurrentEnergy", 0f);
		return Run(game, seconds);
	}

	// The power-up of that kind taken (0 destroyer, 1 magnet, 2 god), as Elements_Generator_Script has it taken.
	private static void Take(GameSession game, int kind)
	{
		object pu = Component(game, "Ball", "Powerups_Main_Script");
		pu.GetType().GetMethod("PU_Collected").Invoke(pu, new object[] { kind });
	}

	private static float CoversZ(GameSession game) { return X(M(M(game.Get("InGame_Script", "Pit_Covers_Group"), "transform"), "localPosition"), "z"); }

	// Runs on patch by patch (a user who got this far) until a power-up orb lies ahead, and goes on to a little before it.
	private static object PowerUpAhead(GameSession game)
	{
		for (int i = 0; i < 40; i++)
		{
			float x = BallX(game);
			object orb = new[] { "CurrentPatch", "NextPatch" }.SelectMany(p => Children(game.Get("InGame_Script", p), "Orbs"))
				.FirstOrDefault(o => ((string)M(o, "name")).StartsWith("PU_Orb_") && X(Pos(o)) > x + 300);
			game.Set("Controller_Script", "CurrentDistanceOnPath", (orb != null ? X(Pos(orb)) - 250 : x + 2900) - F(game, "PatchesRandomizer", "PreviousTotalDistance"));
			game.Set("Energy_Main_Script", "CurrentEnergy", 100f);
			if (orb != null) return orb;
			game.Do("wait 1");
		}
		throw new Exception("no power-up orb ahead");
	}

	// J19: a head start dashes ahead and is used up, the extra life revives, the wings glide, and second wind revives
	// for a heart.
	[Fact]
	public void HeadStartExtraLifeWingsAndSecondWindInARun()
	{
		using (var game = new GameSession(BoostSave(new[] { 1, 0, 0, 1, 1, 1 }, new[] { 0, 0, 0, 1, 1, 1, 1 }, true, 3)))
		{
			StartRun(game);
			Assert.Contains("Head start 0", game.Do("tap " + Hud + "HUD_Head_Start_Group/HUD_head_start_01", "wait 1"));
			Assert.Equal("0", SavedStore(game)[4]);
			Until(game, () => F(game, "Controller_Script", "Current_Mileage") >= 400, "wait 0.5");
			Assert.True(On(game, "InGame_Script", "GodMode"));
			Until(game, () => F(game, "Controller_Script", "Current_Mileage") >= 510, "wait 0.5");
			Assert.False(On(game, "InGame_Script", "GodMode"));

			game.Do("tap " + Hud + "HUD_otui_left", "wait 0.5");
			Assert.Equal(2, game.Get("Energy_Main_Script", "Lives"));
			Die(game, 6);
			Assert.Equal(1, game.Get("Energy_Main_Script", "Lives"));
			Assert.True(Energy(game) > 50);

			string glide = game.Do("tap 800 300", "wait 0.3", "hold 800 300 1.2");
			Assert.Contains("Sound: WingsOpen", glide);
			Assert.DoesNotContain("Sound: Land", glide);

			Run(game, 2);
			Die(game, 2);
			Assert.Contains(SecondWind + "SW_Hearts_Req_Group/SW_Hearts_Req: 1\n", game.Do("show " + SecondWind + "SW_Hearts_Req_Group") + "\n");
			game.Do("tap " + SecondWind + "SW_Activate");
			Run(game, 5);
			Assert.Equal(1, game.Get("Energy_Main_Script", "Lives"));
			Assert.Equal(2, game.Get("Game_Controller_Script", "HeartsUpdate"));
			Assert.True(Energy(game) > 50);
		}
	}

	// J20: a power-up orb in the way is taken and acts for its time at its level (3: 13 s for the destroyer and the
	// magnet, 10 s for god mode), warns 4 s before it ends, and ends.
	[Fact]
	public void APowerUpOrbTakenActsForItsTimeWarnsAndEnds()
	{
		using (var game = new GameSession(BoostSave(new[] { 0, 0, 0, 0, 0, 0 }, new[] { 3, 3, 3, 1, 1, 1, 1 }, false, 15)))
		{
			StartRun(game);
			game.Do("wait 8");
			object orb = PowerUpAhead(game);
			int kind = int.Parse(((string)M(orb, "name")).Substring(7));
			float orbX = X(Pos(orb));
			int from = game.Lines.Count;
			game.Do(Tilt(orb));
			Until(game, () => BallX(game) >= orbX + 5, "wait 0.02");
			Assert.Contains("Flurry event: " + new[] { "Destroyer", "Magnetism", "God" }[kind] + " Orb collected", game.Lines.Skip(from));
			game.Do("tilt 0");
			Func<bool> acting = () => new[] { (int)game.Get("Powerups_Main_Script", "Destroy_What") == 3, F(game, "Powerups_Main_Script", "Orb_Magnetism_Radius") == 1225f,
				On(game, "InGame_Script", "GodMode") && CoversZ(game) == 0 }[kind];
			Assert.True(acting());
			float time = kind == 2 ? 10 : 13;
			Assert.DoesNotContain("Sound: PowerupsWarning", Run(game, time - 4.5f));
			Assert.True(acting());
			Assert.Contains("Sound: PowerupsWarning", Run(game, 1));
			Run(game, 4);
			Assert.False(acting());
		}
	}

	// The extra life is used up and saved when tapped; it revives the runner once, and the next time the energy runs
	// out the run ends (with no hearts, second wind is not offered).
	[Fact]
	public void ExtraLifeRevivesOnce()
	{
		using (var game = new GameSession(BoostSave(new[] { 0, 0, 0, 2, 0, 1 }, new[] { 0, 0, 0, 1, 1, 1, 1 }, false, 0)))
		{
			StartRun(game);
			PastTheStart(game);
			game.Do("tap " + Hud + "HUD_otui_left", "wait 0.5");
			Assert.Equal(2, game.Get("Energy_Main_Script", "Lives"));
			Assert.Equal("1", SavedStore(game)[7]);
			Die(game, 6);
			Assert.Equal(1, game.Get("Energy_Main_Script", "Lives"));
			Assert.True(Energy(game) > 50);
			float x = BallX(game);
			Die(game, 1);
			RunToResult(game);
			Assert.Equal(0, game.Get("Energy_Main_Script", "Lives"));
			Assert.InRange(BallX(game), x, x + 150);
			Assert.Equal(1, Otui(game)[3]);
		}
	}

	// Second wind is offered when the energy runs out (once a patch, up to the upgrade level's number of times) for
	// 1 heart, then 2: Activate pays them from the hearts and revives, Skip ends the run with the hearts kept.
	[Fact]
	public void SecondWindPriceDoublesAndIsPaidInHearts()
	{
		using (var game = new GameSession(BoostSave(new[] { 0, 0, 0, 0, 0, 0 }, new[] { 0, 0, 0, 2, 1, 1, 1 }, false, 5)))
		{
			StartRun(game);
			PastTheStart(game);
			Die(game, 2);
			Assert.Contains(SecondWind + "SW_Hearts_Req_Group/SW_Hearts_Req: 1\n", game.Do("show " + SecondWind + "SW_Hearts_Req_Group") + "\n");
			Assert.Contains("SW_Banner2: heart\n", game.Do("show " + SecondWind + "SW_Banner") + "\n");
			game.Do("tap " + SecondWind + "SW_Activate");
			Run(game, 5);
			Assert.Equal(1, game.Get("Energy_Main_Script", "Lives"));
			Assert.Equal(4, game.Get("Game_Controller_Script", "HeartsUpdate"));
			float cp = F(game, "PatchesRandomizer", "PreviousTotalDistance");
			for (int i = 0; i < 30 && F(game, "PatchesRandomizer", "PreviousTotalDistance") == cp; i++) Run(game, 1);
			Run(game, 3);
			Die(game, 2);
			Assert.Contains(SecondWind + "SW_Hearts_Req_Group/SW_Hearts_Req: 2\n", game.Do("show " + SecondWind + "SW_Hearts_Req_Group") + "\n");
			Assert.Contains("SW_Banner2: hearts\n", game.Do("show " + SecondWind + "SW_Banner") + "\n");
			game.Do("tap " + SecondWind + "SW_Skip");
			RunToResult(game);
			Assert.Equal(0, game.Get("Energy_Main_Script", "Lives"));
			Assert.Equal("4", MenuTests.SavedStats(game)[8]);
		}
	}

	// A head start is used up and saved when tapped (the others go from the screen), dashes (a level-3 boost) in god
	// mode to its mileage (x2: 1000) and ends there; the stock left is there at the next start.
	[Fact]
	public void HeadStartIsUsedUpAndSaved()
	{
		string prefs = BoostSave(new[] { 0, 2, 1, 0, 1, 0 }, new[] { 0, 0, 0, 1, 1, 1, 1 }, false, 15);
		using (var game = new GameSession(prefs))
		{
			StartRun(game);
			Assert.Contains("is not on screen", game.Do("tap " + Hud + "HUD_Head_Start_Group/HUD_head_start_01"));
			Assert.Contains("Head start 1", game.Do("tap " + Hud + "HUD_Head_Start_Group/HUD_head_start_02", "wait 0.5"));
			Assert.Contains("is not on screen", game.Do("tap " + Hud + "HUD_Head_Start_Group/HUD_head_start_03"));
			Assert.Equal(new[] { "0", "1", "1" }, SavedStore(game).Skip(4).Take(3));
			Until(game, () => F(game, "Controller_Script", "Current_Mileage") >= 950, "wait 0.5");
			Assert.True(On(game, "InGame_Script", "GodMode"));
			Assert.True(F(game, "Controller_Script", "CurrentForwardSpeed") > 10);
			Until(game, () => F(game, "Controller_Script", "Current_Mileage") >= 1010, "wait 0.1");
			game.Do("wait 1");
			Assert.False(On(game, "InGame_Script", "GodMode"));
			Assert.True(F(game, "Controller_Script", "CurrentForwardSpeed") < 7);
		}
		using (var again = new GameSession(prefs))
		{
			again.Do("wait 5");
			Assert.Equal(new[] { 0, 1, 1 }, Otui(again).Take(3));
		}
	}

	// Without the wings a jump held in the air lands as usual (in a second); with them it glides on (the J19 test).
	[Fact]
	public void WithoutWingsAJumpDoesNotGlide()
	{
		using (var game = new GameSession(BoostSave(new[] { 0, 0, 0, 0, 0, 0 }, new[] { 0, 0, 0, 1, 1, 1, 1 }, false, 15)))
		{
			StartRun(game);
			PastTheStart(game);
			string held = game.Do("tap 800 300", "wait 0.3", "hold 800 300 1.2");
			Assert.DoesNotContain("Sound: WingsOpen", held);
			Assert.Contains("Sound: Land", held);
		}
	}

	// Each power-up's upgrade level sets its strength and its time: at level 1 the destroyer smashes kinds up to 2 and
	// the magnet reaches sqrt(625) for 10 s, god mode (speed x1) lasts 8 s; at level 5 kinds up to 5, sqrt(3600), 16 s,
	// and god mode (speed x1.5) 14 s.
	[Fact]
	public void EachPowerUpsLevelSetsItsStrengthAndTime()
	{
		using (var game = new GameSession(BoostSave(new[] { 0, 0, 0, 0, 0, 0 }, new[] { 1, 1, 1, 1, 1, 1, 1 }, false, 15)))
		{
			StartRun(game);
			Take(game, 0);
			Take(game, 1);
			Take(game, 2);
			Assert.Equal(2, game.Get("Powerups_Main_Script", "Destroy_What"));
			Assert.Equal(625f, game.Get("Powerups_Main_Script", "Orb_Magnetism_Radius"));
			Assert.Equal(1f, game.Get("Controller_Script", "GodFactor"));
			Run(game, 7.8f);
			Assert.True(On(game, "InGame_Script", "GodMode"));
			Run(game, 0.4f);
			Assert.False(On(game, "InGame_Script", "GodMode"));
			Run(game, 1.6f);
			Assert.Equal(625f, game.Get("Powerups_Main_Script", "Orb_Magnetism_Radius"));
			Run(game, 0.4f);
			Assert.Equal(100f, game.Get("Powerups_Main_Script", "Orb_Magnetism_Radius"));
			Assert.Equal(0, game.Get("Powerups_Main_Script", "Destroy_What"));
		}
		using (var game = new GameSession(BoostSave(new[] { 0, 0, 0, 0, 0, 0 }, new[] { 5, 5, 5, 1, 1, 1, 1 }, false, 15)))
		{
			StartRun(game);
			Take(game, 0);
			Take(game, 1);
			Run(game, 2);
			Take(game, 2);
			Assert.Equal(5, game.Get("Powerups_Main_Script", "Destroy_What"));
			Assert.Equal(3600f, game.Get("Powerups_Main_Script", "Orb_Magnetism_Radius"));
			Assert.Equal(1.5f, game.Get("Controller_Script", "GodFactor"));
			Run(game, 13.8f);
			Assert.True(On(game, "InGame_Script", "GodMode"));
			Assert.Equal(3600f, game.Get("Powerups_Main_Script", "Orb_Magnetism_Radius"));
			Run(game, 0.4f);
			Assert.False(On(game, "InGame_Script", "GodMode"));
			Assert.Equal(100f, game.Get("Powerups_Main_Script", "Orb_Magnetism_Radius"));
			Assert.Equal(0, game.Get("Powerups_Main_Script", "Destroy_What"));
		}
	}

	// A power-up that ends while the warning's blink has the power-up icons off screen puts them back in view.
	[Fact]
	public void PowerUpIconsAreBackInViewWhenItEndsOnABlink()
	{
		using (var game = new GameSession(BoostSave(new[] { 0, 0, 0, 0, 0, 0 }, new[] { 1, 1, 1, 1, 1, 1, 1 }, false, 15)))
		{
			StartRun(game);
			// The magnet (10 s at level 1) taken when its end falls where the blink hides the icons.
			while (Math.Abs(Math.Sin(10 * ((float)game.Get("UnityEngine.Time", "time") + 10))) > 0.1) game.Do("wait 0.01");
			Take(game, 1);
			Run(game, 10.5f);
			Assert.Equal(100f, game.Get("Powerups_Main_Script", "Orb_Magnetism_Radius"));
			Assert.Equal(0f, X(M(M(M(game.Call("UnityEngine.GameObject", "Find", "HUD_Destroyer"), "transform"), "parent"), "localPosition"), "y"));
		}
	}

	// The magnet pulls the orbs in its reach to the runner: a line of orbs in the next lane, out of the runner's own
	// reach, is collected.
	[Fact]
	public void MagnetPullsOrbsInReachToTheRunner()
	{
		using (var game = new GameSession(BoostSave(new[] { 0, 0, 0, 0, 0, 0 }, new[] { 0, 3, 0, 1, 1, 1, 1 }, false, 15)))
		{
			StartRun(game);
			Run(game, 6);
			object[] line = null;
			for (int i = 0; i < 30 && line == null; i++)
			{
				float x = BallX(game);
				line = new[] { "CurrentPatch", "NextPatch" }.SelectMany(p => Children(game.Get("InGame_Script", p), "Orbs"))
					.Where(o => X(Pos(o)) > x + 100 && X(Pos(o)) < x + 1500 && Math.Abs(X(Pos(o), "z")) > 10).GroupBy(o => X(Pos(o), "z")).Select(g => g.ToArray()).FirstOrDefault();
				if (line == null) Run(game, 1);
			}
			int before = (int)game.Get("Powerups_Main_Script", "Currency_Units");
			Take(game, 1);
			float end = line.Max(o => X(Pos(o)));
			for (int i = 0; i < 100 && BallX(game) < end + 20; i++) Run(game, 0.2f);
			Assert.All(line, o => Assert.False((bool)M(o, "activeSelf")));
			Assert.True((int)game.Get("Powerups_Main_Script", "Currency_Units") >= before + line.Length);
		}
	}

	// The destroyer smashes an obstacle of a kind up to its level's in the runner's reach for free: no hit, no energy.
	[Fact]
	public void DestroyerSmashesObstaclesInReachForFree()
	{
		using (var game = new GameSession(BoostSave(new[] { 0, 0, 0, 0, 0, 0 }, new[] { 3, 0, 0, 1, 1, 1, 1 }, false, 15)))
		{
			StartRun(game);
			PastTheStart(game);
			float x = BallX(game);
			object obstacle = new[] { "CurrentPatch", "NextPatch" }.SelectMany(p => Children(game.Get("InGame_Script", p), "Obstacles"))
				.Where(o => ((string)M(o, "name")).StartsWith("Obstacle_") && X(Pos(o)) > x + 60).OrderBy(o => X(Pos(o))).First();
			float obstacleX = X(Pos(obstacle));
			Take(game, 0);
			game.Do(Tilt(obstacle));
			Until(game, () => BallX(game) >= obstacleX - 30, "wait 0.02");
			float before = Energy(game);
			Assert.DoesNotContain("Collidedwithobstacle", game.Do("wait 0.3"));
			Assert.Equal("Smashed", M(obstacle, "name"));
			Assert.InRange(before - Energy(game), 0, 3);
		}
	}

	// God mode keeps the pit covers under the runner, who runs over a pit; once it ends they are gone again.
	[Fact]
	public void GodModeKeepsThePitCoversUnderTheRunner()
	{
		using (var game = new GameSession(BoostSave(new[] { 0, 0, 0, 0, 0, 0 }, new[] { 0, 0, 3, 1, 1, 1, 1 }, false, 15)))
		{
			StartRun(game);
			Run(game, 8);
			Assert.Equal(10000f, CoversZ(game));
			Take(game, 2);
			float pit = 0;
			for (int i = 0; i < 30 && pit == 0; i++)
			{
				foreach (string list in new[] { "PC_Positions", "Next_PC_Positions" })
					foreach (object p in (Array)game.Get("InGame_Script", list))
						if (pit == 0 && X(p) > BallX(game) + 300) pit = X(p);
				if (pit == 0) { game.Set("Controller_Script", "CurrentDistanceOnPath", 2900f); game.Do("wait 1"); }
			}
			game.Set("Controller_Script", "CurrentDistanceOnPath", pit - 200 - F(game, "PatchesRandomizer", "PreviousTotalDistance"));
			Assert.Equal(0f, CoversZ(game));
			string crossed = Until(game, () => BallX(game) >= pit + 60, "wait 0.1");
			Assert.DoesNotContain("Fell into a pit", crossed);
			Assert.InRange(X(Pos(game.Call("UnityEngine.GameObject", "Find", "Ball")), "y"), 0, 1);
			Run(game, 10);
			Assert.False(On(game, "InGame_Script", "GodMode"));
			Assert.Equal(10000f, CoversZ(game));
		}
	}
}
