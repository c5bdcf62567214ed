using System;
using Xunit;

// The shop in the main menu (J10 to J15): saves are made by a first start, then a second start opens the shop and
// taps its tabs, rows and buttons the way a user does.
public class ShopTests
{
	private const string Rows = "ShopMenu/SM_Item_Main_Group/SM_Item_Group/";
	private const string Buy = "tap " + Rows + "Selection_Group/SM_Buy";
	private const string Orbs = "ShopMenu/SM_Item_Main_Group/SM_Currency_DMG";

	private static string Row(int i) { return "tap " + Rows + "Item_" + i + "/Line_" + i; }

	// A save made by a first start (the like invitation closed): the orbs, and what arrange sets on top.
	private static string Save(int orbs, Action<GameSession> arrange = null)
	{
		string prefs = GameSession.NewPrefsFile();
		using (var game = new GameSession(prefs))
		{
			game.Do("wait 5", "key Escape", "wait 1");
			game.Set("Game_Controller_Script", "Current_Currency", orbs);
			arrange?.Invoke(game);
			object gc = game.Get("Game_Controller_Script", "instance");
			gc.GetType().GetMethod("SaveData").Invoke(gc, null);
		}
		return prefs;
	}

	// A start on that save with the shop open on a tab (0: the tab list).
	private static GameSession Shop(string prefs, int tab)
	{
		var game = new GameSession(prefs);
		game.Do("wait 5", "tap MainMenu/MM_Shop", "wait 3");
		if (tab > 0) game.Do("tap ShopMenu/Tab_Group/SM_Tab_" + tab, "wait 2");
		return game;
	}

	private static object Static(GameSession game, string field) { return game.Get("Game_Controller_Script", field); }

	// The renderer at a path, if the object has one.
	internal static dynamic Renderer(GameSession game, string path)
	{
		object go = game.Type("UnityEngine.GameObject").GetMethod("Find").Invoke(null, new object[] { path });
		return game.Type("UnityEngine.PlayerLoop").GetMethod("Existing").MakeGenericMethod(game.Type("UnityEngine.Renderer")).Invoke(null, new[] { go });
	}

	private static string Helmet(int mesh)
	{
		return "Murphy_01/Murphy_6:Scale_Group/Murphy_6:Main_Control/Murphy_6:Skeleton_Group/Murphy_6:Chest/Murphy_6:Neck/Murphy_6:Head/Murphy_6:Helmet_0" + mesh;
	}

	private static string Texture(GameSession game, string material)
	{
		object gc = game.Get("Game_Controller_Script", "instance");
		dynamic m = gc.GetType().GetField(material).GetValue(gc);
		return m.mainTexture.name;
	}

	// J10: the Destroyer bought from level 1 to 5 at each level's price; then only "maximum" shows, and the next start
	// shows the row maxed.
	[Fact]
	public void UpgradesAreBoughtLevelByLevelUpToFive()
	{
		string prefs = Save(100000);
		using (var game = Shop(prefs, 1))
		{
			game.Do(Row(0), "wait 1");
			string bought = game.Do(Buy, "wait 1", Buy, "wait 1", Buy, "wait 1", Buy, "wait 1", Buy, "wait 1", "show " + Orbs);
			for (int level = 1; level <= 5; level++) Assert.Contains("Flurry event: Destroyer_" + level, bought);
			Assert.Contains("Total: 40500", bought); // 100000 - (1500 + 4000 + 8000 + 16000 + 30000)
			Assert.Contains("is not on screen", game.Do(Buy));
			Assert.Equal(5, ((int[])Static(game, "CurrentOrbLevels"))[0]);
		}
		using (var again = Shop(prefs, 1))
			Assert.DoesNotContain("Item_0/PriceText", again.Do("show " + Rows + "Item_0"));
	}

	// J10, too few orbs: nothing is taken and the message shows; No closes it, Yes opens the orb packs tab.
	[Fact]
	public void TooFewOrbsShowTheMessageWhoseYesOpensTheOrbPacks()
	{
		using (var game = Shop(Save(500), 1))
		{
			game.Do(Row(0), "wait 1", Buy, "wait 1");
			Assert.Contains("ShopMenu/SM_Message_Group/SM_Message_Text: You have ran out of dream orbs", game.Do("show ShopMenu/SM_Message_Group"));
			Assert.Contains("off screen", game.Do("tap ShopMenu/SM_Message_Group/SM_Message_No_Button", "wait 1", "show ShopMenu/SM_Message_Group/SM_Message_Text"));
			string packs = game.Do(Buy, "wait 1", "tap ShopMenu/SM_Message_Group/SM_Message_Yes_Button", "wait 2", "show " + Rows + "Item_31", "show " + Orbs);
			Assert.Contains("Item_31/PriceText: 0.99\n", packs + "\n");
			Assert.Contains("Total: 500", packs);
			Assert.Equal(0, ((int[])Static(game, "CurrentOrbLevels"))[0]);
		}
	}

	// J11: head starts and the extra life are counted on their icons, the wings are kept; each takes its price.
	[Fact]
	public void UtilitiesAreCountedOrKept()
	{
		using (var game = Shop(Save(40000), 2))
		{
			game.Do(Row(7), "wait 1", Buy, "wait 1", Buy, "wait 1", Row(10), "wait 1", Buy, "wait 1", Row(11), "wait 1", Buy, "wait 1");
			string shown = game.Do("show " + Rows + "Item_7", "show " + Rows + "Item_10", "show " + Rows + "Item_11", "show " + Orbs);
			Assert.Contains("Item_7/SM_Item_7/count_text: 2", shown);
			Assert.Contains("Item_10/SM_Item_10/count_text: 1", shown);
			Assert.DoesNotContain("Item_11/PriceText", shown);
			Assert.Contains("Total: 9000", shown); // 40000 - 2 x 1000 - 4000 - 25000
			Assert.Equal(true, Static(game, "Wings_bought"));
			Assert.Contains("is not on screen", game.Do(Buy));
		}
	}

	// J12: a full set bought is worn on the runner (its helmet mesh and textures) and is still worn at the next start.
	[Fact]
	public void CostumeBoughtIsWornAndSaved()
	{
		string prefs = Save(100000);
		using (var game = Shop(prefs, 3))
		{
			string bought = game.Do(Row(12), "wait 1", Buy, "wait 1", "show " + Orbs, "key Escape", "wait 2", "key Escape", "wait 3");
			Assert.Contains("Total: 40000", bought);
			Assert.True(Renderer(game, Helmet(6)).enabled);
			Assert.Equal("costumes_tex[11]", Texture(game, "armor_mat"));
		}
		using (var again = new GameSession(prefs))
		{
			again.Do("wait 5");
			Assert.True(Renderer(again, Helmet(6)).enabled);
			Assert.False(Renderer(again, Helmet(5)).enabled);
			Assert.Equal("costumes_tex[11]", Texture(again, "chaddi_mat"));
		}
	}

	// J12, the toggle: a helmet is bought once and worn; Buy again takes it off, and again puts it back on for free.
	[Fact]
	public void OwnedHelmetTogglesBetweenWornAndOffWithoutPayingAgain()
	{
		using (var game = Shop(Save(30000), 3))
		{
			game.Do(Row(15), "wait 1", Buy, "wait 1");
			Assert.Equal(0, Static(game, "Helmet"));
			Assert.True(Renderer(game, Helmet(1)).enabled);
			game.Do(Buy, "wait 1");
			Assert.Equal(7, Static(game, "Helmet"));
			Assert.True(Renderer(game, Helmet(5)).enabled);
			Assert.False(Renderer(game, Helmet(1)).enabled);
			game.Do(Row(15), "wait 1", Buy, "wait 1");
			Assert.Equal(0, Static(game, "Helmet"));
			Assert.Contains("Total: 20000", game.Do("show " + Orbs));
		}
	}

	// J13: a world bought in the shop starts from zone select; a world not bought shows "world locked" and its tap
	// starts nothing.
	[Fact]
	public void BoughtWorldStartsFromZoneSelectAndLockedOneDoesNot()
	{
		using (var game = Shop(Save(150000), 4))
		{
			game.Do(Row(28), "wait 1", Buy, "wait 1", "key Escape", "wait 2", "key Escape", "wait 3", "tap MainMenu/MM_Endless", "wait 3");
			string ruins = game.Do("tap ZoneSelectMenu/ZSM_Right_Button", "wait 2", "tap ZoneSelectMenu/ZSM_Right_Button", "wait 2",
				"show ZoneSelectMenu/ZSM_Text", "tap ZoneSelectMenu/ZSM_SelectLevel_Button", "wait 1");
			Assert.Contains("ZSM_Text: world\\nlocked", ruins);
			Assert.DoesNotContain("Endless Started", ruins);
			string sakura = game.Do("tap ZoneSelectMenu/ZSM_Left_Button", "wait 2", "show ZoneSelectMenu/ZSM_Text", "tap ZoneSelectMenu/ZSM_SelectLevel_Button", "wait 2");
			Assert.Contains("ZSM_Text: tap\\nto\\nselect", sakura);
			Assert.Contains("IN-GAME LOADING START", sakura);
			Assert.Equal(2, game.Get("Menu_UI_Script", "ZSM_CurrentWorld"));
		}
	}

	// J14: a hearts pack adds its hearts, shown on the main menu's counter.
	[Fact]
	public void HeartsPackAddsHearts()
	{
		using (var game = Shop(Save(20000), 6))
		{
			game.Do(Row(36), "wait 1", Buy, "wait 1");
			Assert.Equal(20, Static(game, "HeartsUpdate"));
			Assert.Contains("MainMenu/MM_HeartsLeft: 20", game.Do("key Escape", "wait 2", "key Escape", "wait 5", "show MainMenu/MM_HeartsLeft"));
		}
	}

	// J14, the unlimited pack: every pack ends (only "maximum" shows) and the main menu's heart counter is hidden.
	[Fact]
	public void UnlimitedHeartsEndThePacksAndHideTheCounter()
	{
		using (var game = Shop(Save(200000), 6))
		{
			game.Do(Row(40), "wait 1", Buy, "wait 1");
			Assert.Contains("Flurry event: Hearts_Unlimited", game.Output);
			string packs = game.Do("show " + Rows + "Item_36", Row(36), "wait 1", Buy);
			Assert.DoesNotContain("PriceText", packs);
			Assert.Contains("is not on screen", packs);
			Assert.Contains("MM_HeartsLeft: 15 (off screen)", game.Do("key Escape", "wait 2", "key Escape", "wait 5", "show MainMenu/MM_HeartsLeft"));
		}
	}

	// J15: the orb packs show the store's prices; a purchase ends in the store's failure message and the spinner stops;
	// a purchase the store reports adds that pack's orbs, once.
	[Fact]
	public void OrbPacksShowStorePricesAndAReportedPurchaseAddsOrbsOnce()
	{
		using (var game = Shop(Save(500), 5))
		{
			Assert.Contains("Item_31/PriceText: 0.99", game.Do("show " + Rows + "Item_31"));
			string failed = game.Do(Row(31), "wait 1", Buy, "wait 0.5", "show ShopMenu/SM_Busy_Group");
			Assert.Contains("Store purchase of orb_pack_1 failed: not paid", failed);
			Assert.Contains("SM_Busy_Text: Purchase failed.", failed);
			game.Do("wait 3");
			Assert.Equal(false, game.Get("IAP_Script", "busy"));
			game.Do(Buy, "wait 0.5");
			game.Call("GoogleIAB", "reportPurchaseForTest", "orb_pack_1");
			Assert.Contains("Total: 50500", game.Do("wait 5", "show " + Orbs));
			Assert.Equal(false, game.Get("IAP_Script", "busy"));
			Assert.Equal(50500, Static(game, "Current_Currency"));
		}
	}

	// Store failure: restore goes to the store and ends in its message, the spinner stops; Dream Maker reported by the
	// store is turned on once and its row ends.
	[Fact]
	public void RestoreFailsAndAReportedDreamMakerTurnsOnOnce()
	{
		using (var game = Shop(Save(500), 5))
		{
			string restore = game.Do("tap ShopMenu/SM_Item_Main_Group/SM_Resore", "wait 0.5", "show ShopMenu/SM_Busy_Group");
			Assert.Contains("Store restore failed", restore);
			Assert.Contains("SM_Busy_Text: Restore failed.", restore);
			game.Do("wait 3");
			Assert.Equal(false, game.Get("IAP_Script", "busy"));
			game.Do(Row(30), "wait 1", Buy, "wait 0.5");
			game.Call("GoogleIAB", "reportPurchaseForTest", "dream_maker");
			string applied = game.Do("wait 5");
			Assert.Single(applied.Split('\n'), l => l == "Dream Maker Bought");
			Assert.Equal(true, Static(game, "DreamMaker_Enabled"));
			Assert.Contains("is not on screen", game.Do(Buy));
			Assert.Equal(500, Static(game, "Current_Currency"));
		}
	}

	// Back and Escape: from a tab back to the tab list, from the tab list back to the main menu.
	[Fact]
	public void BackAndEscapeLeaveTheTabThenTheShop()
	{
		using (var game = Shop(Save(500), 1))
		{
			Assert.Contains("SM_Back_Button: >back", game.Do("show ShopMenu/SM_Back"));
			Assert.Contains("SM_Back_Button: >menu", game.Do("key Escape", "wait 2", "show ShopMenu/SM_Back"));
			Assert.Contains("off screen", game.Do("show " + Rows + "Item_0"));
			game.Do("tap ShopMenu/SM_Back", "wait 3");
			Assert.Equal(1, game.Get("Menu_UI_Script", "CurrentMenu"));
			game.Do("tap MainMenu/MM_Shop", "wait 3", "tap ShopMenu/Tab_Group/SM_Tab_2", "wait 2", "tap ShopMenu/SM_Back", "wait 2");
			Assert.Contains("SM_Back_Button: >menu", game.Do("show ShopMenu/SM_Back"));
			game.Do("key Escape", "wait 3");
			Assert.Equal(1, game.Get("Menu_UI_Script", "CurrentMenu"));
		}
	}

	// Drag scrolling: the costume list follows an upward drag so its last rows come into view and can be picked; it
	// comes back within its bounds when dragged past the top.
	[Fact]
	public void DragScrollsTheListWithinItsBounds()
	{
		using (var game = Shop(Save(500), 3))
		{
			Assert.Contains("is not on screen", game.Do(Row(27)));
			game.Do("drag 300 100 0 500 1", "wait 1", "drag 300 100 0 500 1", "wait 1", "drag 300 100 0 500 1", "wait 2");
			Assert.Contains("Item_Desc_Text: ", game.Do(Row(27), "wait 1", "show " + Rows + "Selection_Group/Item_Desc_Text"));
			game.Do("drag 300 500 0 -600 1", "wait 1", "drag 300 500 0 -600 1", "wait 1", "drag 300 500 0 -600 1", "wait 1", "drag 300 500 0 -600 1", "wait 3");
			Assert.DoesNotContain("off screen", game.Do("show " + Rows + "Item_12"));
		}
	}

	// Tab badges count what the orbs can buy; an owned costume piece is not counted (20000 orbs, then the Spartan
	// helmet for 10000: the two pieces at 9000 and 10000 are left).
	[Fact]
	public void TabBadgesCountWhatTheOrbsCanBuy()
	{
		using (var game = Shop(Save(20000), 0))
		{
			string badges = game.Do("show ShopMenu/Tab_Group");
			Assert.Contains("SM_Tab_1/Count_Text: 7", badges);
			Assert.Contains("SM_Tab_3/Count_Text: 7", badges);
			game.Do("tap ShopMenu/Tab_Group/SM_Tab_3", "wait 2", Row(15), "wait 1", Buy, "wait 1", "tap ShopMenu/SM_Back", "wait 2");
			Assert.Contains("SM_Tab_3/Count_Text: 2", game.Do("show ShopMenu/Tab_Group"));
		}
	}

	// An owned piece marks its own row: owning the Spartan helmet and picking the wings row leaves the third full set's
	// price shown.
	[Fact]
	public void OwnedPieceIsMarkedOnItsOwnRow()
	{
		using (var game = Shop(Save(100000, g => ((bool[])g.Get("Game_Controller_Script", "costumes_buy_list"))[0] = true), 2))
		{
			game.Do(Row(11), "wait 1", "tap ShopMenu/SM_Back", "wait 2", "tap ShopMenu/Tab_Group/SM_Tab_3", "wait 2");
			string rows = game.Do("show " + Rows + "Item_14", "show " + Rows + "Item_15");
			Assert.Contains("Item_14/PriceText: 80000", rows);
			Assert.DoesNotContain("Item_15/PriceText", rows);
		}
	}

	// A world row shows its own unlock: with Ruins bought, the Sakura row picked has the not-owned look.
	[Fact]
	public void WorldRowShowsItsOwnUnlock()
	{
		using (var game = Shop(Save(500, g => ((bool[])g.Get("Game_Controller_Script", "worldUnlockList"))[1] = true), 4))
		{
			game.Do(Row(28), "wait 1");
			Assert.Equal("Line_BG_Selected_mat", Renderer(game, Rows + "Selection_Group/Selection_BG").material.name);
			game.Do(Row(29), "wait 1");
			Assert.Equal("Line_BG_Selected_Max_mat", Renderer(game, Rows + "Selection_Group/Selection_BG").material.name);
		}
	}
}
