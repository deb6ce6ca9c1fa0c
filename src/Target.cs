/*
 * Shows a target marker at a given position and, when a zone is hit, a label with that zone's
 * points multiplied by a bonus.
 */
using UnityEngine;

public class Target : MonoBehaviour {

	public SpriteText label;
	public Animation label_anim;
	public Transform kickCamera;

	public void show(Vector3 pos){
		gameObject.active = true;
		transform.position = pos;
	}
	public void hide(){
		gameObject.active = false;
		label.gameObject.active = false;
	}

	public void showLabelScore(string zoneName,int bonus){
		label.gameObject.active = true;
		checkZonePoints (zoneName,bonus);
	}
	
	/// <summary>
	/// The zone name picks the score constant; for example, bonus 2 on Collider_Top_Middle shows
	/// "+" and twice TOP_MIDDLE_SCORE. A name not in the list keeps the previous text and plays the
	/// bottom animation.
	/// </summary>
	private void checkZonePoints(string zoneName,int bonus){
		bool onTop = false;
		switch(zoneName){
			case "Collider_Bottom_Left":
				label.Text = "+" + (Constants.BOTTOM_CORNER_SCORE*bonus).ToString();
				break;
			case "Collider_Bottom_Middle":
				label.Text = "+" + (Constants.BOTTOM_MIDDLE_SCORE*bonus).ToString();
				break;
			case "Collider_Bottom_Right":
				label.Text = "+" + (Constants.BOTTOM_CORNER_SCORE*bonus).ToString();
				break;
		
			case "Collider_Top_Left":
			label.Text = "+" + (Constants.TOP_CORNER_SCORE*bonus).ToString();
				onTop = true;
				break;
			case "Collider_Top_Middle":
			label.Text = "+" + (Constants.TOP_MIDDLE_SCORE*bonus).ToString();
				onTop = true;
				break;
			case "Collider_Top_Right":
			label.Text = "+" + (Constants.TOP_CORNER_SCORE*bonus).ToString();
				onTop = true;
				break;
		}
		
		if(onTop){
			label_anim.Play("target_score_label_top");
		}
		else{
			label_anim.Play("target_score_label");
		}
		
		// Turns the target to face the same way as the kick camera so the label reads from the
		// player's view.
		transform.forward =  kickCamera.transform.forward;
	}
}
