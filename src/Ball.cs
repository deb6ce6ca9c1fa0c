/*
 * Launches the ball from a swipe and pushes it sideways on every physics step to make it curl,
 * until it touches anything. While it curls it builds up curl points, which the turn controller
 * prints. reset and setBallToFKMark prepare it for the next kick.
 */
using UnityEngine;
using System.Collections.Generic;

/**
 * Classe referente a bola do jogo.
 */
public class Ball : MonoBehaviour {
	private Vector3 angularVelocity;
	public float maxShootForce;
	private Transform mark;
    private bool needToCurl = false;
    private bool shooting = false;
    public GameFlowController gameManager;
    private float curlingPoints = 0f;
    private int angularForceX = 0;
    private bool stopCount = false;

	public List<Material> ballModelsList = new List<Material>();


	public Vector3 AngularVelocity
	{
		get { return angularVelocity; }
	}

    public bool Shooting
    {
        get
        {
            return shooting;
        }

        private set
        {
            shooting = value;
        }
    }

    public float CurlingPoints {
        get
        {
            // Divided by 100, with a floor of 1 and one decimal place. 237.5 raw points give 2.4,
            // and anything under 100 gives 1.
            float val = curlingPoints / 100;
            if (val < 1){
                return 1;
            }
            return (float) System.Math.Round(val, 1);
        }
    }

	// Use this for initialization
	void Start () {

    }
	
	// Update is called once per frame
	void FixedUpdate () {
        if (needToCurl)
        {
            // Applied on every physics step, so the curl keeps bending the path until a collision
            // clears needToCurl.
            rigidbody.AddForce(angularVelocity, ForceMode.Acceleration);

            if (!stopCount)
            {
                curlingPoints += angularForceX * Constants.CURLING_POINTS_PER_FRAME;
                gameManager.playerTurnController.printCurlingPoints(CurlingPoints);
            }
        }
	}

    /**
     * Trata o chute de efeito, como a velocidade e para onde o efeito dar√° a bola.
     */
	public void Shoot(float shootTime, Vector3 shootDirection, float curlingForce, Vector3 curlingDir)
	{
        curlingPoints = 0f;

        // Limita o tiro em 2 segundos
        if (shootTime > 2f)
        {
            shootTime = 2.0f;
        }

        // Shorter swipes hit harder. A 0.5 s swipe gives 1.5 times maxShootForce, and 2 s or more
        // gives no force.
        shootTime = 2f - shootTime;
        float shootForce = shootTime * maxShootForce;
        rigidbody.velocity = shootDirection * shootForce; // fires ahead
        
        // Debug do efeito
        if (Settings.Debug)
        {
            Debug.DrawRay(transform.position, curlingDir, Color.green, 10f);
        }
        angularVelocity = curlingDir * Mathf.Abs(curlingForce) * 100;

        // Sets the curl point rate per step. curlingDir.x 0.3 with curlingForce 0.5 gives an x of
        // 15, so each step adds 7.5 points.
        angularForceX = (int) Mathf.Floor(Mathf.Abs(angularVelocity.x));

        needToCurl = true;
        stopCount = false;
        shooting = true;
	}
    

    public void shootReplay()
    {
    }

    /** Seta a bolina no marcador de Free Kick */
    public void setBallToFKMark(Transform fkMark) {
        this.transform.position = fkMark.FindChild("BallMark").position;
        this.transform.rotation = fkMark.FindChild("BallMark").rotation;
    }

    private void OnCollisionEnter(Collision collision)
    {
        if (shooting)
        {
            needToCurl = false;
        }
    }

    /**
     * Reseta a bola.
     */
    public void reset()
    {
        Shooting = false;
        needToCurl = false;
        // Velocities are cleared while the body is non-kinematic, then it is made kinematic so
        // physics leaves it in place.
        this.enableKinematic(false);
        this.rigidbody.velocity = Vector3.zero;
        this.rigidbody.angularVelocity = Vector3.zero;
        this.transform.rotation = Quaternion.identity;
        enableKinematic(true);
    }

    public void enableKinematic(bool enable)
    {
        rigidbody.isKinematic = enable;
    }


    public void setBallModel()
    {
        // Random.Range excludes its int upper bound, so level 2 picks one of materials 0 to 2. The
        // list needs at least level plus one entries.
        this.gameObject.renderer.material = this.ballModelsList[Random.Range(0, GameFlowController.LoadData(PlayerPrefsKeys.BallLevel.ToString()) + 1)];
    }

    public void stopCurlingCount()
    {
        stopCount = true;
    }
}
