/*
 * Fills the end-of-match score board from the players' score records held by the game flow
 * controller, then turns points into bonus coins and saves them. Each mode has its own build
 * method. It first uses enableScreen to choose which board is visible, then copies the goal, kick
 * and zone counters into labels. Next it calls calculateAndCreditPlayerBonus, which reads the
 * shirt level, adds coins to the saved balance and reports the coins earned to a leaderboard. The
 * coin balance label is read only after crediting, so it already includes the new bonus.
 */
using UnityEngine;

public class ScoreScreenManager : MonoBehaviour {
	/// <summary>
	/// Must be assigned before either build method runs, since every counter, the game mode and the
	/// social wrapper are read through it.
	/// </summary>
	public GameFlowController gameFlowController;
	
	//User Score goals and points board
	public GameObject singleScreen;
	public GameObject twoPlayersScreen;
	
	public GameObject btnTwitter;
	public GameObject btnFacebook;
	
	//User Coins
	public SpriteText label_Coins;
	public SpriteText label_Coins_Multiplayer;
	
	//single player Score
	public SpriteText label_Goals_single;
	public SpriteText label_TotalScore_single;
	public SpriteText label_BottomMid_single;
	public SpriteText label_TopMid_single;
	public SpriteText label_RightLeftSides_single;
	public SpriteText label_TopCorner_single;
	public SpriteText label_Kicks_single;
	public SpriteText label_coins_earned;
	public SpriteText label_bonus_single;
	
	//multiplayer Score
	public SpriteText label_coins_earned_multiplayer;
	
	//player01 score
	public SpriteText label_Goals_player01;
	public SpriteText label_TotalScore_player01;
	public SpriteText label_BottomMid_player01;
	public SpriteText label_TopMid_player01;
	public SpriteText label_RightLeftSides_player01;
	public SpriteText label_TopCorner_player01;
	public SpriteText label_Kicks_player01;
	public SpriteText label_bonus_player01;
	
	//player02 score
	public SpriteText label_Goals_player02;
	public SpriteText label_TotalScore_player02;
	public SpriteText label_BottomMid_player02;
	public SpriteText label_TopMid_player02;
	public SpriteText label_RightLeftSides_player02;
	public SpriteText label_TopCorner_player02;
	public SpriteText label_Kicks_player02;
	public SpriteText label_bonus_player02;
	
	void Start () {
		
	}
	
	/// <summary>
	/// Shows the solo board and fills it from player 01's record. It also has side effects: it
	/// credits bonus coins, logs an analytics event and submits the raw score to the leaderboard
	/// named after the current game mode. Calling it twice credits and submits twice.
	/// </summary>
	public void buildSinglePlayerScoreScreen(){
		enableScreen(singleScreen, true);
		enableScreen(twoPlayersScreen, false);
		
		label_Goals_single.Text = gameFlowController.playerTurnController.ScorePlayer01.Goals.ToString();
		label_Kicks_single.Text = gameFlowController.playerTurnController.ScorePlayer01.Kicks.ToString();
		label_TopCorner_single.Text = gameFlowController.playerTurnController.ScorePlayer01.TopCorner.ToString();
		label_TopMid_single.Text = gameFlowController.playerTurnController.ScorePlayer01.TopMiddle.ToString();
		label_BottomMid_single.Text = gameFlowController.playerTurnController.ScorePlayer01.BottomMiddle.ToString();
		// The side-zones label shows the BottomCorner counter.
		label_RightLeftSides_single.Text = gameFlowController.playerTurnController.ScorePlayer01.BottomCorner.ToString();
		label_TotalScore_single.Text = gameFlowController.playerTurnController.ScorePlayer01.Score.ToString();
		calculateAndCreditPlayerBonus(gameFlowController.playerTurnController.ScorePlayer01.Score, label_coins_earned);
		
		//log score result
		Google.analytics.logEvent("Score Screen", "Score", gameFlowController.CurrentGameMode.ToString(), (gameFlowController.playerTurnController.ScorePlayer01.Score / 100).ToString());	
		
		//Build User Coins
		label_Coins.Text = GameFlowController.LoadData(PlayerPrefsKeys.Coins.ToString()).ToString();
		
		//submit score to player mod leaderboard
		gameFlowController.SocialWrapper.SubmitScore(gameFlowController.CurrentGameMode.ToString(), gameFlowController.playerTurnController.ScorePlayer01.Score);
	}
	
	/// <summary>
	/// Fills both columns of the two-player board, then credits one bonus, based on the sum of both
	/// scores, to the single saved coin balance. Unlike the solo board, it sends no game-mode
	/// leaderboard submission; only the coins-earned submission inside
	/// calculateAndCreditPlayerBonus runs.
	/// </summary>
	public void buildTwoPlayersScoreScreen(){
		enableScreen(singleScreen, false);
		enableScreen(twoPlayersScreen, true);
		
		label_Goals_player01.Text = gameFlowController.playerTurnController.ScorePlayer01.Goals.ToString();
		label_Kicks_player01.Text = gameFlowController.playerTurnController.ScorePlayer01.Kicks.ToString();
		label_TopCorner_player01.Text = gameFlowController.playerTurnController.ScorePlayer01.TopCorner.ToString();
		label_TopMid_player01.Text = gameFlowController.playerTurnController.ScorePlayer01.TopMiddle.ToString();
		label_BottomMid_player01.Text = gameFlowController.playerTurnController.ScorePlayer01.BottomMiddle.ToString();
		label_RightLeftSides_player01.Text = gameFlowController.playerTurnController.ScorePlayer01.BottomCorner.ToString();
		label_TotalScore_player01.Text = gameFlowController.playerTurnController.ScorePlayer01.Score.ToString();
		
		label_Goals_player02.Text = gameFlowController.playerTurnController.ScorePlayer02.Goals.ToString();
		label_Kicks_player02.Text = gameFlowController.playerTurnController.ScorePlayer02.Kicks.ToString();
		label_TopCorner_player02.Text = gameFlowController.playerTurnController.ScorePlayer02.TopCorner.ToString();
		label_TopMid_player02.Text = gameFlowController.playerTurnController.ScorePlayer02.TopMiddle.ToString();
		label_BottomMid_player02.Text = gameFlowController.playerTurnController.ScorePlayer02.BottomMiddle.ToString();
		label_RightLeftSides_player02.Text = gameFlowController.playerTurnController.ScorePlayer02.BottomCorner.ToString();
		label_TotalScore_player02.Text = gameFlowController.playerTurnController.ScorePlayer02.Score.ToString();
		
		//calculates total player score and award coins for points earned
		int p1Score = gameFlowController.playerTurnController.ScorePlayer01.Score;
		int p2Score = gameFlowController.playerTurnController.ScorePlayer02.Score;
		// Example: 800 and 450 points give a total of 1250, and a 20% bonus on that credits 250
		// coins.
		int totalScore = p1Score + p2Score;
		calculateAndCreditPlayerBonus(totalScore, label_coins_earned_multiplayer);
		
		//log score result
		Google.analytics.logEvent("Score Screen", "Score", gameFlowController.CurrentGameMode.ToString(), (totalScore / 100).ToString());
		
		//Build User Coins
		label_Coins_Multiplayer.Text = GameFlowController.LoadData(PlayerPrefsKeys.Coins.ToString()).ToString();
	}
	
	/// <summary>
	/// Uses the saved shirt level as an index into Constants.shirtLevelLoot to get a bonus
	/// percentage, then pays the score times that percentage, rounded down. Example: a bonus of 15
	/// and a score of 1234 give 0.15 × 1234 = 185.1, floored to 185 and shown as "+ 185". The saved
	/// level must be a valid index into that table. A score of zero credits zero coins but still
	/// saves and submits.
	/// </summary>
	private void calculateAndCreditPlayerBonus(int score, SpriteText labelCoins){
		int bonus = Constants.shirtLevelLoot[GameFlowController.LoadData(PlayerPrefsKeys.ShirtLevel.ToString())];
		float bonusCoinsPoints = bonus / 100f;
		int finalBonusCoins = Mathf.FloorToInt(score * bonusCoinsPoints);
		labelCoins.Text = "+ " + finalBonusCoins.ToString();
		
		//show score board bonus
		label_bonus_single.Text = bonus + "%";
		label_bonus_player01.Text = bonus + "%";
		label_bonus_player02.Text = bonus + "%";
		
		//credit coins to user
		int coins = GameFlowController.LoadData(PlayerPrefsKeys.Coins.ToString());
		coins += finalBonusCoins;
		GameFlowController.SaveData(PlayerPrefsKeys.Coins.ToString(), coins);
		
		//submit score to bonus coins leaderboard
		gameFlowController.SocialWrapper.SubmitScore(gameFlowController.CurrentGameMode.ToString()+"CoinsEarned", finalBonusCoins);
	}
	
	/// <summary>
	/// Walks the whole hierarchy under obj depth first and sets the active flag of every
	/// descendant, then sets obj's own flag last. The recursion means grandchildren are toggled one
	/// by one, not only the direct children.
	/// </summary>
	private void enableScreen(GameObject obj, bool enable){
		for (int i = 0; i < obj.transform.childCount ; i++) {
			Transform child = obj.transform.GetChild(i);
			child.gameObject.active = enable; 
			if(child.childCount > 0) enableScreen(child.gameObject, enable);
		}
		obj.active = enable;
	}
}
