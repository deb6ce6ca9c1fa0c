/*
 * Plays whole matches through the command driver and checks what the player sees: scores, HUD
 * labels, popups, cameras, game state and saved PlayerPrefs. Kick taps a HUD's shoot button, plays
 * one of the swipe constants and waits. Before each kick it records the ball's rounded x position,
 * so a test can check where every kick was taken from. Waits are chosen so the ball, any replay
 * and the next turn finish before the next command. Each test starts from the scene that
 * GameTest's constructor builds, and most end by checking that no error line was printed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;
using State = GameFlowController.GameState;

public class MatchTests : GameTest
{
	/// <summary>
	/// Low, High and Slow follow the same straight path up the screen and differ only in duration;
	/// Wide ends further right and Curl starts far left. The tests expect Low, High and Curl to
	/// score and Slow and Wide not to.
	/// </summary>
	const string Low = "swipe 400 100 400 460 0.2", High = "swipe 400 100 400 460 0.1", Slow = "swipe 400 100 400 460 0.6";
	const string Wide = "swipe 300 100 560 460 0.2", Curl = "swipe 240 100 240 460 0.1";

	/// <summary>
	/// Rounded ball x positions in kick order, compared against the expected run of shooting marks.
	/// </summary>
	List<int> marks = new List<int>();

	void Kick(string swipe, double wait, string hud = "HUD_Player01")
	{
		// Taken before the kick, so it is the spot this kick starts from, not where the ball ends
		// up.
		marks.Add((int)Math.Round(game.ball.transform.position.x));
		// Invariant formatting keeps a decimal point in the wait command whatever the current
		// culture, e.g. "wait 1.4" and never "wait 1,4".
		Play("tap " + hud + " StartShooting", swipe, FormattableString.Invariant($"wait {wait}"));
	}

	bool Lit(string zone)
	{
		// A scoring zone counts as lit when its renderer is enabled; zones are looked up by child
		// name under the score manager.
		return game.scoreManager.transform.FindChild(zone).renderer.enabled;
	}

	float Yaw()
	{
		Vector3 f = game.ball.transform.forward;
		// Heading around the vertical axis in degrees, from atan2 of the forward vector's x and z:
		// 0 when facing +z, positive toward +x.
		return (float)(Math.Atan2(f.x, f.z) * 180 / Math.PI);
	}

	static string Icons(HUDManager hud)
	{
		// One anim name per shot-chance icon, space-separated, e.g. "scored shooted shooted".
		return string.Join(" ", hud.shootChances.Select(s => s.anim));
	}

	void NoErrors()
	{
		// Any "Error:" line logged at any point in the test fails it.
		Assert.DoesNotContain("Error:", output.ToString());
	}

	[Fact]
	public void StartUpMakesSaveGameSetsUpServicesAndShowsMenu()
	{
		Play("wait 0.1", "screen");
		string o = output.ToString();
		Assert.Contains("Creating Save Game", o);
		// A first start saves one extra ball and zero coins, ball level and extra kicks.
		Assert.Equal(new[] { 0, 1, 0, 0 }, new[] { Saved(PlayerPrefsKeys.Coins), Saved(PlayerPrefsKeys.ExtraBalls), Saved(PlayerPrefsKeys.BallLevel), Saved(PlayerPrefsKeys.ExtraKicks) });
		Assert.Contains("Could not load json!", o);
		Assert.Null(Popup());
		Assert.Contains("billingSupportedEvent: False", o);
		Assert.Contains("Authenticated", o);
		Assert.Contains("Tapjoy: connect", o);
		Assert.Contains("cameras: MenuCamera MenuCamera_Bkg\n", o);
		Assert.Equal(State.Menu, game.CurrentState);
		// An existing save with one extra ball is migrated on the next start: the extra ball is
		// cleared and ball level becomes 3, while the coins stay at 500.
		GameFlowController.SaveData("ExtraBalls", 1);
		GameFlowController.SaveData("Coins", 500);
		Start();
		Assert.Contains("Save Game already exists", output.ToString());
		Assert.Equal(new[] { 500, 0, 3 }, new[] { Saved(PlayerPrefsKeys.Coins), Saved(PlayerPrefsKeys.ExtraBalls), Saved(PlayerPrefsKeys.BallLevel) });
		Play("tap MainMenu BeatTheWall");
		// Ball level 3 shows as a 1.3 ball bonus in the match HUD.
		Assert.Equal("1.3", game.hudManager.labelBallBonus.Text);
		NoErrors();
	}

	[Fact]
	public void BeatTheWallScoresFiveKicksAndCreditsCoins()
	{
		Play("tap MainMenu BeatTheWall");
		// The curled kick reaches the top-right zone: its 1000 target times the 1.8 curl bonus
		// gives 1800 for the kick.
		Kick(Curl, 1.4);
		Assert.True(Lit("Collider_Top_Right"));
		Assert.Equal("+1000", Text("label_target"));
		Assert.Equal("1800", Text("labelKickScore"));
		Assert.Equal("1800", Text("label_score"));
		// Finishes the first kick's turn; the 1.4 s wait was only long enough to read its score
		// labels.
		Play("wait 7");
		Kick(Slow, 4);
		Kick(Wide, 4);
		Kick(High, 8);
		Kick(Low, 8);
		// Each kick in this mode is taken from a new mark.
		Assert.Equal(new[] { -3, 3, 0, -3, 3 }, marks);
		Assert.Equal("scored shooted shooted scored scored", Icons(game.hudManager));
		Assert.True(game.scoreCamera.gameObject.active);
		// Five kicks end the match: three goals totalling 1800 + 50 + 25 = 1875, split as one top
		// corner, one top middle and one bottom middle.
		Assert.Equal("3 5 1875 1 1 1", string.Join(" ", new[] { "Goals", "Kicks", "TotalScore", "TopCorner", "TopMid", "BottomMid" }.Select(n => Text("label_" + n + "_single"))));
		// Coins earned are a tenth of the total, rounded down: 1875 gives 187, which is also
		// saved; the total goes to the mode's leaderboard.
		Assert.Equal("+ 187", Text("label_coins_earned"));
		Assert.Equal(187, Saved(PlayerPrefsKeys.Coins));
		Assert.Equal(1875, Social.boards["BeatTheWall"]);
		NoErrors();
	}

	[Fact]
	public void BeatTheClockCountsDownAndOffersExtraTime()
	{
		GameFlowController.SaveData("ExtraTime", 1);
		Play("tap MainMenu BeatTheClock");
		// The clock starts just under a minute; the label shows minutes, seconds and tenths.
		Assert.Equal("0'59\"9", Text("label_time"));
		Play("wait 10");
		Assert.Equal("0'49\"9", Text("label_time"));
		Play("wait 50");
		Assert.Equal("You have 1 extra time pack. Do you want to use one now?", Popup());
		// Accepting spends the pack and restarts the clock, so 1 s later it reads 0'58"9.
		Play("tap Popup btnYESPressed", "wait 1");
		Assert.Equal("0'58\"9", Text("label_time"));
		Assert.Equal(0, Saved(PlayerPrefsKeys.ExtraTime));
		Assert.Equal(State.Aiming, game.CurrentState);
		// With no packs left, the second timeout ends the match without a popup.
		Play("wait 60");
		Assert.Null(Popup());
		Assert.Equal(State.EndOfMatch, game.CurrentState);
		Assert.True(game.scoreCamera.gameObject.active);
		NoErrors();
	}

	[Fact]
	public void SuddenDeathGoesOnUntilAMissAndOffersExtraKick()
	{
		GameFlowController.SaveData("ExtraKicks", 1);
		Play("tap MainMenu SuddenDeath");
		// A goal keeps the match going, with goals and kicks both at 1.
		Kick(Low, 8);
		Assert.Equal(State.Aiming, game.CurrentState);
		Assert.Equal("1 1", Text("label_goals") + " " + Text("label_kicks"));
		// The first miss offers the saved extra kick; accepting spends it and play continues.
		Kick(Wide, 4);
		Assert.Equal("You have 1 extra kicks. Do you want to use one now?", Popup());
		Play("tap Popup btnYESPressed");
		Assert.Equal(0, Saved(PlayerPrefsKeys.ExtraKicks));
		Assert.Equal(State.Aiming, game.CurrentState);
		// The second miss, with no extra kicks left, ends the match at 1 goal from 3 kicks.
		Kick(Wide, 4);
		Assert.Null(Popup());
		Assert.True(game.scoreCamera.gameObject.active);
		Assert.Equal("1 3", Text("label_Goals_single") + " " + Text("label_Kicks_single"));
		NoErrors();
	}

	[Fact]
	public void TwoPlayersAlternateFromTheSameMark()
	{
		// After the first Escape the coin label is on screen; the next steps toggle with Escape,
		// open and close the store from gameplay and resume, which must leave time running.
		Play("tap MainMenu TwoPlayersMode", "wait 1", "key Escape");
		Assert.NotNull(Shown("label_coins"));
		Play("key Escape", "key Escape", "tap Store EnableStoreFromGamePlay", "tap Store DisableStoreFromGamePlay", "tap GameFlowController ResumeGame");
		Assert.Null(Shown("pauseScreen"));
		Assert.Equal(1f, Time.timeScale);
		// Both players kick from this spot before it moves.
		Vector3 mark = game.ball.transform.position;
		Assert.Equal("Player 1", Text("labelPlayer"));
		Kick(Low, 8);
		// After player 1 kicks, that player's HUD hides and player 2 takes the same mark.
		Assert.Null(Shown("HUD_Player01"));
		Assert.Equal("Player 2", Text("labelPlayer"));
		Assert.Equal(mark, game.ball.transform.position);
		Play("key Escape");
		Assert.NotNull(Shown("pauseScreen"));
		Play("key Escape");
		Assert.Null(Shown("pauseScreen"));
		Assert.Equal(1f, Time.timeScale);
		// Escape toggles the pause screen, so this third press pauses again and stops time until
		// ResumeGame.
		Play("key Escape");
		Assert.Equal(0f, Time.timeScale);
		Play("tap GameFlowController ResumeGame");
		Kick(Curl, 8, "HUD_Player02");
		Assert.Equal("Player 1", Text("labelPlayer"));
		// Once both players have kicked, the mark moves.
		Assert.NotEqual(mark, game.ball.transform.position);
		for (int i = 0; i < 8; i++)
		{
			// Eight misses alternate the players, bringing each to five kicks.
			Kick(Wide, 4, i % 2 == 0 ? "HUD_Player01" : "HUD_Player02");
		}
		// Every mark is used twice, once per player.
		Assert.Equal(new[] { 0, 0, -3, -3, 3, 3, 0, 0, -3, -3 }, marks);
		Assert.Equal("scored shooted shooted shooted shooted", Icons(game.hudManager_Player02));
		Assert.True(game.scoreCamera.gameObject.active);
		Assert.Null(Shown("singleScreen"));
		Assert.Equal("1 5 50 1 5 1200", string.Join(" ", new[] { "01", "02" }.SelectMany(p => new[] { "Goals", "Kicks", "TotalScore" }.Select(n => Text("label_" + n + "_player" + p)))));
		// Coins are a tenth of the two players' combined 50 + 1200 = 1250, so 125.
		Assert.Equal("+ 125", Text("label_coins_earned_multiplayer"));
		Assert.Equal(125, Saved(PlayerPrefsKeys.Coins));
		NoErrors();
	}

	[Fact]
	public void AimingDragTurnsTheBallWithin45Degrees()
	{
		Play("tap MainMenu BeatTheWall");
		float start = Yaw();
		// 20 px in each 0.02 s frame turns 0.4 degrees; the frame the finger lifts does not turn
		Play("swipe 400 240 600 240 0.2");
		Assert.Equal(start + 3.6f, Yaw(), 2);
		// Each 800 px swipe turns nine frames of 80 px, 14.4 degrees; three of them after the
		// first 3.6 would reach 46.8, so the yaw stops at 45.
		Play("swipe 0 240 800 240 0.2", "swipe 0 240 800 240 0.2", "swipe 0 240 800 240 0.2");
		Assert.Equal(45f, Yaw(), 2);
		for (int i = 0; i < 7; i++)
		{
			// Seven leftward swipes would turn 100.8 degrees, well past the lower limit of -45.
			Play("swipe 800 240 0 240 0.2");
		}
		Assert.Equal(-45f, Yaw(), 2);
	}

	[Theory]
	[InlineData(Low, "Gol!", "1")]
	[InlineData(Slow, "Trave!", "1")]
	[InlineData(Wide, "Errou!", "1")]
	[InlineData(Curl, "Gol!", "1.8")]
	public void KickingTellsGoalWallAndMissAndCurls(string swipe, string result, string curl)
	{
		Play("tap MainMenu BeatTheWall", "tap HUD_Player01 StartShooting", swipe);
		// Sideways speed at launch, compared with the speed 0.2 s into the flight.
		float vx = game.ball.rigidbody.velocity.x;
		Play("wait 0.2");
		// Only a curled ball's sideways speed changes in the air
		Assert.Equal(curl != "1", Math.Abs(game.ball.rigidbody.velocity.x - vx) > 0.5f);
		Play("wait 1.2");
		// The curl bonus label reads 1 for straight kicks and 1.8 for Curl.
		Assert.Equal(curl, Text("labelCurlingBonus"));
		Play("wait 2.5");
		Assert.Contains(result, output.ToString());
		// Exactly one of the three result messages appears per kick.
		Assert.Single(new[] { "Gol!", "Trave!", "Errou!" }, r => output.ToString().Contains(r));
	}

	[Fact]
	public void PauseResumeRestartRetryQuitAndBackKey()
	{
		// Escape on the mode selection moves the menu back to the main screen.
		Play("tap GameFlowController setScreenModeSelection", "key Escape", "wait 0.3");
		Assert.Contains("MainMenu: the menu moves back one panel", output.ToString());
		Assert.Equal(GameFlowController.MenuScreens.MainMenu, game.CurrentScreen);
		Play("tap MainMenu SuddenDeath", "key Escape");
		Assert.NotNull(Shown("pauseScreen"));
		Assert.Equal(0f, Time.timeScale);
		Play("tap GameFlowController ResumeGame");
		Assert.Null(Shown("pauseScreen"));
		Kick(Low, 1.4);
		Assert.Equal("1", Text("label_kicks"));
		// Restarting from pause resets kicks and score and unpauses.
		Play("tap GameFlowController PauseGame", "tap GameFlowController RestartGame");
		Assert.Equal(State.Aiming, game.CurrentState);
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal("0 0", Text("label_kicks") + " " + Text("label_score"));
		Kick(Wide, 4);
		Assert.True(game.scoreCamera.gameObject.active);
		// Retry from the score screen hides the score camera and starts a new match.
		Play("tap GameFlowController Retry");
		Assert.False(game.scoreCamera.gameObject.active);
		Assert.Equal(State.Aiming, game.CurrentState);
		// Quitting from pause returns to the menu with time running again.
		Play("key Escape", "tap GameFlowController QuitGame");
		Assert.Equal(1f, Time.timeScale);
		Assert.Equal(State.Menu, game.CurrentState);
		Assert.NotNull(Shown("MainMenu"));
		Assert.False(Engine.quit);
		// Escape on the main menu quits the application.
		Play("key Escape");
		Assert.True(Engine.quit);
		NoErrors();
	}

	[Fact]
	public void GoalsAreReplayedAndCanBeSkipped()
	{
		Play("tap MainMenu SuddenDeath");
		// A goal starts a replay; its skip button appears only after a short delay.
		Kick(Low, 3.5);
		Assert.Equal(State.Replay, game.CurrentState);
		Assert.True(game.replayCamera.gameObject.active);
		Assert.Null(Shown("btnSkipReplay"));
		Play("wait 0.5");
		Assert.NotNull(Shown("btnSkipReplay"));
		Play("tap GameFlowController skipReplay");
		Assert.Equal(State.Aiming, game.CurrentState);
		// Here the wait runs until the skip button is gone again; the replay then ends by itself
		// within 3 s.
		Kick(Low, 5.5);
		Assert.Equal(State.Replay, game.CurrentState);
		Assert.True(Lit("Collider_Bottom_Middle"));
		Assert.Null(Shown("btnSkipReplay"));
		Play("wait 3");
		Assert.Equal(State.Aiming, game.CurrentState);
		// Two bottom-middle goals at 25 each give 50.
		Assert.Equal("2 2 50", Text("label_goals") + " " + Text("label_kicks") + " " + Text("label_score"));
	}

	string Hand(string name)
	{
		GameObject hand = Shown(name);
		// Name of the animation playing on a tutorial hand, or null when the hand object isn't
		// shown.
		return hand == null ? null : hand.transform.Find("hand").animation.playing;
	}

	[Fact]
	public void TutorialHandsShowUntilTheFirstKick()
	{
		Play("tap MainMenu BeatTheWall");
		Assert.Equal("tutorial_hand_aim", Hand("aim"));
		// Each hand stays until its gesture: a short drag clears the aim hand, and the two small
		// swipes after StartShooting step from forward to left to right.
		Play("swipe 400 240 420 240 0.1");
		Assert.Null(Hand("aim"));
		Play("tap HUD_Player01 StartShooting", "wait 1.2");
		Assert.Equal("tutorial_hand", Hand("forward"));
		Play("swipe 20 20 30 30 0.1", "wait 1.2");
		Assert.Null(Hand("forward"));
		Assert.Equal("tutorial_hand_left", Hand("left"));
		Play("swipe 20 20 30 30 0.1", "wait 1.2");
		Assert.Equal("tutorial_hand_right", Hand("right"));
		Play(Low);
		// A real kick hides all four hands, and after it the aim hand does not return.
		Assert.Equal(new string[4], new[] { "aim", "forward", "left", "right" }.Select(Hand));
		Play("wait 8");
		Assert.Null(Hand("aim"));
	}

	[Fact]
	public void DistanceCalculatorDrawsLinesAndKeepsDistances()
	{
		// Looked up among all objects, shown or not, since it is needed before the match starts.
		DistanceCalculator distance = Engine.objects.Find(o => o.name == "DistanceCalculator").GetComponent<DistanceCalculator>();
		Play("gizmos", "tap MainMenu BeatTheWall");
		Assert.Equal(9.15f, distance.distToWall, 3);
		Play("gizmos");
		Assert.Contains("Gizmos line (0.00, 0.00, 0.00) -> (0.00, 1.22, 20.50) RGBA(1, 0, 0, 1)", output.ToString());
		Assert.Contains("Gizmos line (0.00, 0.00, 0.00) -> (-1.64, 0.00, 9.05) RGBA(0, 0, 1, 1)", output.ToString());
		// Both distances are the lengths of the drawn lines: sqrt(1.22² + 20.5²) ≈ 20.536 to the
		// goal and sqrt(1.64² + 9.05²) ≈ 9.197 to the wall, replacing the first 9.15.
		Assert.Equal(20.536f, distance.distToGoal, 3);
		Assert.Equal(9.197f, distance.distToWall, 3);
	}
}
