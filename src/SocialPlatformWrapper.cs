/*
 * Wraps Unity's Social API for login, the leaderboard UI and score reporting; its callbacks only
 * log success or failure.
 */
using UnityEngine;

public class SocialPlatformWrapper 
{
	public void Login()
	{
		Social.localUser.Authenticate(ProcessAuthentication);
	}
	
	public void ShowLeaderboards()
	{
		Social.ShowLeaderboardUI();
	}
	
	/// <summary>
	/// Reporting is asynchronous, and its outcome is seen only in ProcessReportScore's log line.
	/// </summary>
	public void SubmitScore(string leaderboard, int score)
	{
		Debug.Log("Submitting Score " + score + " to leaderboard " + leaderboard);
		Social.ReportScore(score, leaderboard, ProcessReportScore);
	}
	
	private void ProcessReportScore(bool success) {
	if(success)
	{
		Debug.Log("Reported score");
	}
	else
	{
		Debug.Log("Failed to report score");
	}
}
	
	private void ProcessAuthentication(bool success) {
	if(success)
	{
		Debug.Log("Authenticated, checking achievements");
	}
	else
	{
		Debug.Log("Failed to authenticate");
	}
}

}
