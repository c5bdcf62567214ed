/*
 * Drives the game through GameSession and checks its saves. The first test boots on a prefs file
 * that does not exist yet, checks the menu scene and the values shown on it, saves a changed
 * currency, and then starts a second session on the same file to see that value come back. The
 * second test sets controller and achievement statics, calls SaveData, zeroes them, calls GetData
 * and checks each value again. SaveData and GetData are instance methods, so both tests invoke
 * them by reflection on the controller's static instance.
 */
using System.IO;
using Xunit;

public class BootTests
{
	// J1: a new start reads (makes) the save and opens the main menu with hearts, objectives and orbs shown.
	[Fact]
	public void BootOpensTheMainMenuAndASecondStartReadsTheSave()
	{
		// A new temp path with no file behind it, so this start has no save to read.
		string prefs = GameSession.NewPrefsFile();
		using (var game = new GameSession(prefs))
		{
			// Do returns only the lines these commands printed, while Output holds every line
			// since the start, so the boot banner is checked there.
			string shown = game.Do("wait 5", "show MainMenu", "prefs");
			Assert.Contains("<:: game Initialized ::>", game.Output);
			// SceneName(1) must match LoadedLevel 1, which is checked next.
			Assert.Equal("Menu_06", game.Call("UnityEngine.PlayerLoop", "SceneName", 1));
			Assert.Equal(1, game.Get("UnityEngine.PlayerLoop", "LoadedLevel"));
			Assert.Contains("MainMenu/MM_HeartsLeft: 15", shown);
			Assert.Contains("MM_O_P_Text_1: 0", shown);
			Assert.Contains("MM_Shop_CC_Text: 0", shown);
			foreach (string key in new[] { "Stats = ", "Store = ", "Achievements_S = ", "Achievements_Stats = ", "ServerValues = ", "activeLanguage = 0" })
				Assert.Contains(key, shown);
			// The currency is changed after the menu was shown, so the 4321 seen later can only
			// come from the saved file.
			game.Set("Game_Controller_Script", "Current_Currency", 4321);
			object gc = game.Get("Game_Controller_Script", "instance");
			gc.GetType().GetMethod("SaveData").Invoke(gc, null);
		}
		// This runs after Dispose, so the session's Stop has already run.
		Assert.True(File.Exists(prefs));
		// A new session has a new load context and fresh statics, so the value it shows must come
		// from the file.
		using (var again = new GameSession(prefs))
			Assert.Contains("MM_Shop_CC_Text: 4321", again.Do("wait 5", "show MainMenu/MM_Shop"));
	}

	// The save format: SaveData writes Stats, Store and the achievement lists and counters, and GetData reads them back.
	[Fact]
	public void SaveDataThenGetDataBringsBackStatsStoreAndAchievements()
	{
		using (var game = new GameSession())
		{
			// The boot finishes before the values are set, so startup loading cannot overwrite
			// them.
			game.Do("wait 5");
			game.Set("Game_Controller_Script", "Current_Currency", 777);
			game.Set("Game_Controller_Script", "Highest_Mileage", 1234);
			game.Set("Game_Controller_Script", "Wings_bought", true);
			((bool[])game.Get("Ach_Script", "AchUnlockArray_S"))[2] = true;
			((bool[])game.Get("Ach_Script", "AchUnlockArray_A"))[4] = true;
			((int[])game.Get("Ach_Script", "AchElementsDestroyerTotalsArray"))[1] = 9;
			game.Set("Ach_Script", "TotalHeadStartsUsed", 5);
			game.Set("Ach_Script", "BoostUsed_3", 3);
			object gc = game.Get("Game_Controller_Script", "instance");
			gc.GetType().GetMethod("SaveData").Invoke(gc, null);

			// Zeroing every value after the save means each later assert depends on GetData
			// reading the file back.
			game.Set("Game_Controller_Script", "Current_Currency", 0);
			game.Set("Game_Controller_Script", "Highest_Mileage", 0);
			game.Set("Game_Controller_Script", "Wings_bought", false);
			((bool[])game.Get("Ach_Script", "AchUnlockArray_S"))[2] = false;
			((bool[])game.Get("Ach_Script", "AchUnlockArray_A"))[4] = false;
			((int[])game.Get("Ach_Script", "AchElementsDestroyerTotalsArray"))[1] = 0;
			game.Set("Ach_Script", "TotalHeadStartsUsed", 0);
			game.Set("Ach_Script", "BoostUsed_3", 0);
			gc.GetType().GetMethod("GetData").Invoke(gc, null);

			Assert.Equal(777, game.Get("Game_Controller_Script", "Current_Currency"));
			Assert.Equal(1234, game.Get("Game_Controller_Script", "Highest_Mileage"));
			Assert.Equal(true, game.Get("Game_Controller_Script", "Wings_bought"));
			Assert.True(((bool[])game.Get("Ach_Script", "AchUnlockArray_S"))[2]);
			Assert.True(((bool[])game.Get("Ach_Script", "AchUnlockArray_A"))[4]);
			Assert.Equal(9, ((int[])game.Get("Ach_Script", "AchElementsDestroyerTotalsArray"))[1]);
			Assert.Equal(5, game.Get("Ach_Script", "TotalHeadStartsUsed"));
			Assert.Equal(3, game.Get("Ach_Script", "BoostUsed_3"));
		}
	}
}
