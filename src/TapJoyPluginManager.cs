using UnityEngine;
using System;

public class TapJoyPluginManager : MonoBehaviour {
	public GameFlowController gameManager;
	bool hideBanner;

	void Start () {
		JavaVM.AttachCurrentThread();
		TapjoyPlugin.EnableLogging( true );
		
		// set the callback game object name
		TapjoyPlugin.SetCallbackHandler( "TapJoyPluginManager" );
		// methods will be called on the game object this script is attached to
		
		// connect to Tapjoy automatically
		TapjoyPlugin.RequestTapjoyConnect(Constants.TapJoyID, Constants.TapJoySecretID);
		
		// init Tapjoy Video Advertising early to prefetch videos
		TapjoyPlugin.InitVideoAd();
		
		TapjoyPlugin.SetEarnedPointsNotifier();
		
		TapjoyPlugin.SetUserDefinedColorWithIntValue( 21913 );
		
		// initializing virtual goods
		TapjoyPlugin.InitVirtualGoods();
		
		// query tap points to make sure points have been synced
		TapjoyPlugin.GetTapPoints();
	}
	
	// update the tap points
	public void TapPointsLoaded( string message )
	{
		print( "TapPointsLoaded: " + message );
	}
	
	// error updating tap points
	public void TapPointsLoadedError( string message )
	{
		print( "TapPointsLoadedError: " + message );
	}
	
	// you spent tap points
	public void TapPointsSpent( string message )
	{
		print( "TapPointsSpent: " + message + " Total Tap Points: " + TapjoyPlugin.QueryTapPoints() );
	}
	
	// error spending tap points
	public void TapPointsSpendError( string message )
	{
		print( "TapPointsSpendError: " + message );
	}
	
	// tap points were awarded
	public void TapPointsAwarded( string message )
	{
		print( "TapPointsAwarded: " + message );
	}
	
	// error receiving awarded tap points
	public void TapPointsAwardError( string message )
	{
		print( "TapPointsAwardError: " + message );
	}
	
	// currency was earned through the app banner
	public void CurrencyEarned( string message )
	{
		print( "CurrencyEarned: " + message );	
		gameManager.popupScreen.setText("Congrats! You earned " + message + " coins!");
		gameManager.popupScreen.show(PopupScreen.PopupType.OK);
		
		int pCoins = Convert.ToInt32(message);
		GameFlowController.addItem(PlayerPrefsKeys.Coins.ToString(),pCoins);
		
		TapjoyPlugin.SpendTapPoints(pCoins);	
		gameManager.storeManager.updateCoinsText();
		Google.analytics.logEvent("TapJoy","CurrencyEarned",message);
	}
	
	// a featured app was loaded
	public void FeaturedAppLoaded( string message )
	{
		Debug.Log( "FeaturedAppLoaded: " + message );		
		TapjoyPlugin.ShowFeaturedAppFullScreenAd();
	}
	
	// error loading featured app, maybe there are none available or you already viewed them
	public void FeaturedAppError( string message )
	{
		Debug.Log( "FeaturedAppError: " + message );
	}
	
	// tap points banner loaded
	public void DisplayAdLoaded( string message )
	{
		print( "DisplayAdLoaded: " + message );

		if(!hideBanner){
			TapjoyPlugin.ShowDisplayAd();
		}
	}
	
	// error loading tap points banner
	public void DisplayAdError( string message )
	{
		print( "DisplayAdError: " + message );
	}
	
	// video is available to be viewed
	public void VideoReady( string message )
	{
		print( "VideoReady: " + message );
	}
	
	// error loading video
	public void VideoError( string message )
	{
		print( "VideoError: " + message );
	}
	
	// user has finished viewing a video
	public void VideoComplete( string message )
	{
		print( "VideoComplete: " + message );
	}
	
	// user has finished buying a virtual good
	public void VirtualGoodsDownloadListener( string message )
	{
		print( "VirtualGoodsDownloadListener: " + message );
	}
	
	
	public void showOfferWall () {
		Google.analytics.logEvent("TapJoy","OfferWall","Show");
		
		if (Application.platform == RuntimePlatform.Android || Application.platform == RuntimePlatform.IPhonePlayer) {
			TapjoyPlugin.ShowOffers();
		}
	}
}
