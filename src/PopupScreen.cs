/*
 * Runs a shared popup. setText sets the message, and show enables the parent object with either
 * YES and NO or a single OK button. Each button hides the popup, then raises the static onClicked
 * event with the pressed button. Because the event is static, every subscriber receives every
 * popup's presses.
 */
using UnityEngine;

public class PopupScreen : MonoBehaviour
{
	public SpriteText message;
	public GameObject btn_OK, btn_YES, btn_NO;
	
	public static event OnClicked onClicked;

	public delegate void OnClicked (PopupScreen.Button pressedBtn);
		
	public void show (PopupType type)
	{
		switch (type) {
		case PopupType.CONFIRMATION:
			GameFlowController.enableGO (transform.parent.gameObject, true);
			GameFlowController.enableGO (btn_NO, true);
			GameFlowController.enableGO (btn_YES, true);
			GameFlowController.enableGO (btn_OK, false);
			break;
		case PopupType.OK:
			GameFlowController.enableGO (transform.parent.gameObject, true);
			GameFlowController.enableGO (btn_NO, false);
			GameFlowController.enableGO (btn_YES, false);
			GameFlowController.enableGO (btn_OK, true);
			break;
		default:
			break;
		}
	}
	
	public void hide ()
	{
		transform.parent.gameObject.active = false;
	}
	
	public void setText (string text)
	{
		message.Text = text;
	}
	
	public void btnNOPressed ()
	{		
		// Hiding comes first, so a handler can show a new popup without it being hidden straight
		// afterwards.
		hide ();		
		if (onClicked != null)
			onClicked (Button.NO);
	}
	
	public void btnYESPressed ()
	{
		hide ();
		if (onClicked != null)
			onClicked (Button.YES);
	}
	
	public void btnOKPressed ()
	{
		hide ();
		if (onClicked != null)
			onClicked (Button.OK);
	}
	
	public enum Button
	{
		YES,
		NO,
		OK
	}

	public enum PopupType
	{
		CONFIRMATION,
		OK
	}
}
