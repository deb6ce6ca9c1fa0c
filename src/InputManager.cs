/*
 * Turns a swipe across the ball into a kick, outside Aiming and Replay. A press records where and
 * when the touch began, and while it is held a ray from the kick camera collects points on the
 * ball. The kick fires when the ray moves from the ball onto another collider, or on release after
 * touching the ball. It then shoots the ball, stores the kick and notifies listeners.
 */
using UnityEngine;
using System.Collections.Generic;

public class InputManager : MonoBehaviour {
	
	private bool shooting;
	
	private Vector3 startPos;
	private bool startedTouch;
	
	private List<IKickListener> kickListeners;
	private bool insideBall;
	private Vector3 curlDir = Vector3.zero;	
	private List<Vector3> ballHits = new List<Vector3>();
	private Kick lastKick = new Kick();	
	
	public GameFlowController gameFlowController;
	private Ball ball;
	private float startTime;
	private float seconds;
	
	public bool Shooting { get { return shooting; } private set { shooting = value; } }
	
	public Kick LastKick { get { return lastKick; } }
	
	
	
	/// <summary>
	/// Must run before registerListener, which adds to the list created here.
	/// </summary>
	public void init () {
		Debug.Log("Initializing InputManager");
		kickListeners = new List<IKickListener> ();
	}
	
	void Update () {
		
		if (gameFlowController.CurrentState == GameFlowController.GameState.Aiming ||
		    gameFlowController.CurrentState == GameFlowController.GameState.Replay) {
			return;
		}
				
		// fetch current ball garbage colected reference
		ball = gameFlowController.ball;
		// we should not call every frame,
		// but i opted by this as it is cheaper than having the references
		// spanning along levels
		
		if (Input.GetMouseButtonDown(0)) {
			startedTouch = true;
			startPos = Input.mousePosition;
			startTime = Time.time;
			
			if (Settings.Debug) Debug.Log("BUTTON DOWN");
		} else {
			if (Input.GetMouseButtonUp(0)) {
				if (Settings.Debug) Debug.Log("BUTTON UP");
				if (!Shooting && insideBall) {
					kick (Input.mousePosition);
				}
				startedTouch = false;
				insideBall = false;
			}
			
			// Only a ray that hits some collider can change state; a miss leaves the touch pending
			// until release.
			if (!Shooting && startedTouch) {
				
				if (Settings.Debug) Debug.Log ("NOT SHOOTING STARTED TOUCH");
				
				Vector3 mousePos = Input.mousePosition;
				
				Ray r = gameFlowController.kickBallCamera.ScreenPointToRay (mousePos);
				
				if (Settings.Debug) Debug.DrawRay(r.origin,r.direction,Color.clear);
				
				RaycastHit hit;
				if (Physics.Raycast(r, out hit)) {
					if (hit.transform.gameObject.tag == "Ball") {
						
						if (Settings.Debug) Debug.Log ("TOUCHING THE BALL");
						
						insideBall = true;
						
						curlDir = hit.transform.gameObject.transform.position - hit.point;
						
						ballHits.Add (hit.point);
						
					} else if (startedTouch && insideBall) {

						if (Settings.Debug) Debug.Log ("KICK");
						// if not, shoot the direction
						kick(mousePos);
						
					} 
				}
			}
		}
		
		// Elapsed hold time wraps at 60, so a 61.5 s hold becomes 1.5 s.
		if (startedTouch) {
			seconds = (Time.time - startTime) % 60;
		}
	}
	
	private void kick (Vector3 mousePosition) {
		Vector3 dragVector = (mousePosition - startPos);
		
		if (Settings.Debug) Debug.Log ("StartPosition: " + startPos + " Mouse Position: " + mousePosition + " Magnitude: " + dragVector.magnitude+ " Dir " + dragVector.normalized);
		// The screen drag is added to the ball's forward axis and the height is overwritten.
		// Dragging straight up gives (0,1,0)+(0,0,1), which becomes (0,0.4,1).
		Vector3 shootDirection = dragVector.normalized + ball.gameObject.transform.forward;
		
		shootDirection.y = 0.4f;
		
		if (Settings.Debug) Debug.Log("Shoot Direction: " + shootDirection);
		
		if (Settings.Debug) {
			Debug.DrawRay (ball.transform.position, ball.gameObject.transform.forward, Color.black, 10);
			Debug.DrawRay (ball.transform.position, dragVector.normalized, Color.magenta, 10);
			Debug.DrawRay (ball.transform.position, shootDirection, Color.cyan, 10);
			
			Debug.DrawLine(ball.transform.position,ballHits[ballHits.Count / 2],Color.green,10);
		}
		
		curlDir.Normalize ();
		
		// insideBall is only set alongside adding a hit, so the list is non-empty. With more than
		// two hits the middle one is used: ball x 0 and hits 0.1, 0.05, -0.02, -0.08 give index 2
		// and a curl of 0.02.
		float curlAmount = 0.0f;
		if (ballHits.Count > 2) {
			curlAmount = ball.transform.position.x - ballHits[ballHits.Count / 2].x;
		} else {
			curlAmount = ball.transform.position.x - ballHits[ballHits.Count - 1].x;
		}
		
		lastKick.setData (seconds, shootDirection, curlAmount, curlDir);
		ball.Shoot(seconds, shootDirection, curlAmount, curlDir);
		gameFlowController.aimCamera.gameObject.active = true;
		
		// Stays true until reset, so no second kick can fire.
		Shooting = true;
		startedTouch = false;
		
		dispatchEvent ();
	}
	
	public void reset () {
		Debug.Log("Reseting InputManager");
		ballHits.Clear();
		Shooting = false;
		startedTouch = false;
		insideBall = false;
		startPos = Vector3.zero;
		startTime = 0;
	}
	
	public void registerListener (IKickListener listener) {
		Debug.Log("Registering InputManager Listener");
		// Duplicates are ignored, so each listener gets one kickedBall per kick.
		if (!kickListeners.Contains (listener) ){
			kickListeners.Add(listener);
		}
	}
	
		
	private void dispatchEvent () {
		for (int i = 0; i < kickListeners.Count; i++) {
			kickListeners[i].kickedBall();
		}
	}
}
