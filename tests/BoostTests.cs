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
		string prefs = MenuTests.MenuSave();
		using (var game = new GameSession(prefs))
		{
			game.Do("wait 5");
			game.Set("Game_Controller_Script", "OTUI", otui);
			game.Set("Game_Controller_Script", "CurrentOrbLevels", levels);
			game.Set("Game_Controller_Script", "Wings_bought", wings);
			game.Set("Game_Controller_Script", "HeartsLeft", hearts);
			game.Set("Game_Controller_Script", "HeartsUpdate", hearts);
			game.Set("Game_Controller_Script", "HeartCharge", HeartsTests.Now(game));
			MenuTests.SaveData(game);
		}
		return prefs;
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
			if (Energy(game) > 0 && Energy(game) < 20) game.Set("Energy_Main_Script", "CurrentEnergy", 100f);
			game.Do(pit && !On(game, "Controller_Script", "InAir") ? "tap 800 300" : "wait 0.05", "wait 0.05");
		}
		return string.Join("\n", game.Lines.Skip(from));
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
		object ball = game.Call("UnityEngine.GameObject", "Find", "Ball");
		object pu = ball.GetType().GetMethod("GetComponent", new[] { typeof(Type) }).Invoke(ball, new object[] { game.Type("Powerups_Main_Script") });
		pu.GetType().GetMethod("PU_Collected").Invoke(pu, new object[] { kind });
	}

	private static float CoversZ(GameSession game) { return X(M(M(game.Get("InGame_Script", "Pit_Covers_Group"), "transform"), "localPosition"), "z"); }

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
			while (F(game, "Controller_Script", "Current_Mileage") < 400) game.Do("wait 0.5");
			Assert.True(On(game, "InGame_Script", "GodMode"));
			while (F(game, "Controller_Script", "Current_Mileage") < 510) game.Do("wait 0.5");
			Assert.False(On(game, "InGame_Script", "GodMode"));

			game.Do("tap " + Hud + "HUD_otui_left", "wait 0.5");
			Assert.Equal(2, game.Get("Energy_Main_Script", "Lives"));
			Die(game, 6);
			Assert.Equal(1, game.Get("Energy_Main_Script", "Lives"));
			Assert.True(Energy(game) > 50);

			Assert.Contains("Sound: WingsOpen", game.Do("tap 800 300", "wait 0.3", "hold 800 300 1.2"));
			Assert.True(On(game, "Controller_Script", "InAir"));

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
			for (int i = 0; i < 150 && BallX(game) < orbX + 5; i++) game.Do("wait 0.02");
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
}
