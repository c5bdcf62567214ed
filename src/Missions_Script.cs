using UnityEngine;

/// <summary>
/// The story missions, on "Ball": 26 chapters, 13 in each of worlds 1 and 2 (the chapter select sets CurrentMission_CW,
/// Game_Controller_Script's level load sets Curr_World). Each has one goal, the one Localization.Missions_Text states:
/// run a distance (some against the clock), reach boost level 3, collect crystals or dream orbs, grab a crystal before it
/// erodes or before Lotch does, catch an opponent, or follow SparQ without coming too close. Opponents are a place on the
/// path running at their own speed. The run starts once the mission dialog (DGs_Text, shown when Display_DGs; a retry
/// skips it) is tapped away, through InGame_Script's start check (the "tap to start" text and Starting_Story_Ended). A
/// won mission (MissionComplete; the tutorial calls it in missions 1 and 3, which it carries) unlocks the next chapter,
/// slows and stops the runner (FTB_Status 2 slow, 3 stop, 4 glow) and ends in InGame_Script.SetupDeathMenu(4); a goal
/// missed sets InGame_Script.Failed_Type and empties the energy, so the run ends as a death (a lost heart).
/// </summary>
[System.Serializable]
public class Missions_Script : MonoBehaviour
{
	[System.NonSerialized]
	public static int CurrentMission_CW = 1;
	[System.NonSerialized]
	public static int Curr_World = 1;
	[System.NonSerialized]
	public static int FTB_Status;
	[System.NonSerialized]
	public static bool Display_DGs;
	[System.NonSerialized]
	public static float CM_Mileage;
	[System.NonSerialized]
	public static int NUM_Collecables;
	[System.NonSerialized]
	public static int Crystal_collected;

	// Goal kinds. A, B, C of each mission below: RUN A m, within B s (0: no limit); BOOST to level A; CRYSTALS: collect A;
	// ERODE: the crystal at A m, gone after B s; ORBS: collect A; CATCH: the opponent, B m ahead at C m/s, escapes at A m;
	// FOLLOW: SparQ, C m ahead at 23 m/s (the runner's top speed; a boost closes in), reaches its hideout at A m, and is
	// too close under B m; LOTCH: the crystal at A m, Lotch runs for it from the start at B m/s.
	private const int RUN = 0, BOOST = 1, CRYSTALS = 2, ERODE = 3, ORBS = 4, CATCH = 5, FOLLOW = 6, LOTCH = 7;
	private static int[,] Goals = new int[26, 4]{
		{RUN, 834, 0, 0}, {RUN, 2000, 110, 0}, {BOOST, 3, 0, 0}, {CRYSTALS, 5, 0, 0}, {CRYSTALS, 8, 0, 0},
		{ERODE, 1500, 90, 0}, {RUN, 3000, 0, 0}, {RUN, 4000, 0, 0}, {ORBS, 300, 0, 0}, {RUN, 5000, 0, 0},
		{RUN, 5500, 0, 0}, {RUN, 2500, 140, 0}, {CATCH, 3500, 300, 18},
		{CRYSTALS, 6, 0, 0}, {RUN, 2500, 135, 0}, {FOLLOW, 3000, 60, 200}, {RUN, 5000, 0, 0}, {CRYSTALS, 10, 0, 0},
		{RUN, 6000, 0, 0}, {RUN, 3000, 165, 0}, {LOTCH, 2000, 19, 0}, {CATCH, 5000, 400, 19}, {RUN, 8000, 0, 0},
		{ERODE, 2500, 145, 0}, {CATCH, 4500, 300, 19}, {CATCH, 6000, 500, 19}
	};
	// The missions that end on reaching someone or something: the runner slows into the glow and is gone
	// (CheckPostEndingType); the others stop where they are.
	private static bool[] Post_Ending = new bool[26]{
		false, false, false, false, false, true, false, false, false, false, false, true, true,
		false, true, true, false, false, false, true, true, true, false, true, true, true
	};
	private float Units_Per_Metre = 12;	// Controller_Script: mileage = distance / 12
	private float Follow_Speed = 23;
	private int Crystals_Per_Patch = 3;

	private int Mission;
	private int Kind;
	private bool Intro;			// the mission dialog is up
	private float Run_Time;		// seconds run, pauses not counted
	private float Ending_Time;
	private float Target_Units;	// ERODE and LOTCH: where their crystal lies
	private bool Target_Placed;
	private GameObject Last_Patch;
	private Vector3 Last_Ball_Pos;
	private Transform DG_T;
	private TextMesh Bar_TM;
	private TextMesh Crystal_TM;
	private InGame_Script InGame_Script_H;
	private Powerups_Main_Script Powerups_Main_Script_H;
	private SoundManager_Script SM_Script_H;

	// A new level: no ending under way (Controller_Script reads FTB_Status in every mode).
	public virtual void Awake()
	{
		FTB_Status = 0;
		CM_Mileage = 0;
		NUM_Collecables = 0;
		Crystal_collected = 0;
	}

	// After InGame_Script.Start (which copies the tutorial option and the story flag) and before Tut_Script.Start.
	public virtual void Start()
	{
		if(!InGame_Script.Story_Mode)
		{
			enabled = false;
			return;
		}
		Mission = Chapter();
		Kind = Goals[Mission, 0];
		InGame_Script.Tut_Mode = Curr_World == 1 && (CurrentMission_CW == 1 || CurrentMission_CW == 3);
		// InGame_Script.Start gave the tutorial its short boost chain (orb level 4) by the option; it goes by the
		// mission, before Controller_Script.Start reads it (boost level 3 at a chain of 24, not 42: chapter 3 has 40 orbs).
		InGame_Script.CurrentOrbLevels[4] = InGame_Script.Tut_Mode ? 4 : Game_Controller_Script.CurrentOrbLevels[4];
		if(Kind == CRYSTALS)
			NUM_Collecables = Goals[Mission, 1];
		else if(Kind == ERODE || Kind == LOTCH)
			NUM_Collecables = 1;
		Target_Units = Goals[Mission, 1] * Units_Per_Metre;
		InGame_Script_H = GetComponent(typeof(InGame_Script)) as InGame_Script;
		Powerups_Main_Script_H = GetComponent(typeof(Powerups_Main_Script)) as Powerups_Main_Script;
		SM_Script_H = GameObject.Find("Sound_Manager").GetComponent(typeof(SoundManager_Script)) as SoundManager_Script;
		Bar_TM = GameObject.Find("HUD_Main_Group/HUD_Group/Mission_Bar_Group/Mission_Bar_Text").GetComponent(typeof(TextMesh)) as TextMesh;
		Crystal_TM = GameObject.Find("HUD_Main_Group/HUD_Group/HUD_Crystal/HUD_Crystal_Text").GetComponent(typeof(TextMesh)) as TextMesh;
		DG_T = GameObject.Find("HUD_Main_Group/Mission_DG_Group").transform;
		DG_T.localPosition = new Vector3(10000, DG_T.localPosition.y, DG_T.localPosition.z);
		Intro = Display_DGs;
		Last_Ball_Pos = transform.position;
		Debug.Log("Mission " + Curr_World + "." + CurrentMission_CW + ": " + Text(Localization.Missions_Text).Replace("\n", " "));
	}

	public virtual void Update()
	{
		if(Game_Controller_Script.GameOver)
			return;
		if(!InGame_Script.Starting_Story_Ended)
		{
			// The loading screen is gone: the mission's dialog, until a tap, then the run.
			if(Game_Controller_Script.Loading_Screen_Status != 0)
				return;
			if(Intro && DG_T.localPosition.x != 0)
			{
				DG_T.localPosition = new Vector3(0, DG_T.localPosition.y, DG_T.localPosition.z);
				SetText(DG_T, "DG_Title", Text(Localization.Missions_Titles));
				SetText(DG_T, "DG_Text", Text(Localization.DGs_Text));
				SetText(DG_T, "DG_Goal", Localization.Missions_Text_Title + "\n" + Text(Localization.Missions_Text));
			}
			else if(!Intro || Input.GetMouseButtonUp(0))
			{
				DG_T.localPosition = new Vector3(10000, DG_T.localPosition.y, DG_T.localPosition.z);
				Intro = false;
				InGame_Script.Starting_Story_Ended = true;
				(GameObject.Find("GameOver_Text").GetComponent(typeof(GUIText)) as GUIText).text = "tap\nto\nstart";
			}
			return;
		}
		if(FTB_Status > 0)
			Ending();
		else if(!InGame_Script.GamePaused && Energy_Main_Script.CurrentEnergy > 0)
		{
			Run_Time += Time.deltaTime;
			CheckGoal();
		}
		if(InGame_Script.NextPatch != Last_Patch)
		{
			Last_Patch = InGame_Script.NextPatch;
			if(Kind == CRYSTALS && Last_Patch != InGame_Script.CurrentPatch)
				for(int i = 0; i < Crystals_Per_Patch; i++)
					PlaceCrystal(Last_Patch, Random.Range(400f, 2600f), Random.Range(-1, 2));
		}
		if(NUM_Collecables == 1 && !Target_Placed)
			foreach(GameObject patch in new GameObject[]{InGame_Script.CurrentPatch, InGame_Script.NextPatch})
				if(!Target_Placed && Target_Units >= patch.transform.position.x && Target_Units < patch.transform.position.x + 3000)
				{
					PlaceCrystal(patch, Target_Units - patch.transform.position.x, 0);
					Target_Placed = true;
				}
	}

	// Crystals in reach of the runner's way in this step are collected.
	public virtual void FixedUpdate()
	{
		Vector3 b = transform.position;
		if(!InGame_Script.GamePaused && NUM_Collecables > 0)
			foreach(GameObject patch in new GameObject[]{InGame_Script.CurrentPatch, InGame_Script.NextPatch})
				foreach(Transform g in patch.transform)
					if(g.name == "Crystals")
						foreach(Transform c in g)
							if(c.gameObject.activeSelf && c.position.x - 3 <= b.x && c.position.x + 3 >= Last_Ball_Pos.x && Mathf.Abs(c.position.z - b.z) < 8)
								Collect(c);
		Last_Ball_Pos = b;
	}

	// The chosen mission's chapter index 0..25 (Menu_UI_Script: world * 13 + chapter); Ach_Script reads it too.
	public static int Chapter()
	{
		return Mathf.Clamp((Curr_World - 1) * 13 + CurrentMission_CW - 1, 0, 25);
	}

	public bool CheckPostEndingType()
	{
		return Post_Ending[Mission];
	}

	// The mission is won: the next chapter is unlocked (saved with the result), and the ending plays out.
	public void MissionComplete()
	{
		if(FTB_Status > 0 || Game_Controller_Script.GameOver)
			return;
		FTB_Status = 1;
		Ending_Time = Time.time;
		if(Game_Controller_Script.MissionsUnlocked < Mission + 2)
			Game_Controller_Script.MissionsUnlocked = Mission + 2;
		Powerups_Main_Script_H.Activate_God_Mode(true);
		SM_Script_H.PlaySound(Sounds_List.MissionComplete);
		Debug.Log("Mission complete: " + Text(Localization.Missions_Titles));
	}

	// * * * * *  private helpers  * * * * *

	private void CheckGoal()
	{
		float m = CM_Mileage;
		float a = Goals[Mission, 1], b = Goals[Mission, 2], c = Goals[Mission, 3];
		string bar = (int)m + " / " + (int)a + " m";
		if(InGame_Script.Tut_Mode)
			bar = string.Empty;	// the tutorial carries missions 1 and 3 and completes them
		else if(Kind == RUN)
		{
			if(m >= a)
				MissionComplete();
			else if(b > 0 && Run_Time > b)
				Fail(TypesOfFail.timeOut);
			if(b > 0)
				bar += "   " + (int)(b - Run_Time) + " s";
		}
		else if(Kind == BOOST)
		{
			if(Controller_Script.boost_level >= a)
				MissionComplete();
			bar = "x" + (int)Controller_Script.boost_level;
		}
		else if(Kind == CRYSTALS || Kind == ERODE || Kind == LOTCH)
		{
			if(Crystal_collected >= NUM_Collecables)
				MissionComplete();
			else if(Kind == ERODE && Run_Time > b)
				Fail(TypesOfFail.eroded);
			else if(Kind == LOTCH && Run_Time * b >= a)
				Fail(TypesOfFail.lotchWon);
			if(Kind == CRYSTALS)
				bar = Crystal_collected + " / " + NUM_Collecables;
			else if(Kind == ERODE)
				bar += "   " + (int)(b - Run_Time) + " s";
			else
				bar += "   Lotch " + (int)(Run_Time * b) + " m";
		}
		else if(Kind == ORBS)
		{
			if(Powerups_Main_Script.Currency_Units >= a)
				MissionComplete();
			bar = Powerups_Main_Script.Currency_Units + " / " + (int)a;
		}
		else
		{
			float ahead = (Kind == CATCH ? b + c * Run_Time : c + Follow_Speed * Run_Time);
			if(Kind == CATCH && ahead <= m)
				MissionComplete();
			else if(Kind == CATCH && ahead >= a)
				Fail(TypesOfFail.ChaseFailed);
			else if(Kind == FOLLOW && ahead - m < b)
				Fail(TypesOfFail.SpyFailed);
			else if(Kind == FOLLOW && ahead >= a)
				MissionComplete();
			bar = (int)(ahead - m) + " m";
		}
		Bar_TM.text = bar;
		Crystal_TM.text = NUM_Collecables > 1 ? Crystal_collected + "/" + NUM_Collecables : string.Empty;
	}

	// A goal missed: the energy is gone, so Controller_Script ends the run as a death, with this reason shown.
	private void Fail(TypesOfFail why)
	{
		InGame_Script.Failed_Type = why;
		Energy_Main_Script.CurrentEnergy = 0;
		Debug.Log("Mission failed: " + why);
	}

	// The runner slows (post ending) or stops, goes, the glow shows, then the result screen.
	private void Ending()
	{
		float t = Time.time - Ending_Time;
		if(FTB_Status == 1)
			FTB_Status = 2;
		else if(FTB_Status == 2 && t > 1)
			FTB_Status = 3;
		else if(FTB_Status == 3 && t > 2)
			FTB_Status = 4;
		else if(FTB_Status == 4 && t > 3)
			InGame_Script_H.SetupDeathMenu(4);
	}

	private void PlaceCrystal(GameObject patch, float x, int lane)
	{
		Transform crystals = null;
		foreach(Transform t in patch.transform)
		{
			if(t.name == "Crystals")
				crystals = t;
			// Off the pits: past the end of any pit it would lie over.
			if(t.name == "Obstacles")
				foreach(Transform p in t)
					if(p.name == "Pit_Collider")
					{
						float half = (p.GetComponent(typeof(BoxCollider)) as BoxCollider).size.x / 2 + 20;
						if(Mathf.Abs(p.localPosition.x - x) < half)
							x = p.localPosition.x + half;
					}
		}
		if(crystals == null)
		{
			crystals = new GameObject("Crystals").transform;
			crystals.parent = patch.transform;
			crystals.localPosition = Vector3.zero;
		}
		GameObject c = new GameObject("Crystal");
		c.transform.parent = crystals;
		c.transform.localPosition = new Vector3(x, 3, lane * 12);
	}

	private void Collect(Transform c)
	{
		c.gameObject.SetActive(false);
		Destroy(c.gameObject);
		Crystal_collected++;
		Score_and_Shaska_Displayer.Collection_Notif_Flag = 2;
		SM_Script_H.PlaySound(Sounds_List.CrystalPickup);
		Debug.Log("Crystal " + Crystal_collected + " of " + NUM_Collecables);
	}

	private string Text(string[] table)
	{
		return (table != null && Mission < table.Length) ? table[Mission] : string.Empty;
	}

	private void SetText(Transform parent, string child, string text)
	{
		(parent.Find(child).GetComponent(typeof(TextMesh)) as TextMesh).text = text;
	}
}
