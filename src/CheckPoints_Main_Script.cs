using UnityEngine;

/// <summary>
/// The path, on "Ball": the line through the points of the current patch's "CheckPoints" group
/// (InGame_Script.CPs_Group), going on into the next patch's (NextCPs_Group). Distances are counted
/// from the current patch's first point; before it and past the next patch the path goes straight
/// on. Reaching the current patch's end is the checkpoint: the patches move on and, outside story
/// mode, Controller_Script.checkpoint() turns the energy left into bonus orbs and refills it.
/// </summary>
[System.Serializable]
public class CheckPoints_Main_Script : MonoBehaviour
{
	public float CurrentAngle;
	public Vector3 CurrentDir;
	public Vector2 Current_MidPoint;
	public float Tut_CurrentAngle;
	public Vector3 Tut_SideDir;

	private Vector3 Point_Dir;

	public Vector3 GetWSPointBasedOnDistance(float distance)
	{
		Vector3 p = Vector3.zero;
		Vector3 last = Vector3.zero;
		bool first = true;
		float left = distance;
		GameObject[] groups = new GameObject[]{InGame_Script.CPs_Group, InGame_Script.NextCPs_Group};
		for(int g = 0; g < groups.Length; g++)
		{
			if(g > 0 && groups[1] == groups[0])
				break;
			foreach(Transform t in groups[g].transform)
			{
				p = t.position;
				if(first)
				{
					first = false;
					last = p;
					continue;
				}
				float length = (p - last).magnitude;
				if(length <= 0)
					continue;
				Point_Dir = (p - last) / length;
				// Before the first point the first segment is followed backwards.
				if(left < length)
					return last + Point_Dir * left;
				left -= length;
				last = p;
			}
		}
		return last + Point_Dir * left;
	}

	public float SetNextMidPointandRotation(float distance, float speed)
	{
		distance += speed;
		float length = PathLength(InGame_Script.CPs_Group);
		if(distance >= length)
		{
			distance -= length;
			(GameObject.Find("Patches").GetComponent(typeof(PatchesRandomizer)) as PatchesRandomizer).NextPatchReached(length);
			if(!InGame_Script.Story_Mode)
				(GetComponent(typeof(Controller_Script)) as Controller_Script).checkpoint();
		}
		Vector3 p = GetWSPointBasedOnDistance(distance);
		Current_MidPoint = new Vector2(p.x, p.z);
		CurrentDir = Point_Dir;
		CurrentAngle = Angle(Point_Dir);
		return distance;
	}

	public void SetTutAngleAndDirBasedOnDistance(float distance)
	{
		GetWSPointBasedOnDistance(distance);
		Tut_CurrentAngle = Angle(Point_Dir);
		// The side the runner steers to, as Controller_Script turns the direction by 90 degrees.
		Tut_SideDir = new Vector3(-Point_Dir.z, 0, Point_Dir.x);
	}

	// Degrees from the x axis towards z; Controller_Script turns the runner by minus this.
	private float Angle(Vector3 dir)
	{
		return (float)System.Math.Atan2(dir.z, dir.x) * 57.3f;
	}

	private float PathLength(GameObject group)
	{
		float length = 0;
		bool first = true;
		Vector3 last = Vector3.zero;
		foreach(Transform t in group.transform)
		{
			if(!first)
				length += (t.position - last).magnitude;
			first = false;
			last = t.position;
		}
		return length;
	}
}
