using UnityEngine;

/// <summary>
/// Reports the player's score to the platform's leaderboard.
/// </summary>
public class GameCenter {

	public static string LeaderboardId = "YOUR_LEADERBOARD_ID";

	public static void uploadDataToGameCenter(int score)
	{
		Social.ReportScore (score, LeaderboardId, success => Debug.Log ("Score reported: " + success));
	}
}
