/*
 * Controls the goal-zone highlight renderers held as this object's children. Start, init and reset
 * hide all of them, and enableZone toggles one by child name when a zone is hit.
 */
using UnityEngine;

public class ScoreManager : MonoBehaviour
{
	public GameFlowController gameFlowController;

	private void Start ()
	{
		enableAllZones (false);
	}
	

	private void Update ()
	{		
	}

	public void init ()
	{
		Debug.Log("Initializing ScoreManager");
		enableAllZones (false);
	}
	
	public void enableAllZones (bool enable)
	{
		for (int i = 0; i < transform.childCount; i++) {
			transform.GetChild (i).renderer.enabled = enable;
		}
	}
	
	public void enableZone (bool enable, string name)
	{
		// The name must match a direct child exactly; FindChild returns null otherwise.
		transform.FindChild (name).renderer.enabled = enable;
	}
	
	public void reset ()
	{
		Debug.Log("Reseting ScoreManager");
		enableAllZones (false);
	}
}
