using UnityEngine;

/// <summary>
/// Pits, on "Ball". Controller_Script calls SetPitValues when no ground is found under the runner:
/// the fall starts, the runner slows to a stop over the pit (the nearest Pit_Collider of
/// InGame_Script.PC_Positions and Next_PC_Positions) and sinks, and the energy is gone, so
/// Controller_Script's death ends the run at once (or revives the runner with an extra life).
/// </summary>
[System.Serializable]
public class Pits_Main_Script : MonoBehaviour
{
	public void SetPitValues()
	{
		InGame_Script.PitFallingStart = true;
		Controller_Script.PF_ST = Time.time;
		Controller_Script.PF_ST_CurrentForwardSpeed = Controller_Script.CurrentForwardSpeed;
		float x = transform.position.x;
		Controller_Script.Death_Pit_Pos_X = x;
		float nearest = -1;
		Vector3[][] lists = new Vector3[][]{InGame_Script.PC_Positions, InGame_Script.Next_PC_Positions};
		foreach(Vector3[] list in lists)
			foreach(Vector3 p in list)
				if(nearest < 0 || Mathf.Abs(p.x - x) < nearest)
				{
					nearest = Mathf.Abs(p.x - x);
					Controller_Script.Death_Pit_Pos_X = p.x;
				}
		Energy_Main_Script.CurrentEnergy = 0;
		InGame_Script.Failed_Type = TypesOfFail.pit;
		print("Fell into a pit at " + (int)Controller_Script.Current_Mileage);
	}
}
