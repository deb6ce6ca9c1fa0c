/*
 * Runs the timed mode. A countdown from startTime drives the HUD clock. After each shot, the goal,
 * bar and miss callbacks start a single two-second delay that sets kicked, so Update returns to
 * aiming. When the clock reaches zero, a stored extra time pack is offered through a popup; with
 * none left, time is frozen and the match ends. Init and GoToMenu must be paired, because they
 * register and unregister the same listeners.
 */
using UnityEngine;
using System.Collections;

public class BeatTheClock : MonoBehaviour, IGameMode, IGoalBarsListener, IGoalListener, IMissedGoalListener {

    private HUDManager hudManager;
    private GameFlowController gameController;
    private bool initialized = false;
    private bool kicked = false;

    private bool barCollided = false;
    private bool missed = false;
    private bool goal = false;
    private bool firedEvent = false;
    private bool timeOut = false;

    public int minutes = 0;
    public int seconds = 0;
    public int fraction = 0;

    public float playTime = 0;
    public float startTime = 0;

    private float lastTime;

	// Use this for initialization
	void Start () {
	}
	
	// Update is called once per frame
	void Update () {
        if (initialized && !timeOut)
        {
            // Seconds left. 75.37 shows as 1 min, 15 s, fraction 3.
            playTime = startTime - Time.time;
            minutes = (int)(playTime / 60);
            seconds = (int)(playTime % 60);
            fraction = (int)((playTime * 10) % 10);
            hudManager.setLabelTime(minutes, seconds, fraction);
        }

        if (initialized) {
            // Casts truncate toward zero, so this fires once less than 0.1 s is left. For example,
            // 0.05 s gives 0, 0, 0.
            if (minutes <= 0 && seconds <= 0 && fraction <= 0) {
                if (!timeOut)
                {
                    // Set before the popup, so this branch and the clock updates run only once per
                    // timeout.
                    timeOut = true;
                    int qtyExtraTime = GameFlowController.LoadData(PlayerPrefsKeys.ExtraTime.ToString());
                    if (qtyExtraTime > 0)
                    {
                        // The popup event is static. The handler unsubscribes itself after any
                        // button, so each timeout adds one subscription.
                        PopupScreen.onClicked += onPopupClicked;
                        gameController.popupScreen.setText("You have " + qtyExtraTime + " extra time pack. Do you want to use one now?");
                        gameController.popupScreen.show(PopupScreen.PopupType.CONFIRMATION);
                    }
                    else
                    {
                        Debug.Log("End of Match");
                        // Freezing timeScale also stops Time.time. GoToMenu sets it back to 1.
                        Time.timeScale = 0f;
                        gameController.setState(GameFlowController.GameState.EndOfMatch);
                    }
                }
            }
            else if (kicked)
            {
                // Only reached while time remains, so a shot resolved after the timeout never
                // returns to aiming.
                kicked = false;
                gameController.setState(GameFlowController.GameState.Aiming);
            }
        }


	}

    /** Seta o tempo inicial */
    private void setInitialTime() {
        timeOut = false;
        // startTime is the Time.time at which the clock reads zero, 60 s from now.
        this.startTime = Constants.BEAT_THE_CLOCK_TIME + Time.time;
    }

    private IEnumerator SetKicked()
    {
        yield return new WaitForSeconds(2f);
        CheckGameOverCondition();
    }


    /** Metodo que verifica se o jogo acabou ou nao */
    public void CheckGameOverCondition()
    {
        // Only logs the outcome, with goal taking priority over bar and miss. The flags are then
        // cleared so the next shot starts fresh.
        if (goal)
        {
            Debug.Log("Gol!");
        }
        else if(barCollided)
        {
            Debug.Log("Trave!");
        }
        else if(missed)
        {
            Debug.Log("Errou!");
        }

        barCollided = false;
        missed = false;
        goal = false;
        firedEvent = false;
        kicked = true;
    }

    /** Inicializa o gamemode */
    public void Init()
    {
        setInitialTime();

        gameController = GameObject.Find("GameFlowController").GetComponent<GameFlowController>();

        hudManager = gameController.hudManager;
        hudManager.initHUD(0, GameMode.BeatTheClock);

        gameController.triggerMissedGoal.registerListener(this);
        gameController.goalManager.registerListener(this);
        gameController.goalBarsManager.registerListener(this);
        gameController.wallCollisionDetector.registerListener(this);

        initialized = true;
    }
    /** Termina o gamemode */
    public void GoToMenu() {
        Time.timeScale = 1f;
        timeOut = false;
        this.initialized = false;
        this.kicked = false;

        playTime = 0;
        minutes = 0;
        seconds = 0;
        fraction = 0;

        lastTime = Time.time;

        gameController.triggerMissedGoal.unregisterListener(this);
        gameController.goalManager.unregisterListener(this);
        gameController.goalBarsManager.unregisterListener(this);
        gameController.wallCollisionDetector.unregisterListener(this);
    }

    public void OnShowScoreScreen()
    {

    }

    #region MissedGoalListener engine
    public void missedGoal()
    {
        missed = true;
        triggerEvent();
    }
    #endregion

    #region GoalListener engine
    /** Metodo que trata o evento de gol */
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
        triggerEvent();
    }
    #endregion

    public void onGoalZoneScore(string name)
    {

    }

    private void triggerEvent()
    {
        // Goal, bar and miss can all fire for one shot. This flag lets only the first of them
        // start the delay.
        if (!firedEvent)
        {
            firedEvent = true;
            StartCoroutine(SetKicked());
        }
    }

    private void onPopupClicked(PopupScreen.Button btnClicked)
    {
        switch (btnClicked)
        {
            case PopupScreen.Button.YES:
                {
                    // Restarts the countdown before the pack is spent. setInitialTime also clears
                    // timeOut, so Update resumes the clock.
                    this.setInitialTime();
                    GameFlowController.useItem(PlayerPrefsKeys.ExtraTime.ToString(), 1);
                    gameController.setState(GameFlowController.GameState.Aiming);
                    break;
                }
            case PopupScreen.Button.NO:
                {
                    gameController.setState(GameFlowController.GameState.EndOfMatch);
                    break;
                }
            case PopupScreen.Button.OK:
                {
                    break;
                }
        }
        PopupScreen.onClicked -= onPopupClicked;
    }
}
