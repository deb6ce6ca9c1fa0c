/*
 * Holds a GameFlowController reference for the pause menu; enabling it runs no code.
 */
using UnityEngine;

public class CoinsQtyPauseMenu : MonoBehaviour {
    public GameFlowController gameFlowController;

    void OnEnable()
    {
    }
	
}
