/*
 * Runs the game's top-level state machine. Start enters Idle, and every setState call stores the
 * new GameState and then runs refreshState, which switches cameras, resets the other components
 * and, for some states, moves straight on to the next one. A mode is chosen through
 * setState(state, mode), which instantiates that mode's prefab before entering the state. The
 * class also keeps the saved inventory in PlayerPrefs through static helpers, loads remote JSON
 * settings that steer end-of-match popups and ads, and replays the last recorded kick. The
 * playTimes counter is shared by refreshState, Retry and the popup handler, and it decides which
 * popup appears.
 */
using UnityEngine;
using System.Collections;

public class GameFlowController : MonoBehaviour
{
	public Ball ball;
	public Camera kickBallCamera;
	public Camera aimCamera;
	public Camera MenuCamera;
	public Camera MenuCamera_Bkg;
	public Camera hudCamera;
	public Camera hudCamera_Player02;
	public Camera popupCamera;
	public Camera scoreCamera;
	public Camera replayCamera;
	public Camera hudReplayCamera;
	public InputManager inputManager;
	public AimCameraController aimCameraController;
	public IGameMode gameMode;
	public GoalManager goalManager;
	public FreeKickPositionManager fkPositionManager;
	public Wall wall;

	public GameObject GameMode_BeatTheWall;
	public GameObject GameMode_SuddenDeath;
	public GameObject GameMode_BeatTheClock;
	public GameObject GameMode_TwoPlayersMode;

	private GameObject gameModeObj;
	public HUDManager hudManager;
	public HUDManager hudManager_Player02;
	public ScoreManager scoreManager;
	public ScoreScreenManager scoreScreenManager;
	public TriggerMissedGoal triggerMissedGoal;
	public TutorialController tutorialController_Player01;
	public TutorialController tutorialController_Player02;

	public PlayerTurnController playerTurnController;

	public GoalBarsManager goalBarsManager;
	public GoalBarsManager wallCollisionDetector;

	public PopupScreen popupScreen;
	/// <summary>
	/// Menu entries and retries both increment this, so the first menu visit after launch sees 1.
	/// EndOfMatch reads it to pick a popup, onPopupButtonClicked reads it again to answer that
	/// popup, and loadJson shows news only while it is 1.
	/// </summary>
	private int playTimes = 0;
	/// <summary>
	/// Recomputed in every setupGameMode from the result of the wall's shirt setup.
	/// </summary>
	private bool isBonusMatch = false;
	
	public UIPanelManager mainMenuPanelManager;
	public StoreManager storeManager;
	/// <summary>
	/// Decoded settings from loadJson, read by key. It stays null until that coroutine finishes.
	/// </summary>
	private Hashtable serverSettings;

	public GameObject menuThemeSong;

	private SocialPlatformWrapper socialWrapper;

	public GameObject btnSkipReplay;
	/// <summary>
	/// Kept in step with the visibility of btnSkipReplay, because setCanSkipReplay changes both
	/// together.
	/// </summary>
	private bool canSkipReplay = false;

	public Target target;

	public GameObject crowdSoundBG;

	public TwitterAgent Twitter;
	public FacebookAgent Facebook;


	public SocialPlatformWrapper SocialWrapper
	{
		get
		{
			return socialWrapper;
		}
	}

	public bool IsBonusMatch
	{
		get 
		{
			return isBonusMatch;
		}
	}

	public enum GameState
	{
		Idle,
		Menu,
		Aiming,
		Shooting,
		Playing,
		EndOfMatch,
		Restarting,
		ExitingToMenu,
		Replay

	};

	public enum MenuScreens
	{
		MainMenu,
		ModeSelection,
		Store,
		Credits,
		GamePlay
	};

	/// <summary>
	/// Stays true until the first Shooting state, so the aim tutorials show only before the
	/// session's first shot.
	/// </summary>
	private bool playTutorial = true;

	private GameState currentState;

	private MenuScreens currentScreen;

	private GameMode currentGameMode;

	public MenuScreens CurrentScreen
	{
		get
		{
			return currentScreen;
		}
	}

	public GameState CurrentState
	{
		get 
		{
			return currentState;
		}
	}

	public GameMode CurrentGameMode
	{
		get
		{
			return currentGameMode;
		}
	}

	public bool CanSkipReplay
	{
		get
		{
			return canSkipReplay;
		}
	}
	
	// Use this for initialization.
	void Start () 
	{
		// Idle runs the one-time setup in refreshState and then moves itself to Menu, so the game
		// never rests in Idle.
		setState(GameState.Idle);

		Twitter.init();
		Facebook.init();
	}
	
	// Update is called once per frame.
	void Update()
	{
		// Only on Android Dev.
		if(Input.GetKeyUp(KeyCode.Escape))
		{
			// In gameplay states Escape toggles pause. In the menu it steps back one screen or
			// quits from the main menu. All other states ignore it.
			switch(CurrentState)
			{
				case GameState.Aiming:
				case GameState.Shooting:
				case GameState.Playing:
					PauseGame();
					break;
					
				case GameState.Menu:
					switch(CurrentScreen)
					{
						case MenuScreens.MainMenu:
							IAPManager.stop();
							Application.Quit();
							break;
					
						case MenuScreens.ModeSelection:
							mainMenuPanelManager.MoveBack();
							// After the short delay, waitToExitPanel sets currentScreen back to
							// MainMenu.
							StartCoroutine(waitToExitPanel(.2f));
							break;
					
						case MenuScreens.Store:
							mainMenuPanelManager.MoveBack();
							// The store object is disabled only if it is currently active.
							if(storeManager.gameObject.active)
							{
								storeManager.DisableStore();
							}
							break;

						case MenuScreens.Credits:
							mainMenuPanelManager.MoveBack();
							StartCoroutine(waitToExitPanel(.2f));
							break;
					}
					break;
			}// End switch
		}// End if
	
	}// End function

	IEnumerator waitToExitPanel(float time)
	{
		yield return new WaitForSeconds(time);
		setScreenMainMenu();
	}

	/// <summary>
	/// Applies the side effects of the state already stored in currentState. Idle, ExitingToMenu
	/// and Restarting end by calling setState, which runs this method again recursively, so the
	/// next state's setup finishes before those cases return.
	/// </summary>
	private void refreshState()
	{
		switch(currentState)
		{
			case GameState.Idle:
				ChartBoostAndroid.init(Constants.ChartBoostAppID, Constants.ChartBoostAppSignature);
				IAPManager.start(Constants.AndroidPublicKey);
				currentScreen = GameFlowController.MenuScreens.MainMenu;
				// Creates the save on first launch, or migrates an older one, before the menu
				// reads any stored counts.
				CreateSaveGame();
				// Starts the asynchronous settings download, so serverSettings is still null when
				// this state moves on to Menu.
				LoadServerSettings();
				socialWrapper = new SocialPlatformWrapper();
				socialWrapper.Login();
				setState(GameState.Menu);
				break;

			case GameState.Menu:
				menuThemeSong.audio.Play();
				ball.reset();
				activateGameObject(popupCamera.gameObject, false);
				activateGameObject(scoreCamera.gameObject, false);
				activateGameObject(hudCamera.gameObject, false);
				activateGameObject(hudCamera_Player02.gameObject, false);
				activateGameObject(aimCamera.gameObject, false);
				activateGameObject(MenuCamera.gameObject, true);
				activateGameObject(MenuCamera_Bkg.gameObject, true);
				activateGameObject(replayCamera.gameObject, false);
				activateGameObject(hudReplayCamera.gameObject, false);
				activateGameObject(inputManager.gameObject, false);
				triggerMissedGoal.init();
				fkPositionManager.init();
				inputManager.init();
				goalManager.init();
				playerTurnController.init();
				tutorialController_Player01.init();
				tutorialController_Player02.init();
				// Counts this menu visit. The first visit after launch makes playTimes 1.
				playTimes++;
 				break;
			
			case GameState.Aiming:
				setCanSkipReplay(false);
				menuThemeSong.audio.Stop();
				// If the crowd loop is already playing between consecutive aims, it carries on
				// instead of restarting.
				if(!crowdSoundBG.audio.isPlaying)
				{
					crowdSoundBG.audio.Play();
				}
				
				if(playTutorial)
				{
					tutorialController_Player01.showTutorialAim();
					tutorialController_Player02.showTutorialAim();
				}

				ball.setBallModel();
				ball.reset();
				ball.enableKinematic(true);
				goalManager.reset();
				scoreManager.init();
				aimCameraController.reset();
				activateGameObject(aimCamera.gameObject, true);
				activateGameObject(MenuCamera.gameObject, false);
				activateGameObject(MenuCamera_Bkg.gameObject, false);
				activateGameObject(kickBallCamera.gameObject, false);
				activateGameObject(replayCamera.gameObject, false);
				activateGameObject(hudReplayCamera.gameObject, false);
				playerTurnController.setPlayerTurn();

				// Both cameras are parented to the ball with fixed local offsets, so they follow
				// it while aiming. For example, the aim camera sits 1.08 units behind and 0.19
				// above the ball. Shooting later unparents them so they stay in place while the
				// ball flies.
				aimCamera.gameObject.transform.parent = ball.gameObject.transform;
				aimCamera.gameObject.transform.localPosition = new Vector3(0f, .19f, -1.08f);
				aimCamera.gameObject.transform.localRotation = Quaternion.identity;

				kickBallCamera.gameObject.transform.parent = ball.gameObject.transform;
				kickBallCamera.gameObject.transform.localPosition = new Vector3(0f, .02f, -.28f);
				kickBallCamera.gameObject.transform.localRotation = Quaternion.identity;
				break;

			case GameState.Shooting:
				
				// The tutorials are set up once and playTutorial is cleared, so later Aiming
				// states skip the aim tutorial.
				if(playTutorial)
				{
					tutorialController_Player01.setup();
					tutorialController_Player02.setup();
					playTutorial = false;
				}
				playerTurnController.disableOkButton();
				aimCamera.gameObject.transform.parent = null;
				
				activateGameObject(aimCamera.gameObject, false);
				activateGameObject(kickBallCamera.gameObject, true);
				
				kickBallCamera.gameObject.transform.parent = null;
				
				activateGameObject(inputManager.gameObject, true);
				
				// The ball was kinematic while aiming so that it stayed still. Turning that off
				// hands it to physics for the kick.
				ball.enableKinematic(false);
				inputManager.reset();
				break;

			case GameState.Playing:				
				break;

			case GameState.EndOfMatch:
				setCanSkipReplay(false);
				goalManager.reset();
				activateGameObject(scoreCamera.gameObject, true);
				if(CurrentGameMode == GameMode.TwoPlayers)
				{
					scoreScreenManager.buildTwoPlayersScoreScreen();
				}
				else
				{
					scoreScreenManager.buildSinglePlayerScoreScreen();
				}
				gameMode.OnShowScoreScreen();

				// The popup depends on the count. At 2 it shows an offer: the first server offer,
				// else the second, else a coin package. At 4 it asks for a rating unless
				// Rated5Stars is 1. Otherwise the free build without NoAds gets an interstitial.
				// The handler is subscribed before the popup is shown so the click reaches
				// onPopupButtonClicked.
				if(playTimes == 2)
				{
					PopupScreen.onClicked += onPopupButtonClicked;
					if(serverSettings["offer"].ToString() == "YES")
					{
						popupScreen.setText(serverSettings["offerText"].ToString());
						popupScreen.show(PopupScreen.PopupType.CONFIRMATION);
					}
					else if(serverSettings["offer02"].ToString() == "YES")
					{
						popupScreen.setText(serverSettings["offerText02"].ToString());
						popupScreen.show(PopupScreen.PopupType.CONFIRMATION);
					}
					else
					{
						popupScreen.setText("Do you want to buy " + Constants.COINS_PACKAGE_04_DESC + "?");
						popupScreen.show(PopupScreen.PopupType.CONFIRMATION);
					}
				}
				else if(playTimes == 4 && LoadData(PlayerPrefsKeys.Rated5Stars.ToString()) != 1)
				{
					PopupScreen.onClicked += onPopupButtonClicked;
					if(Constants.isPaid)
					{
						popupScreen.setText("Would you like to rate this game? Your feedback is very important to us.");
					}
					else
					{
						popupScreen.setText("Would you like to rate this game? Rating 5 stars will keep the updates coming.");
					}
					popupScreen.show(PopupScreen.PopupType.CONFIRMATION);
				}
				else if(!Constants.isPaid && LoadData(PlayerPrefsKeys.NoAds.ToString()) != 1)
				{
					// Odd and even counts swap which of the two ad providers is tried first,
					// falling back to the other one when the first setting is not YES. For
					// example, playTimes 3 tries the first provider listed here, while 6 tries the
					// other one first.
					if(playTimes % 2 != 0)
					{					
						if(serverSettings["chartboost"].ToString() == "YES")
						{
							ChartBoostAndroid.loadInterstitial(string.Empty);
						}
						else if(serverSettings["tapjoy"].ToString() == "YES")
						{
							TapjoyPlugin.GetFeaturedApp();
						}
					}
					else if(playTimes % 2 == 0)
					{
						if(serverSettings["tapjoy"].ToString() == "YES")
						{
							TapjoyPlugin.GetFeaturedApp();
						}
						else if(serverSettings["chartboost"].ToString() == "YES")
						{
							ChartBoostAndroid.loadInterstitial(string.Empty);
						}
					}
				}
				break;

			case GameState.ExitingToMenu:
				crowdSoundBG.audio.Stop();
				scoreManager.reset();
				hudManager.reset();
				hudManager_Player02.reset();
				playerTurnController.reset();
				fkPositionManager.reset();
				goalManager.reset();
				// Destroys the mode prefab instance created by setupGameMode.
				DestroyObject(gameModeObj);
				TapjoyPlugin.GetTapPoints();
				setState(GameState.Menu);
				break;

			case GameState.Restarting:
				crowdSoundBG.audio.Stop();
				scoreManager.reset();
				hudManager.reset();
				hudManager_Player02.reset();
				playerTurnController.reset();
				fkPositionManager.reset();
				DestroyObject(gameModeObj);
				triggerMissedGoal.init();
				fkPositionManager.init();
				inputManager.init();
				goalManager.init();
				playerTurnController.init();
				tutorialController_Player01.init();
				tutorialController_Player02.init();
				// Instantiates the same currentGameMode again, so the restart gets a fresh mode
				// object.
				setupGameMode();
				ball.enableKinematic(false);
				setState(GameState.Aiming);
				break;

			case GameState.Replay:
				ball.reset();
				goalManager.reset();
				scoreManager.init();
				activateGameObject(aimCamera.gameObject, false);
				activateGameObject(MenuCamera.gameObject, false);
				activateGameObject(MenuCamera_Bkg.gameObject, false);
				activateGameObject(kickBallCamera.gameObject, false);
				activateGameObject(replayCamera.gameObject, true);
				activateGameObject(hudReplayCamera.gameObject, true);
				playerTurnController.setReplayTurn();
				ball.enableKinematic(false);
				inputManager.reset();
				// Replays the kick stored in inputManager.LastKick on the replay cameras.
				StartCoroutine(replayKick());
				break;

			default:
				break;
		}// End switch

	}// End function refreshState
	
	
	/// <summary>
	/// Instantiates the prefab that matches currentGameMode, takes its IGameMode component into
	/// gameMode and initialises it. A mode outside these four cases leaves gameModeObj and gameMode
	/// unchanged.
	/// </summary>
	private void setupGameMode()
	{
		switch(currentGameMode)
		{
			case GameMode.BeatTheWall:
				gameModeObj = Instantiate(GameMode_BeatTheWall) as GameObject;
				gameMode = gameModeObj.GetComponent(typeof(IGameMode)) as IGameMode;
				gameMode.Init();
				break;

			case GameMode.SuddenDeath:

				gameModeObj = Instantiate(GameMode_SuddenDeath) as GameObject;
				gameMode = gameModeObj.GetComponent(typeof(IGameMode)) as IGameMode;
				gameMode.Init();
				break;

			case GameMode.BeatTheClock:

				gameModeObj = Instantiate(GameMode_BeatTheClock) as GameObject;
				gameMode = gameModeObj.GetComponent(typeof(IGameMode)) as IGameMode;
				gameMode.Init();
				break;

			case GameMode.TwoPlayers:
				gameModeObj = Instantiate(GameMode_TwoPlayersMode) as GameObject;
				gameMode = gameModeObj.GetComponent(typeof(IGameMode)) as IGameMode;
				gameMode.Init();
				break;
		}
		
		// The match is a bonus match exactly when setWallShirts returns true.
		if(wall.setWallShirts())
		{
			isBonusMatch = true;
		}
		else
		{
			isBonusMatch = false;
		}

	}// End function setupGameMode

	/// <summary>
	/// The mode is stored and its prefab created before the state's refreshState runs, so states
	/// that use gameMode get the new instance.
	/// </summary>
	public void setState(GameState state, GameMode mode)
	{
		currentGameMode = mode;

		setupGameMode();
		setState(state);

	}// End function setState

	public void setState(GameState state)
	{
		currentState = state;
		refreshState();

	}// End function setState

	private void activateGameObject(GameObject obj, bool active)
	{
		obj.active = active;

	}// End function activateGameObject

	public void GoToMenu()
	{
		gameMode.GoToMenu();
		setState(GameState.ExitingToMenu);

	}// End function GoToMenu

	public void PauseGame()
	{
		// In two-player mode the second HUD serves turn 2, and every other case uses the first
		// HUD. Each call toggles that HUD between paused and resumed.
		if(CurrentGameMode == GameMode.TwoPlayers && playerTurnController.TurnIndex == 2)
		{
			if(hudManager_Player02.IsGamePaused == false)
			{
				hudManager_Player02.PauseGame();
			}
			else
			{
				hudManager_Player02.ResumeGame();
			}
		}
		else
		{
			if(hudManager.IsGamePaused == false)
			{
				hudManager.PauseGame();
			}
			else
			{
				hudManager.ResumeGame();
			}
		}
		
	}// End function PauseGame

	public void ResumeGame()
	{
		if(CurrentGameMode == GameMode.TwoPlayers && playerTurnController.TurnIndex == 2)
		{
			hudManager_Player02.ResumeGame();
		}
		else
		{
			hudManager.ResumeGame();
		}

	}// End function

	public void QuitGame()
	{
		// Resumes through the active player's HUD before the mode is told to go to the menu and
		// the state changes.
		ResumeGame();
		gameMode.GoToMenu();
		setState(GameState.ExitingToMenu);

	}// End function QuitGame

	public void RestartGame()
	{
		ResumeGame();
		gameMode.GoToMenu();
		setState(GameState.Restarting);
	}// End function RestartGame

	public void Retry()
	{
		// A retry counts as a play, so it can reach the popup thresholds of 2 or 4 without passing
		// through the menu.
		playTimes++;
		activateGameObject(scoreCamera.gameObject, false);
		RestartGame();

	}// End function Retry

	/// <summary>
	/// Returns -1 for an absent key, which the callers treat as "not created". A stored value of -1
	/// reads the same way.
	/// </summary>
	public static int LoadData(string key)
	{
		if(PlayerPrefs.HasKey(key))
		{
			return PlayerPrefs.GetInt(key);
		}
		else
		{
			return -1;
		}
		
	}// End function LoadData

	/// <summary>
	/// Each write is flushed with PlayerPrefs.Save straight away.
	/// </summary>
	public static void SaveData(string key, int qty)
	{
		PlayerPrefs.SetInt(key, qty);
		PlayerPrefs.Save();
	}// End function SaveData


	/// <summary>
	/// A missing Coins key marks a first launch, and every key then gets its default. Otherwise the
	/// existing save is migrated: missing BallLevel, ShirtLevel and NoAds keys are added as 0.
	/// </summary>
	public void CreateSaveGame()
	{
		if(LoadData(PlayerPrefsKeys.Coins.ToString()) == -1)
		{
			Debug.Log("Creating Save Game");
			SaveData(PlayerPrefsKeys.Coins.ToString(), 0);
			SaveData(PlayerPrefsKeys.ExtraBalls.ToString(), 1);
			SaveData(PlayerPrefsKeys.ExtraKicks.ToString(), 0);
			SaveData(PlayerPrefsKeys.ExtraTime.ToString(), 0);
			SaveData(PlayerPrefsKeys.TwoPlayersMode.ToString(), 0);
			SaveData(PlayerPrefsKeys.SuddenDeathMode.ToString(), 0);
			SaveData(PlayerPrefsKeys.BeatTheClockMode.ToString(), 0);
			SaveData(PlayerPrefsKeys.Rated5Stars.ToString(), 0);
			SaveData(PlayerPrefsKeys.BallLevel.ToString(), 0);
			SaveData(PlayerPrefsKeys.ShirtLevel.ToString(), 0);
			SaveData(PlayerPrefsKeys.NoAds.ToString(), 0);
		}// End if
		else
		{
			// Save Game exists.
			Debug.Log("Save Game already exists");
			
			// Check first if user had balls
			if(LoadData(PlayerPrefsKeys.ExtraBalls.ToString()) == 1)
			{
				// For example, a save with ExtraBalls 1 ends with BallLevel 3 and ExtraBalls 0.
				Debug.Log("Balls Pack Owner");
				SaveData(PlayerPrefsKeys.BallLevel.ToString(), 3);
				SaveData(PlayerPrefsKeys.ExtraBalls.ToString(), 0);
			}// End if
			else if(LoadData(PlayerPrefsKeys.BallLevel.ToString()) == -1)
			{
				// If data don't exists.
				Debug.Log("Adding Ball Level to Save Game");
				SaveData(PlayerPrefsKeys.BallLevel.ToString(), 0);
			}// End else
			
			if(LoadData(PlayerPrefsKeys.ShirtLevel.ToString()) == -1)
			{
				// If data don't exists.
				Debug.Log("Adding Shirt Level to Save Game");
				SaveData(PlayerPrefsKeys.ShirtLevel.ToString(), 0);
			}// End if
			
			if(LoadData(PlayerPrefsKeys.NoAds.ToString()) == -1)
			{
				// If data don't exists.
				Debug.Log("Adding No Ads to Save Game");
				SaveData(PlayerPrefsKeys.NoAds.ToString(), 0);
			}// End if
			
		}// End else
		
	}// End function CreateSaveGame
	
	/// <summary>
	/// Deducts only when the balance covers the price. For example, 150 coins with a price of 100
	/// saves 50 and returns true, while a price of 200 leaves 150 and returns false. A missing
	/// Coins key reads as -1.
	/// </summary>
	public static bool debitCoins(int price)
	{
		int coins = LoadData(PlayerPrefsKeys.Coins.ToString());
		
		if(coins >= price)
		{
			coins -= price;
			SaveData(PlayerPrefsKeys.Coins.ToString(), coins);
			return true;
		}// End if
		else
		{
			return false;
		}// End else

	}// End function debitCoins
	
	/// <summary>
	/// Adds to a key that already exists. A missing key only logs an error, so items must first be
	/// created by CreateSaveGame.
	/// </summary>
	public static void addItem(string item, int qty)
	{
		int total = LoadData(item);
		
		if(total != -1)
		{
			total += qty;
			SaveData (item, total);
		}// End if
		else
		{
			Debug.LogError("Trying to buy unknow item");
		}// End if
		
	}// End function addItem

	/// <summary>
	/// Subtracts without checking the stored count. For example, 5 less 2 stores 3.
	/// </summary>
	public static void useItem(string item, int qty)
	{
		int total = LoadData(item);
		
		if(total != -1)
		{
			total -= qty;
			SaveData (item, total);
		}// End if
		else
		{
			Debug.LogError("Trying to use unknow item");
		}// End if
		
	}// End function useItem


	/// <summary>
	/// Works depth-first: each child is set and its subtree handled before the next child, and obj
	/// itself is set last.
	/// </summary>
	public static void enableGO(GameObject obj, bool enable)
	{
		for(int i = 0; i < obj.transform.childCount; i++)
		{
			Transform child = obj.transform.GetChild(i);
			child.gameObject.active = enable;
			if(child.childCount > 0)
			{
				enableGO(child.gameObject, enable);
			}// End if
		}// End for
		
		obj.active = enable;
		
	}// End function enableGO

	public void setScreenModeSelection()
	{
		currentScreen = GameFlowController.MenuScreens.ModeSelection;
		Google.analytics.logPageView("Mode Selection");
	}// End setScreenModeSelection

	public void setScreenStore()
	{
		currentScreen = GameFlowController.MenuScreens.Store;
	}// End setScreenStore

	public void setScreenCredits()
	{
		currentScreen = GameFlowController.MenuScreens.Credits;
		Google.analytics.logPageView("Credits");
	}// End setScreenCredits

	public void setScreenMainMenu()
	{
		currentScreen = GameFlowController.MenuScreens.MainMenu;
	}// End setScreenMainMenu

	/// <summary>
	/// Unity calls this when the app pauses or resumes. The game is paused only when the app pauses
	/// during Playing, and tap points are refreshed in both directions.
	/// </summary>
	public void OnApplicationPause(bool pause)
	{
		Debug.Log("Pause: " + pause);
		if(pause == true && CurrentState == GameState.Playing)
		{
			PauseGame();
		}
		TapjoyPlugin.GetTapPoints();
	}// End function OnApplicationPause

	/// <summary>
	/// Reads playTimes again with the same thresholds as EndOfMatch to tell the offer popup from
	/// the rating popup. It unsubscribes after any button, so each subscription handles one click.
	/// </summary>
	private void onPopupButtonClicked(PopupScreen.Button btnClicked)
	{
		switch(btnClicked)
		{
			case PopupScreen.Button.YES:
				if(playTimes == 2)
				{
					if(serverSettings["offer"].ToString() == "YES")
					{
						storeManager.buySpecialOffer();
					}
					else if(serverSettings["offer02"].ToString() == "YES")
					{
						Application.OpenURL("market://details?id="+Constants.BundlePrefix+"soccerfreekicksdeluxe");
					}
					else
					{
						storeManager.buyCoins100k();
					}
				}
				else if(playTimes == 4)
				{
					// Marking the game as rated stops the rating popup at count 4 from showing
					// again.
					SaveData(PlayerPrefsKeys.Rated5Stars.ToString(), 1);
					Application.OpenURL("market://details?id="+Constants.BundleIdentifier);
				}
				break;

			case PopupScreen.Button.NO:
				break;
				
			case PopupScreen.Button.OK:
				break;
		}
		
		PopupScreen.onClicked -= onPopupButtonClicked;

	}// End function onPopupButtonClicked

	/// <summary>
	/// Waits half a second after the Replay setup, then shoots with the last recorded kick's
	/// parameters. Skipping is enabled only once the shot is made.
	/// </summary>
	IEnumerator replayKick()
	{
		yield return new WaitForSeconds(.5f);
		ball.Shoot(inputManager.LastKick.SwipeTime, inputManager.LastKick.Dir, inputManager.LastKick.CurlingForce, inputManager.LastKick.CurlingDir);
		setCanSkipReplay(true);
	}// End function replayKick

	/// <summary>
	/// Does nothing until replayKick has fired. After that it resets the ball and lets the mode
	/// decide whether the game is over.
	/// </summary>
	public void skipReplay()
	{
		if(canSkipReplay)
		{
			ball.reset();
			gameMode.CheckGameOverCondition();
		}
	}// End function skipReplay

	public void setCanSkipReplay(bool enabled)
	{
		canSkipReplay = enabled;
		enableGO(btnSkipReplay.gameObject, enabled);
	}// End function setCanSkipReplay

	/// <summary>
	/// The saved level is used directly as an index into the loot table.
	/// </summary>
	public float getBallLoot()
	{
		int level = LoadData(PlayerPrefsKeys.BallLevel.ToString());
		return Constants.ballLevelLoot[level];
	}// End function getBallLoot

	public float getShirtLoot()
	{
		int level = LoadData(PlayerPrefsKeys.ShirtLevel.ToString());
		return Constants.shirtLevelLoot[level];
	}// End function getShirtLoot

	public void ShowMoreGames()
	{
		Application.OpenURL("http://play.google.com/store/apps/developer?id=Sample+Games+Developer");
	}// End function ShowMoreGames

	public void ShowLeaderboards()
	{
		socialWrapper.ShowLeaderboards();
	}// End function ShowLeaderboards

	/// <summary>
	/// Fetches the settings JSON for the paid or free build. On a request error, or a response that
	/// does not decode to a Hashtable, it falls back to the bundled default_json text asset. It
	/// then shows news only when playTimes is 1.
	/// </summary>
	IEnumerator loadJson()
	{
		Debug.Log("Loading json from server...");
		string url = null;
		if(Constants.isPaid)
		{
			url = Constants.serverSettingsURL_PAID;
		}
		else
		{
			url = Constants.serverSettingsURL_FREE;
		}

		WWW www = new WWW(url);
		yield return www;

		if (www.error == null)
		{
			Debug.Log("Loaded json!");
			serverSettings = Procurios.Public.JSON.JsonDecode(www.text) as Hashtable;
		}
		if(serverSettings == null)
		{
			Debug.Log("Could not load json! " + www.error);
			TextAsset asset = Resources.Load("default_json") as TextAsset;
			serverSettings = Procurios.Public.JSON.JsonDecode(asset.text) as Hashtable;
		}

		// Both flags show the same newsText.
		if(serverSettings["news"].ToString() == "YES" && playTimes == 1)
		{
			popupScreen.setText(serverSettings["newsText"].ToString());
			popupScreen.show(PopupScreen.PopupType.OK);
		}
		else if(serverSettings["updateNews"].ToString() == "YES" && playTimes == 1)
		{
			popupScreen.setText(serverSettings["newsText"].ToString());
			popupScreen.show(PopupScreen.PopupType.OK);
		}


	}//End loadJson

	/// <summary>
	/// Returns at once, and the settings arrive later through the coroutine.
	/// </summary>
	public void LoadServerSettings()
	{
		Debug.Log("Loading server settings...");
		StartCoroutine(loadJson());
	}// End function LoadServerSettings
}// End class GameFlowController
