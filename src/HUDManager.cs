/*
 * Drives the match HUD. init finds the text labels under the assigned panels, and initHUD shows
 * each mode's panels and spawns shot icons. The game flow then pushes score, goals, kicks, time
 * and curl values into those labels. Pausing freezes game time and fills the pause screen from
 * stored counts. reset clears icons and labels before the next round.
 */
using UnityEngine;
using System.Collections.Generic;

public class HUDManager : MonoBehaviour {

	public GameObject clock;
	public GameObject goals;	
	public GameObject kicks;
	public GameObject score;
	public GameObject kicks_icon;
	public GameObject coins;
	public GameObject btnPause;
	public GameObject extraKicks;
	public GameObject extraTimes;
	
	public GameObject scoreBoard;
	public GameObject shootIconPrefab;
	
	private SpriteText labelScore;
	private SpriteText labelKicks;
	private SpriteText labelGoals;
	private SpriteText labelTime;
	private SpriteText labelCoins;
	private SpriteText labelExtraKicks;
	private SpriteText labelExtraTimes;
	
	public SpriteText labelCurlingBonus;
	public SpriteText labelBallBonus;
	public SpriteText labelKickScore;
	public SpriteText labelGoalScore;
	
	public GameObject labelPlayer;
	
	public List<PackedSprite> shootChances = new List<PackedSprite>();
	public PackedSprite goalAnimation;
	
	public GameObject pauseScreen;
	public GameObject btnOK;
	
	private bool isGamePaused;
	
	public GameFlowController gameFlowController;
	
	public bool IsGamePaused { get {return isGamePaused;} }
	
	void Start () {
	
	}
	
	/// <summary>
	/// Must run before any label update, since the private labels stay null until found here by
	/// child name under each assigned panel.
	/// </summary>
	public void init () {
	    
	    Debug.Log("Initializing HUD Manager");
		
		labelKicks	= kicks.transform.FindChild("label_kicks").GetComponent<SpriteText>();
		labelScore	= score.transform.FindChild("label_score").GetComponent<SpriteText>();
		labelGoals	= goals.transform.FindChild("label_goals").GetComponent<SpriteText>();
		labelTime	= clock.transform.FindChild("label_time").GetComponent<SpriteText>();
        labelCoins  = coins.transform.FindChild("label_coins").GetComponent<SpriteText>();
		labelExtraKicks  = extraKicks.transform.FindChild("label_extrakicks").GetComponent<SpriteText>();
		labelExtraTimes  = extraTimes.transform.FindChild("label_extratimes").GetComponent<SpriteText>();
	
	}
	
	/// <summary>
	/// Every mode shows the score. BeatTheWall and TwoPlayers swap the goal and kick counters for
	/// per-shot icons, SuddenDeath adds goals and kicks, and BeatTheClock also shows the clock. The
	/// ball bonus label is filled in every mode.
	/// </summary>
	public void initHUD (int numShoots, GameMode mode) {
		switch (mode) {
			case GameMode.BeatTheWall:
				enableHUD(score, true);
				enableHUD(clock, false);
				enableHUD(goals, false);
				enableHUD(kicks, false);
				createShootChancesIconHUD(numShoots);
				break;
				
			case GameMode.SuddenDeath:
				enableHUD(score, true);
				enableHUD(clock, false);
				enableHUD(goals, true);
				enableHUD(kicks, true);
				break;
				
			case GameMode.BeatTheClock:
				enableHUD(score, true);
				enableHUD(clock, true);
				enableHUD(goals, true);
				enableHUD(kicks, true);
				break;
				
			case GameMode.TwoPlayers:
				enableHUD(score, true);
				enableHUD(clock, false);
				enableHUD(goals, false);
				enableHUD(kicks, false);
				createShootChancesIconHUD(numShoots);
				break;
		}
		labelBallBonus.Text = gameFlowController.getBallLoot().ToString();
	}
	
	/// <summary>
	/// Runs the mode setup, then moves the first numShoots icons onto the given layer, so it relies
	/// on the mode having filled shootChances with at least that many icons.
	/// </summary>
	public void initHUD(int numShoots, GameMode mode, int layer) {
		initHUD(numShoots, mode);
		for (int i = 0 ; i < numShoots ; i++) {
			shootChances[i].gameObject.layer = layer;
		}
	}
	
	/// <summary>
	/// Icons sit in a row under kicks_icon, stepped by their sprite width, so a width of 20 puts
	/// them at x 5, 25 and 45 with z fixed at 10.
	/// </summary>
	private void createShootChancesIconHUD (int numShoots) {
		float spacing = 5.0f;
		float posX = 0.0f;
		
		float width = 0.0f;
		
		for (int i = 0; i < numShoots; i++) {		
			GameObject go = Instantiate(shootIconPrefab) as GameObject;
			width = go.GetComponent<PackedSprite>().width;
			go.transform.parent = kicks_icon.transform;
			go.transform.localPosition = new Vector3 (posX + spacing + width * i, 0, 10);
			
			if (go != null) {
				shootChances.Add(go.GetComponent<PackedSprite>());
			}
		}
		
		Debug.Log("Shoot Chances: " + shootChances.Count);
	}
	
	/// <summary>
	/// shoot is a zero-based index into the icons created for this round.
	/// </summary>
	public void markShooted(int shoot, bool hasScored) {
		Debug.Log("Shooted ball: " + shoot);
		if (hasScored) {
			shootChances[shoot].PlayAnim("scored");
		} else {
			shootChances[shoot].PlayAnim("shooted");
		}
	}
	
	public void countKick(int shoot) {
		labelKicks.Text = shoot.ToString();
	}
	
	/// <summary>
	/// Every call also shows and restarts the goal animation alongside the new score.
	/// </summary>
	public void updateScore (int score) {
		goalAnimation.gameObject.active = true;
		goalAnimation.PlayAnim("goal");
		labelScore.Text = score.ToString();
	}
	
	public void updateCurlingPoints (float score) {
		labelCurlingBonus.Text = score.ToString();
	}
	
	public void showKickScore (int score) {
		labelKickScore.Text = score.ToString();
	}
	
	public void showGoalScore (int score) {
		labelGoalScore.Text = score.ToString();
	}
	
	public void resetScoreBoard () {
		labelCurlingBonus.Text = "0";
		labelKickScore.Text = "0";
		labelGoalScore.Text = "0";
	}
			
	public void updateGoals (int goals) {
		labelGoals.Text = goals.ToString();
	}
	
	/// <summary>
	/// The parts are joined without padding, e.g. 0, 45 and 3 give 0'45"3.
	/// </summary>
	public void setLabelTime(float minutes, float seconds, float fraction) {
		labelTime.Text = string.Format("{0}'{1}\"{2}",minutes,seconds,fraction);
	}
	
	public void showScoreBoard (bool show) {
		enableHUD(scoreBoard, show);
	}

	/// <summary>
	/// GameObject.active only affects the object it is set on, so this walks every descendant
	/// depth-first before setting the root itself.
	/// </summary>
	public void enableHUD (GameObject obj, bool enable) {
		for (int i = 0; i < obj.transform.childCount; i++) {
			Transform t = obj.transform.GetChild(i);
			t.gameObject.active = enable;
			if (t.childCount > 0) enableHUD(t.gameObject, enable);
		}
		obj.active = enable;
	}
	
	public void StartShooting () {
		gameFlowController.setState(GameFlowController.GameState.Shooting);
	}
	
	/// <summary>
	/// Counts are reread from stored data each time the pause screen opens. A time scale of zero
	/// then freezes time-scaled motion and Time.time until ResumeGame sets it back to 1.
	/// </summary>
	public void PauseGame () {
		isGamePaused = true;
		pauseScreen.active = true;
		
		labelCoins.Text = GameFlowController.LoadData(PlayerPrefsKeys.Coins.ToString()).ToString();
		labelExtraKicks.Text = GameFlowController.LoadData(PlayerPrefsKeys.ExtraKicks.ToString()).ToString();
		labelExtraTimes.Text = GameFlowController.LoadData(PlayerPrefsKeys.ExtraTime.ToString()).ToString();		
		
		Time.timeScale = 0;
	}
	
	public void ResumeGame () {
		isGamePaused = false;
		pauseScreen.active = false;
		Time.timeScale = 1;
	}
	
	/// <summary>
	/// Icons go first because createShootChancesIconHUD appends to the same list that markShooted
	/// indexes from zero.
	/// </summary>
	public void reset () {
		destroyKickHudElements();
		labelGoals.Text = "0";
		labelKicks.Text = "0";
		labelScore.Text = "0";
		labelTime.Text  = "1:00:00";
	}
	
	private void destroyKickHudElements () {
		for (int i = 0; i< shootChances.Count; i++) {
			DestroyObject(shootChances[i].gameObject);
		}
		shootChances.Clear();
	}
	
}
