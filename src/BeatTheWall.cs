/*
 * Runs the limited-kick mode. For each shot, the goal, bar and miss callbacks start a single
 * two-second delay. After it, the result is marked on the HUD and the flow moves to replay, aiming
 * or the end of the match. A goal is replayed first. The next check, raised by the replayed shot,
 * only chooses between ending and aiming.
 */
using UnityEngine;
using System.Collections;

public class BeatTheWall : MonoBehaviour, IGameMode, IGoalBarsListener, IGoalListener, IMissedGoalListener {

    private HUDManager hudManager;
    private GameFlowController gameController;
    private bool initialized = false;

    private bool barCollided = false;
    private bool missed = false;
    private bool goal = false;

    private bool firedEvent = false;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void Init()
    {
        // Looks up the controller by object name, so the scene object must be named
        // GameFlowController.
        gameController = GameObject.Find("GameFlowController").GetComponent<GameFlowController>();
        this.hudManager = gameController.hudManager;
        this.initialized = true;


        hudManager.initHUD(Constants.BEAT_THE_WALL_MAX_KICKS, GameMode.BeatTheWall);

        gameController.triggerMissedGoal.registerListener(this);
        gameController.goalManager.registerListener(this);
        gameController.goalBarsManager.registerListener(this);
        gameController.wallCollisionDetector.registerListener(this);
    }

    /// <summary>
    /// Must follow Init, since it uses the controller that Init finds.
    /// </summary>
    public void GoToMenu()
    {
        gameController.triggerMissedGoal.unregisterListener(this);
        gameController.goalManager.unregisterListener(this);
        gameController.goalBarsManager.unregisterListener(this);
        gameController.wallCollisionDetector.unregisterListener(this);
    }


    private IEnumerator SetKicked()
    {
        yield return new WaitForSeconds(2f);
        CheckGameOverCondition();
    }


    /** 
     * Metodo resposanvel por verificar se o chute era o ultimo ou nao
     */
    public void CheckGameOverCondition()
    {

        // The replayed shot's goal or miss lands here. It skips the HUD mark so the kick is not
        // marked twice, and ends the match once BEAT_THE_WALL_MAX_KICKS kicks are used.
        if (gameController.CurrentState == GameFlowController.GameState.Replay)
        {
            this.barCollided = false;
            this.goal = false;
            this.missed = false;
            this.firedEvent = false;

            if (gameController.playerTurnController.ScorePlayer01.Kicks >= Constants.BEAT_THE_WALL_MAX_KICKS)
            {
                gameController.setState(GameFlowController.GameState.EndOfMatch);
            }
            else
            {
                gameController.setState(GameFlowController.GameState.Aiming);
            }

            return;
        }

        if (goal)
        {
            Debug.Log("Gol!");
            // Kicks already includes this shot, so the first kick marks HUD slot 0.
            gameController.hudManager.markShooted(gameController.playerTurnController.ScorePlayer01.Kicks - 1, true);
        }
        else if(barCollided)
        {
            Debug.Log("Trave!");
            gameController.hudManager.markShooted(gameController.playerTurnController.ScorePlayer01.Kicks - 1, false);
        }
        else if(missed)
        {
            Debug.Log("Errou!");
            gameController.hudManager.markShooted(gameController.playerTurnController.ScorePlayer01.Kicks - 1, false);
        }


        // Only goals are replayed. A goal on the last kick ends the match after the replay
        // instead.
        if (goal)
        {
            gameController.setState(GameFlowController.GameState.Replay);
        }
        else
        {
            if (gameController.playerTurnController.ScorePlayer01.Kicks >= Constants.BEAT_THE_WALL_MAX_KICKS)
            {
                gameController.setState(GameFlowController.GameState.EndOfMatch);
            }
            else
            {
                gameController.setState(GameFlowController.GameState.Aiming);
            }
        }

        this.barCollided = false;
        this.goal = false;
        this.missed = false;
        this.firedEvent = false;
    }

    #region MissedGoalListener engine
    public void missedGoal()
    {
        missed = true;
        triggerEvent();
    }
    #endregion

    #region GoalListener engine
    public void goalScored()
    {
        goal = true;
        triggerEvent();
    }
    #endregion

    #region GoalBarsListener engine
    public void OnBarCollision()
    {
        barCollided = true;
        // Bar hits during a replay start no check. The replay's goal or miss still does.
        if (gameController.CurrentState != GameFlowController.GameState.Replay)
        {
            triggerEvent();
        }
    }
    #endregion

    public void onGoalZoneScore(string name)
    {

    }


    private void triggerEvent()
    {
        // Stops several callbacks for one shot from starting more than one delay. The flag is
        // cleared at the end of the check.
        if (!firedEvent)
        {
            firedEvent = true;
            StartCoroutine(SetKicked());
        }
    }

    public void OnShowScoreScreen()
    {
    }
}
