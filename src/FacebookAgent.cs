/*
 * Posts a score or invite message to Facebook. The text is stored first. It is posted at once if
 * the session is valid, or after the login success event if a login had to be started. init must
 * be called with the app id before any post.
 */
using UnityEngine;

//Controle de repsota do login
public class FacebookAgent : MonoBehaviour {

	public GameFlowController gameManager;
	private string _message;

    public void init()
    {
        FacebookAndroid.init(Constants.FacebookAppId);
    }
    void OnEnable()
    {
        // Any login success while enabled posts the stored _message, so the message has to be set
        // before login is called.
        FacebookManager.loginSucceededEvent += facebookLogin;
    }

    void OnDisable()
    {
        FacebookManager.loginSucceededEvent -= facebookLogin;
    }

    void facebookLogin()
    {
        SendMessage();
        
    }

    public void PostScoreMessage(int score, GameMode gameMode)
    {
        _message = "I scored " + score + " points on Soccer Free Kicks " + gameMode.ToString() + " mode. Try to beat that!";

        if (!FacebookAndroid.isSessionValid())
        {
            FacebookAndroid.login();
        }
        else
        {
            SendMessage();
        }
    }

    public void PostMenuMessage()
    {
        if (Constants.isPaid)
        {
            _message = "I just started playing Soccer Free Kicks Deluxe on Android. The best Soccer game!";
        }
        else
        {
            _message = "I just started playing Soccer Free Kicks on Android. The best FREE Soccer game!";
        }

        if (!FacebookAndroid.isSessionValid())
        {
            FacebookAndroid.login();
        }
        else
        {
            SendMessage();
        }
    }

    private void SendMessage()
    {
        if (Constants.isPaid)
        {
            FacebookAndroid.showPostMessageDialogWithOptions("links.example/soccerfreekicksdeluxe", "Soccer Free Kicks Deluxe", string.Empty, _message);
        }
        else
        {
            FacebookAndroid.showPostMessageDialogWithOptions("links.example/soccerfreekicks", "Soccer Free Kicks", string.Empty, _message);
        }
        // Logged once the dialog is requested, not when the post completes.
        Google.analytics.logEvent("Facebook", "POST", "Success");
    }

}
