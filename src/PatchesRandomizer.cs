using UnityEngine;

/// <summary>
/// Lays the level out ahead of the runner in patches, each Patch_Length long along x: ground pieces
/// on layer 9 (Controller_Script's ground linecasts use mask 512) with gaps for the pits, a
/// "CheckPoints" group with the path's points, an "Obstacles" group whose "Pit_Collider" children
/// mark the pits, a "Pit_Covers" group (the ground god mode walks on over a pit) and the orbs and
/// obstacles Elements_Generator_Script puts in. Kept: the current patch, the next one and the one
/// just left (the tutorial's restarts move the runner back into it).
/// Patch types 1 easy, 2 medium, 3 hard follow the number of patches run.
/// </summary>
[System.Serializable]
public class PatchesRandomizer : MonoBehaviour
{
	[System.NonSerialized]
	public static float PreviousTotalDistance;
	[System.NonSerialized]
	public static int Current_P_Type = 1;
	[System.NonSerialized]
	public static int Current_P_TypeChanged;
	[System.NonSerialized]
	public static bool DisableTutorialOnNextCreation;

	private float Patch_Length = 3000;
	private int Points_Per_Patch = 6;
	private float Ground_Width = 50;

	private GameObject PreviousPatch;
	private int Patches_Made;
	private int Next_P_Type = 1;
	private InGame_Script InGame_Script_H;
	private Elements_Generator_Script Elements_Generator_Script_H;

	// The first patch is the start area and holds nothing; it is the next patch too until the first
	// Update, when the scripts' Start has decided tutorial and story mode.
	public virtual void Awake()
	{
		PreviousTotalDistance = 0;
		Current_P_Type = 1;
		Current_P_TypeChanged = 0;
		DisableTutorialOnNextCreation = false;
		InGame_Script_H = GameObject.Find("Ball").GetComponent(typeof(InGame_Script)) as InGame_Script;
		Elements_Generator_Script_H = GetComponent(typeof(Elements_Generator_Script)) as Elements_Generator_Script;
		InGame_Script.CurrentPatch = MakePatch();
		InGame_Script.NextPatch = InGame_Script.CurrentPatch;
		InGame_Script_H.SetChildGroups();
		// The checkpoint gate stands at the first patch's end; Controller_Script.checkpoint() moves it on a patch at a time.
		Transform gate = GameObject.Find("Health_CP").transform;
		gate.position = new Vector3(Patch_Length, 0, 0);
	}

	public virtual void Update()
	{
		if(InGame_Script.NextPatch == InGame_Script.CurrentPatch)
		{
			InGame_Script.NextPatch = MakePatch();
			InGame_Script_H.SetChildGroups();
		}
	}

	// CheckPoints_Main_Script: the runner has run the current patch's path (its length) and goes on to the next.
	public void NextPatchReached(float length)
	{
		PreviousTotalDistance += length;
		Tut_Script.TotalPathLengths = PreviousTotalDistance;
		if(PreviousPatch)
			Destroy(PreviousPatch);
		PreviousPatch = InGame_Script.CurrentPatch;
		InGame_Script.CurrentPatch = InGame_Script.NextPatch;
		if(Current_P_Type != Next_P_Type)
		{
			Current_P_Type = Next_P_Type;
			Current_P_TypeChanged = 2;
		}
		InGame_Script.NextPatch = MakePatch();
		InGame_Script_H.SetChildGroups();
	}

	private GameObject MakePatch()
	{
		int n = Patches_Made++;
		// Plain ground: the start, and the tutorial's patches until it has been passed or skipped.
		bool plain = n == 0 || (InGame_Script.Tut_Mode && !DisableTutorialOnNextCreation);
		int type = plain ? 1 : Mathf.Clamp(1 + (n - 1) / 2, 1, 3);
		int i;
		if(n > 0)
			Next_P_Type = type;

		GameObject patch = new GameObject("Patch_" + n);
		patch.transform.position = new Vector3(n * Patch_Length, 0, 0);
		Transform cps = Group(patch, "CheckPoints");
		for(i = 0; i <= Points_Per_Patch; i++)
			Group(cps.gameObject, "CP_" + i).localPosition = new Vector3(i * Patch_Length / Points_Per_Patch, 0, 0);
		Transform obstacles = Group(patch, "Obstacles");
		Transform covers = Group(patch, "Pit_Covers");

		// Pits: none on plain patches and the first one after the start, then 0-1, 1-2 and 2-3 by type, each in its own
		// stretch of the middle of the patch.
		int pits = plain || n == 1 ? 0 : type - 1 + Random.Range(0, 2);
		float from = 0;
		float stretch = (Patch_Length - 1200) / (pits > 0 ? pits : 1);
		for(i = 0; i < pits; i++)
		{
			float width = 50 + 10 * type;
			float centre = 600 + stretch * i + Random.Range(width, stretch - width);
			Ground(patch, "Ground", from, centre - width / 2);
			Ground(obstacles.gameObject, "Pit_Collider", centre - width / 2, centre + width / 2).gameObject.layer = 0;
			Ground(covers.gameObject, "PitCovers", centre - width / 2, centre + width / 2);
			from = centre + width / 2;
		}
		Ground(patch, "Ground", from, Patch_Length);

		if(!plain)
			Elements_Generator_Script_H.Fill(patch, Patch_Length, type);
		return patch;
	}

	private Transform Group(GameObject parent, string name)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = parent.transform;
		g.transform.localPosition = Vector3.zero;
		return g.transform;
	}

	// A box under the path from x1 to x2 of the patch, its top at the path's height.
	private BoxCollider Ground(GameObject parent, string name, float x1, float x2)
	{
		Transform t = Group(parent, name);
		t.localPosition = new Vector3((x1 + x2) / 2, -5, 0);
		BoxCollider box = t.gameObject.AddComponent(typeof(BoxCollider)) as BoxCollider;
		box.size = new Vector3(x2 - x1, 10, Ground_Width);
		t.gameObject.layer = 9;
		return box;
	}
}
