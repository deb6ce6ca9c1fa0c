/*
 * Runs a single-life mode: a kick ends the match unless it scores or the player spends a stored
 * extra kick. Init finds the controller by object name and registers for miss, goal, bar and wall
 * events, and GoToMenu removes those registrations. Each event sets a flag and, through
 * triggerEvent, schedules a single delayed CheckGameOverCondition per kick, which chooses the next
 * state.
 */
using UnityEngine;
using System.Collections;

public class SuddenDeath : MonoBehaviour, IGameMode, IGoalBarsListener, IGoalListener ,IMissedGoalListener {

	private HUDManager hudManager;
	private GameFlowController gameController;
	bool initialized;
	bool hasScoredAGoal;
	
	private bool barCollided;
	private bool missed;
	private bool goal;
	bool firedEvent;

	void Start() {
	}

	void Update() {       
	}

	public void Init()
	{
		gameController = GameObject.Find("GameFlowController").GetComponent<GameFlowController>();
		hudManager = gameController.hudManager;
		
		hudManager.initHUD(0, GameMode.SuddenDeath);
		
		gameController.triggerMissedGoal.registerListener(this);
		gameController.goalManager.registerListener(this);
		gameController.goalBarsManager.registerListener(this);
		gameController.wallCollisionDetector.registerListener(this);

		initialized = true;
	}

	public void GoToMenu() {
		gameController.triggerMissedGoal.unregisterListener(this);
		gameController.goalManager.unregisterListener(this);
		gameController.goalBarsManager.unregisterListener(this);
		gameController.wallCollisionDetector.unregisterListener(this);
	}


	public void OnShowScoreScreen () {

	}
	
	/// <summary>
	/// The two-second wait lets every event from the same kick set its flag before the outcome is
	/// judged.
	/// </summary>
	IEnumerator SetKicked() {    
		yield return new WaitForSeconds(2f);		
		CheckGameOverCondition();
	}
	
	public void CheckGameOverCondition() {
		
		if(goal)
			print("Gol!");
		else if(barCollided)
			print("Trave!");
		else if(missed)
			print("Errou!");

		// Outside Replay, a goal clears the flags and sends the kick to Replay so the replayed
		// ball's events can schedule a fresh check. Inside Replay, that next check clears the
		// flags and returns to Aiming.
		if(gameController.CurrentState!=GameFlowController.GameState.Replay){
			if(!goal){
				int qtyExtraKicks = GameFlowController.LoadData(PlayerPrefsKeys.ExtraKicks.ToString());
				if(qtyExtraKicks>0)
				{
					// The handler is attached to a static event and detaches itself in
					// onPopupClicked after either button, so each popup is answered once.
					PopupScreen.onClicked += onPopupClicked;
					gameController.popupScreen.setText("You have " + qtyExtraKicks + " extra kicks. Do you want to use one now?");
					gameController.popupScreen.show(PopupScreen.PopupType.CONFIRMATION);
				}
				else
				{
					print("End of Match");
					gameController.setState(GameFlowController.GameState.EndOfMatch);
				}
			}
			else{			
				print("End of Play");			
				barCollided = false;
				goal=false;
				missed=false;
				firedEvent=false;
				gameController.setState(GameFlowController.GameState.Replay);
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
		if(gameController.CurrentState!=GameFlowController.GameState.Replay)
			triggerEvent();
	}

	/// <summary>
	/// firedEvent gates the coroutine, so a ball that reaches several listeners (a bar hit and then
	/// a goal, say) still yields a single check.
	/// </summary>
	void triggerEvent() {
		if(!firedEvent){
			firedEvent = true;
			StartCoroutine(SetKicked());	
		}
	}
	
	public void onGoalZoneScore(string name) {
		
	}
	
	void onPopupClicked(PopupScreen.Button btnClicked)
	{
		switch(btnClicked)
		{
			case PopupScreen.Button.YES:
				// Clearing firedEvent lets the retried kick schedule its own check; one extra kick
				// is deducted before aiming resumes.
				firedEvent = false;
				GameFlowController.useItem(PlayerPrefsKeys.ExtraKicks.ToString(),1);
				gameController.setState(GameFlowController.GameState.Aiming);
				break;			
			case PopupScreen.Button.NO:
				gameController.setState(GameFlowController.GameState.EndOfMatch);
				break;
		}
		
		PopupScreen.onClicked -= onPopupClicked;
	}
}
