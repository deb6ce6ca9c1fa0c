/*
 * Hides its lock object on every enable once the mode's saved flag (mode name plus "Mode") is 1 or
 * the app is paid.
 */
using UnityEngine;

public class Lock : MonoBehaviour
{
	#region Properties
	public GameMode mode;
	#endregion
	
	private void OnEnable ()
	{
		if (GameFlowController.LoadData (mode.ToString () + "Mode") == 1 || Constants.isPaid) {
			gameObject.active = false;
		}		
	}
}
