/*
 * Handles the main menu buttons. Each locked mode button checks its saved ownership flag or the
 * paid build, logs a page view and moves the flow controller to Aiming with that mode; otherwise
 * it shows an OK popup pointing to the Store. Share buttons log an analytics event, then post
 * through the flow controller's Twitter or Facebook helper. A local flag toggles the global audio
 * volume.
 */
using UnityEngine;

public class MainMenuController : MonoBehaviour
{
	public GameFlowController gameFlowController;

	/// <summary>
	/// Starts unmuted and is neither saved nor read from AudioListener, so a volume changed
	/// elsewhere is not reflected here.
	/// </summary>
	private bool mute = false;

	/// <summary>
	/// Has no ownership check, so this mode is always playable.
	/// </summary>
	public void BeatTheWall ()
	{		
		Google.analytics.logPageView("Beat The Wall Mode");
		gameFlowController.setState (GameFlowController.GameState.Aiming, GameMode.BeatTheWall);		
	}

	public void SuddenDeath ()
	{
		// Only a saved value of exactly 1 unlocks the mode; Constants.isPaid unlocks every mode.
		if (GameFlowController.LoadData (PlayerPrefsKeys.SuddenDeathMode.ToString ()) == 1 || Constants.isPaid) {
			Google.analytics.logPageView("Sudden Death Mode");
			gameFlowController.setState (GameFlowController.GameState.Aiming, GameMode.SuddenDeath);
		} else {
			gameFlowController.popupScreen.setText ("You do not own this mode. Please, go to the Store to buy Game Modes.");
			gameFlowController.popupScreen.show (PopupScreen.PopupType.OK);
		}
	}
	
	public void BeatTheClock ()
	{
		if (GameFlowController.LoadData (PlayerPrefsKeys.BeatTheClockMode.ToString ()) == 1 || Constants.isPaid) {
			Google.analytics.logPageView("Beat The Clock Mode");
			gameFlowController.setState (GameFlowController.GameState.Aiming, GameMode.BeatTheClock);		
		} else {
			gameFlowController.popupScreen.setText ("You do not own this mode. Please, go to the Store to buy Game Modes.");
			gameFlowController.popupScreen.show (PopupScreen.PopupType.OK);
		}
	}
	
	public void TwoPlayersMode ()
	{
		if (GameFlowController.LoadData (PlayerPrefsKeys.TwoPlayersMode.ToString ()) == 1 || Constants.isPaid) {
			Google.analytics.logPageView("Two Players Mode");
			gameFlowController.setState (GameFlowController.GameState.Aiming, GameMode.TwoPlayers);		
		} else {
			gameFlowController.popupScreen.setText ("You do not own this mode. Please, go to the Store to buy Game Modes.");
			gameFlowController.popupScreen.show (PopupScreen.PopupType.OK);
		}
	}
	
	public void Twitter ()
	{
		Google.analytics.logEvent ("Main Menu", "Twitter", "POST");
		gameFlowController.Twitter.PostMainMenuMessage ();
	}
	
	public void TwitterScore ()
	{
		Google.analytics.logEvent ("Score Screen", "Twitter", "POST");
		// Score posts always send player one's score and the current mode, even after a two-player
		// game.
		gameFlowController.Twitter.PostScoreMessage (gameFlowController.playerTurnController.ScorePlayer01.Score, gameFlowController.CurrentGameMode);
	}
	
	public void Facebook ()
	{
		Google.analytics.logEvent ("Main Menu", "Facebook", "POST");
		gameFlowController.Facebook.PostMenuMessage ();
	}
	
	public void FacebookScore ()
	{
		Google.analytics.logEvent ("Score Screen", "Facebook", "POST");
		gameFlowController.Facebook.PostScoreMessage (gameFlowController.playerTurnController.ScorePlayer01.Score, gameFlowController.CurrentGameMode);
	}
	
	/// <summary>
	/// Switches between full volume (1) and silence (0), flipping the flag each call.
	/// </summary>
	public void ToogleSound ()
	{
		if (mute) {
			mute = false;
			AudioListener.volume = 1f;
		} else {
			mute = true;
			AudioListener.volume = 0f;
		}
	}
}
