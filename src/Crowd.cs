/*
 * Plays the crowd sprite's celebration animation on each goal. It subscribes to GoalManager's
 * static event only while enabled.
 */
using UnityEngine;

// Crowd do jogo
public class Crowd : MonoBehaviour {
	private PackedSprite crowdSprite;

	// Use this for initialization
	void Start () {
		crowdSprite = this.GetComponent<PackedSprite>();
    }
    private void OnEnable()
    {
        GoalManager.goalScoredEvent += OnGoalScored;
    }

    private void OnDisable()
    {
        GoalManager.goalScoredEvent -= OnGoalScored;
    }
  
    private void OnGoalScored()
    {
        this.crowdSprite.PlayAnim("celebration");
    }
}
