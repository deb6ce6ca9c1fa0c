/*
 * Drives the menus, store, sharing, ads, sound and localisation through the same command driver
 * and checks saved PlayerPrefs, popup text and logged output. Match plays a five-kick match that
 * misses wide, unless a first swipe is passed for the opening kick. Restart rewrites the bundled
 * settings file the game falls back on, starts a new scene that reads it, and writes the original
 * text back in a finally block so later tests see it unchanged. Reflection resets non-public
 * static fields of plugin and string classes before the tests that depend on them.
 */
using System.Globalization;
using System.IO;
using System.Reflection;
using UnityEngine;
using Xunit;

public class MenuStoreTests : GameTest
{
	const string Goal = "swipe 400 100 400 460 0.2";
	/// <summary>
	/// Static non-public members, used to reset cached state held in static fields.
	/// </summary>
	const BindingFlags Hidden = BindingFlags.Static | BindingFlags.NonPublic;

	void Match(string first = "")
	{
		for (int i = 0; i < 5; i++)
		{
			// Eight seconds per kick lets each shot and any replay finish before the next tap.
			Play("tap HUD_Player01 StartShooting", i == 0 && first != "" ? first : "swipe 300 100 560 460 0.2", "wait 8");
		}
	}

	// The settings server can't be reached, so the game reads this file.
	void Restart(params string[] keys)
	{
		string file = Path.Combine(System.AppContext.BaseDirectory, "Resources", "default_json.txt");
		// The news text is set to Hi on every restart, so the news tests can recognise the popup.
		string json = File.ReadAllText(file), changed = json.Replace("\"newsText\": \"\"", "\"newsText\": \"Hi\"");
		foreach (string key in keys)
		{
			// Each key passed is switched from "NO" to "YES"; a key not written in exactly that
			// form is left as it is.
			changed = changed.Replace("\"" + key + "\": \"NO\"", "\"" + key + "\": \"YES\"");
		}
		try
		{
			File.WriteAllText(file, changed);
			Start();
			// A short wait lets the first menu appear with the new settings.
			Play("wait 0.04");
		}
		finally
		{
			File.WriteAllText(file, json);
		}
	}

	[Theory]
	[InlineData("SuddenDeath", GameMode.SuddenDeath)]
	[InlineData("BeatTheClock", GameMode.BeatTheClock)]
	[InlineData("TwoPlayersMode", GameMode.TwoPlayers)]
	public void PaidBuildUnlocksEveryMode(string tap, GameMode mode)
	{
		Play("tap GameFlowController setScreenModeSelection");
		// The lock is hidden even though the mode's purchase key stays 0.
		Assert.False(Engine.objects.Find(o => o.name == "Lock_" + mode).active);
		Assert.Equal(0, GameFlowController.LoadData(mode + "Mode"));
		Play("tap MainMenu " + tap);
		Assert.Null(Popup());
		Assert.Equal(GameFlowController.GameState.Aiming, game.CurrentState);
		Assert.Equal(mode, game.CurrentGameMode);
	}

	[Theory]
	[InlineData("buySuddenDeathMode", 4000, PlayerPrefsKeys.SuddenDeathMode, 1)]
	[InlineData("buyBeatTheClockMode", 10000, PlayerPrefsKeys.BeatTheClockMode, 1)]
	[InlineData("buyTwoPlayersMode", 15000, PlayerPrefsKeys.TwoPlayersMode, 1)]
	[InlineData("buy3ExtraKicksPack", 7000, PlayerPrefsKeys.ExtraKicks, 3)]
	[InlineData("buyExtraTime", 7000, PlayerPrefsKeys.ExtraTime, 1)]
	[InlineData("buyNoAds", 40000, PlayerPrefsKeys.NoAds, 1)]
	public void StoreItemsCostCoins(string buy, int price, PlayerPrefsKeys key, int qty)
	{
		// Five coins over the price, so one purchase succeeds and the next fails.
		GameFlowController.SaveData("Coins", price + 5);
		Play("tap Store EnableStore", "wait 0.3", "tap Store " + buy);
		Assert.StartsWith("Do you want to buy ", Popup());
		// Declining changes neither the coins nor the item.
		Play("tap Popup btnNOPressed");
		Assert.Equal(price + 5, Saved(PlayerPrefsKeys.Coins));
		Assert.Equal(0, Saved(key));
		Play("tap Store " + buy, "tap Popup btnYESPressed");
		Assert.Null(Popup());
		Assert.Equal(5, Saved(PlayerPrefsKeys.Coins));
		// Extra kicks come in a pack of three; every other item adds one.
		Assert.Equal(qty, Saved(key));
		Assert.Equal("5", Text("coins"));
		// The store's kick and time counters follow the saved values whichever item was bought.
		Assert.Equal(Saved(PlayerPrefsKeys.ExtraKicks).ToString(), Text("kicks"));
		Assert.Equal(Saved(PlayerPrefsKeys.ExtraTime).ToString(), Text("time"));
		Play("tap Store " + buy, "tap Popup btnYESPressed");
		// With 5 coins left a second purchase is refused and nothing is debited.
		Assert.Equal("You do not have enough coins to purchase this item.", Popup());
		Assert.Equal(5, Saved(PlayerPrefsKeys.Coins));
		foreach (GameObject o in Engine.objects)
		{
			ManagedItem item = o.GetComponent<ManagedItem>();
			// Every managed item must then show its sold-out button and hide its buy button.
			Assert.True(item == null || Commands.Shown(item.buttonSoldOut) && !Commands.Shown(item.buttonBuy));
		}
	}

	[Theory]
	[InlineData("buyBallUpgrade", "BallLevel", 150, 7, "1.1x", "1.7x")]
	[InlineData("buyShirtUpgrade", "ShirtLevel", 425, 4, "15%", "40%")]
	public void UpgradesDoubleInPrice(string buy, string key, int price, int max, string first, string last)
	{
		// Exactly enough coins for every level: prices run 2×, 4×, … 2^max × price, and 2 + 4 + …
		// + 2^max = (2 << max) − 2; for the ball, 150 × 254 = 38100.
		GameFlowController.SaveData("Coins", price * ((2 << max) - 2));
		Play("tap Store EnableStore", "wait 0.3");
		UpgradableItem item = Shown(key).GetComponent<UpgradableItem>();
		SpriteText label = item.price.GetComponent<SpriteText>();
		Assert.Equal(first, item.multiplier.Text);
		for (int level = 0; level < max; level++)
		{
			int coins = Saved(PlayerPrefsKeys.Coins);
			// Shift binds more loosely than +, so this is price << (level + 1): 300, 600, 1200 and
			// so on for the ball.
			Assert.Equal((price << level + 1).ToString(), label.Text);
			Play("tap Store " + buy);
			Assert.Equal(coins - (price << level + 1), Saved(PlayerPrefsKeys.Coins));
			Assert.Equal(level + 1, GameFlowController.LoadData(key));
			// The progress bar fills in equal steps of 1/max.
			Assert.Equal((level + 1f) / max, item.progressBar.Value);
		}
		Assert.Equal("0", Text("coins"));
		Assert.Equal(last, item.multiplier.Text);
		// The game's loot value equals the last multiplier without its x or % sign.
		Assert.Equal(last.TrimEnd('x', '%'), (key == "BallLevel" ? game.getBallLoot() : game.getShirtLoot()).ToString());
		Assert.Equal("Sold Out", label.Text);
		Play("tap Store " + buy);
		// Buying past the last level only shows a popup and leaves the level at max.
		Assert.Equal("There is no more upgrades for this item. Please, check out later!", Popup());
		Assert.Equal(max, GameFlowController.LoadData(key));
	}

	[Theory]
	[InlineData("buyCoins1k", "coinspackage_01", 5000)]
	[InlineData("buyCoins10k", "coinspackage_02", 20000)]
	[InlineData("buyCoins50k", "coinspackage_03", 50000)]
	[InlineData("buyCoins100k", "coinspackage_04_deluxe", 100000)]
	[InlineData("buySpecialOffer", "coinspackage_special_offer", 100000)]
	public void CoinPacksNeedBilling(string buy, string id, int coins)
	{
		Play("tap Store EnableStore", "wait 0.3", "tap Store showCoinsPanel", "tap Store " + buy);
		// Billing starts out unsupported, so the first buy only shows a popup.
		Assert.Equal("Billing is disabled in your account.", Popup());
		IABAndroidManager.billingSupportedEvent(true);
		Play("tap Popup btnOKPressed", "tap Store " + buy);
		// With billing reported as supported the purchase still fails, and no coins are added.
		Assert.StartsWith("Your purchase has failed.", Popup());
		Assert.Contains("purchase of " + id + " failed", output.ToString());
		Assert.Equal(0, Saved(PlayerPrefsKeys.Coins));
		// Coins are credited only when the success event arrives for the package id.
		IABAndroidManager.purchaseSucceededEvent(id);
		Assert.Equal("Thank you for purchasing " + coins + " Coins Package", Popup());
		Assert.Equal(coins, Saved(PlayerPrefsKeys.Coins));
		Assert.Equal(coins.ToString(), Text("coins"));
	}

	[Fact]
	public void StoreOpensScrollsAndCloses()
	{
		Play("tap Store EnableStore", "wait 0.3");
		// Opening the store swaps the top bar for the store camera.
		Assert.NotNull(Shown("StorePanelCamera"));
		Assert.Null(Shown("TopBar"));
		Assert.Equal(GameFlowController.MenuScreens.Store, game.CurrentScreen);
		UIScrollList items = game.storeManager.listItens, coins = game.storeManager.listCoins;
		for (int i = 0; i < 9; i++)
		{
			// Taps past the end leave scrolledTo on the last item.
			Play("tap Store scrollToNextItemAtRight");
		}
		Assert.Equal(items.Count - 1, items.scrolledTo);
		Play("tap Store scrollToNextItemAtLeft");
		Assert.Equal(items.Count - 2, items.scrolledTo);
		// Switching to the coin list starts it at 0, and scrolling left there stays at 0.
		Play("tap Store showCoinsPanel", "tap Store scrollToNextItemAtLeft");
		Assert.Equal(0, coins.scrolledTo);
		for (int i = 0; i < 6; i++)
		{
			Play("tap Store scrollToNextItemAtRight");
		}
		Assert.Equal(coins.Count - 1, coins.scrolledTo);
		Play("tap Store DisableStore", "wait 0.3");
		Assert.Null(Shown("StorePanelCamera"));
		Assert.NotNull(Shown("TopBar"));
		Assert.Equal(GameFlowController.MenuScreens.MainMenu, game.CurrentScreen);
		// Opened from the pause screen, the store shows a back button and hides the pause screen,
		// which returns when the store closes.
		Play("tap MainMenu BeatTheWall", "tap GameFlowController PauseGame", "tap Store EnableStoreFromGamePlay");
		Assert.NotNull(Shown("StorePanelCamera"));
		Assert.NotNull(Shown("btnBack"));
		Assert.Null(Shown("pauseScreen"));
		Play("tap Store DisableStoreFromGamePlay");
		Assert.Null(Shown("StorePanelCamera"));
		Assert.NotNull(Shown("pauseScreen"));
	}

	[Fact]
	public void SecondMatchOffersCoinsFourthAsksRating()
	{
		// Both ad services are switched on in the settings, yet no interstitial or featured-app
		// output may appear.
		Restart("chartboost", "tapjoy");
		Play("tap MainMenu BeatTheWall");
		Match();
		Assert.Null(Popup());
		Play("tap GameFlowController Retry");
		Match();
		// After the second match the game offers the largest coin package.
		Assert.Equal("Do you want to buy 100000 Coins Package?", Popup());
		Play("tap Popup btnYESPressed");
		Assert.Equal("Billing is disabled in your account.", Popup());
		Play("tap Popup btnOKPressed", "tap GameFlowController Retry");
		Match();
		Assert.Null(Popup());
		Play("tap GameFlowController Retry");
		Match();
		// After the fourth match it asks for a rating; accepting saves Rated5Stars and opens the
		// store page.
		Assert.Equal("Would you like to rate this game? Your feedback is very important to us.", Popup());
		Play("tap Popup btnYESPressed");
		Assert.Equal(1, Saved(PlayerPrefsKeys.Rated5Stars));
		Assert.Contains("OpenURL: market://details?id=com.galdatro.soccerfreekicksdeluxe", output.ToString());
		Assert.DoesNotContain("interstitial", output.ToString());
		Assert.DoesNotContain("featured app", output.ToString());
	}

	[Fact]
	public void SharingLogsInThenPosts()
	{
		// Every static bool on both sharing plugins is cleared, so state left by an earlier test
		// can't change whether a login is needed.
		foreach (System.Type plugin in new[] { typeof(TwitterAndroid), typeof(FacebookAndroid) })
		{
			foreach (FieldInfo field in plugin.GetFields(Hidden))
			{
				if (field.FieldType == typeof(bool))
				{
					field.SetValue(null, false);
				}
			}
		}
		Play("tap MainMenu Twitter");
		Assert.Equal("Thank you! Your tweet was sent with success!", Popup());
		Play("tap Popup btnOKPressed", "tap MainMenu Facebook", "tap MainMenu BeatTheWall");
		// One opening goal followed by four misses scores 25, the figure the posts below carry.
		Match(Goal);
		Play("tap ScoreScreen TwitterScore", "tap ScoreScreen FacebookScore");
		string text = output.ToString();
		Assert.Contains("loginDidSucceedEvent", text);
		Assert.Contains("Tweet: I just started playing Soccer Free Kicks Deluxe", text);
		Assert.Contains("Tweet: I scored 25 points on Soccer Free Kicks BeatTheWall mode", text);
		Assert.Contains("): I just started playing Soccer Free Kicks Deluxe", text);
		Assert.Contains("): I scored 25 points on Soccer Free Kicks BeatTheWall mode", text);
		Assert.Equal("Thank you! Your tweet was sent with success!", Popup());
	}

	[Fact]
	public void LeaderboardShowsMatchScore()
	{
		Play("tap MainMenu BeatTheWall");
		Match(Goal);
		Play("tap GameFlowController ShowLeaderboards");
		Assert.Contains("Leaderboard BeatTheWall: 25", output.ToString());
	}

	[Fact]
	public void TapjoyOffersAndCredits()
	{
		// CurrencyEarned credits the coins, saves them and updates the store's coin label.
		Play("tap TapJoyPluginManager showOfferWall", "tap TapJoyPluginManager CurrencyEarned 500");
		Assert.Contains("Tapjoy: shows the offer wall", output.ToString());
		Assert.Equal("Congrats! You earned 500 coins!", Popup());
		Assert.Equal(500, Saved(PlayerPrefsKeys.Coins));
		Assert.Equal("500", game.storeManager.coins.Text);
		Play("tap TapJoyPluginManager FeaturedAppLoaded app", "tap TapJoyPluginManager DisplayAdLoaded ad");
		Assert.Contains("Tapjoy: shows the featured app full screen", output.ToString());
		Assert.Contains("Tapjoy: shows the display ad banner", output.ToString());
	}

	[Fact]
	public void SoundMoreGamesAndCrowd()
	{
		// The sound toggle switches the listener volume between 0 and 1.
		Play("tap MainMenu ToogleSound");
		Assert.Equal(0f, AudioListener.volume);
		Play("tap MainMenu ToogleSound", "tap GameFlowController ShowMoreGames");
		Assert.Equal(1f, AudioListener.volume);
		Assert.Contains("OpenURL: http://play.google.com/store/apps/developer?id=Sample+Games+Developer", output.ToString());
		// A fast kick to the side plays the kicker's sound but not the goal bars' sound.
		Play("tap MainMenu BeatTheWall", "tap HUD_Player01 StartShooting", "swipe 400 100 470 460 0.1");
		Assert.True(Shown("PlayerTurnController").audio.isPlaying);
		Assert.False(Shown("GoalBars").audio.isPlaying);
		// After the goal swipe the bars' sound is already playing, while the goal sound and the
		// crowd's celebration start within the next 2 s.
		Play("wait 4", "tap HUD_Player01 StartShooting", Goal);
		Assert.True(Shown("GoalBars").audio.isPlaying);
		Assert.False(Shown("Goal").audio.isPlaying);
		Play("wait 2");
		Assert.True(Shown("Goal").audio.isPlaying);
		Assert.Equal("celebration", Shown("Crowd").GetComponent<PackedSprite>().anim);
	}

	[Theory]
	[InlineData("pt-BR", "I just scored {0} points")]
	[InlineData("en-US", "I started to play")]
	[InlineData("ko-KR", "I started to play")]
	public void StringsFollowLanguage(string culture, string text)
	{
		CultureInfo old = CultureInfo.CurrentUICulture;
		FieldInfo language = typeof(Strings).GetField("MyLanguage", Hidden);
		try
		{
			CultureInfo.CurrentUICulture = new CultureInfo(culture);
			// The cached language field is cleared after the culture changes, and again in finally
			// with the old culture restored, so no other test sees this language.
			language.SetValue(null, null);
			// Korean is expected to give the English text.
			Assert.StartsWith(text, Strings.Get(Strings.Keys.FacebookMessageMenu));
		}
		finally
		{
			CultureInfo.CurrentUICulture = old;
			language.SetValue(null, null);
		}
	}

	[Theory]
	[InlineData("news")]
	[InlineData("updateNews")]
	public void ServerNewsOnFirstMenu(string key)
	{
		// With the default settings no news popup shows.
		Assert.Null(Popup());
		Restart(key);
		// Either key set to YES shows the news text as a popup on the first menu.
		Assert.Equal("Hi", Popup());
	}
}
