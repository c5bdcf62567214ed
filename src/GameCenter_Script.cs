using UnityEngine;

/// <summary>
/// Leaderboards and achievements, on "Controller". Game_Controller_Script reports its six totals and
/// records here by board number.
/// </summary>
[System.Serializable]
public class GameCenter_Script : MonoBehaviour
{
	[System.NonSerialized]
	public static GameCenter_Script instance;

	// Boards 0 to 5: total score, total orbs, total distance, highest score, highest orbs, longest run.
	private string[] Leaderboard_IDs = new string[6]{"total_score", "total_orbs", "total_distance", "highest_score", "highest_orbs", "longest_run"};

	public virtual void Awake()
	{
		instance = this;
	}

	public virtual void ReportScore(int board, int value)
	{
		GameCenterBinding.reportScore(value, Leaderboard_IDs[board]);
	}

	public virtual void ShowAchievements()
	{
		GameCenterBinding.showAchievements();
	}

	public virtual void ShowLeaderboard()
	{
		GameCenterBinding.showLeaderboards();
	}
}
