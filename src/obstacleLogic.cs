/*
 * Handles player contact with track obstacles, choosing the reaction by currentObstacle. A box
 * plays its break effects, slows the player by speedReductionAmount and switches itself off 0.1 s
 * later. A barrier or wall launches the player's rigidbody backwards with spin and ends the game.
 * Contact is ignored while Player.player.DontWantToSlowDown is set.
 */
using UnityEngine;

[System.Serializable]
public class ObstacleBox
{
    public ParticleSystem explodeEffect;
    public GameObject BoxEffect;
    public GameObject BoxCrushSoundEffect;
    public float speedReductionAmount = 1.5f;
}

[System.Serializable]
public class BarrierObstacle
{
    [HideInInspector]
    public float hitBackForce = 2000;
}

public class obstacleLogic : MonoBehaviour {

    public enum obstacleCases
    {
        /// <summary>
        /// AiObstacleBox has no case in OnTriggerEnter, so an obstacle of that kind does nothing on
        /// player contact there.
        /// </summary>
        obstacleBox, obstacleBarrier, obstacleWall, AiObstacleBox
    };
    public obstacleCases currentObstacle;

    public ObstacleBox obstacleBox;

    public BarrierObstacle barrierObstacle;

    void Awake()
    {
    }

	// Use this for initialization
	void Start () {
        
	}

	// Update is called once per frame
	void Update () 
    {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (!Player.player.DontWantToSlowDown)
        {
            if (other.tag == "Player")
            {
                switch (currentObstacle)
                {
                    case obstacleCases.obstacleBox:
                        boxCollide(other);
                        break;
                    case obstacleCases.obstacleBarrier:
                        barrierCollide(other);
                        break;
                    case obstacleCases.obstacleWall:
                        barrierCollide(other);
                        break;



                }
            }
        }
    }

    public void boxCollide (Collider other)
    {
        obstacleBox.BoxEffect.SetActive(true);
        obstacleBox.explodeEffect.Play();


        PlayerMovement pMovement = other.gameObject.GetComponent<PlayerMovement>();
        // Speed is cut only while above 3. With the default 1.5, a speed of 4 drops to 2.5, and no
        // further hit slows it.
        if (pMovement.playerForwardSpeed > 3)
        {
            pMovement.playerForwardSpeed -= obstacleBox.speedReductionAmount;
        }

        Invoke("removeBox", .1f);
    }

    /// <summary>
    /// Same as boxCollide but slows the AI_Player's forwardSpeed; OnTriggerEnter does not call it.
    /// </summary>
    public void boxCollideAI(Collider other)
    {
        obstacleBox.BoxEffect.SetActive(true);
        obstacleBox.explodeEffect.Play();


        AI_Player AIMovement = other.gameObject.GetComponent<AI_Player>();
        if (AIMovement.forwardSpeed > 3)
        {
            AIMovement.forwardSpeed -= obstacleBox.speedReductionAmount;
        }

        Invoke("removeBox", .1f);
    }

    void removeBox()
    {
        gameObject.SetActive(false);
    }

    //fell benind wall (gameOver)
    public void barrierWall(Collider other)
    {
        // Stops the player, freezes the camera, nudges the player one unit along its local z and
        // ends the game; nothing in this class calls it.
        PlayerMovement.playerMovement.stopCompletely();
        CameraFollowPlayer.cameraFollowPlayer.followPlayer = false;


        //fix player position.
        Player.player.gameObject.transform.Translate(new Vector3(0, 0, 1));
        Player.player.event_gameOver();
    }

    public void barrierAIWall(Collider other)
    {

    }

    public void barrierCollide (Collider other)
    {
        PlayerMovement playerMovement = other.gameObject.GetComponent<PlayerMovement>();

        Player.player.followPlayer = false;

        // Gravity off and non-kinematic, so the added force moves the body freely. With
        // hitBackForce 2000, the push is 2000 up and 2000 back along world z.
        Player.player.playerRigidbody.useGravity = false;
        Player.player.playerRigidbody.isKinematic = false;
        Player.player.playerRigidbody.AddForce(new Vector3(0,barrierObstacle.hitBackForce,-barrierObstacle.hitBackForce));
        Player.player.playerRigidbody.AddRelativeTorque(new Vector3(1000,1000,1000));

        gameOver();
    }

    public void barrierCollideAI (Collider other)
    {
        AI_Player AIMovement = other.gameObject.GetComponent<AI_Player>();

        // A collider without AI_Player is ignored.
        if (AIMovement != null)
        {
			AIMovement.forwardSpeed = 0;	
        }
    }

    void gameOver()
    {
        Player.player.event_gameOver();
    }
}
