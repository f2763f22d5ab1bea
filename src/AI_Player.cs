/*
 * Drives an AI rival runner that stays idle until the player comes within thresholdDistance, then
 * runs forward each physics step. Its speed accelerates toward a cap, and boosting raises that cap
 * for a while. Start launches two coroutines that run independently: one polls the distance to
 * Player.player every second, and the other steers sideways every 0.2 s, away from the centre line
 * toward a lone obstacle or back to x = 0. Trigger contacts within 2 units return coins and
 * barrels to shared pools, and each barrel tops up the boost. Start needs Player.player and its
 * coinsPool to exist already, and FixedUpdate reads GameControls.gameControls.
 */
using System.Collections;
using UnityEngine;

public class AI_Player : MonoBehaviour {

	public bool enemyRunning = false;

	public bool isThereAnyThing = false;
    public AI_Personality aiPersonality;
    public AI_Player_Data aI_Player_Data;
    public AI_Ui aiui;
	public GameObject tyre;

	ObjectPool coinsPool;
	public GameObject coinEffect;
	public AudioSource coinSound;

	public ObjectPool powerUpBarrelsPool;
	public GameObject powerUpBarrelEffect;
	public AudioSource powerUpBarrelSound;

    public bool isBoosting = false;
    public float thresholdDistance = 10f;
	private float range = 0.5f;
	public float tyreRotateSpeedFactor = 1f;
	
	/// <summary>
	/// boost spends this and barrels refill it. A refill happens only while the amount is below
	/// 100, so it can overshoot, e.g. 95 + 10 = 105.
	/// </summary>
	public float currentBoostAmount = 5f;
	public float horizontalSpeedMultiplier = 3f;
	public float maxX = 0.5f;

	[HideInInspector]
	public float maximumForwardBoostSpeed = 5f;
	public float maximumForwardSpeed = 5f;

	[HideInInspector]
	public float initialMaximumForwardSpeed = 5f;
	
	public float forwardSpeed = 1f;
	public float increasePlayerSpeedAmount = 0.1f;
	public float retardDragSpeed = 5f;
	
	Rigidbody rigidbody;
	public Animator AI_animator;
	public float distanceTravelled;

	// Use this for initialization
	void Start () {
		AI_animator = GetComponent<Animator>();
		StartCoroutine("detectPlayerRoutine");
		StartCoroutine("horizontalCorrection");
		rigidbody = GetComponent<Rigidbody>();
		coinsPool = Player.player.coinsPool;
		initialMaximumForwardSpeed = maximumForwardSpeed;
		maximumForwardBoostSpeed = maximumForwardSpeed + aI_Player_Data.boostAmount;
		// The integer Random.Range excludes its upper bound, so any index in the array can be
		// drawn.
		AiSpeech(aiPersonality.beatMeComments[UnityEngine.Random.Range(0, aiPersonality.beatMeComments.Length)]);
	}
	
	// Update is called once per frame
	void Update () {
	}

	void FixedUpdate(){
		if(!GameControls.gameControls.gamePaused) {
			if(enemyRunning){
				tyre.transform.Rotate(Vector3.up * forwardSpeed * tyreRotateSpeedFactor);
				moveForward(forwardSpeed);
				increaseSpeedOverTime();
				// Outside a boost, any speed above the cap bleeds off at retardDragSpeed per
				// second instead of dropping at once.
				if(!isBoosting && forwardSpeed > maximumForwardSpeed){
					forwardSpeed -= retardDragSpeed * Time.deltaTime;
				}
				if(!isBoosting){
					maximumForwardSpeed = initialMaximumForwardSpeed;
				}
				// The flag is cleared on every step, so boost() must be called on every physics
				// step to keep the raised cap and stop the drag.
				isBoosting = false;
			}
		}
	}

	/// <summary>
	/// Runs every 0.2 s: one correction, then the wait.
	/// </summary>
	IEnumerator horizontalCorrection(){
		while(true){
			correctiveHorizontal();
			yield return new WaitForSeconds(0.2f);
		}
	}

	IEnumerator detectPlayerRoutine(){
		while(true){
			if(Mathf.Abs(Vector3.Distance(transform.position, Player.player.gameObject.transform.position)) < thresholdDistance && !enemyRunning){
				enemyRunning = true;
				// Stopping by name ends this loop, and enemyRunning stays true, so the detection
				// fires only once per racer.
				StopCoroutine("detectPlayerRoutine");
	   			AI_animator.Play("runInSequence");
			}
			yield return new WaitForSeconds(1f);
		}
	}

	void correctiveHorizontal(){

		// The sphere radius is the private range, 0.5.
		Collider[] cols = Physics.OverlapSphere(transform.position, range);

		if(cols.Length > 0){
			foreach(Collider col in cols){
				// The shift toward an obstacle happens only when exactly one collider overlaps.
				// With several overlaps the flag is cleared, and with one non-obstacle collider
				// the flag keeps its previous value.
				if(cols.Length == 1){
					if (col.tag == "obstacle")
						{
							
							Vector3 objectHit = col.transform.position;
							Vector3 oppositeDirection = objectHit - transform.position;
							// This moves along x by five times the x offset from this racer to the
							// obstacle, scaled by deltaTime.
							transform.Translate(oppositeDirection.x * 5f * Time.deltaTime, 0,0);
							isThereAnyThing = true;
						}
				}else{
					isThereAnyThing = false;
				}
			}	
			
		}
		 // With nothing flagged, the racer drifts back toward x = 0. moveHorizontal multiplies by
		 // horizontalSpeedMultiplier and by deltaTime again.
		 if(!isThereAnyThing){
	 		if(transform.position.x > 0){
				moveHorizontal(-5f * Time.deltaTime);
			}
			if(transform.position.x < 0){
				moveHorizontal(5f * Time.deltaTime);
			}
			
		}
			
		// This pushes a racer that has gone past ±maxX back inward, whatever the obstacle logic
		// did.
		if(transform.position.x > maxX ){
				moveHorizontal(-5f * Time.deltaTime);
		}else if(transform.position.x < -maxX){
				moveHorizontal(5f * Time.deltaTime);
		}
		
	}

	public void moveForward(float playerSpeed){
	// This scales by a fixed 0.02 per call rather than by deltaTime, so the distance covered per
	// second depends on how often FixedUpdate runs.
	transform.Translate(0, 0, playerSpeed* 0.02f);
	}

	void moveHorizontal(float horizontalSpeed){
		// A move is allowed inside the ±maxX band, or outside it when the move heads back in.
		// Outward moves beyond the band are dropped.
		if((transform.position.x >= -maxX && transform.position.x <= maxX ) || (transform.position.x < -maxX && horizontalSpeed > 0 ) || (transform.position.x > maxX && horizontalSpeed < 0)){
			transform.Translate(horizontalSpeed*horizontalSpeedMultiplier * Time.deltaTime, 0, 0);
		}
	}

	public void increaseSpeedOverTime(){
		// Acceleration stops 0.2 below the cap, e.g. near 4.8 for a cap of 5, and it never starts
		// from a negative speed.
		if(forwardSpeed >= 0f && (forwardSpeed < (maximumForwardSpeed - 0.2f))){
			forwardSpeed += increasePlayerSpeedAmount * Time.deltaTime;
		}
	}
		

	void AICollectCoin(GameObject coin){
		coinSound.pitch = UnityEngine.Random.Range(0.95f, 1.01f);
		coinSound.Play();
		coinsPool.DestroyObjectPool(coin);
 	}

	void collectBarrelPowerUp(GameObject barrel){
		powerUpBarrelSound.Play();
		powerUpBarrelsPool.DestroyObjectPool(barrel);
		if(currentBoostAmount < 100f){
			currentBoostAmount += aI_Player_Data.barrelBoostIncriment;
		}
	}

	public void boost(){
		// A boost works only while charge remains and the speed is under the boost cap.
		// speedUpBoost lifts the cap and adds 2 × deltaTime to the speed.
		if(currentBoostAmount > 0 && forwardSpeed < maximumForwardBoostSpeed){
            isBoosting = true;
            speedUpBoost(2);
            currentBoostAmount -= Time.deltaTime * aI_Player_Data.boostDrainSpeed;
        }
	}

	void OnTriggerEnter(Collider other)
	{
		float minimumDistanceToCollect = 2f;
		// This is the plain 3D Euclidean distance, the same value Vector3.Distance gives.
		float distanceTocoin = Mathf.Sqrt((other.transform.position.x - transform.position.x) * (other.transform.position.x - transform.position.x) + (other.transform.position.y - transform.position.y) * (other.transform.position.y - transform.position.y) + (other.transform.position.z - transform.position.z) * (other.transform.position.z - transform.position.z));

		switch(other.tag){
				case "coins":
					if(distanceTocoin <= minimumDistanceToCollect){
						AICollectCoin(other.gameObject);
					}
				break;
				case "oilbarrel":
					if(distanceTocoin <= minimumDistanceToCollect){
						collectBarrelPowerUp(other.gameObject);
					}
				break;
			}
	}
	
	public void AiSpeech(string comment){
		if(!aiui.UICanvas.activeInHierarchy){
			aiui.UICanvas.SetActive(true);
		}
		aiui.chatBoxText.text = comment;
		// Each call schedules its own disableUI after popupShowTime seconds.
		Invoke("disableUI", aiui.popupShowTime);
	}

	public void disableUI(){
		aiui.UICanvas.SetActive(false);
	}

	public void slowDown(float slowDownFactor){
		// For example, a factor of 2 with a cap of 5 sets the speed straight to 2.5.
		forwardSpeed = maximumForwardSpeed/slowDownFactor;
	}

	public void speedUpBoost(float speedUpFactor){
		maximumForwardSpeed = maximumForwardBoostSpeed;
		forwardSpeed += speedUpFactor * Time.deltaTime;
	}
}
