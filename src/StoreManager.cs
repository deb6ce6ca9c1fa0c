/*
 * Runs the store screen: real-money coin packs, coin-priced game modes and consumables, and ball
 * and shirt upgrades, all saved through GameFlowController's data helpers. A coin pack starts a
 * billing purchase, and its coins are added only when the billing success event fires with a known
 * product id. Mode and consumable buttons show a confirmation popup and remember the choice in
 * currItemSelection; onClickedPopupButton then debits coins and grants the item when YES is
 * clicked. The popup handler is attached in the two Enable methods and removed in the two Disable
 * methods, so these must be called in pairs.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;

public class StoreManager : MonoBehaviour {
	/// <summary>
	/// Provides screen switching and the player HUDs and cameras that are hidden while the store is
	/// open over gameplay.
	/// </summary>
	public GameFlowController gameManager;
	
	public GameObject topBar;
	public GameObject cameraStorePanel;
	public SpriteText coins;
	public SpriteText kicks;
	public SpriteText time;
	public PopupScreen popupScreen;
	public UIScrollList listItens;
	public UIScrollList listCoins;
	public GameObject btnBack;
	
	public UpgradableItem ballItem;
	public UpgradableItem shirtItem;
	
	/// <summary>
	/// The confirmable purchase kinds; the value stored in currItemSelection picks the branch taken
	/// in onClickedPopupButton.
	/// </summary>
	public enum Items {TwoPlayersMode, SuddenDeathMode, BeatTheClockMode, ExtraBalls, ThreeExtraKicksPack, ExtraTime, BallLevel, ShirtLevel, NoAds};
	
	/// <summary>
	/// Chooses which scroll list the arrow buttons move. showCoinsPanel sets it and
	/// CheckManagedItems clears it.
	/// </summary>
	private bool isAtCoinsPanel = false;
	/// <summary>
	/// Index of the entry the arrows scroll to. It is kept within 0 to count-1 of the active list
	/// and reset to 0 whenever either panel is shown.
	/// </summary>
	private int itemIndex = 0;
	
	/// <summary>
	/// Set by each buy method before the user answers the popup, and read when YES or NO is
	/// clicked.
	/// </summary>
	private Items currItemSelection; //reference to what item the user selected to buy
	
	//the following object are used to store which player preference needs to be incremented when the user buys an item
	private static Dictionary<string, int> itemsWithLevels;
	private static Dictionary<string, int> itemsWithCost;
	
	//helps to calculate how much coins to debit from the user
	int coinsToDebit = 0;
	
	#region IABAndroidManager events handling
	/// <summary>
	/// Subscribes the billing callbacks while the component is enabled; OnDisable removes the same
	/// seven, so no callback reaches a disabled store.
	/// </summary>
	void OnEnable() {
		IABAndroidManager.purchaseSignatureVerifiedEvent += purchaseSignatureVerifiedEvent;
		IABAndroidManager.purchaseSucceededEvent += purchaseSucceededEvent;
		IABAndroidManager.purchaseCancelledEvent += purchaseCancelledEvent;
		IABAndroidManager.purchaseRefundedEvent += purchaseRefundedEvent;
		IABAndroidManager.purchaseFailedEvent += purchaseFailedEvent;
		IABAndroidManager.transactionsRestoredEvent += transactionsRestoredEvent;
		IABAndroidManager.transactionRestoreFailedEvent += transactionRestoreFailedEvent;
	}


	void OnDisable() {
		IABAndroidManager.purchaseSignatureVerifiedEvent -= purchaseSignatureVerifiedEvent;
		IABAndroidManager.purchaseSucceededEvent -= purchaseSucceededEvent;
		IABAndroidManager.purchaseCancelledEvent -= purchaseCancelledEvent;
		IABAndroidManager.purchaseRefundedEvent -= purchaseRefundedEvent;
		IABAndroidManager.purchaseFailedEvent -= purchaseFailedEvent;
		IABAndroidManager.transactionsRestoredEvent -= transactionsRestoredEvent;
		IABAndroidManager.transactionRestoreFailedEvent -= transactionRestoreFailedEvent;
	}

	void purchaseSignatureVerifiedEvent( string signedData, string signature )
	{
		Debug.Log( "purchaseSignatureVerifiedEvent. signedData: " + signedData + ", signature: " + signature );
	}

	/// <summary>
	/// Maps the product id to a coin amount and credits it. The deluxe package credits the same
	/// LOOT_COINS_PACKAGE_04 amount as the plain one. Ids not listed are logged and sent to
	/// analytics but grant nothing.
	/// </summary>
	void purchaseSucceededEvent( string productId )
	{
		Debug.Log( "purchaseSucceededEvent: " + productId );
		Google.analytics.logEvent("Store", "Coins", "PurchaseCompleted", productId, 1);
		switch(productId){
			case "coinspackage_01":
				buyCoinsTransactionOK(Constants.LOOT_COINS_PACKAGE_01, productId);
				break;
			case "coinspackage_02":
				buyCoinsTransactionOK(Constants.LOOT_COINS_PACKAGE_02, productId);
				break;
			case "coinspackage_03":
				buyCoinsTransactionOK(Constants.LOOT_COINS_PACKAGE_03, productId);
				break;
			case "coinspackage_04":
				buyCoinsTransactionOK(Constants.LOOT_COINS_PACKAGE_04, productId);
				break;
			case "coinspackage_04_deluxe":
				buyCoinsTransactionOK(Constants.LOOT_COINS_PACKAGE_04, productId);
				break;
			case "coinspackage_special_offer":
				buyCoinsTransactionOK(Constants.LOOT_COINS_PACKAGE_SPECIAL_OFFER, productId);
				break;
		}
	}

	void purchaseCancelledEvent( string productId )
	{
		Debug.Log( "purchaseCancelledEvent: " + productId );
		Google.analytics.logEvent("Store", "Coins", "PurchaseCancelled", productId, 1);
	}

	void purchaseRefundedEvent( string productId )
	{
		Debug.Log( "purchaseRefundedEvent: " + productId );
	}

	/// <summary>
	/// Of the billing outcomes, only failure shows a popup; cancel, refund and restore events are
	/// just logged.
	/// </summary>
	void purchaseFailedEvent( string productId )
	{
		Debug.Log( "purchaseFailedEvent: " + productId );
		Google.analytics.logEvent("Store", "Coins", "PurchaseFailed", productId, 1);
		popupScreen.setText("Your purchase has failed. Please, check if your credit card information was entered correctly and try again.");
		popupScreen.show(PopupScreen.PopupType.OK);
	}

	void transactionsRestoredEvent()
	{
		Debug.Log( "transactionsRestoredEvent");
	}

	void transactionRestoreFailedEvent( string error )
	{
		Debug.Log( "transactionRestoreFailedEvent: " + error );
	}
	#endregion
	
	/// <summary>
	/// Waits the given time, then shows or hides the store camera panel; EnableStore uses it to
	/// reveal the store 0.2 s later.
	/// </summary>
	private IEnumerator waitPanel(float time, bool enable){
		yield return new WaitForSeconds(time);
		cameraStorePanel.active = enable;
	}
	
	/// <summary>
	/// Switches to the main menu after the delay.
	/// </summary>
	private IEnumerator waitToExit(float time){
		yield return new WaitForSeconds(time);
		gameManager.setScreenMainMenu();
	}
	
	/// <summary>
	/// Opens the store from the menu: hides the top bar, shows the counters, reveals the panel
	/// after 0.2 s and refreshes both upgrade items.
	/// </summary>
	public void EnableStore(){
		Google.analytics.logPageView("Store");
		// Each call adds one subscription and DisableStore removes one, so unpaired calls make the
		// handler run more than once per click.
		PopupScreen.onClicked += new PopupScreen.OnClicked (onClickedPopupButton);
		topBar.active = false;
		updateCoinsText();
		StartCoroutine(waitPanel(0.2f, true));
		gameManager.setScreenStore();
		
		ballItem.refresh();
		shirtItem.refresh();
	}
	
	/// <summary>
	/// Opens the store over a paused match. It shows the panel at once and hides the pause screen
	/// and HUD camera of whichever player's turn it is.
	/// </summary>
	public void EnableStoreFromGamePlay(){
		Google.analytics.logPageView("Store From Gameplay");
		PopupScreen.onClicked += new PopupScreen.OnClicked (onClickedPopupButton);
		updateCoinsText();
		cameraStorePanel.active = true;
		// Turn index 0 or 1 belongs to player 01, and any other index counts as player 02;
		// DisableStoreFromGamePlay uses the same test to restore the matching HUD.
		if(gameManager.playerTurnController.TurnIndex == 1 || gameManager.playerTurnController.TurnIndex == 0){
			gameManager.hudManager.pauseScreen.active = false;
			gameManager.hudCamera.gameObject.active = false; //turn off player 01 pause screen
		}else{
			gameManager.hudManager_Player02.pauseScreen.active = false;
			gameManager.hudCamera_Player02.gameObject.active = false; //turn off player 02 pause screen
		}
		
		GameFlowController.enableGO(btnBack, true);
		
		ballItem.refresh();
		shirtItem.refresh();
		
	}
	
	/// <summary>
	/// Closes the store to the main menu: restores the top bar, hides the panel, switches screens
	/// now and again after 0.2 s through waitToExit, then calls GetTapPoints on the plugin.
	/// </summary>
	public void DisableStore(){
		// A fresh delegate still detaches the one added on enable, because delegate equality
		// compares the target and the method.
		PopupScreen.onClicked -= new PopupScreen.OnClicked (onClickedPopupButton);
		topBar.active = true;
		StartCoroutine(waitPanel(0f, false));
		StartCoroutine(waitToExit(0.2f));
		gameManager.setScreenMainMenu();
		TapjoyPlugin.GetTapPoints();
	}
	
	public void DisableStoreFromGamePlay(){
		PopupScreen.onClicked -= new PopupScreen.OnClicked (onClickedPopupButton);
		cameraStorePanel.active = false;
		if(gameManager.playerTurnController.TurnIndex == 1 || gameManager.playerTurnController.TurnIndex == 0){
			gameManager.hudManager.pauseScreen.active = true;
			gameManager.hudCamera.gameObject.active = true; //turn on player 01 pause screen
		}else{
			gameManager.hudManager_Player02.pauseScreen.active = true;
			gameManager.hudCamera_Player02.gameObject.active = true; //turn on player 02 pause screen
		}
		GameFlowController.enableGO(btnBack, false);
	}
	
	//btnBuyCoins1k
	public void buyCoins1k(){
		// A false result means the purchase could not start. A true result only starts it, and the
		// coins arrive later through purchaseSucceededEvent.
		if(!IAPManager.purchaseProduct(Constants.ID_COINS_PACKAGE_01)){
			billingDisabled();
		}
	}
	
	//btnBuyCoins10k
	public void buyCoins10k(){
		if(!IAPManager.purchaseProduct(Constants.ID_COINS_PACKAGE_02)){
			billingDisabled();
		}
	}
	
	//btnBuyCoins50k
	public void buyCoins50k(){
		if(!IAPManager.purchaseProduct(Constants.ID_COINS_PACKAGE_03)){
			billingDisabled();
		}
	}
	
	//btnBuyCoins100k
	public void buyCoins100k(){
		//if have no ads package then user deserves to receive more coins
		if(Constants.isPaid){
			// Paid builds request the deluxe id; purchaseSucceededEvent credits both ids the same
			// coin amount.
			if(!IAPManager.purchaseProduct(Constants.ID_COINS_PACKAGE_04_DELUXE)){
				billingDisabled();
			}
		}else{
			if(!IAPManager.purchaseProduct(Constants.ID_COINS_PACKAGE_04)){
				billingDisabled();
			}
		}
	}
	
	//btnBuySpecialOffer
	public void buySpecialOffer(){
		if(!IAPManager.purchaseProduct(Constants.ID_COINS_PACKAGE_SPECIAL_OFFER)){
			billingDisabled();
		}
	}
	
	/// <summary>
	/// Credits qty coins, shows the thank-you popup for productId and refreshes the counters;
	/// purchaseSucceededEvent calls it.
	/// </summary>
	public void buyCoinsTransactionOK(int qty, string productId){
		GameFlowController.addItem(PlayerPrefsKeys.Coins.ToString(), qty);
		purchaseCompleted(productId);
		updateCoinsText();
	}
	
	//btnBuyTwoPlayersMode
	public void buyTwoPlayersMode(){
		// Only asks for confirmation; nothing is charged until the YES branch of
		// onClickedPopupButton runs.
		popupScreen.setText("Do you want to buy mode TWO PLAYERS for " + Constants.PRICE_TwoPlayersMode_STRING + " coins?");
		popupScreen.show(PopupScreen.PopupType.CONFIRMATION);
		currItemSelection = Items.TwoPlayersMode;
		
		//log store event
		Google.analytics.logEvent("Store", "Items", "Buy", "Two Players Mode", 1);
	}
	
	//btnBuySuddenDeathMode
	public void buySuddenDeathMode(){
		popupScreen.setText("Do you want to buy mode SUDDEN DEATH for " + Constants.PRICE_SuddenDeath_STRING + " coins?");
		popupScreen.show(PopupScreen.PopupType.CONFIRMATION);
		currItemSelection = Items.SuddenDeathMode;
		
		//log store event
		Google.analytics.logEvent("Store", "Items", "Buy", "Sudden Death Mode", 1);
	}
	
	//btnBuyBeatTheClockMode
	public void buyBeatTheClockMode(){
		popupScreen.setText("Do you want to buy mode BEAT THE CLOCK for " + Constants.PRICE_BeatTheClock_STRING + " coins?");
		popupScreen.show(PopupScreen.PopupType.CONFIRMATION);
		currItemSelection = Items.BeatTheClockMode;
		
		//log store event
		Google.analytics.logEvent("Store", "Items", "Buy", "Beat The Clok Mode", 1);
	}
	
	//btnBuyExtraKicksPack
	public void buy3ExtraKicksPack(){
		popupScreen.setText("Do you want to buy 3 Extra Kicks to be used on Sudden Death Mode for " + Constants.PRICE_ExtraKicks + " coins?");
		popupScreen.show(PopupScreen.PopupType.CONFIRMATION);
		currItemSelection = Items.ThreeExtraKicksPack;
		
		//log store event
		Google.analytics.logEvent("Store", "Items", "Buy", "Extra Kicks Package", 1);
	}
	
	//btnBuyNoAds
	public void buyNoAds(){
		popupScreen.setText("Do you want to buy No Ads for " + Constants.PRICE_NoAds + " coins?");
		popupScreen.show(PopupScreen.PopupType.CONFIRMATION);
		currItemSelection = Items.NoAds;
		
		//log store event
		Google.analytics.logEvent("Store", "Items", "Buy", "No Ads", 1);
	}
	
	//btnUpgradeBall
	public void buyBallUpgrade(){
		// Unlike mode purchases, upgrades skip the popup and charge at once.
		int currLevel = GameFlowController.LoadData(PlayerPrefsKeys.BallLevel.ToString());
		
		//check if is still able to upgrade this item
		if(currLevel < Constants.MAX_BALL_LEVEL){
			//debit coins
			coinsToDebit = Constants.PRICE_BonusBallLevel * (int) Mathf.Pow(2, (currLevel + 1));
			// When debitCoins returns false, only the warning popup shows and the level stays the
			// same.
			if(GameFlowController.debitCoins(coinsToDebit)){
				Google.analytics.logEvent("Store", "Items", "PurchaseCompleted", "Ball Level", 1);
				GameFlowController.addItem(PlayerPrefsKeys.BallLevel.ToString(), 1);
				audio.Play();
			}else{
				notEnoughCoins();
			}
			
			//update the screen
			refreshScreen();
			
			// Recorded so that a later YES on the popup is settled as a ball upgrade at
			// coinsToDebit.
			currItemSelection = Items.BallLevel;
			
			// Logs the level before this attempt, whether or not any coins were debited.
			Google.analytics.logEvent("Store", "Items", "Upgrade", "Ball Upgrade", currLevel);
		}else{
			// At the maximum level nothing is charged; only an info popup shows.
			maxUpdate();
		}
	}
	
	//btnUpgradeShirt
	public void buyShirtUpgrade(){
		// Same flow as buyBallUpgrade, using the shirt level, PRICE_ShirtLevel and
		// MAX_SHIRT_LEVEL; the shirt level also sets the coin bonus on the score screen.
		int currLevel = GameFlowController.LoadData(PlayerPrefsKeys.ShirtLevel.ToString());
		
		//check if is still able to upgrade this item
		if(currLevel < Constants.MAX_SHIRT_LEVEL){
			//debit coins
			coinsToDebit = Constants.PRICE_ShirtLevel * (int) Mathf.Pow(2, (currLevel + 1));
			if(GameFlowController.debitCoins(coinsToDebit)){
				Google.analytics.logEvent("Store", "Items", "PurchaseCompleted", "Shirt Level", 1);
				GameFlowController.addItem(PlayerPrefsKeys.ShirtLevel.ToString(), 1);
				audio.Play();
			}else{
				notEnoughCoins();
			}
			
			//update the screen
			refreshScreen();
			
			currItemSelection = Items.ShirtLevel;
			
			Google.analytics.logEvent("Store", "Items", "Upgrade", "Shirt Upgrade", currLevel);
		}else{
			maxUpdate();
		}
	}
	
	//btnExtraTime
	public void buyExtraTime(){
		// Only asks for confirmation; the ExtraTime branch of onClickedPopupButton adds one unit
		// on YES.
		popupScreen.setText("Do you want to buy Extra Time for " + Constants.PRICE_ExtraTime + " coins?");
		popupScreen.show(PopupScreen.PopupType.CONFIRMATION);
		currItemSelection = Items.ExtraTime;
		
		//log store event
		Google.analytics.logEvent("Store", "Items", "Buy", "Extra Time Package", 1);
	}
	
	private void notEnoughCoins(){
		popupScreen.setText("You do not have enough coins to purchase this item.");
		popupScreen.show(PopupScreen.PopupType.OK);
	}
	
	private void maxUpdate(){
		popupScreen.setText("There is no more upgrades for this item. Please, check out later!");
		popupScreen.show(PopupScreen.PopupType.OK);
	}
	
	private void billingDisabled(){
		popupScreen.setText("Billing is disabled in your account.");
		popupScreen.show(PopupScreen.PopupType.OK);
	}
	
	/// <summary>
	/// Picks the thank-you text by product id, with the deluxe package reusing package 04's
	/// description, then plays the sound and opens an OK popup.
	/// </summary>
	private void purchaseCompleted(string productId){
		switch (productId) {
			case "coinspackage_01":
				popupScreen.setText("Thank you for purchasing " + Constants.COINS_PACKAGE_01_DESC);
				break;
			case "coinspackage_02":
				popupScreen.setText("Thank you for purchasing " + Constants.COINS_PACKAGE_02_DESC);
				break;
			case "coinspackage_03":
				popupScreen.setText("Thank you for purchasing " + Constants.COINS_PACKAGE_03_DESC);
				break;
			case "coinspackage_04":
				popupScreen.setText("Thank you for purchasing " + Constants.COINS_PACKAGE_04_DESC);
				break;
			case "coinspackage_04_deluxe":
				popupScreen.setText("Thank you for purchasing " + Constants.COINS_PACKAGE_04_DESC);
				break;
			case "coinspackage_special_offer":
				popupScreen.setText("Thank you for purchasing " + Constants.COINS_PACKAGE_SPECIAL_OFFER_DESC);
				break;
		}
		audio.Play();
		popupScreen.show(PopupScreen.PopupType.OK);
	}
	
	//check all item to see if they are still not managed.
	public void CheckManagedItems(){
		// Resets to the items panel, so the arrows move listItens again from its first entry.
		isAtCoinsPanel = false;
		itemIndex = 0;
		listItens.ScrollToItem(0, 0f);
		for(int i=0; i<listItens.Count; i++){
			// List entries without a ManagedItem component are skipped.
			ManagedItem managedItem = listItens.GetItem(i).gameObject.GetComponent<ManagedItem>();
			if(managedItem != null) managedItem.Check();
		}
		ballItem.refresh();
		shirtItem.refresh();
	}
	
	//call this method when the user is switching to coin part of the store screen.
	public void showCoinsPanel(){
		// itemIndex is shared by both lists, so it is reset here to keep a position from the other
		// list from carrying over.
		isAtCoinsPanel = true;
		itemIndex = 0;
		listCoins.ScrollToItem(0, 0f);
	}
	
	public void updateCoinsText(){
		coins.Text = GameFlowController.LoadData(PlayerPrefsKeys.Coins.ToString()).ToString();
		kicks.Text = GameFlowController.LoadData(PlayerPrefsKeys.ExtraKicks.ToString()).ToString();
		time.Text = GameFlowController.LoadData(PlayerPrefsKeys.ExtraTime.ToString()).ToString();
	}
	
	#region popupScreen callback
	/// <summary>
	/// Settles the pending choice. YES debits the price, saves or adds the item and then refreshes
	/// the screen; NO only logs a cancel; OK, from the info popups, does nothing.
	/// </summary>
	void onClickedPopupButton(PopupScreen.Button clickedBtn){
		switch(clickedBtn){
			case PopupScreen.Button.YES:
				switch(currItemSelection){
					case Items.TwoPlayersMode:
						if(GameFlowController.debitCoins(Constants.PRICE_TwoPlayersMode)){
							Google.analytics.logEvent("Store", "Items", "PurchaseCompleted", "Two Players Mode", 1);
							// Modes are flags saved as 1, while the consumables below use addItem
							// to add to the stored count.
							GameFlowController.SaveData(PlayerPrefsKeys.TwoPlayersMode.ToString(), 1);
							audio.Play();
						}else{
							notEnoughCoins();
						}
						break;
					case Items.SuddenDeathMode:
						if(GameFlowController.debitCoins(Constants.PRICE_SuddenDeath)){
							Google.analytics.logEvent("Store", "Items", "PurchaseCompleted", "Sudden Death Mode", 1);
							GameFlowController.SaveData(PlayerPrefsKeys.SuddenDeathMode.ToString(), 1);
							audio.Play();
						}else{
							notEnoughCoins();
						}
						break;
					case Items.BeatTheClockMode:
						if(GameFlowController.debitCoins(Constants.PRICE_BeatTheClock)){
							Google.analytics.logEvent("Store", "Items", "PurchaseCompleted", "Beat The Clock Mode", 1);
							GameFlowController.SaveData(PlayerPrefsKeys.BeatTheClockMode.ToString(), 1);
							audio.Play();
						}else{
							notEnoughCoins();
						}
						break;
					case Items.ThreeExtraKicksPack:
						if(GameFlowController.debitCoins(Constants.PRICE_ExtraKicks)){
							Google.analytics.logEvent("Store", "Items", "PurchaseCompleted", "Extra Kicks Package", 1);
							// One price adds 3 to the stored extra-kick count.
							GameFlowController.addItem(PlayerPrefsKeys.ExtraKicks.ToString(), 3);
							audio.Play();
						}else{
							notEnoughCoins();
						}
						break;
					case Items.ExtraTime:
						if(GameFlowController.debitCoins(Constants.PRICE_ExtraTime)){
							Google.analytics.logEvent("Store", "Items", "PurchaseCompleted", "Extra Time Package", 1);
							GameFlowController.addItem(PlayerPrefsKeys.ExtraTime.ToString(), 1);
							audio.Play();
						}else{
							notEnoughCoins();
						}
						break;
					case Items.BallLevel:
						if(GameFlowController.debitCoins(coinsToDebit)){
							Google.analytics.logEvent("Store", "Items", "PurchaseCompleted", "Ball Level", 1);
							GameFlowController.addItem(PlayerPrefsKeys.BallLevel.ToString(), 1);
							audio.Play();
						}else{
							notEnoughCoins();
						}
						break;
					case Items.ShirtLevel:
						if(GameFlowController.debitCoins(coinsToDebit)){
							Google.analytics.logEvent("Store", "Items", "PurchaseCompleted", "Shirt Level", 1);
							GameFlowController.addItem(PlayerPrefsKeys.ShirtLevel.ToString(), 1);
							audio.Play();
						}else{
							notEnoughCoins();
						}
						break;
					case Items.NoAds:
						if(GameFlowController.debitCoins(Constants.PRICE_NoAds)){
							Google.analytics.logEvent("Store", "Items", "PurchaseCompleted", "No Ads", 1);
							GameFlowController.addItem(PlayerPrefsKeys.NoAds.ToString(), 1);
							audio.Play();
						}else{
							notEnoughCoins();
						}
						break;
					default:
						Debug.LogError("Something went wrong when selecting what item to buy.");
						break;
				}
				// Runs after every YES, paid or not, so the counters and item states match the
				// saved data.
				refreshScreen();
				break;
			case PopupScreen.Button.NO:
				Google.analytics.logEvent("Store", "Items", "PurchaseCanceled", currItemSelection.ToString(), 1);
				break;
			case PopupScreen.Button.OK:
				break;
		}
	}
	
	/// <summary>
	/// Reloads the three counters, rechecks every managed list item and redraws both upgrade items.
	/// </summary>
	private void refreshScreen(){
		updateCoinsText();
		CheckManagedItems();
		ballItem.refresh();
		shirtItem.refresh();
	}
	#endregion
	
	/// <summary>
	/// Moves one entry right in the active list and stops at the last one; with an empty list the
	/// index stays 0.
	/// </summary>
	public void scrollToNextItemAtRight(){
		int itemCount = isAtCoinsPanel ? listCoins.Count : listItens.Count;
		if(itemIndex < itemCount - 1){
			itemIndex++;
		}
		if(!isAtCoinsPanel){
			listItens.ScrollToItem(itemIndex, 0.2f);
		}else{
			listCoins.ScrollToItem(itemIndex, 0.2f);
		}
	}
	
	/// <summary>
	/// Moves one entry left and stops at 0; it still scrolls when already at the edge, which just
	/// re-centres that entry.
	/// </summary>
	public void scrollToNextItemAtLeft(){
		if(itemIndex > 0){
			itemIndex--;
		}
		if(!isAtCoinsPanel){
			listItens.ScrollToItem(itemIndex, 0.2f);
		}else{
			listCoins.ScrollToItem(itemIndex, 0.2f);
		}
	}
}
