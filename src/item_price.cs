/*
 * Shows the price of one store item in a SpriteText on the same object. Fixed prices come straight
 * from Constants. Ball and shirt upgrades double in price with each saved level and read "Sold
 * Out" once the level cap is reached. Start sets the text once, and refresh can be called again to
 * re-read the saved levels.
 */
using UnityEngine;

public class item_price :MonoBehaviour 
{
	public StoreManager.Items item;
	// Use this for initialization
	void Start ()
	{
		refresh();
	}
	
	public void refresh ()
	{
		// Both levels are read on every call, whatever item this shows, so each refresh uses the
		// current saved level.
		int bl = GameFlowController.LoadData(PlayerPrefsKeys.BallLevel.ToString());
		int sl = GameFlowController.LoadData(PlayerPrefsKeys.ShirtLevel.ToString());

		// An item with no case here leaves the text unchanged.
		switch (item)
		{
			case StoreManager.Items.BallLevel:
				if(bl < Constants.MAX_BALL_LEVEL)
				{
					// The price doubles per level: at bl 0 it is twice PRICE_BonusBallLevel, and
					// at bl 2 it is eight times that price.
					GetComponent<SpriteText>().Text = (Constants.PRICE_BonusBallLevel * (int)Mathf.Pow(2,bl+1)).ToString();
				}
				else
				{
					GetComponent<SpriteText>().Text = "Sold Out";
				}
				break;
			case StoreManager.Items.ShirtLevel:
				if(sl < Constants.MAX_SHIRT_LEVEL)
				{
					GetComponent<SpriteText>().Text = (Constants.PRICE_ShirtLevel * (int)Mathf.Pow(2,sl+1)).ToString();
				}
				else
				{
					GetComponent<SpriteText>().Text = "Sold Out";
				}
				break;
			case StoreManager.Items.ThreeExtraKicksPack:
				GetComponent<SpriteText>().Text = Constants.PRICE_ExtraKicks.ToString();
				break;
			case StoreManager.Items.ExtraTime:
				GetComponent<SpriteText>().Text= Constants.PRICE_ExtraTime.ToString();
				break;
			case StoreManager.Items.SuddenDeathMode:
				GetComponent<SpriteText>().Text = Constants.PRICE_SuddenDeath.ToString();
				break;
			case StoreManager.Items.BeatTheClockMode:
				GetComponent<SpriteText>().Text = Constants.PRICE_BeatTheClock.ToString();
				break;
			case StoreManager.Items.TwoPlayersMode:
				GetComponent<SpriteText>().Text = Constants.PRICE_TwoPlayersMode.ToString();
				break;
			
			case StoreManager.Items.NoAds:
				GetComponent<SpriteText>().Text = Constants.PRICE_NoAds.ToString();
				break;
		}
	}
}
