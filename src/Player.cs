/*
 * Runs the player during a race: each frame it spends boost, checks the distance counter for the
 * next racer and checks height for game over, and it reacts to pickups and collisions. Awake sets
 * the static player reference and turns on the saved character and wheel models, so tyre is
 * assigned before Update spins it. Coins, boost fuel and power-ups pass through playerData,
 * uiManager and powerUpSlotManager, and the boost bar colour is set again from currentBoostAmount
 * after each change. Game over stores coins and the highscore in PlayerPrefs, stops movement, and
 * after a delay shows either the flat end screen or the VR end screen.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;
using UnityEngine.Analytics;


public class Player : MonoBehaviour {
    public enum racingState {on,off};
	public GameObject tyre;
    public bool followPlayer = true;
    public bool testing;
    public ParticleSystem coinBoom;
    public CharactersSelect characterSelect;
    public WheelsSelect wheelSelect;
   
    public PlayerEffectsAndSounds playerEffectsAndSounds;
    public PlayerDataAndPowerUpData playerData;
    public EnemyData enemyData;
    public PowerUpSlotManager powerUpSlotManager;
    
	public bool VRMode;

    /// <summary>
    /// When true, PlayerMovement.moveForward stops adding to enemyRelativeDistanceTravelled, so the
    /// next-racer check in Update cannot fire.
    /// </summary>
    public bool isUsingRaceState;
    public racingState currentRacingStatus = racingState.off;

    /// <summary>
    /// Assigned in Awake, and read through this field by PlayerMovement and by the checks in this
    /// class; if a scene has several Players, the last one to wake holds it.
    /// </summary>
    public static Player player;

    public Rigidbody playerRigidbody;
	public float tyreRotateSpeedFactor = 1;
    private CapsuleCollider playerCollider;

    public Animator playerAnimator;

    /// <summary>
    /// Set by setCurrentVehicle. boardVehicle and endVehicleRide dereference it, so it must be
    /// assigned before a boarding pass is touched. Because it is static, every Player shares it.
    /// </summary>
    [HideInInspector]
    public static GameObject currentVehicle;



	/// <summary>
	/// Boost fuel shown on uiManager.powerUpSlider. Pickups add to it only while it is below 100,
	/// boost() drains it, and once it is above playerData.boostThreshold the bar takes the ready
	/// colour.
	/// </summary>
	public float currentBoostAmount = 5 ;

    public bool inVehicle;
    /// <summary>
    /// While true, OnTriggerEnter ignores pickups, OnCollisionEnter skips the push and
    /// PlayerMovement.slowDown does nothing; boost() clears it when the fuel runs out.
    /// </summary>
    public bool DontWantToSlowDown;
    public Camera startCamera;
    public Camera mainCamera;
    public Transform playerCameraEndPosition;


    /// <summary>
    /// Recorded in Start; endVehicleRide restores its y after a ride.
    /// </summary>
    Vector3 initialPlayerState;
    PlayerMovement playerMovement;
    Rigidbody rigidbody;

    public Transform coinBox;
    /// <summary>
    /// VR retry counter. Starting at 10, the coroutine shows RETRY 9 down to RETRY 1 one second
    /// apart, and on the next pass it reloads the level.
    /// </summary>
    private int countDown = 10;

    public ObjectPool coinsPool;
    public ObstaclePool obstaclePool;
    
    public UIManager uiManager;
    public Text endScoreText;
    public Text endHighscoreText;
    public Text endCoinsText;

    
  
    /// <summary>
    /// Set by PlayerMovement.touchControls on a double tap while fuel is above the threshold, and
    /// cleared by boost() when fuel reaches zero; PlayerMovement keeps the raised speed cap only
    /// while it is true.
    /// </summary>
    public bool isBoosting = false;
  
 

   
	void Awake()
	{
		// Set in Awake so the static reference exists before any Start method reads Player.player.
		player = this;
		
        playerMovement = GetComponent<PlayerMovement>();
        rigidbody = GetComponent<Rigidbody>(); 
        playerCollider = GetComponent<CapsuleCollider>();
        playerAnimator = GetComponent<Animator>();
        // Holds the same Rigidbody component as the private rigidbody field.
        playerRigidbody = GetComponent<Rigidbody>();
		
		
		setCharacter ();      
		// Must run before the first Update, because it assigns the tyre that Update rotates.
		setWheel ();
		

		if(!VRMode){
			Screen.orientation = ScreenOrientation.Portrait;
		}


	}

	void Start()
	{
        //defaults
        initialPlayerState = transform.position;
		// The slider starts at the inspector value of currentBoostAmount, 5 by default.
		uiManager.powerUpSlider.value = currentBoostAmount;
        
		// The float draw is in 0 to 10; a draw above 8, about one run in five, hides startCamera
		// and sends the draw to Analytics, and any other draw shows it. VR mode, or a missing
		// start camera, skips both branches.
		float ran = Random.Range(0.0f, 10.0f);
		if(ran > 8.0f && !VRMode && startCamera != null){
			startCamera.gameObject.SetActive(false);
			Analytics.CustomEvent ("StartCamera", new Dictionary<string, object>
				{
					{ "randie", ran },
				});
		}else if(ran <= 8.0f && !VRMode && startCamera != null){
			startCamera.gameObject.SetActive(true);
		}
	}



	/// <summary>
	/// Game-over fires once y drops to -1 or below, and the game stops running so it does not
	/// repeat.
	/// </summary>
	void Update()
	{
		if(!GameControls.gameControls.gamePaused){
			if (GameControls.gameControls.gameRunning)
			{
                // Called every frame, but it drains fuel only while isBoosting is set.
                boost();


				//Check player distance travelled
				if (playerMovement.enemyRelativeDistanceTravelled >= enemyData.nextEnemyDistance)
				{
					event_summonNextPlayer();
					// Resetting to zero summons the next racer after each further
					// nextEnemyDistance of travel. For example, with 200, distance past 200 in one
					// frame is dropped and counting starts again from 0.
					playerMovement.enemyRelativeDistanceTravelled = 0f;

				}


				if (transform.position.y <= -1f)
				{
					event_gameOver();
					GameControls.gameControls.gameRunning = false;
				}
			
			}
		}

		if(!GameControls.gameControls.gamePaused){
			// Turns the tyre by speed × tyreRotateSpeedFactor degrees per frame about its up axis,
			// not scaled by Time.deltaTime; this runs whenever the game is unpaused, even after
			// game over.
			tyre.transform.Rotate(Vector3.up * playerMovement.playerForwardSpeed * tyreRotateSpeedFactor);
		}
		
	}

	//Coin to be added only on gameOver
	void setSavedCoins()
	{
		// A first run reads 0 because of the default. Each call adds the whole coinsAmount of the
		// run to the stored total again.
		int totalCoins = PlayerPrefs.GetInt("coins",0);
		totalCoins += playerData.coinsAmount;
		PlayerPrefs.SetInt("coins", totalCoins);
	}


    void collectCoin(GameObject coin)
    {
        // A random pitch between 0.95 and 1.01 makes repeated coin sounds differ slightly.
        playerEffectsAndSounds.coinSound.pitch = Random.Range(0.95f, 1.01f);
        playerEffectsAndSounds.coinSound.Play();
        
		playerEffectsAndSounds.coinCollectEffect.Play();
        // The coin is deactivated, not destroyed.
        coin.SetActive(false);
        playerData.coinsAmount += 1;
        uiManager.coinText.text = string.Empty + playerData.coinsAmount;
    }


    void collectBisapPowerUp(GameObject bisap)
    {
        
        powerUpSlotManager.powerUpBisapSound.Play();

        // Moves the shared effect to the pickup before playing it, so the burst appears where the
        // pickup was.
        powerUpSlotManager.powerUpBisapEffect.gameObject.transform.position = bisap.transform.position;

        powerUpSlotManager.powerUpBisapEffect.Play();
        bisap.SetActive(false);

        // The addition is not clamped: at 95 with an increment of 10, fuel becomes 105. After
        // that, the below-100 check blocks further pickups until boosting drains it.
        if(currentBoostAmount < 100f){
			currentBoostAmount += playerData.barrelBoostIncriment;
			uiManager.powerUpSlider.value = currentBoostAmount;
			uiManager.powerUpSliderCanvas.alpha = 1f;
		}

		// Above the threshold the bar takes the ready colour and fading is turned off; below it
		// the bar takes the normal colour and fading is allowed. Fuel exactly at the threshold
		// leaves both unchanged.
		if(currentBoostAmount > playerData.boostThreshold){
			playerData.boostBarImage.color = playerData.boostReadySpriteColor;
			playerEffectsAndSounds.allowBarFade = false;
		}
		else if(currentBoostAmount < playerData.boostThreshold){
			playerEffectsAndSounds.allowBarFade = true;
			playerData.boostBarImage.color = playerData.normalBoostColor;
		}

    }

	/// <summary>
	/// As collectBisapPowerUp, the amount is added first and the bar colour set from the result.
	/// </summary>
	public void AddBisap(int amount)
	{
		powerUpSlotManager.powerUpBisapSound.Play();
		// Unlike collectBisapPowerUp, the effect is not moved, so it plays wherever it was last
		// placed.
		powerUpSlotManager.powerUpBisapEffect.Play();

		if(currentBoostAmount < 100f)
		{
			currentBoostAmount += amount;
			uiManager.powerUpSlider.value = currentBoostAmount;
			uiManager.powerUpSliderCanvas.alpha = 1f;
		}

		if (currentBoostAmount > playerData.boostThreshold)
		{
			playerData.boostBarImage.color = playerData.boostReadySpriteColor;
			playerEffectsAndSounds.allowBarFade = false;
		}
		else if (currentBoostAmount < playerData.boostThreshold)
		{
			playerEffectsAndSounds.allowBarFade = true;
			playerData.boostBarImage.color = playerData.normalBoostColor;
		}
	}


    void collectRandomPowerUp(GameObject randomPowerUp)
    {
		playerEffectsAndSounds.powerupEffect.Play();
		playerEffectsAndSounds.powerUpSound.Play();
        
		// The manager picks a random icon and replaces any power-up already held.
		powerUpSlotManager.addRandomPowerUp();
        randomPowerUp.SetActive(false);

    }


	//add some acc to slider
	public void boost()
	{
		// Nothing happens here unless boosting is on and fuel remains. Each frame it then asks
		// PlayerMovement for 2 more units per second of speed, which applies only below the boost
		// cap, and drains boostDrainSpeed × deltaTime; for example, a drain of 20 at 60 fps
		// removes about 0.33 per frame.
		if (isBoosting && currentBoostAmount > 0)
		{
            playerMovement.speedUpBoost(2f);

			currentBoostAmount -= Time.deltaTime * playerData.boostDrainSpeed;

			uiManager.powerUpSlider.value = currentBoostAmount;

			uiManager.powerUpSliderCanvas.alpha = 1f;

			if (currentBoostAmount > playerData.boostThreshold)
			{
				playerData.boostBarImage.color = playerData.boostReadySpriteColor;
				playerEffectsAndSounds.allowBarFade = false;
			}
			else if (currentBoostAmount < playerData.boostThreshold)
			{
				playerEffectsAndSounds.allowBarFade = true;
				playerData.boostBarImage.color = playerData.normalBoostColor;
			}


			// The effect and sound start once, only when the effect is not already playing, so
			// they are not restarted every frame.
			if (!playerEffectsAndSounds.boostEffect.isPlaying)
			{
				if (playerEffectsAndSounds.boostEffect != null)
				{
					playerEffectsAndSounds.boostEffect.Play();
				}


				if (playerEffectsAndSounds.boostSound != null)
				{
					playerEffectsAndSounds.boostSound.Play();
				}
			}

			

        }


		// Runs whether or not a boost is active. Once fuel is at or below zero, boosting ends,
		// DontWantToSlowDown is cleared and any running effect and sound stop. Fuel can end
		// slightly below zero because the drain is not clamped.
		if(currentBoostAmount <= 0)
		{
			isBoosting = false;
			DontWantToSlowDown = false;

			if (playerEffectsAndSounds.boostEffect.isPlaying)
			{
				if (playerEffectsAndSounds.boostEffect != null)
				{
					playerEffectsAndSounds.boostEffect.Stop();
				}


				if (playerEffectsAndSounds.boostSound != null){
					playerEffectsAndSounds.boostSound.Stop();
				}
			}

			if (currentBoostAmount > playerData.boostThreshold)
			{
				playerData.boostBarImage.color = playerData.boostReadySpriteColor;
				playerEffectsAndSounds.allowBarFade = false;
			}
			else if (currentBoostAmount < playerData.boostThreshold)
			{
				playerEffectsAndSounds.allowBarFade = true;
				playerData.boostBarImage.color = playerData.normalBoostColor;
			}
		}




	}



    public void dropBox()
    {
        // Spawns playerData.boxDrop at the player and pushes it up 10, back 10 along z and
        // sideways by a random amount from -10 to 10.
        GameObject droppedBox = Instantiate(player.playerData.boxDrop, transform.position, Quaternion.identity);
        Rigidbody droppedBoxRigidBody = droppedBox.GetComponent<Rigidbody>();
        droppedBoxRigidBody.AddForce(new Vector3(Random.Range(-10f, 10f), 10f, -10f));
    }



    public void crash()
	{
		// Zeroing the speed and setting frozen stop moveForward at once, and game over follows one
		// second later.
		playerMovement.playerForwardSpeed = 0;

        playerMovement.frozen = true;
        Invoke("event_gameOver", 1f);
	}




    public void fall()
    {
        // A disabled collider reports no more triggers or collisions. followPlayer is cleared and
        // game over follows after one second.
        playerCollider.enabled = false;
        followPlayer = false;

        Invoke("event_gameOver", 1f);

    }

    //Called my animator
    public void setCurrentVehicle(GameObject vehicle)
    {
        currentVehicle = vehicle;
    }


    public void boardVehicle(GameObject pass)
    {
        // Kinematic mode stops physics from moving the player during the ride.
        // PlayerMovement.FixedUpdate sees inVehicle and locks the speed to trainSpeed.
        inVehicle = true;


        //disable player physics.
        rigidbody.isKinematic = true;

        pass.gameObject.SetActive(false);

        playerEffectsAndSounds.boomCloud.Play();

		playerEffectsAndSounds.trainSound.Play();

        //offload trainer / vehicle onto player's world
        gameObject.transform.position = currentVehicle.transform.position + new Vector3(0f, 0.5f, 0f);

        currentVehicle.transform.parent = transform;

    }

    public void endVehicleRide()
    {
        inVehicle = false;

        rigidbody.isKinematic = false;  //Enable normal player physics

        // The vehicle is a child of the player from boardVehicle on, so destroying it here removes
        // it from the hierarchy.
        Destroy(currentVehicle.gameObject);    //clean 



        // Detaches the player from any parent before its position is reset.
        transform.SetParent(null);

		// initialPlayerState holds the starting position, so the starting height comes back.
		transform.position = new Vector3(0.2f,initialPlayerState.y,transform.position.z);
		
    }




	void OnTriggerEnter(Collider other)
	{
		// Pickups count only in the gameOn state and never while DontWantToSlowDown is set. Tags
		// not listed are ignored, and oilbarrel is matched but does nothing.
		if (GameControls.gameControls.currentGameState == GameControls.gameState.gameOn && !player.DontWantToSlowDown)
		{
			switch (other.tag)
			{
				case "coins":
					collectCoin(other.gameObject);
					break;

				case "oilbarrel":
					break;

				case "boardingpass":
					boardVehicle(other.gameObject);
					break;


				case "powerup_box_attack":
					// Handled inline: the box is hidden and the power-up icon at index 0 is added.
					other.gameObject.SetActive(false);
					powerUpSlotManager.addPowerUp(0);
					break;

				case "sobolo":
					collectBisapPowerUp(other.gameObject);
					break;

				case "powerup":
					collectRandomPowerUp(other.gameObject);
					break;
			}
		}
	}

    void OnCollisionEnter(Collision other){


        if (!player.DontWantToSlowDown)
        {
            // Pushes the player by the offset times relative velocity per axis, and the other body
            // away along the offset when it has a Rigidbody.
            rigidbody.AddForce(100 * new Vector3((other.transform.position.x - transform.position.x) * other.relativeVelocity.x, 0, (other.transform.position.z - transform.position.z) * other.relativeVelocity.z));
            // For example, an obstacle 0.5 to the player's right with a relative x velocity of -4
            // pushes the player by 100 × 0.5 × -4 = -200 along x. The push on the other body uses
            // only the offset, not the velocity.
            Rigidbody otherRigidBody = other.gameObject.GetComponent<Rigidbody>();
            if (otherRigidBody != null)
                otherRigidBody.AddForce(100 * new Vector3(transform.position.x - other.transform.position.x, 0, transform.position.z - other.transform.position.z));
        }
    }



    public void reloadGame()
    {
        // Reloads the current scene by name, so all scene state, including the counters and
        // statics set in Awake, starts over.
        Application.LoadLevel(Application.loadedLevelName);
    }





    public void setCharacter()
    {
		// Turns on one of the three character models from the saved string; a missing or unknown
		// value gives the same model as the first case.
		switch (PlayerPrefs.GetString ("character")) {
		case "Bobo":
			characterSelect.Bobo_Character.SetActive (true);
			characterSelect.Nadia_Character.SetActive (false);
			characterSelect.Mascot_Character.SetActive (false);
			break;
		case "Nadia":
			characterSelect.Bobo_Character.SetActive (false);
			characterSelect.Nadia_Character.SetActive (true);
			characterSelect.Mascot_Character.SetActive (false);
			break;
        case "Mascot":
			characterSelect.Bobo_Character.SetActive (false);
			characterSelect.Nadia_Character.SetActive (false);
			characterSelect.Mascot_Character.SetActive (true);
            break;
        default:
			characterSelect.Bobo_Character.SetActive (true);
			characterSelect.Nadia_Character.SetActive (false);
			characterSelect.Mascot_Character.SetActive (false);
			break;
		}
    }


    public void setWheel()
    {
        
        // Activates the tyre for the saved wheel string and hides the other two. A missing or
        // unknown value falls back to the first option, so tyre is always assigned when the
        // referenced objects exist.
        switch (PlayerPrefs.GetString("wheel"))
        {
            case "chorkor 1":
                tyre = wheelSelect.tyre_chorkor1;
				wheelSelect.tyre_chorkor1.SetActive(true);
				wheelSelect.tyre_bisap_guzzler_black.SetActive(false);
                wheelSelect.tyre_bisap_guzzler_red.SetActive(false);
                
                break;
            case "Bisap Guzzler (black)":
				wheelSelect.tyre_chorkor1.SetActive(false);
				wheelSelect.tyre_bisap_guzzler_black.SetActive(true);
				tyre = wheelSelect.tyre_bisap_guzzler_black;
                wheelSelect.tyre_bisap_guzzler_red.SetActive(false);
                
                break;
            case "Bisap Guzzler (red)":
				wheelSelect.tyre_chorkor1.SetActive(false);
				wheelSelect.tyre_bisap_guzzler_black.SetActive(false);
                wheelSelect.tyre_bisap_guzzler_red.SetActive(true);
                tyre = wheelSelect.tyre_bisap_guzzler_red;
               
                break;
            default:
				tyre = wheelSelect.tyre_chorkor1;
				wheelSelect.tyre_chorkor1.SetActive(true);
				wheelSelect.tyre_bisap_guzzler_black.SetActive(false);
                wheelSelect.tyre_bisap_guzzler_red.SetActive(false);
                
                break;
        }

		tyre.SetActive (true);
    }


    /* EVENT: FOR ControlEvents.cs */ 
    void event_whenMeetPlayer(){
        AnnounceText.announceText.announceEvent("Next Racer\n200M", 1f);
    }

    void event_summonNextPlayer()
	{
        // Only raises the flag in enemyData; Update resets the distance counter right after this
        // call.
        enemyData.meetNextPlayer = true;

    }
   

    public void event_gameOver()
	{
		// Flat mode hides the in-game UI and announces game over, while VR mode skips both. Both
		// modes schedule their end screen 1.8 s later, save coins, and zero speed and acceleration
		// so the player stops.
		if(!VRMode){
		uiManager.inGameUI.SetActive(false);

       
        

        

        AnnounceText.announceText.announceEvent("game over!", 0.2f);
       
        Invoke("showGameOverScreen", 1.8f);

        setSavedCoins();

        playerMovement.playerForwardSpeed = 0;
        playerMovement.increasePlayerSpeedAmount = 0;
		}


		if(VRMode){
			Invoke("showVRGameOverScreen", 1.8f);

			setSavedCoins();

			playerMovement.playerForwardSpeed = 0;
			playerMovement.increasePlayerSpeedAmount = 0;
		}

		// With the default of 0, any first score is stored, and a tie rewrites the same value. The
		// stored score is cast to int.
		if(PlayerMovement.playerMovement.pointScored >= PlayerPrefs.GetInt("highscore")){
			PlayerPrefs.SetInt("highscore", (int)PlayerMovement.playerMovement.pointScored);
		}

		Debug.Log("gameover!");

		Analytics.CustomEvent ("gameOver",
			new Dictionary<string, object>{
				{ "highscore", PlayerPrefs.GetInt("highscore") },
				{ "score", (int)PlayerMovement.playerMovement.pointScored  },
				{ "coins", playerData.coinsAmount  }			
		});
    }


    void showGameOverScreen()
	{
        uiManager.gameOverScreen.SetActive(true);
        // pointScored is already rounded in PlayerMovement, so the int cast drops nothing.
        endScoreText.text = string.Empty + (int)PlayerMovement.playerMovement.pointScored;

        endHighscoreText.text = string.Empty + PlayerPrefs.GetInt("highscore", 0);
        endCoinsText.text = string.Empty + playerData.coinsAmount;
    }


	void showVRGameOverScreen()
	{
        // Shows the same values on the left and right panels, one per eye, then starts the retry
        // countdown.
        uiManager.vRUi.leftGameOverPanel.SetActive(true);
        uiManager.vRUi.rightGameOverPanel.SetActive(true);

        uiManager.vRUi.leftGameOverScore.text = "SCORE: " + (int)PlayerMovement.playerMovement.pointScored;
        uiManager.vRUi.rightGameOverScore.text = "SCORE: " + (int)PlayerMovement.playerMovement.pointScored;

        uiManager.vRUi.leftGameOverHighscore.text = "HIGHSCORE: " + PlayerPrefs.GetInt("highscore", 0);
        uiManager.vRUi.rightGameOverHighscore.text = "HIGHSCORE: " + PlayerPrefs.GetInt("highscore", 0);
        uiManager.vRUi.leftGameOverCoins.text = "COINS: " + playerData.coinsAmount;
        uiManager.vRUi.rightGameOverCoins.text = "COINS: " + playerData.coinsAmount;

        StartCoroutine("retryAfterGameover");

    }

    IEnumerator retryAfterGameover(){
        while(true){
            // One pass per second; the pass that finds countDown at 1 reloads the level instead of
            // counting.
            if(countDown > 1){
                countDown--;
                uiManager.vRUi.leftCountdownText.text = "RETRY " + countDown;
                uiManager.vRUi.rightCountdownText.text = "RETRY " + countDown;
            }
            else{
                StopCoroutine("retryAfterGameover");
                Application.LoadLevel(Application.loadedLevel);

            }
            yield return new WaitForSeconds(1);
        }
    }






}
