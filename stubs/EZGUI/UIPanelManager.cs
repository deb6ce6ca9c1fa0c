// Stand-in for the EZ GUI UIPanelManager: moving back a panel only prints.
using UnityEngine;

public class UIPanelManager : MonoBehaviour
{
	public void MoveBack()
	{
		Debug.Log(name + ": the menu moves back one panel");
	}
}
