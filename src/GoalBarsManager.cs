using UnityEngine;
using System.Collections.Generic;

public class GoalBarsManager : MonoBehaviour 
{
	public DefaultFX audioFX;
	public bool playSoundOnCollision;
	private List<IGoalBarsListener> barListeners = new List<IGoalBarsListener>();

	//Bar Listener functions
	public void registerListener(IGoalBarsListener listener)
	{
		Debug.Log("Registering Bar Listener");
		if(!barListeners.Contains(listener))
		{
			barListeners.Add(listener);
		}
	}//End registerListener

	public void unregisterListener(IGoalBarsListener listener)
	{
		barListeners.Remove(listener);
	}//End unregisterListener
	
	private void dispatchBarEvent()
	{
		for(int i=0; i<barListeners.Count; i++)
		{
			barListeners[i].OnBarCollision();
		}//End for
	}//End dispatchBarEvent

	//Collision Listener
	void OnCollisionEnter(Collision collision) 
	{
		if(playSoundOnCollision)
			audioFX.PlayFX();

		dispatchBarEvent();
	}//End OnCollisionEnter

} // End class GoalBarsManager
