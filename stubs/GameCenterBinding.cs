// Stands in for the leaderboard and achievement service plugin (Game Center): nothing is sent; each score report and
// each screen it is asked to show is printed.
using UnityEngine;

public static class GameCenterBinding
{
	public static void reportScore(long score, string leaderboardId)
	{
		Debug.Log("Game Center score " + score + " reported to " + leaderboardId);
	}

	public static void showAchievements()
	{
		Debug.Log("Game Center achievements shown");
	}

	public static void showLeaderboards()
	{
		Debug.Log("Game Center leaderboards shown");
	}
}
