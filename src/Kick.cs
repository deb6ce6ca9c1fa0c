/*
 * Holds one swipe's kick: shot direction, curl direction and curl force, and swipe duration. All
 * four are set together by setData and are read-only afterwards.
 */
using UnityEngine;

public class Kick {
	private Vector3 dir;
	private Vector3 curlingDir;
	private float curlingForce;
	private float swipeTime;
	
	public Kick ()
	{

	}

	public Vector3 CurlingDir {
		get {
			return curlingDir;
		}
	}

	public float CurlingForce {
		get {
			return curlingForce;
		}
	}

	public Vector3 Dir {
		get {
			return dir;
		}
	}

	public float SwipeTime {
		get {
			return swipeTime;
		}
	}
	
	/// <summary>
	/// Stores the arguments exactly as given, with no normalizing or clamping.
	/// </summary>
	public void setData (float shootTime, Vector3 shootDirection, float curlingForce, Vector3 curlingDir)
	{
		this.swipeTime = shootTime;
		this.dir = shootDirection;
		this.curlingForce = curlingForce;
		this.curlingDir = curlingDir;
	}
}
