/*
 * Shows hint animations while the player waits to kick. setup starts an idle timer and registers
 * for kick events. Update then shows the next of three swipe hints once the timer passes
 * Constants.TimeToShowTutorial, hides the hints on a press and restarts the timer on release. A
 * kick or disableTutorial stops the hints until setup runs again.
 */
using UnityEngine;

public class TutorialController : MonoBehaviour, IKickListener {

	public GameFlowController gameFlowController;

	int tutorialTotal = 3;
	
	public GameObject forward;
	public GameObject right;
	public GameObject left;
	public GameObject aim;

	/// <summary>
	/// Starts as true, so the first mouse press in Update hides the aim hint even before setup has
	/// run.
	/// </summary>
	bool isShowingTutorialAim = true;

	float playTime;
	float startTime;
	int seconds;
	
	int tutorialIndex;

	bool isShowingTutorial;
	bool initialized;

	bool kicked;
	
	public void init()
	{
		disableTutorial();
	}
	
	public void setup()
	{
		disableTutorial();
		startTime = Time.time;
		isShowingTutorial = false;
		initialized = true;
		kicked = false;
		gameFlowController.inputManager.registerListener(this);
	}
	
	void startTutorial(Tutorial tutorial){
		switch(tutorial){
			case Tutorial.Forward:
			enableTutorial(forward, true, "tutorial_hand");
				break;
			case Tutorial.Left:
			enableTutorial(left, true, "tutorial_hand_left");
				break;
			case Tutorial.Right:
			enableTutorial(right, true, "tutorial_hand_right"); 
				break;
		}
	}
	
	public void showTutorialAim(){
		isShowingTutorialAim = true;
		enableTutorial(aim, true, "tutorial_hand_aim");
	}

	public void StopTutorialAim(){
		isShowingTutorialAim = false;
		enableTutorial(aim, false, string.Empty);
	}

	void enableTutorial(GameObject tutorial, bool enable, string anim){
		gameFlowController.hudManager.enableHUD(tutorial, enable);
		// An empty animation name means hide only; otherwise the tutorial object needs a child
		// named "hand" with an Animation component.
		if(anim!=string.Empty){
			tutorial.transform.Find("hand").animation.Play(anim);
		}
	}
	
	public void disableTutorial(){
		initialized = false;
		stopTutorial();
	}

	void stopTutorial(){
		enableTutorial(forward, false, string.Empty);
		enableTutorial(right, false, string.Empty);
		enableTutorial(left, false, string.Empty);
		enableTutorial(aim, false, string.Empty);
	}
	
	void Update(){
		if(isShowingTutorialAim){
			if(Input.GetMouseButtonDown(0)){
				StopTutorialAim();
			}
		}
	
		if(initialized){
			if(Input.GetMouseButtonDown(0)){
				stopTutorial();
			}
			else if(Input.GetMouseButtonUp(0)){
				isShowingTutorial = false;
				startTime = Time.time;
			}
			else if(!isShowingTutorial && !kicked){
				playTime = Time.time - startTime;
				// The modulo wraps the elapsed time every 60 seconds, so 65.3 s gives 5 and a long
				// idle is measured only by its remainder.
				seconds = (int)(playTime % 60);
				if(seconds > Constants.TimeToShowTutorial){
					isShowingTutorial = true;
					// Cycles the index 1, 2, 3, 1, and so on: at 3 it resets to 0 before the
					// increment, so Forward, Left and Right are chosen in turn.
					if(tutorialIndex >= tutorialTotal){
						tutorialIndex = 0;
					}
					tutorialIndex ++;
					
					if(tutorialIndex==1){
						startTutorial(Tutorial.Forward);
					}
					else if(tutorialIndex==2){
						startTutorial(Tutorial.Left);
					}
					else if(tutorialIndex==3){
						startTutorial(Tutorial.Right);
					}
				}
			}
		}
	}
	
	public void kickedBall(){
		kicked = true;
		disableTutorial();
	}
}
