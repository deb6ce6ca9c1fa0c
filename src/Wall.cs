/*
 * Moves the defensive wall to the current free-kick mark and picks poses and shirts for its
 * players.
 */
using UnityEngine;
using System.Collections.Generic;

public class Wall : MonoBehaviour {

	public FreeKickPositionManager fkPositionManager;
	public List<Mesh> playerPoses = new List<Mesh>();
	public List<Material> shirtModelsList = new List<Material>();

	void Start () {
	
	}
	
	void Update () {
	
	}

	public void setWallToPosition(){
		Transform markTransform = fkPositionManager.CurrentMark.FindChild("WallMark");
		// Setting the parent, zeroing the local position and then clearing the parent leaves the
		// wall at the mark's world position, because Unity keeps world position when the parent is
		// cleared.
		transform.parent = markTransform;
		transform.localPosition = Vector3.zero;
		transform.parent = null;
		transform.rotation = markTransform.rotation;
		
		// Children 1 to 4 each get a random pose from the first three meshes, since the int Range
		// upper bound is exclusive; child 0 is left unchanged.
		transform.GetChild(1).GetComponent<MeshFilter>().mesh = playerPoses[Random.Range(0,3)];
		transform.GetChild(2).GetComponent<MeshFilter>().mesh = playerPoses[Random.Range(0,3)];
		transform.GetChild(3).GetComponent<MeshFilter>().mesh = playerPoses[Random.Range(0,3)];
		transform.GetChild(4).GetComponent<MeshFilter>().mesh = playerPoses[Random.Range(0,3)];	
	}

	public bool setWallShirts(){
		float teste = Random.value;
		// The index runs from 0 to the stored shirt level inclusive, so level 2 picks 0, 1 or 2,
		// and all four players share that one material.
		int index = Random.Range(0,(GameFlowController.LoadData(PlayerPrefsKeys.ShirtLevel.ToString())+1));
		
		transform.GetChild(1).gameObject.renderer.material = shirtModelsList[index];
		transform.GetChild(2).gameObject.renderer.material = shirtModelsList[index];
		transform.GetChild(3).gameObject.renderer.material = shirtModelsList[index];
		transform.GetChild(4).gameObject.renderer.material = shirtModelsList[index];
		return false;
	}
}
