/*
 * Keeps one player's running totals: score, kicks, goals and per-zone hit counts, plus the points
 * of the latest scoring kick. setScore maps a goal-zone collider name to a base score, scales it
 * by bonus and curl, adds it to the total and logs the zone to analytics. reset zeroes every field
 * between games.
 */
using UnityEngine;
using System.Collections.Generic;

public class PlayerScore
{
	private int score;
	private int kicks;
	private int goals;
	
	/// <summary>
	/// Left and right share one counter per height, so six goal zones feed four tallies.
	/// </summary>
	private int topCorner;
	private int bottomCorner;
	private int topMiddle;
	private int bottomMiddle;
	
	/// <summary>
	/// Values of the latest scoring kick only; a miss or unknown zone leaves them at the previous
	/// kick's values.
	/// </summary>
	private int kickScore;
	private int goalScore;
	
	private static Dictionary<string,int> p;
	
	public int GoalScore {
		get {
			return goalScore;
		}
	}
	
	public int KickScore {
		get {
			return kickScore;
		}
	}
	
	public int BottomCorner {
		get {
			return bottomCorner;
		}
		set {
			bottomCorner = value;
		}
	}
	
	public int BottomMiddle {
		get {
			return bottomMiddle;
		}
		set {
			bottomMiddle = value;
		}
	}
	
	public int Goals {
		get {
			return goals;
		}
		set {
			goals = value;
		}
	}
	
	public int Kicks {
		get {
			return kicks;
		}
		set {
			kicks = value;
		}
	}
	
	public int Score {
		get {
			return score;
		}
		set {
			score = value;
		}
	}
	
	public int TopCorner {
		get {
			return topCorner;
		}
		set {
			topCorner = value;
		}
	}
	
	public int TopMiddle {
		get {
			return topMiddle;
		}
		set {
			topMiddle = value;
		}
	}

	/// <summary>
	/// Zeroes every counter, including the last-kick values shown by the HUD.
	/// </summary>
	public void reset ()
	{
		score = 0;
		kicks = 0;
		goals = 0;
		
		topCorner = 0;
		bottomCorner = 0;
		topMiddle = 0;
		bottomMiddle = 0;
		
		goalScore = 0;
		kickScore = 0;
	}
	
	/// <summary>
	/// bonus arrives already multiplied by the match factor and ball loot. Example: with a base
	/// score of 100, bonus 2 and curlingPoints 1.5, kickScore is floor(300) = 300 and score rises
	/// by 300.
	/// </summary>
	public void setScore (string zoneName, float bonus, float curlingPoints)
	{
		switch (zoneName) {
		
		case "Collider_Bottom_Left":
			bottomCorner++;
			goalScore = Constants.BOTTOM_CORNER_SCORE;
			// FloorToInt drops fractions, so 1 * 1.337 * 100 = 133.7 adds 133.
			kickScore = Mathf.FloorToInt (bonus * curlingPoints * goalScore);
			score += kickScore;
			Google.analytics.logEvent("Score", "GoalZone", "Bottom Left");
			break;
		case "Collider_Bottom_Middle":
			bottomMiddle++;
			goalScore = Constants.BOTTOM_MIDDLE_SCORE;
			kickScore = Mathf.FloorToInt (bonus * curlingPoints * goalScore);
			score += kickScore;
			Google.analytics.logEvent("Score", "GoalZone", "Bottom Middle");
			break;
		case "Collider_Bottom_Right":
			bottomCorner++;
			goalScore = Constants.BOTTOM_CORNER_SCORE;
			kickScore = Mathf.FloorToInt (bonus * curlingPoints * goalScore);
			score += kickScore;
			Google.analytics.logEvent("Score", "GoalZone", "Bottom Right");
			break;
		case "Collider_Top_Left":
			topCorner++;
			goalScore = Constants.TOP_CORNER_SCORE;
			kickScore = Mathf.FloorToInt (bonus * curlingPoints * goalScore);
			score += kickScore;
			Google.analytics.logEvent("Score", "GoalZone", "Top Left");
			break;
		case "Collider_Top_Middle":
			topMiddle++;
			goalScore = Constants.TOP_MIDDLE_SCORE;
			kickScore = Mathf.FloorToInt (bonus * curlingPoints * goalScore);
			score += kickScore;
			Google.analytics.logEvent("Score", "GoalZone", "Top Middle");
			break;
		case "Collider_Top_Right":
			topCorner++;
			goalScore = Constants.TOP_CORNER_SCORE;
			kickScore = Mathf.FloorToInt (bonus * curlingPoints * goalScore);
			score += kickScore;
			Google.analytics.logEvent("Score", "GoalZone", "Top Right");
			break;
		// An unrecognized name changes nothing, and the debug line then prints the previous kick's
		// values.
		default:
			break;
		}
		
		Debug.Log ("Goal Score: " + goalScore + " Curling: " + curlingPoints + " Kicks Score: " + kickScore + " Score: " + score);
	}
}
