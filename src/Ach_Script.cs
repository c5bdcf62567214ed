using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Objectives and achievements, on "Controller" (kept across scene loads with Game_Controller_Script).
/// Three lists: endless objectives (S, ids 0..29), story objectives (M, one per mission, ids 200+m in
/// Get_Ach_Heading/Desc) and lifetime achievements (A). Game_Controller_Script saves the three flag
/// arrays and the counters below, and GetData reads them back.
/// </summary>
[System.Serializable]
public class Ach_Script : MonoBehaviour
{
	[System.NonSerialized]
	public static bool[] AchUnlockArray_S = new bool[30];
	[System.NonSerialized]
	public static bool[] AchUnlockArray_M = new bool[26];
	[System.NonSerialized]
	public static bool[] AchUnlockArray_A = new bool[21];

	// Power-up orbs collected over all runs, by PU_Collected index: 0 destroyer, 1 magnetism, 2 god.
	[System.NonSerialized]
	public static int[] AchElementsDestroyerTotalsArray = new int[3];
	[System.NonSerialized]
	public static int TotalHeadStartsUsed = 0;
	// Times boost level 3 was reached, over all runs.
	[System.NonSerialized]
	public static int BoostUsed_3 = 0;

	[System.NonSerialized]
	public static int Curr_World = 1;
	// Ids completed in the last finished run (0..29 endless, 200+m story); empty when none.
	[System.NonSerialized]
	public static int[] ObjectivesCompletedInThisGame = new int[0];
	[System.NonSerialized]
	public static int CurrentObjectiveAtRuntime = 0;
	// Seconds spent in the menu shop since it was last opened.
	[System.NonSerialized]
	public static float ShopStareTime = 0;

	private Game_Controller_Script Game_Controller_Script_H;

	// Endless objective kinds: what run number each one checks.
	private const int K_MILES = 0, K_ORBS = 1, K_SCORE = 2, K_BOOSTS = 3, K_LEVEL2 = 4, K_LEVEL3 = 5, K_GLIDES = 6,
		K_DESTROYER = 7, K_GOD = 8, K_HEADSTART = 9, K_EXTRALIFE = 10, K_NOBOOST = 11, K_NOORBS = 12,
		K_WORLD2 = 13, K_WORLD3 = 14, K_BOTHPU = 15;

	// Per endless objective: kind, amount, coin reward.
	private static int[,] S_Data = new int[30, 3]{
		{K_MILES, 500, 250}, {K_ORBS, 50, 250}, {K_BOOSTS, 1, 250}, {K_SCORE, 2000, 300}, {K_MILES, 1000, 300},
		{K_LEVEL2, 1, 400}, {K_ORBS, 100, 400}, {K_DESTROYER, 1, 400}, {K_GLIDES, 1, 400}, {K_MILES, 1500, 500},
		{K_SCORE, 10000, 500}, {K_LEVEL3, 1, 600}, {K_GOD, 1, 600}, {K_HEADSTART, 1, 600}, {K_ORBS, 200, 700},
		{K_NOBOOST, 1000, 700}, {K_BOOSTS, 10, 800}, {K_MILES, 2500, 800}, {K_WORLD2, 1000, 900}, {K_SCORE, 25000, 1000},
		{K_GLIDES, 5, 1000}, {K_EXTRALIFE, 1, 1000}, {K_ORBS, 300, 1200}, {K_LEVEL3, 3, 1200}, {K_BOTHPU, 1, 1200},
		{K_WORLD3, 1000, 1500}, {K_NOORBS, 500, 1500}, {K_MILES, 3500, 2000}, {K_SCORE, 50000, 2500}, {K_MILES, 5000, 3000}
	};

	// Per endless objective: heading and description in English, French, Spanish.
	private static string[][] S_Text = new string[][]{
		new string[]{"First Dash", "Run 500 m in one run", "Premier sprint", "Courez 500 m en une course", "Primer sprint", "Corre 500 m en una carrera"},
		new string[]{"Orb Catcher", "Collect 50 orbs in one run", "Attrape-orbes", "Ramassez 50 orbes en une course", "Cazador de orbes", "Recoge 50 orbes en una carrera"},
		new string[]{"Boost Off", "Boost once in a run", "Decollage", "Boostez une fois en une course", "Despegue", "Usa el impulso una vez en una carrera"},
		new string[]{"Scorer", "Score 2,000 points in one run", "Marqueur", "Marquez 2 000 points en une course", "Anotador", "Consigue 2.000 puntos en una carrera"},
		new string[]{"Long Legs", "Run 1,000 m in one run", "Grandes jambes", "Courez 1 000 m en une course", "Piernas largas", "Corre 1.000 m en una carrera"},
		new string[]{"Speed Up", "Reach boost level 2", "Acceleration", "Atteignez le boost niveau 2", "Aceleracion", "Alcanza el impulso nivel 2"},
		new string[]{"Orb Pouch", "Collect 100 orbs in one run", "Bourse d'orbes", "Ramassez 100 orbes en une course", "Bolsa de orbes", "Recoge 100 orbes en una carrera"},
		new string[]{"Destroyer", "Collect a destroyer orb", "Destructeur", "Ramassez un orbe destructeur", "Destructor", "Recoge un orbe destructor"},
		new string[]{"Take Wing", "Glide with the wings", "Envol", "Planez avec les ailes", "Alzar el vuelo", "Planea con las alas"},
		new string[]{"Night Runner", "Run 1,500 m in one run", "Coureur de nuit", "Courez 1 500 m en une course", "Corredor nocturno", "Corre 1.500 m en una carrera"},
		new string[]{"Big Score", "Score 10,000 points in one run", "Gros score", "Marquez 10 000 points en une course", "Gran puntaje", "Consigue 10.000 puntos en una carrera"},
		new string[]{"Top Speed", "Reach boost level 3", "Vitesse max", "Atteignez le boost niveau 3", "Velocidad maxima", "Alcanza el impulso nivel 3"},
		new string[]{"Untouchable", "Collect a god orb", "Intouchable", "Ramassez un orbe divin", "Intocable", "Recoge un orbe divino"},
		new string[]{"Head Start", "Use a head start", "Longueur d'avance", "Utilisez une longueur d'avance", "Ventaja", "Usa una ventaja"},
		new string[]{"Orb Bag", "Collect 200 orbs in one run", "Sac d'orbes", "Ramassez 200 orbes en une course", "Saco de orbes", "Recoge 200 orbes en una carrera"},
		new string[]{"Easy Does It", "Run 1,000 m without boosting", "Tout doux", "Courez 1 000 m sans boost", "Con calma", "Corre 1.000 m sin impulso"},
		new string[]{"Boost Addict", "Boost 10 times in one run", "Accro au boost", "Boostez 10 fois en une course", "Adicto al impulso", "Usa el impulso 10 veces en una carrera"},
		new string[]{"Dream Walker", "Run 2,500 m in one run", "Marcheur de reves", "Courez 2 500 m en une course", "Caminante de suenos", "Corre 2.500 m en una carrera"},
		new string[]{"Sakura Run", "Run 1,000 m in the Sakura world", "Course Sakura", "Courez 1 000 m dans le monde Sakura", "Carrera Sakura", "Corre 1.000 m en el mundo Sakura"},
		new string[]{"High Flyer", "Score 25,000 points in one run", "Haut vol", "Marquez 25 000 points en une course", "Vuelo alto", "Consigue 25.000 puntos en una carrera"},
		new string[]{"Feather", "Glide 5 times in one run", "Plume", "Planez 5 fois en une course", "Pluma", "Planea 5 veces en una carrera"},
		new string[]{"Back Again", "Come back with the extra life", "De retour", "Revenez avec la vie en plus", "De vuelta", "Vuelve con la vida extra"},
		new string[]{"Orb Chest", "Collect 300 orbs in one run", "Coffre d'orbes", "Ramassez 300 orbes en une course", "Cofre de orbes", "Recoge 300 orbes en una carrera"},
		new string[]{"Overdrive", "Reach boost level 3 three times\nin one run", "Surregime", "Atteignez le boost niveau 3\ntrois fois en une course", "Sobremarcha", "Alcanza el impulso nivel 3\ntres veces en una carrera"},
		new string[]{"Power Pair", "Collect a destroyer and a god orb\nin one run", "Duo de pouvoirs", "Ramassez un orbe destructeur et\nun orbe divin en une course", "Par de poderes", "Recoge un orbe destructor y uno\ndivino en una carrera"},
		new string[]{"Ruins Run", "Run 1,000 m in the Ruins", "Course des Ruines", "Courez 1 000 m dans les Ruines", "Carrera de las Ruinas", "Corre 1.000 m en las Ruinas"},
		new string[]{"Empty Hands", "Run 500 m without collecting an orb", "Mains vides", "Courez 500 m sans ramasser d'orbe", "Manos vacias", "Corre 500 m sin recoger orbes"},
		new string[]{"Marathoner", "Run 3,500 m in one run", "Marathonien", "Courez 3 500 m en une course", "Maratonista", "Corre 3.500 m en una carrera"},
		new string[]{"Legend Run", "Score 50,000 points in one run", "Course de legende", "Marquez 50 000 points en une course", "Carrera legendaria", "Consigue 50.000 puntos en una carrera"},
		new string[]{"Endless", "Run 5,000 m in one run", "Sans fin", "Courez 5 000 m en une course", "Sin fin", "Corre 5.000 m en una carrera"}
	};

	// Per lifetime achievement: heading and description in English, French, Spanish.
	private static string[][] A_Text = new string[][]{
		new string[]{"First Run", "Finish your first run", "Premiere course", "Terminez votre premiere course", "Primera carrera", "Termina tu primera carrera"},
		new string[]{"Regular", "Finish 50 runs", "Habitue", "Terminez 50 courses", "Habitual", "Termina 50 carreras"},
		new string[]{"Marathon", "Run 10,000 m in total", "Marathon", "Courez 10 000 m au total", "Maraton", "Corre 10.000 m en total"},
		new string[]{"Ultra Marathon", "Run 100,000 m in total", "Ultra marathon", "Courez 100 000 m au total", "Ultramaraton", "Corre 100.000 m en total"},
		new string[]{"Orb Hoarder", "Collect 5,000 orbs in total", "Amasseur d'orbes", "Ramassez 5 000 orbes au total", "Acaparador de orbes", "Recoge 5.000 orbes en total"},
		new string[]{"High Scorer", "Score 100,000 points in one run", "As du score", "Marquez 100 000 points en une course", "As del puntaje", "Consigue 100.000 puntos en una carrera"},
		new string[]{"Long Haul", "Run 7,500 m in one run", "Longue route", "Courez 7 500 m en une course", "Larga distancia", "Corre 7.500 m en una carrera"},
		new string[]{"Supercharged", "Reach boost level 3 25 times", "Survolte", "Atteignez le boost niveau 3 25 fois", "Supercargado", "Alcanza el impulso nivel 3 25 veces"},
		new string[]{"Quick Starter", "Use 10 head starts", "Depart eclair", "Utilisez 10 longueurs d'avance", "Salida rapida", "Usa 10 ventajas"},
		new string[]{"Demolisher", "Collect 25 destroyer orbs", "Demolisseur", "Ramassez 25 orbes destructeurs", "Demoledor", "Recoge 25 orbes destructores"},
		new string[]{"Invincible", "Collect 25 god orbs", "Invincible", "Ramassez 25 orbes divins", "Invencible", "Recoge 25 orbes divinos"},
		new string[]{"Second Chance", "Come back with the extra life", "Seconde chance", "Revenez avec la vie en plus", "Segunda oportunidad", "Vuelve con la vida extra"},
		new string[]{"Wings", "Glide with the wings", "Des ailes", "Planez avec les ailes", "Alas", "Planea con las alas"},
		new string[]{"Never Give Up", "Come back with second wind", "Jamais abandonner", "Revenez avec le second souffle", "Nunca te rindas", "Vuelve con el segundo aliento"},
		new string[]{"New Look", "Buy a costume", "Nouveau style", "Achetez un costume", "Nuevo estilo", "Compra un traje"},
		new string[]{"Wardrobe", "Own 5 costume pieces", "Garde-robe", "Possedez 5 pieces de costume", "Guardarropa", "Ten 5 piezas de traje"},
		new string[]{"Maxed Out", "Raise an upgrade to level 5", "Au maximum", "Montez une amelioration au niveau 5", "Al maximo", "Sube una mejora al nivel 5"},
		new string[]{"Fully Upgraded", "Raise all 7 upgrades to level 5", "Tout ameliore", "Montez les 7 ameliorations au niveau 5", "Todo mejorado", "Sube las 7 mejoras al nivel 5"},
		new string[]{"Explorer", "Unlock the Sakura world", "Explorateur", "Debloquez le monde Sakura", "Explorador", "Desbloquea el mundo Sakura"},
		new string[]{"Window Shopper", "Browse the shop for a minute", "Leche-vitrine", "Regardez la boutique une minute", "Miron", "Mira la tienda durante un minuto"},
		new string[]{"Legend", "Complete all 26 story missions", "Legende", "Terminez les 26 missions", "Leyenda", "Completa las 26 misiones"}
	};

	private string[] DoneText = new string[3]{"DONE", "FAIT", "HECHO"};

	// Rows in the objectives panel lists, one under the other. With the scroll limits of
	// Menu_UI_Script (24 / 17.5 / 8.75 for 30 / 26 / 21 rows) this spacing leaves 16 rows in view.
	private float Row_Spacing = 1.75f;

	// This run's numbers that no other script keeps.
	private int Run_Boosts;
	private int Run_Level2;
	private int Run_Level3;
	private int Run_Glides;
	private int Run_ExtraLife;
	private int Run_HeadStart;
	private int[] Run_PU = new int[3];
	private List<int> Run_Met = new List<int>();	// endless objectives met so far in this run
	private bool Run_Stats_Pending;	// UpdateStats is still owed for this run
	private bool Run_Finished;		// LevelFinished has run for this level

	// The HUD pop-up for an objective met or an achievement unlocked during a run.
	private Transform HUD_Ach_T;
	private float HUD_Ach_X;
	private float Ach_Show_Time = -1;

	public void Start()
	{
		Game_Controller_Script_H = GetComponent(typeof(Game_Controller_Script)) as Game_Controller_Script;
		Game_Controller_Script_H.GetData();
		SetObjectiveVariables();
	}

	public void Update()
	{
		if(Game_Controller_Script.InsideMenu)
		{
			// Menu_UI_Script.CurrentMenu 2 is the shop; opening it resets ShopStareTime.
			if(Menu_UI_Script.CurrentMenu == 2 && !AchUnlockArray_A[19])
			{
				ShopStareTime += Time.deltaTime;
				if(ShopStareTime >= 60)
					Unlock(19);
			}
			return;
		}

		if(!Run_Finished && !Game_Controller_Script.Story_Mode && !InGame_Script.GamePaused && !Game_Controller_Script.GameOver)
			CheckRun();

		if(Ach_Show_Time >= 0 && Time.time - Ach_Show_Time > 3)
			HidePopup();
	}

	// Called by Game_Controller_Script.StartInGame after each level has loaded.
	public void Init()
	{
		Run_Boosts = 0;
		Run_Level2 = 0;
		Run_Level3 = 0;
		Run_Glides = 0;
		Run_ExtraLife = 0;
		Run_HeadStart = 0;
		Run_PU = new int[3];
		Run_Met.Clear();
		ObjectivesCompletedInThisGame = new int[0];
		Run_Stats_Pending = true;
		Run_Finished = false;

		HUD_Ach_T = null;
		GameObject g = GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Ach_Display_Group");
		if(g)
		{
			HUD_Ach_T = g.transform;
			HUD_Ach_X = HUD_Ach_T.localPosition.x;
			HidePopup();
		}

		SetObjectiveVariables();
	}

	// Hides the pop-up. Called before every scene load, so the HUD handle is dropped as well.
	public void HideAchievement()
	{
		HidePopup();
		HUD_Ach_T = null;
	}

	// Run end (InGame_Script.SetupDeathMenu(4), before the tally): endless runs mark every objective
	// met, a story run (only a won mission gets here) marks its mission. The tally then adds
	// GetCoinIncrement and one multiplier step per id; nothing is added here.
	public void LevelFinished()
	{
		if(Run_Finished)
			return;
		Run_Finished = true;
		FinishRunStats();

		List<int> done = new List<int>();
		if(Game_Controller_Script.Story_Mode)
		{
			int m = Missions_Script.Chapter();
			if(!AchUnlockArray_M[m])
			{
				AchUnlockArray_M[m] = true;
				done.Add(200 + m);
				Debug.Log("Story objective done: " + Get_Ach_Heading(200 + m));
			}
			if(CountDone(AchUnlockArray_M) == AchUnlockArray_M.Length)
				Unlock(20);
		}
		else
		{
			CheckRun();
			Run_Met.Sort();
			for(int i = 0; i < Run_Met.Count; i++)
			{
				AchUnlockArray_S[Run_Met[i]] = true;
				done.Add(Run_Met[i]);
			}
		}

		Run_Met.Clear();
		ObjectivesCompletedInThisGame = done.ToArray();
	}

	// At the result screen (InGame_Script DeathStatus 1). A lost story mission does not pass through
	// LevelFinished, so its totals are taken here.
	public void Update_Game_Controller_Objectives_Variables()
	{
		FinishRunStats();
		SetObjectiveVariables();
	}

	// For the pause menu: the first endless objective neither done nor met in this run.
	public void SetCurrentObjectiveAtRuntime()
	{
		CurrentObjectiveAtRuntime = FirstOpen(AchUnlockArray_S, true);
		Game_Controller_Script.Story_Current_Objective = StoryObjective();
	}

	public string Get_Ach_Heading(int id)
	{
		return Get_Text(id, 0);
	}

	public string Get_Ach_Desc(int id)
	{
		return Get_Text(id, 1);
	}

	public int GetCoinIncrement(int id)
	{
		if(id >= 0 && id < AchUnlockArray_S.Length)
			return S_Data[id, 2];
		if(id >= 200 && id < 200 + AchUnlockArray_M.Length)
			return (id - 200 < 13) ? 500 : 1000;
		return 0;
	}

	// 1: a boost started; 2 and 3: boost level 2 or 3 reached.
	public void BoostUsed(int level)
	{
		if(level == 1)
			Run_Boosts++;
		else if(level == 2)
			Run_Level2++;
		else if(level == 3)
		{
			Run_Level3++;
			BoostUsed_3++;
			CheckLifetime();
		}
	}

	// 2: revived by the extra life, 3: glided, 4: revived by second wind.
	public void Ach_SpecialCase(int which)
	{
		if(which == 2)
		{
			Run_ExtraLife++;
			Unlock(11);
		}
		else if(which == 3)
		{
			Run_Glides++;
			Unlock(12);
		}
		else if(which == 4)
			Unlock(13);
	}

	// level 1..3: the 500, 1000 or 1500 m head start.
	public void HeadStartUsed(int level)
	{
		if(level > Run_HeadStart)
			Run_HeadStart = level;
		TotalHeadStartsUsed++;
		CheckLifetime();
	}

	// index: 0 destroyer, 1 magnetism, 2 god.
	public void PU_Collected(int index)
	{
		if(index < 0 || index >= Run_PU.Length)
			return;
		Run_PU[index]++;
		AchElementsDestroyerTotalsArray[index]++;
		CheckLifetime();
	}

	// Shop_Script marks the piece in costumes_buy_list before calling this.
	public void CostumeBought()
	{
		Unlock(14);
		int owned = 0;
		if(Game_Controller_Script.costumes_buy_list != null)
			for(int i = 0; i < Game_Controller_Script.costumes_buy_list.Length; i++)
				if(Game_Controller_Script.costumes_buy_list[i])
					owned++;
		if(owned >= 5)
			Unlock(15);
	}

	// Shop_Script calls this as upgrade (0..6) goes from level 4 to 5, before the level is raised.
	public void OrbUnlocked(int upgrade)
	{
		Unlock(16);
		int maxed = 1;
		for(int i = 0; i < Game_Controller_Script.CurrentOrbLevels.Length; i++)
			if(i != upgrade && Game_Controller_Script.CurrentOrbLevels[i] >= 5)
				maxed++;
		if(maxed >= 7)
			Unlock(17);
	}

	public void World_Unlocked()
	{
		Unlock(18);
	}

	// Fills the objectives panel: one row per entry under each list group, named Item_0, Item_1, ...
	// with the Heading, Desc, Reward and Done texts.
	public void MM_OM_Init()
	{
		SetObjectiveVariables();
		Transform og = GameObject.Find("MainMenu/MM_Objectives_Menu/MM_OM_Obj_Group").transform;
		int i = 0;

		Transform group = og.Find("MM_OM_Obj_S_Group");
		for(i = 0; i < AchUnlockArray_S.Length; i++)
			FillRow(group, i, i, "+" + S_Data[i, 2], AchUnlockArray_S[i]);

		group = og.Find("MM_OM_Obj_M_Group");
		for(i = 0; i < AchUnlockArray_M.Length; i++)
			FillRow(group, i, 200 + i, "+" + GetCoinIncrement(200 + i), AchUnlockArray_M[i]);

		group = og.Find("MM_OM_Obj_A_Group");
		for(i = 0; i < AchUnlockArray_A.Length; i++)
			FillRow(group, i, 100 + i, string.Empty, AchUnlockArray_A[i]);
	}

	// * * * * *  private helpers  * * * * *

	private int Lang()
	{
		if(Localization.activeLanguage >= Language.ENGLISH && Localization.activeLanguage <= Language.SPANISH)
			return Localization.activeLanguage;
		return 0;
	}

	// part 0 heading, 1 description. Ids: 0..29 endless, 100+a lifetime, 200+m story; others "".
	private string Get_Text(int id, int part)
	{
		if(id >= 0 && id < AchUnlockArray_S.Length)
			return S_Text[id][Lang() * 2 + part];
		if(id >= 100 && id < 100 + AchUnlockArray_A.Length)
			return A_Text[id - 100][Lang() * 2 + part];
		if(id >= 200 && id < 200 + AchUnlockArray_M.Length)
		{
			int m = id - 200;
			string[] table = (part == 0) ? Localization.Missions_Titles : Localization.Missions_Text;
			if(table != null && m < table.Length && table[m] != null)
				return table[m];
			return (part == 0) ? ((m / 13 + 1) + "." + (m % 13 + 1)) : string.Empty;
		}
		return string.Empty;
	}

	private void FillRow(Transform group, int row, int id, string reward, bool done)
	{
		if(group == null)
			return;
		Transform item = group.Find("Item_" + row);
		if(item == null)
			return;
		item.localPosition = new Vector3(0, -row * Row_Spacing, item.localPosition.z);
		SetText(item, "Heading", Get_Text(id, 0));
		SetText(item, "Desc", Get_Text(id, 1));
		SetText(item, "Reward", reward);
		SetText(item, "Done", done ? DoneText[Lang()] : string.Empty);
		Transform d = item.Find("Done");
		if(d != null)
		{
			Renderer r = d.GetComponent(typeof(Renderer)) as Renderer;
			if(r != null)
				r.enabled = done;
		}
	}

	private void SetText(Transform parent, string child, string text)
	{
		Transform t = parent.Find(child);
		if(t == null)
			return;
		TextMesh tm = t.GetComponent(typeof(TextMesh)) as TextMesh;
		if(tm != null)
			tm.text = text;
	}

	// Checks every endless objective not done yet against this run's numbers; each newly met one is
	// kept for LevelFinished and shown on the HUD.
	private void CheckRun()
	{
		for(int i = 0; i < AchUnlockArray_S.Length; i++)
		{
			if(AchUnlockArray_S[i] || Run_Met.Contains(i) || !Met(i))
				continue;
			Run_Met.Add(i);
			Debug.Log("Objective met: " + Get_Ach_Heading(i));
			ShowPopup(i);
		}
	}

	private bool Met(int id)
	{
		int n = S_Data[id, 1];
		int miles = Score_and_Shaska_Displayer.Current_Visual_Mileage;
		switch(S_Data[id, 0])
		{
			case K_MILES: return miles >= n;
			case K_ORBS: return Powerups_Main_Script.Currency_Units >= n;
			case K_SCORE: return InGame_Script.Level_Score >= n;
			case K_BOOSTS: return Run_Boosts >= n;
			case K_LEVEL2: return Run_Level2 >= n;
			case K_LEVEL3: return Run_Level3 >= n;
			case K_GLIDES: return Run_Glides >= n;
			case K_DESTROYER: return Run_PU[0] >= n;
			case K_GOD: return Run_PU[2] >= n;
			case K_HEADSTART: return Run_HeadStart >= n;
			case K_EXTRALIFE: return Run_ExtraLife >= n;
			case K_NOBOOST: return miles >= n && Run_Boosts == 0;
			case K_NOORBS: return miles >= n && Powerups_Main_Script.Currency_Units == 0;
			case K_WORLD2: return Curr_World == 2 && miles >= n;
			case K_WORLD3: return Curr_World == 3 && miles >= n;
			case K_BOTHPU: return Run_PU[0] >= n && Run_PU[2] >= n;
		}
		return false;
	}

	// Once per run and before the tally: the run's score, mileage and orbs go into the totals and
	// the wallet. The tally later adds only its rewards (InGame_Script TrophyStatus 5).
	private void FinishRunStats()
	{
		if(!Run_Stats_Pending)
			return;
		Run_Stats_Pending = false;
		Game_Controller_Script_H.UpdateStats();
		CheckLifetime();
	}

	// Lifetime achievements that follow totals and counters.
	private void CheckLifetime()
	{
		if(Game_Controller_Script.Total_Games >= 1) Unlock(0);
		if(Game_Controller_Script.Total_Games >= 50) Unlock(1);
		if(Game_Controller_Script.Total_Mileage >= 10000) Unlock(2);
		if(Game_Controller_Script.Total_Mileage >= 100000) Unlock(3);
		if(Game_Controller_Script.Total_Currency >= 5000) Unlock(4);
		if(Game_Controller_Script.Highest_Score >= 100000) Unlock(5);
		if(Game_Controller_Script.Highest_Mileage >= 7500) Unlock(6);
		if(BoostUsed_3 >= 25) Unlock(7);
		if(TotalHeadStartsUsed >= 10) Unlock(8);
		if(AchElementsDestroyerTotalsArray[0] >= 25) Unlock(9);
		if(AchElementsDestroyerTotalsArray[2] >= 25) Unlock(10);
	}

	private void Unlock(int a)
	{
		if(AchUnlockArray_A[a])
			return;
		AchUnlockArray_A[a] = true;
		Debug.Log("Achievement unlocked: " + Get_Text(100 + a, 0));
		ShowPopup(100 + a);
		Game_Controller_Script_H.SaveData();
	}

	private void ShowPopup(int id)
	{
		if(HUD_Ach_T == null)
			return;
		SetText(HUD_Ach_T, "Heading", Get_Text(id, 0));
		SetText(HUD_Ach_T, "Desc", Get_Text(id, 1));
		Vector3 p = HUD_Ach_T.localPosition;
		p.x = HUD_Ach_X;
		HUD_Ach_T.localPosition = p;
		Ach_Show_Time = Time.time;
	}

	private void HidePopup()
	{
		Ach_Show_Time = -1;
		if(HUD_Ach_T == null)
			return;
		Vector3 p = HUD_Ach_T.localPosition;
		p.x = 10000;
		HUD_Ach_T.localPosition = p;
	}

	private void SetObjectiveVariables()
	{
		Game_Controller_Script.NumObjectiveCompleted = CountDone(AchUnlockArray_S) + CountDone(AchUnlockArray_M);
		Game_Controller_Script.Current_Objective = FirstOpen(AchUnlockArray_S, false);
		Game_Controller_Script.Story_Current_Objective = StoryObjective();
	}

	private int CountDone(bool[] list)
	{
		int t = 0;
		for(int i = 0; i < list.Length; i++)
			if(list[i])
				t++;
		return t;
	}

	// The first entry not done (and, with skipMet, not met in this run); the length when none.
	private int FirstOpen(bool[] list, bool skipMet)
	{
		for(int i = 0; i < list.Length; i++)
			if(!list[i] && !(skipMet && Run_Met.Contains(i)))
				return i;
		return list.Length;
	}

	// In a story run: the mission being played, or the next one once it is won (26 = none left).
	// Elsewhere: the first story mission not done.
	private int StoryObjective()
	{
		if(Game_Controller_Script.Story_Mode && !Game_Controller_Script.InsideMenu)
			return Missions_Script.Chapter() + (Run_Finished ? 1 : 0);
		return FirstOpen(AchUnlockArray_M, false);
	}
}
