/*
 * Reports a missed goal whenever any collider enters this trigger: it plays the effect from the
 * DefaultFX component on the same object, then calls missedGoal on each registered listener in
 * order.
 */
using UnityEngine;
using System.Collections.Generic;

public class TriggerMissedGoal : MonoBehaviour {

	private List<IMissedGoalListener> missedListenerList=new List<IMissedGoalListener>();

	public void init() {

	}
	
	public void registerListener( IMissedGoalListener listener ) {
		if(!missedListenerList.Contains(listener))
			missedListenerList.Add(listener);
	}
	
	public void unregisterListener( IMissedGoalListener listener ) {
		missedListenerList.Remove(listener);
	}

	void dispatchEvent(){
		GetComponent<DefaultFX>().PlayFX();	
		for(int i=0;i<missedListenerList.Count;i++)
			missedListenerList[i].missedGoal();
	}

	void OnTriggerEnter(Collider other) {
		dispatchEvent();		
	}
}
