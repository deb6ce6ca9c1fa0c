/*
 * Turns a horizontal mouse or touch drag into yaw on the ball every frame. The total turn is
 * tracked in rot and clamped to plus or minus 45 degrees.
 */
using UnityEngine;

/**
 * Classe responsavel pela camera principal do jogo.
 */
public class AimCameraController : MonoBehaviour {
    private Vector3 startPos;
    private Vector3 lastPos;
    private bool startedTouch = false;
    public Ball ball;
    public GameFlowController gameFlowController;
    private float rot = 0;



    void Update () {
        // Trata os toques na tela
        handleTouch();
	}

    void handleTouch()
    {
        if (Input.GetMouseButtonUp(0))
        {
            startedTouch = false;
        }
        if (Input.GetMouseButtonDown(0) && startedTouch == false)
        {
            startedTouch = true;
            lastPos = Input.mousePosition;
        }

        if (startedTouch)
        {
            // Pixels moved since the last frame. A 300 pixel drag in a 0.02 s frame turns the ball
            // 6 degrees and adds 6 to rot.
            float val = (Input.mousePosition.x - lastPos.x);

            ball.gameObject.transform.Rotate(Vector3.up, Time.deltaTime * val);

            rot += val * Time.deltaTime;
            rot = Mathf.Clamp(rot, -45, 45);

            if (rot >= 45 || rot <= -45) {
                Debug.Log("Limiting");
                // Once the total reaches a limit, the incremental rotation is replaced by an
                // absolute one, so the ball stops at the clamp.
                ball.gameObject.transform.rotation = Quaternion.Euler(0, rot, 0);
            }
            lastPos = Input.mousePosition;
        }
    }

    /**
     * Reseta o nivel de rotacao do aim.
     */
    public void reset() {
        rot = Mathf.DeltaAngle(0, this.ball.transform.rotation.eulerAngles.y);
    }
}
