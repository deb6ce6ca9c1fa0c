/*
 * Draws editor gizmo lines from this object to the goal and to the wall, and stores both
 * distances.
 */
using UnityEngine;

//Calcula a distancia entre dois objetos
public class DistanceCalculator : MonoBehaviour {

	//Alvo do calculo
	public Transform goal;
	public Transform wall;

	//guarda o ultimo resultado para de distancia
	public float distToGoal;
	public float distToWall;

    public float DistToGoal
    {
        get { return distToGoal; }
    }

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {


	}

	/// <summary>
	/// Called only when the editor draws gizmos, so the distances are refreshed only then and
	/// otherwise keep their last values. Both targets must be set.
	/// </summary>
	void OnDrawGizmos(){

        if (this.goal != null && this.wall != null)
        {
            //Altera a cor do desenho
            Gizmos.color = Color.red;

            //Desenha uma linha entre o MAIN e o target
            Gizmos.DrawLine(this.transform.position, goal.position);

            Gizmos.color = Color.blue;
            Gizmos.DrawLine(this.transform.position, wall.position);

            Gizmos.color = Color.green;
            // The green rays show the forward direction of this object and of the wall.
            Gizmos.DrawRay(this.transform.position, this.transform.forward);
            Gizmos.DrawRay(wall.position, wall.transform.forward);

            //Calcula a distancia usando a magnitude do vetor
            distToGoal = (goal.transform.position - this.transform.position).magnitude;
            distToWall = (wall.transform.position - this.transform.position).magnitude;
        }
	}
}
