/*
 * Runs an alternating two-player match with one HUD per player. Each kick's events set flags and
 * schedule a single delayed CheckGameOverCondition. That check marks the kick on the current
 * player's HUD. It then ends the match once player two has reached the maximum kicks, or else
 * moves to Replay on a goal and to Aiming otherwise. GoToMenu removes the listeners that Init
 * registered.
 */
using UnityEngine;
using System.Collections;

public class TwoPlayersMode : MonoBehaviour, IGameMode, IGoalBarsListener, IGoalListener, IMissedGoalListener{

	private HUDManager hudManager;
	private HUDManager hudManager_Player02;

	private GameFlowController gameController;

	private bool barCollided;
	private bool missed;
	private bool goal;

	bool firedEvent;

	void Start() {
		
	}
	
	void Update() {       
	}
	
	public void Init() {
		gameController = GameObject.Find("GameFlowController").GetComponent<GameFlowController>();
		hudManager = gameController.hudManager;
		hudManager_Player02 = gameController.hudManager_Player02;
		
		hudManager.initHUD(Constants.BEAT_THE_WALL_MAX_KICKS, GameMode.TwoPlayers);
		hudManager_Player02.initHUD(Constants.BEAT_THE_WALL_MAX_KICKS, GameMode.TwoPlayers,13);		
		
		gameController.triggerMissedGoal.registerListener(this);
		gameController.goalManager.registerListener(this);
		gameController.goalBarsManager.registerListener(this);
		gameController.wallCollisionDetector.registerListener(this);
	}
	
	IEnumerator SetKicked() {
		yield return new WaitForSeconds(2f);		
		CheckGameOverCondition();
	}
	
	public void CheckGameOverCondition() {
		if(gameController.CurrentState!=GameFlowController.GameState.Replay){
			
			if(goal)
			{
				print("Gol!");
				// Kicks - 1 turns the kick count into a zero-based HUD slot, so a count of 3 marks
				// slot 2. TurnIndex 1 selects player one's HUD, and any other value selects player
				// two's.
				if(gameController.playerTurnController.TurnIndex == 1){
					gameController.hudManager.markShooted(gameController.playerTurnController.ScorePlayer01.Kicks - 1, true);
				}
				else{
					gameController.hudManager_Player02.markShooted(gameController.playerTurnController.ScorePlayer02.Kicks - 1, true);					
				}
			}
			else if(barCollided)
			{
				print("Trave!");
				if(gameController.playerTurnController.TurnIndex == 1){
					gameController.hudManager.markShooted(gameController.playerTurnController.ScorePlayer01.Kicks - 1, false);
				}
				else{
					gameController.hudManager_Player02.markShooted(gameController.playerTurnController.ScorePlayer02.Kicks - 1, false);
				}
			}
			else if(missed)
			{
				print("Errou!");
				if(gameController.playerTurnController.TurnIndex == 1){
					gameController.hudManager.markShooted(gameController.playerTurnController.ScorePlayer01.Kicks - 1, false);
				}
				else{
					gameController.hudManager_Player02.markShooted(gameController.playerTurnController.ScorePlayer02.Kicks - 1, false);
				}
			}
			
			
			// Only player two's count ends the match. When it does, the state goes straight to
			// EndOfMatch with no replay, even on a goal, and the flags are left set.
			if(gameController.playerTurnController.ScorePlayer02.Kicks >= Constants.TWO_PLAYERS_MAX_KICKS){	
				gameController.setState(GameFlowController.GameState.EndOfMatch);
			}
			else{
				if(goal){
					gameController.setState(GameFlowController.GameState.Replay);
				}
				else{
					gameController.setState(GameFlowController.GameState.Aiming);
				}		
				// Flags are cleared after setState so the next kick, or the replay of this one,
				// can schedule a fresh check.
				barCollided = false;
				goal=false;
				missed=false;
				firedEvent=false;
			}
		}
		else{
			barCollided = false;
			goal=false;
			missed=false;
			firedEvent=false;
			gameController.setState(GameFlowController.GameState.Aiming);
		}
	}
	
	public void missedGoal() {
		missed=true;
		triggerEvent();
	}
	
	public void goalScored() {
		goal=true;
		triggerEvent();
	}
	
	public void OnBarCollision() {
		barCollided=true;
		// During Replay a bar hit does not schedule a check, but goal or miss events still do, and
		// that check clears the flags and returns to Aiming.
		if(gameController.CurrentState!=GameFlowController.GameState.Replay)
			triggerEvent();
	}
	
	public void onGoalZoneScore(string name) {
		
	}
	
	void triggerEvent() {
		if(!firedEvent){
			firedEvent = true;
			StartCoroutine(SetKicked());
		}
	}

	public void GoToMenu() {
		gameController.triggerMissedGoal.unregisterListener(this);
		gameController.goalManager.unregisterListener(this);
		gameController.goalBarsManager.unregisterListener(this);
		gameController.wallCollisionDetector.unregisterListener(this);
	}

	public void OnShowScoreScreen () {
		
	}
}
