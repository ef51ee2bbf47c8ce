using UnityEngine;

/// <summary>
/// Reports the best score to the leaderboard through Unity's Social API.
/// </summary>
public class GameServiceManager : MonoBehaviour {
	public string							leaderboardID = "best_score";

	/// <summary>
	/// Signs the player in; once signed in, reports the best score and shows the leaderboard.
	/// </summary>
	public void							AuthenticateAndReportPoint()
	{
		Social.localUser.Authenticate((bool success) => {
			if (StaticSet.IS_LOG)
				Debug.Log("AuthenticateAndReportPoint / success // " + success);
			if (success)
			{
				ReportPoint();
				Social.ShowLeaderboardUI();
			}
		});
	}

	/// <summary>
	/// Reports the best score if the player is signed in, and does nothing otherwise.
	/// </summary>
	public void							ReportPointOnly()
	{
		if (Social.localUser.authenticated)
			ReportPoint();
	}

	private void						ReportPoint()
	{
		Social.ReportScore(PlayerPrefs.GetInt("_best_score", 0), leaderboardID, (bool success) => {
			if (StaticSet.IS_LOG)
				Debug.Log("ReportPoint / success // " + success);
		});
	}
}
