/*
 * Detects goals. The first trigger entry after a reset places the target marker at the entry point
 * and raycasts forward from it to find a GoalScoreZone. It then notifies listeners of the zone
 * name, then of the goal, and finally raises the static goalScoredEvent. reset hides the marker
 * and re-arms detection, so each shot counts once.
 */
using UnityEngine;
using System.Collections.Generic;

public class GoalManager : MonoBehaviour 
{	
	public Target target;
	private bool scored;
	private List<IGoalListener> goalListeners = new List<IGoalListener>();
	public static event System.Action goalScoredEvent;
	
	public void init()
	{
		target.gameObject.active = false;
	}//End init

	//Trigger detection
	void OnTriggerEnter(Collider other) 
	{
		if(scored == false)
		{
			scored = true;
			// x and y come from the entering object. z is set back from the goal collider's centre
			// by half its extent; for example, a collider at z 10 with extent 2 gives z 9.
			target.show(new Vector3(other.gameObject.transform.position.x, other.gameObject.transform.position.y, collider.transform.position.z - collider.bounds.extents.z/2f));
			
			RaycastHit hit;
			if(Physics.Raycast(target.gameObject.transform.position, Vector3.forward, out hit))
			{
				if(Settings.Debug)
					Debug.DrawRay(target.gameObject.transform.position, Vector3.forward, Color.red, 10);
				
				// Only a hit tagged GoalScoreZone produces a zone event.
				if(hit.transform.gameObject.tag == "GoalScoreZone")
				{
					dispatchZoneEvent(hit.transform.gameObject.name);
				}
			}

			audio.Play();
			dispatchGoalEvent();
			if (goalScoredEvent != null)
				goalScoredEvent();
		}
	}//End OnTriggerEnter

	//Goal Listener functions
	public void registerListener(IGoalListener listener)
	{
		Debug.Log("Registering Goal Listener");
		if(goalListeners.Contains(listener) == false)
		{
			goalListeners.Add(listener);
		}
	}//End registerListener
	
	public void unregisterListener(IGoalListener listener)
	{
		goalListeners.Remove(listener);
	}//End unregisterListener
	
	private void dispatchGoalEvent()
	{
		for(int i = 0; i < goalListeners.Count; i++)
		{
			goalListeners[i].goalScored();
		}//End for
	}//End dispatchGoalEvent

	private void dispatchZoneEvent(string name)
	{
		for(int i = 0; i < goalListeners.Count; i++)
		{
			goalListeners[i].onGoalZoneScore(name);
		}//End for
	}//End dispatchZoneEvent

	public void reset()
	{
		Debug.Log("Reseting GoalManager");
		target.hide();
		scored = false;
	}//End reset	

} // End class GoalManager
