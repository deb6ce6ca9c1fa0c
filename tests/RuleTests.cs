/*
 * Checks single rules of scoring, curl points, save-game creation and migration, coin and item
 * bookkeeping, timeouts, extra-kick offers, sound choice, string lookup and popup events. Most
 * tests call the game's methods directly instead of playing a whole match. Each starts from the
 * fresh scene and empty PlayerPrefs that GameTest sets up, and tests that change static fields
 * through reflection reset them in finally blocks.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;
using Xunit;

public class RuleTests : GameTest
{
	[Theory]
	[InlineData("Collider_Top_Left", 1000, 1875, 2, 0, 0, 0)]
	[InlineData("Collider_Top_Right", 1000, 1875, 2, 0, 0, 0)]
	[InlineData("Collider_Bottom_Left", 100, 187, 0, 2, 0, 0)]
	[InlineData("Collider_Bottom_Right", 100, 187, 0, 2, 0, 0)]
	[InlineData("Collider_Top_Middle", 50, 93, 0, 0, 2, 0)]
	[InlineData("Collider_Bottom_Middle", 25, 46, 0, 0, 0, 2)]
	[InlineData("Collider_Middle", 0, 0, 0, 0, 0, 0)]
	public void ZoneScoresFloorOfBonusTimesCurlTimesBase(string zone, int goal, int kick, int tc, int bc, int tm, int bm)
	{
		PlayerScore s = game.playerTurnController.ScorePlayer01;
		// Each score is the floor of base × 1.5 × 1.25: 1000 → 1875, 100 → 187.5 → 187, 50 → 93.75
		// → 93, 25 → 46.875 → 46. Scoring twice doubles the total and the zone count but not the
		// per-kick values, and Collider_Middle earns nothing and counts in no zone.
		s.setScore(zone, 1.5f, 1.25f);
		s.setScore(zone, 1.5f, 1.25f);
		Assert.Equal(new[] { goal, kick, 2 * kick }, new[] { s.GoalScore, s.KickScore, s.Score });
		Assert.Equal(new[] { tc, bc, tm, bm }, new[] { s.TopCorner, s.BottomCorner, s.TopMiddle, s.BottomMiddle });
	}

	// A curl force of 0.25 earns 12.5 raw points per physics frame, so n frames give n/8.
	[Theory]
	[InlineData(1, 1f)]
	[InlineData(7, 1f)]
	[InlineData(9, 1.1f)]
	[InlineData(11, 1.4f)]
	[InlineData(19, 2.4f)]
	public void CurlPointsHaveFloorOfOneAndOneDecimal(int frames, float points)
	{
		game.ball.Shoot(2f, Vector3.forward, 0.25f, Vector3.right);
		for (int i = 0; i < frames; i++)
		{
			Engine.Frame();
		}
		// Below 8 frames the points are held at 1; otherwise n/8 is rounded to one decimal, e.g.
		// 11 frames give 1.375 → 1.4 and 19 give 2.375 → 2.4.
		Assert.Equal(points, game.ball.CurlingPoints);
	}

	[Fact]
	public void FirstStartCreatesEverySaveKey()
	{
		// Reads every key of the enum in declaration order; the expected array needs eleven keys,
		// only the second of them holding 1.
		int[] saved = Array.ConvertAll((PlayerPrefsKeys[])Enum.GetValues(typeof(PlayerPrefsKeys)), Saved);
		Assert.Equal(new[] { 0, 1, 0, 0, 0, 0, 0, 0, 0, 0, 0 }, saved);
		Assert.Contains("Creating Save Game", output.ToString());
	}

	[Theory]
	[InlineData(1, 5, -1, 3, 0, 0)]
	[InlineData(0, -1, 2, 0, 0, 2)]
	[InlineData(0, 2, 1, 2, 0, 1)]
	public void OldSaveGameIsMigrated(int extraBalls, int ballLevel, int other, int newBallLevel, int newExtraBalls, int newOther)
	{
		// Clears the save that the constructor's start created, so this start sees an old save
		// instead of making one.
		PlayerPrefs.DeleteAll();
		GameFlowController.SaveData("Coins", 7);
		GameFlowController.SaveData("ExtraBalls", extraBalls);
		foreach (string key in new[] { "BallLevel", "ShirtLevel", "NoAds" })
		{
			int value = key == "BallLevel" ? ballLevel : other;
			// A negative value leaves the key out of the old save.
			if (value >= 0)
			{
				GameFlowController.SaveData(key, value);
			}
		}
		Start();
		// One extra ball becomes ball level 3 and no extra balls, overriding the saved 5; missing
		// shirt and no-ads keys come out 0, and other existing values stay.
		Assert.Equal(new[] { 7, newExtraBalls, newBallLevel, newOther, newOther }, new[] { Saved(PlayerPrefsKeys.Coins), Saved(PlayerPrefsKeys.ExtraBalls), Saved(PlayerPrefsKeys.BallLevel), Saved(PlayerPrefsKeys.ShirtLevel), Saved(PlayerPrefsKeys.NoAds) });
		Assert.False(PlayerPrefs.HasKey("ExtraKicks"));
	}

	[Fact]
	public void CoinsAreDebitedOnlyWhenEnough()
	{
		GameFlowController.SaveData("Coins", 4000);
		// Debiting more than the balance fails and leaves it; debiting exactly the balance
		// succeeds and leaves 0.
		Assert.False(GameFlowController.debitCoins(4001));
		Assert.Equal(4000, Saved(PlayerPrefsKeys.Coins));
		Assert.True(GameFlowController.debitCoins(4000));
		Assert.Equal(0, Saved(PlayerPrefsKeys.Coins));
	}

	[Fact]
	public void UnknownItemIsNeitherAddedNorUsed()
	{
		// An unknown name logs an error and creates no key; a known item is added and used by
		// quantity, 3 − 1 = 2.
		GameFlowController.addItem("Gems", 3);
		GameFlowController.useItem("Gems", 1);
		Assert.False(PlayerPrefs.HasKey("Gems"));
		Assert.Contains("Error: Trying to buy unknow item", output.ToString());
		Assert.Contains("Error: Trying to use unknow item", output.ToString());
		GameFlowController.addItem("ExtraKicks", 3);
		GameFlowController.useItem("ExtraKicks", 1);
		Assert.Equal(2, Saved(PlayerPrefsKeys.ExtraKicks));
	}

	[Theory]
	[InlineData(0)]
	[InlineData(2)]
	public void ClockTimeoutOffersPackOrEndsMatch(int packs)
	{
		GameFlowController.SaveData("ExtraTime", packs);
		Play("tap MainMenu BeatTheClock");
		// Setting the label changes only its text; the countdown still times out about a minute
		// after the match starts.
		game.hudManager.setLabelTime(0, 45, 3);
		Assert.Equal("0'45\"3", Text("label_time"));
		Play("wait 59.8");
		Assert.Null(Popup());
		Assert.Equal(GameFlowController.GameState.Aiming, game.CurrentState);
		// 59.8 s was still inside the minute; these 0.4 s run past it.
		Play("wait 0.4");
		if (packs > 0)
		{
			Assert.Equal("You have 2 extra time pack. Do you want to use one now?", Popup());
			Assert.Equal(GameFlowController.GameState.Aiming, game.CurrentState);
			// Declining keeps both packs and ends the match.
			Play("tap Popup btnNOPressed");
			Assert.Equal(2, Saved(PlayerPrefsKeys.ExtraTime));
		}
		else
		{
			Assert.Null(Popup());
			// Without packs the match ends and time stops.
			Assert.Equal(0f, Time.timeScale);
		}
		Assert.Equal(GameFlowController.GameState.EndOfMatch, game.CurrentState);
		Assert.NotNull(Shown("ScoreScreen"));
	}

	[Theory]
	[InlineData("YES", 1, GameFlowController.GameState.Aiming)]
	[InlineData("NO", 2, GameFlowController.GameState.EndOfMatch)]
	public void SuddenDeathOffersExtraKickAfterMiss(string answer, int left, GameFlowController.GameState state)
	{
		GameFlowController.SaveData("ExtraKicks", 2);
		// A wide kick misses, and after 4 s the offer for the two saved extra kicks appears.
		Play("tap MainMenu SuddenDeath", "tap HUD_Player01 StartShooting", "swipe 300 100 560 460 0.2", "wait 4");
		Assert.Equal("You have 2 extra kicks. Do you want to use one now?", Popup());
		Play("tap Popup btn" + answer + "Pressed");
		// Yes spends one kick and returns to aiming; No keeps both and ends the match.
		Assert.Equal(left, Saved(PlayerPrefsKeys.ExtraKicks));
		Assert.Equal(state, game.CurrentState);
		Assert.Null(Popup());
	}

	[Fact]
	public void SoundNeverRepeatsLastClip()
	{
		DefaultFX fx = game.playerTurnController.GetComponent<DefaultFX>();
		string last = null;
		// Forty plays give many chances to catch a repeat of the previous clip.
		for (int i = 0; i < 40; i++)
		{
			fx.PlayFX();
			string clip = fx.audio.clip.name;
			Assert.NotEqual(last, clip);
			last = clip;
		}
	}

	[Fact]
	public void StringsFallBackToEnglishAndFailWhenMissing()
	{
		BindingFlags flags = BindingFlags.Static | BindingFlags.NonPublic;
		FieldInfo language = typeof(Strings).GetField("MyLanguage", flags);
		FieldInfo dictionary = typeof(Strings).GetField("_dictionary", flags);
		CultureInfo culture = CultureInfo.CurrentUICulture;
		Strings.Keys key = Strings.Keys.FacebookMessageMenu;
		try
		{
			// German is expected to give English text, while Portuguese gives its own.
			CultureInfo.CurrentUICulture = new CultureInfo("de-DE");
			language.SetValue(null, null);
			Assert.StartsWith("I started to play", Strings.Get(key));
			CultureInfo.CurrentUICulture = new CultureInfo("pt-BR");
			language.SetValue(null, null);
			Assert.StartsWith("I just scored", Strings.Get(key));
			var all = (IDictionary<Strings.Languages, IDictionary<Strings.Keys, string>>)dictionary.GetValue(null);
			// With the Portuguese entry removed the English text is used, and a warning names the
			// language and key.
			all[Strings.Languages.Portuguese].Remove(key);
			Assert.StartsWith("I started to play", Strings.Get(key));
			Assert.Contains("localization warning: need string: Portuguese-FacebookMessageMenu", output.ToString());
			all[Strings.Languages.English].Remove(key);
			// With the English entry gone too, the lookup throws.
			Assert.Contains("localization error", Assert.Throws<Exception>(() => Strings.Get(key)).Message);
		}
		finally
		{
			CultureInfo.CurrentUICulture = culture;
			language.SetValue(null, null);
			// Resets the cached language and dictionary fields together with the culture.
			dictionary.SetValue(null, null);
		}
	}

	[Fact]
	public void PopupButtonsReachSubscriberAfterHiding()
	{
		List<string> got = new List<string>();
		// Records each button together with whether the popup was still visible at that moment;
		// GameTest's constructor clears onClicked, so only this handler is subscribed.
		PopupScreen.onClicked += b => got.Add(b + (Popup() == null ? " hidden" : " shown"));
		foreach (string b in new[] { "YES", "NO", "OK" })
		{
			game.popupScreen.show(b == "OK" ? PopupScreen.PopupType.OK : PopupScreen.PopupType.CONFIRMATION);
			Play("tap Popup btn" + b + "Pressed");
		}
		// For all three buttons the popup is already hidden when the handler runs.
		Assert.Equal(new[] { "YES hidden", "NO hidden", "OK hidden" }, got);
	}
}
