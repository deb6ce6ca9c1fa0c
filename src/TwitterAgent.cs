/*
 * Posts status updates to Twitter on Android. init must run first, because the post methods do
 * nothing before it. A post stores its text in _message; if the user is not logged in, it opens
 * the login dialog and returns, and loginDidSucceedEvent later sends the stored text. OnEnable and
 * OnDisable add and remove the same static handlers, so re-enabling the component does not attach
 * them twice.
 */
using UnityEngine;

public class TwitterAgent : MonoBehaviour {
	public GameFlowController gameManager;
	
	bool _initialized;
	string _message;
	
	void OnEnable(){
		TwitterAndroidManager.loginDidSucceedEvent += loginDidSucceedEvent;
		TwitterAndroidManager.loginDidFailEvent += loginDidFailEvent;
		TwitterAndroidManager.requestSucceededEvent += requestSucceededEvent;
		TwitterAndroidManager.requestFailedEvent += requestFailedEvent;
		TwitterAndroidManager.twitterInitializedEvent += twitterInitializedEvent;
	}
	
	void OnDisable(){
		TwitterAndroidManager.loginDidSucceedEvent -= loginDidSucceedEvent;
		TwitterAndroidManager.loginDidFailEvent -= loginDidFailEvent;
		TwitterAndroidManager.requestSucceededEvent -= requestSucceededEvent;
		TwitterAndroidManager.requestFailedEvent -= requestFailedEvent;
		TwitterAndroidManager.twitterInitializedEvent -= twitterInitializedEvent;
	}
	
	
	#region example interaction methods
	
	void loginDidSucceedEvent( string username )
	{
		Debug.Log( "loginDidSucceedEvent.  username: " + username );
		
		// Sends the text in _message, which completes a post that was waiting on login.
		SendMessage();
	}
	
	
	void loginDidFailEvent( string error )
	{
		Debug.Log( "loginDidFailEvent. error: " + error );
	}
	
	
	void requestSucceededEvent( object response )
	{		
		// A successful request shows a thank-you popup and logs an analytics event; failures are
		// only written to the log.
		gameManager.popupScreen.setText("Thank you! Your tweet was sent with success!");
		gameManager.popupScreen.show(PopupScreen.PopupType.OK);
		Google.analytics.logEvent("Twitter","POST","Success");
	}
	
	
	void requestFailedEvent( string error )
	{
		Debug.Log( "requestFailedEvent. error: " + error );
	}	
	
	void twitterInitializedEvent()
	{
		Debug.Log( "twitterInitializedEvent" );
	}
	
	#endregion
	
	
	public void init() {
		TwitterAndroid.init( Constants.TwitterConsumerKey, Constants.TwitterConsumerSecret );
		_initialized = true;
	}
	
	
	public void PostScoreMessage(int score, GameMode gameMode) {
		if(_initialized){
			// The text includes the score and the name of the game mode's enum value.
			_message = "I scored "+ score +" points on Soccer Free Kicks "+ gameMode.ToString() +" mode. Try to beat that! links.example/freekicks #soccerfreekicks";
			
			if( !TwitterAndroid.isLoggedIn() ) {
				TwitterAndroid.showLoginDialog();
				return;
			}
			
			SendMessage();
		}
	}
	public void PostMainMenuMessage() {
		if(_initialized){
			// Constants.isPaid chooses which edition's announcement text is posted.
			if(Constants.isPaid){
				_message = string.Format("I just started playing Soccer Free Kicks Deluxe on Android. The best Soccer game! http://links.example/freekicks-deluxe #soccerfreekicks");
			}
			else{
				_message = string.Format("I just started playing Soccer Free Kicks on Android. The best FREE Soccer game! http://links.example/freekicks #soccerfreekicks");
			}
			
			
			if( !TwitterAndroid.isLoggedIn() ) {
				TwitterAndroid.showLoginDialog();
				return;
			}
			
			SendMessage();
		}
	}
	void SendMessage() {
		TwitterAndroid.postUpdate( _message );
	}
}
