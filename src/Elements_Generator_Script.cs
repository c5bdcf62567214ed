using UnityEngine;

/// <summary>
/// Orbs and obstacles along the path, on "Patches" beside PatchesRandomizer, which has each new
/// patch filled. Obstacles ("Obstacle_" + kind 1 to 5, higher and wider by kind) go in the patch's
/// "Obstacles" group, orbs in lines and the odd power-up orb ("PU_Orb_" + 0 destroyer, 1 magnetism,
/// 2 god; only those upgraded, and none while one is acting) in its "Orbs" group; there are more and
/// harder ones as the difficulty rises to MaxDifficulty. Each physics step, before the runner moves:
/// an orb within reach (squared reach 100) is collected, one within the magnet's squared reach
/// Powerups_Main_Script.Orb_Magnetism_Radius flies to the runner (a child of this object) until it is, an
/// obstacle in the near collider ahead raises Controller_Script.AboutToCollide, and one run into is
/// smashed: for free in god mode or within the destroyer's squared Destroy_Radius when its kind is
/// up to Destroy_What, otherwise it costs energy and Controller_Script.CollidedWithObstacle().
/// </summary>
[System.Serializable]
public class Elements_Generator_Script : MonoBehaviour
{
	[System.NonSerialized]
	public static int MaxDifficulty;
	[System.NonSerialized]
	public static bool SomeOrbActivated;

	private int Difficulty;
	private float Lane_Width = 12;
	private float Orb_Spacing = 20;
	private float Orb_Height = 3;
	private float Touch_Reach = 100;
	private float Pull_Step = 5;

	private Transform Ball_T;
	private Transform BNC_T;
	private BoxCollider BNC_C;
	private Controller_Script Controller_Script_H;
	private Powerups_Main_Script Powerups_Main_Script_H;
	private Energy_Main_Script Energy_Main_Script_H;
	private SoundManager_Script SM_Script_H;
	private Vector3 Last_Ball_Pos;

	public virtual void Awake()
	{
		SomeOrbActivated = false;
	}

	public virtual void Start()
	{
		GameObject ball = GameObject.Find("Ball");
		Ball_T = ball.transform;
		Controller_Script_H = ball.GetComponent(typeof(Controller_Script)) as Controller_Script;
		Powerups_Main_Script_H = ball.GetComponent(typeof(Powerups_Main_Script)) as Powerups_Main_Script;
		Energy_Main_Script_H = ball.GetComponent(typeof(Energy_Main_Script)) as Energy_Main_Script;
		SM_Script_H = GameObject.Find("Sound_Manager").GetComponent(typeof(SoundManager_Script)) as SoundManager_Script;
		BNC_T = GameObject.Find("Ball_Near_Collider").transform;
		BNC_C = BNC_T.GetComponent(typeof(BoxCollider)) as BoxCollider;
		Last_Ball_Pos = Ball_T.position;
	}

	// PatchesRandomizer: puts the orbs and obstacles on a new patch of that length and type, off its pits.
	public void Fill(GameObject patch, float length, int type)
	{
		Difficulty = Mathf.Clamp(Difficulty + 15, 0, MaxDifficulty);
		Transform obstacles = null;
		foreach(Transform t in patch.transform)
			if(t.name == "Obstacles")
				obstacles = t;
		GameObject orbs = new GameObject("Orbs");
		orbs.transform.parent = patch.transform;
		orbs.transform.localPosition = Vector3.zero;
		int i, j;

		int count = 2 + Difficulty / 20 + type;
		int maxKind = 1 + Difficulty / 25;
		for(i = 0; i < count; i++)
		{
			float x = Random.Range(300f, length - 300f);
			int lane = Random.Range(-1, 2);
			int kind = Random.Range(1, maxKind + 1);
			if(!OverPit(obstacles, x, 40))
				Place(obstacles, "Obstacle_" + kind, x, lane, 0);
		}

		for(i = 0; i < 3; i++)
		{
			float x = Random.Range(200f, length - 600f);
			int lane = Random.Range(-1, 2);
			int n = Random.Range(12, 21);
			for(j = 0; j < n; j++)
				if(!OverPit(obstacles, x + j * Orb_Spacing, 10))
					Place(orbs.transform, "Orb", x + j * Orb_Spacing, lane, Orb_Height);
		}

		if(!SomeOrbActivated && Random.Range(0, 3) == 0)
		{
			int pu = Random.Range(0, 3);
			float x = Random.Range(300f, length - 300f);
			if(InGame_Script.CurrentOrbLevels[pu] > 0 && !OverPit(obstacles, x, 10))
				Place(orbs.transform, "PU_Orb_" + pu, x, Random.Range(-1, 2), Orb_Height);
		}
	}

	public virtual void FixedUpdate()
	{
		Vector3 b = Ball_T.position;
		if(!InGame_Script.GamePaused && !Controller_Script.ControlsDisabled)
		{
			Pull(b);
			Check(InGame_Script.CurrentPatch, b);
			if(InGame_Script.NextPatch != InGame_Script.CurrentPatch)
				Check(InGame_Script.NextPatch, b);
		}
		Last_Ball_Pos = b;
	}

	private void Check(GameObject patch, Vector3 b)
	{
		foreach(Transform g in patch.transform)
		{
			if(g.name == "Orbs")
			{
				foreach(Transform orb in g)
					if(orb.gameObject.activeSelf)
					{
						float d2 = SweptDistance2(orb.position, Last_Ball_Pos, b);
						if(d2 < Touch_Reach)
							Collect(orb);
						else if(d2 < Powerups_Main_Script.Orb_Magnetism_Radius)
							orb.parent = transform;
					}
			}
			else if(g.name == "Obstacles")
			{
				foreach(Transform o in g)
					if(o.gameObject.activeSelf && o.name.StartsWith("Obstacle_"))
						Obstacle(o, b);
			}
		}
	}

	// The orbs the magnet caught close in on the runner faster than it runs, and are collected on reaching it.
	private void Pull(Vector3 b)
	{
		float step = (b - Last_Ball_Pos).magnitude + Pull_Step;
		foreach(Transform orb in transform)
		{
			Vector3 d = b - orb.position;
			orb.position = d.magnitude <= step ? b : orb.position + d.normalized * step;
			if(orb.gameObject.activeSelf && SweptDistance2(orb.position, Last_Ball_Pos, b) < Touch_Reach)
				Collect(orb);
		}
	}

	private void Collect(Transform orb)
	{
		orb.gameObject.SetActive(false);
		Destroy(orb.gameObject);
		if(orb.name == "Orb")
		{
			Controller_Script_H.orb_collected();
			Powerups_Main_Script_H.PU_Collected(3);
		}
		else
			Powerups_Main_Script_H.PU_Collected(int.Parse(orb.name.Substring(7)));
	}

	private void Obstacle(Transform o, Vector3 b)
	{
		int kind = int.Parse(o.name.Substring(9));
		Vector3 p = o.position;
		bool inLane = Mathf.Abs(b.z - p.z) < 6 + kind;
		bool crossed = p.x - 2 <= b.x && p.x + 2 >= Last_Ball_Pos.x;
		bool low = b.y - 0.6f < 6 + 3 * kind;
		Vector3 d = p - b;
		d.y = 0;
		if(kind <= Powerups_Main_Script.Destroy_What && (Vector3.Dot(d, d) < Powerups_Main_Script.Destroy_Radius || (crossed && inLane)))
			Smash(o);
		else if(crossed && inLane && low)
		{
			Smash(o);
			if(!InGame_Script.GodMode)
			{
				Energy_Main_Script_H.Hit(kind);
				Controller_Script_H.CollidedWithObstacle();
			}
		}
		else if(inLane && p.x > b.x && p.x - b.x < BNC_C.size.x)
			Controller_Script.AboutToCollide = true;
	}

	// The obstacle breaks: its sound, and its sprite sheet plays out before it goes.
	private void Smash(Transform o)
	{
		o.name = "Smashed";
		SM_Script_H.PlayDestroy();
		Spritesheet_Load_And_Destroy_Script s = o.gameObject.AddComponent(typeof(Spritesheet_Load_And_Destroy_Script)) as Spritesheet_Load_And_Destroy_Script;
		s.Speed = 30;
	}

	// Squared distance from a point to the runner's way in this step, from one place to the other (also Powerup_Script).
	public static float SweptDistance2(Vector3 p, Vector3 from, Vector3 b)
	{
		Vector3 way = b - from;
		float t = 0;
		float w2 = Vector3.Dot(way, way);
		if(w2 > 0)
			t = Mathf.Clamp01(Vector3.Dot(p - from, way) / w2);
		Vector3 d = p - (from + way * t);
		return Vector3.Dot(d, d);
	}

	private bool OverPit(Transform obstacles, float x, float margin)
	{
		foreach(Transform t in obstacles)
			if(t.name == "Pit_Collider")
			{
				BoxCollider pit = t.GetComponent(typeof(BoxCollider)) as BoxCollider;
				if(Mathf.Abs(t.localPosition.x - x) < pit.size.x / 2 + margin)
					return true;
			}
		return false;
	}

	private void Place(Transform group, string name, float x, int lane, float height)
	{
		GameObject g = new GameObject(name);
		g.transform.parent = group;
		g.transform.localPosition = new Vector3(x, height, lane * Lane_Width);
	}
}
