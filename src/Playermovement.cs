/*
 * Charges a jump while any key or touch is held and launches the ball to the other side on
 * release. Each FixedUpdate adds jumpStep to the charge while held; release turns the charge into
 * a height in StanceGenerator step units and solves for the vertical speed. OnTapStage handles
 * landings: the first marks the player ready and tells the stage. Later landings ignore a return
 * to the same stance, otherwise wait 0.2 seconds, check the ball is at rest, score center hits,
 * and raise the camera. When the camera move ends, a landing on the top stance spawns the next one
 * and adds score.
 */
using UnityEngine;
using DG.Tweening;

public class Playermovement : MonoBehaviour
{
	[SerializeField]
	private Vector3 jumpVelocity = new Vector3 (1F, 1F, 0F) * 10F;

	public float jumpStep = 0.2f;
	/// <summary>
	/// -1 while in flight, 0 when ready, above 0 while charging.
	/// </summary>
	private float jumping;

	private Rigidbody rb;
	private Vector3 beforeJumpPosition;
	private GameObject gameCamera;
	private bool ready;

	private Stance currentStance;
	private GameObject jumpTarget;

	void Awake()
	{
		rb = GetComponent<Rigidbody> ();

		jumpTarget = GameObject.Find ("JumpTarget");
        Destroy(jumpTarget);
		jumpTarget = null;
	}

    void OnSpawn()
    {
    }

    int scoreTimes;

	void Start () 
    {
		jumping = 0f;
		ready = false;
		gameCamera = GameObject.FindGameObjectWithTag("MainCamera");

        // Disabled at start, so FixedUpdate does not run until something enables this component.
        enabled = false;
	}		

	void FixedUpdate () 
    {
		Jump ();
	}

	void OnHolding()
	{
	}

	void OnHoldFinished()
	{
	}

	void Jump()
    {
        // jumping >= 0 excludes flight, so holding in mid air charges nothing.
        if (jumping >= 0 && (Input.anyKey || Input.touchCount > 0))
        {
            jumping += jumpStep;
            BroadcastMessage("OnHolding");
        }
        else if (jumping > 0 && (!Input.anyKey && Input.touchCount == 0))
        {
            beforeJumpPosition = transform.position;
            
            Vector3 velocity = jumpVelocity;
            // With MidX 2 and a horizontal speed of 10, the flight lasts 0.4 seconds.
            float flyingTime = MainGameController.Instance.MidX * 2 / jumpVelocity.x;
            float jumpHeight = jumping * StanceGenerator.StepUnit;
            Vector3 acceleration = Physics.gravity / rb.mass;
            // Solves y = vy·t + ½·a·t² for vy, so after flyingTime the ball is jumpHeight above
            // its start; a charge of 2 with StepUnit 0.5 gives a height of 1.
            velocity.y = (jumpHeight - 0.5f * acceleration.y * flyingTime * flyingTime) / flyingTime;
            // From the right half the ball flies left, so each jump crosses to the other side.
            if (transform.position.x >= MainGameController.Instance.MidX)
            {
                velocity.x *= -1;
            }
            rb.velocity = velocity;
            // -1 blocks new charging until a landing sets it back to 0.
            jumping = -1;
            BroadcastMessage("OnHoldFinished");
        }
	}

	void OnTapStage(Collision collision)
	{
		// First landing after spawn.
		if (ready == false) {
            currentStance = Stance.GetStanceFromObject(collision.gameObject);
            MainGameController.Instance.Stage.PlayerOnStance(currentStance);
			jumping = 0f;
			rb.velocity = Vector3.zero;
			rb.angularVelocity = Vector3.zero;
			ready = true;
		}
		else if(jumping != 0)
        {
            var st = Stance.GetStanceFromObject(collision.gameObject);
            rb.velocity = Vector3.zero;
            rb.angularVelocity = Vector3.zero;

            // Landing back on the same stance resets the charge without scoring or moving the
            // camera.
            if (st.gameObject == currentStance.gameObject)
            {
                jumping = 0;
                Debug.Log("No Jump");
                return;
            }

            this.DelayInvoke(0.2f, () =>
            {
                // Acts only if the ball is still at rest after 0.2 seconds, so it did not bounce
                // off.
                if (rb.velocity == Vector3.zero)
                {
                    var audio = st.GetComponent<AudioSource>();

                    // Within 0.1 in x of transform position minus local position counts as a
                    // center hit, raising the streak and sending OnBallTapped; an off-center hit
                    // resets it to 1, so three center hits after that give 2, 3, 4.
                    float collisionRange = Mathf.Abs(collision.contacts[0].point.x - (collision.transform.position - collision.transform.localPosition).x);
                    if (collisionRange > 0.1f)
                    {
                        scoreTimes = 1;
                    }
                    else
                    {
                        scoreTimes++;
                        st.BroadcastMessage("OnBallTapped", collision);
                    }

                    Vector3 cameraPosition = gameCamera.transform.position;
                    // The camera rises by the height gained in this jump.
                    cameraPosition.y += transform.position.y - beforeJumpPosition.y;

                    AudioManager.PlayEffect(audio);
                    gameCamera.transform.DOMove(cameraPosition, 0.5f).onComplete = delegate
                    {
                        currentStance = st;
                        jumping = 0;
                        // Only the top stance spawns the next one and scores; clearing isTop keeps
                        // a later landing from doing it twice.
                        if (st.isTop)
                        {
                            MainGameController.Instance.Stage.PlayerOnStance(st);
                            MainGameController.Instance.gameHUD.AddScore(scoreTimes);
                            MainGameController.Instance.ShowScoreTips(transform.position, scoreTimes);
                            st.isTop = false;
                        }
                    };
                }
            });
		}
	}
}
