using UnityEngine;

public class SocialPlatformWrapper 
{
	public void Login()
	{
	}
	
	public void ShowLeaderboards()
	{
	}
	
	public void SubmitScore(string leaderboard, int score)
	{
		Debug.Log("Submitting Score " + score + " to leaderboard " + leaderboard);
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
