/*
 * Drives turns and scoring for one or two players. init creates fresh score objects and subscribes
 * to goal and kick events; setPlayerTurn advances the turn and places the ball and wall. The kick,
 * goal and zone callbacks update whichever player's score and HUD the turn index selects. In
 * two-player mode turnIndex alternates between 1 and 2, and the free-kick mark advances only after
 * both have kicked; other modes always use player one. init must run before reset or any callback,
 * since the score objects are created there.
 */
using UnityEngine;

public class PlayerTurnController : MonoBehaviour, IGoalListener, IKickListener
{
	public GameFlowController gameFlowController;
	public GameObject SM_HUD;
	public HUDManager hudManager_Player01;
	public HUDManager hudManager_Player02;
	public ScoreManager scoreManager;
	
	/// <summary>
	/// 0 before the first turn; the first two-player setPlayerTurn raises it to 1.
	/// </summary>
	private int turnIndex = 0;
	
	private PlayerScore score_Player01;
	private PlayerScore score_Player02;

	private bool initialized = false;

	public int TurnIndex {
		get {
			return turnIndex;
		}
	}

	public PlayerScore ScorePlayer01 {
		get {
			return score_Player01;
		}
	}

	public PlayerScore ScorePlayer02 {
		get {
			return score_Player02;
		}
	}

	private DefaultFX audioFX;

	private bool replay;
	private bool hasKicked;
	
	private void Start ()
	{
		audioFX = GetComponent<DefaultFX>();
	}

	
	private void Update ()
	{				
	}
	
	/// <summary>
	/// Creates new score objects, so PlayerScore references taken from an earlier game stop
	/// updating.
	/// </summary>
	public void init ()
	{		
		turnIndex = 0;
		
		gameFlowController.goalManager.registerListener (this);
		gameFlowController.inputManager.registerListener (this);
		
		hudManager_Player01.init ();
		hudManager_Player02.init ();

		score_Player01 = new PlayerScore ();
		score_Player02 = new PlayerScore ();

		initialized = true;
	}

	/// <summary>
	/// Puts the ball back on the current mark without advancing it. Hides both HUD cameras and
	/// player one's OK button, so the replay plays with the HUD off.
	/// </summary>
	public void setReplayTurn ()
	{
		gameFlowController.ball.setBallToFKMark (gameFlowController.fkPositionManager.CurrentMark);

		SM_HUD.layer = 9;
			
		gameFlowController.hudCamera.gameObject.active = false;
		gameFlowController.hudCamera_Player02.gameObject.active = false;

		gameFlowController.hudManager.btnOK.active = false;
	}
	
	/// <summary>
	/// Two-player trace: turnIndex 0→1 and 1→2 keep the current mark, so both players kick from it;
	/// 2→3 wraps to 1 and takes nextMark. turnIndex must change before setupTurn, which reads it.
	/// </summary>
	public void setPlayerTurn ()
	{	
		hudManager_Player01.showScoreBoard (false);
		hudManager_Player02.showScoreBoard (false);

		if (gameFlowController.CurrentGameMode == GameMode.TwoPlayers) {
			turnIndex++;	
			
			if (turnIndex > 2) {
				turnIndex = 1;
				setupTurn ();

				gameFlowController.ball.setBallToFKMark (gameFlowController.fkPositionManager.nextMark ());
				gameFlowController.wall.setWallToPosition ();
			} else {
				setupTurn ();
				gameFlowController.ball.setBallToFKMark (gameFlowController.fkPositionManager.CurrentMark);
				gameFlowController.wall.setWallToPosition ();
			}
		} else {
			// Single-player modes take a new mark every turn.
			gameFlowController.ball.setBallToFKMark (gameFlowController.fkPositionManager.nextMark ());
			gameFlowController.wall.setWallToPosition ();

			setupTurn ();
		}

		// Scoreboards stay hidden at turn start; kickedBall shows them again.
		hudManager_Player01.resetScoreBoard ();
		hudManager_Player02.resetScoreBoard ();
	}

	/// <summary>
	/// Parents the shared SM_HUD under the active player's HUD camera at local depth 100 and sets
	/// its layer: 9 with player one's camera, 13 with player two's. Turns the other camera off and
	/// shows only the active player's label.
	/// </summary>
	private void setupTurn ()
	{
		if (gameFlowController.CurrentGameMode == GameMode.TwoPlayers) {
			if (turnIndex == 1) {
				
				SM_HUD.layer = 9;
				SM_HUD.transform.parent = gameFlowController.hudCamera.transform;
				SM_HUD.transform.localPosition = new Vector3 (0f, 0f, 100f);				
				
				gameFlowController.hudCamera.gameObject.active = true;
				gameFlowController.hudCamera_Player02.gameObject.active = false;
				
				gameFlowController.hudManager.btnOK.active = true;
				
				GameFlowController.enableGO (gameFlowController.hudManager.labelPlayer, true);
				GameFlowController.enableGO (gameFlowController.hudManager_Player02.labelPlayer, false);
			} else {			
				
				SM_HUD.layer = 13;
				SM_HUD.transform.parent = gameFlowController.hudCamera_Player02.transform;
				SM_HUD.transform.localPosition = new Vector3 (0f, 0f, 100f);				
				
				gameFlowController.hudCamera.gameObject.active = false;
				gameFlowController.hudCamera_Player02.gameObject.active = true;
				
				gameFlowController.hudManager_Player02.btnOK.active = true;
				
				GameFlowController.enableGO (gameFlowController.hudManager.labelPlayer, false);
				GameFlowController.enableGO (gameFlowController.hudManager_Player02.labelPlayer, true);
			}
		} else {		
			SM_HUD.layer = 9;
			
			gameFlowController.hudCamera.gameObject.active = true;
			gameFlowController.hudCamera_Player02.gameObject.active = false;
			
			gameFlowController.hudManager.btnOK.active = true;
		}
	}
	
	public void disableOkButton ()
	{
		gameFlowController.hudManager.btnOK.active = false;
		gameFlowController.hudManager_Player02.btnOK.active = false;
	}
	
	/// <summary>
	/// Skips counting during the Replay state, so a replayed goal is not counted twice.
	/// </summary>
	public void goalScored ()
	{
		if (gameFlowController.CurrentState != GameFlowController.GameState.Replay) {
			if (gameFlowController.CurrentGameMode == GameMode.TwoPlayers) {
				if (turnIndex == 1) {
					score_Player01.Goals++;
					hudManager_Player01.updateGoals (score_Player01.Goals);
				} else {
					score_Player02.Goals++;
					hudManager_Player02.updateGoals (score_Player02.Goals);
				}
			} else {
				score_Player01.Goals++;
				hudManager_Player01.updateGoals (score_Player01.Goals);
			}
		}		
	}
	
	/// <summary>
	/// Shows both scoreboards, plays the kick sound, then counts the kick for the current player.
	/// </summary>
	public void kickedBall ()
	{
		hudManager_Player01.showScoreBoard (true);
		hudManager_Player02.showScoreBoard (true);

		audioFX.PlayFX ();
		
		if (gameFlowController.CurrentGameMode == GameMode.TwoPlayers) {
			if (turnIndex == 1) {
				score_Player01.Kicks++;
				hudManager_Player01.countKick (score_Player01.Kicks);
			} else {
				score_Player02.Kicks++;
				hudManager_Player02.countKick (score_Player02.Kicks);
			}
		} else {
			score_Player01.Kicks++;
			hudManager_Player01.countKick (score_Player01.Kicks);
		}
	}
	
	/// <summary>
	/// Lights the hit zone and stops the curl count before CurlingPoints is read, so the score uses
	/// the curl at the moment of the hit. In a bonus match the loot is doubled; for example, a loot
	/// of 1.5 passes 3 as the bonus.
	/// </summary>
	public void onGoalZoneScore (string name)
	{
		scoreManager.enableZone (true, name);
		gameFlowController.ball.stopCurlingCount ();

		if (gameFlowController.CurrentState != GameFlowController.GameState.Replay) {
			gameFlowController.target.showLabelScore (name, gameFlowController.IsBonusMatch ? 2 : 1);
			if (gameFlowController.CurrentGameMode == GameMode.TwoPlayers) {
				if (turnIndex == 1) {
					if (gameFlowController.IsBonusMatch) {
						score_Player01.setScore (name, (2f * gameFlowController.getBallLoot ()), gameFlowController.ball.CurlingPoints);
					} else {
						score_Player01.setScore (name, (1f * gameFlowController.getBallLoot ()), gameFlowController.ball.CurlingPoints);
					}
					
					hudManager_Player01.showKickScore (score_Player01.KickScore);
					hudManager_Player01.showGoalScore (score_Player01.GoalScore);
					hudManager_Player01.updateScore (score_Player01.Score);
					
				} else {
					if (gameFlowController.IsBonusMatch) {
						score_Player02.setScore (name, (2f * gameFlowController.getBallLoot ()), gameFlowController.ball.CurlingPoints);
					} else {
						score_Player02.setScore (name, (1f * gameFlowController.getBallLoot ()), gameFlowController.ball.CurlingPoints);
					}
					
					hudManager_Player02.showKickScore (score_Player02.KickScore);
					hudManager_Player02.showGoalScore (score_Player02.GoalScore);		
					hudManager_Player02.updateScore (score_Player02.Score);
				}
			} else {
				if (gameFlowController.IsBonusMatch) {
					score_Player01.setScore (name, (2f * gameFlowController.getBallLoot ()), gameFlowController.ball.CurlingPoints);
				} else {
					score_Player01.setScore (name, (1f * gameFlowController.getBallLoot ()), gameFlowController.ball.CurlingPoints);
				}
				
				hudManager_Player01.showKickScore (score_Player01.KickScore);
				hudManager_Player01.showGoalScore (score_Player01.GoalScore);
				hudManager_Player01.updateScore (score_Player01.Score);
			}
		} else {
			// During a replay the zone still lights up but nothing is scored; instead, skipping
			// the replay is turned off.
			gameFlowController.setCanSkipReplay (false);
		}
	}
	
	/// <summary>
	/// Returns SM_HUD to player one's camera and layer, hides both player labels and zeroes both
	/// scores. turnIndex is left as is; init sets it back to 0.
	/// </summary>
	public void reset ()
	{
		SM_HUD.layer = 9;
		SM_HUD.transform.parent = gameFlowController.hudCamera.transform;
		SM_HUD.transform.localPosition = new Vector3 (0f, 0f, 100f);
		
		GameFlowController.enableGO (gameFlowController.hudManager.labelPlayer, false);
		GameFlowController.enableGO (gameFlowController.hudManager_Player02.labelPlayer, false);
		
		score_Player01.reset ();
		score_Player02.reset ();
	}
	
	/// <summary>
	/// Routes the curl value to the current player's HUD, with the same turn rule as scoring.
	/// </summary>
	public void printCurlingPoints (float curlingPoints)
	{				
		if (gameFlowController.CurrentGameMode == GameMode.TwoPlayers) {
			if (turnIndex == 1) {
				hudManager_Player01.updateCurlingPoints (curlingPoints);
			} else {
				hudManager_Player02.updateCurlingPoints (curlingPoints);
			}
		} else {
			hudManager_Player01.updateCurlingPoints (curlingPoints);
		}
	}
}
