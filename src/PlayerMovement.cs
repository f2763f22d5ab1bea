/*
 * Moves the player forward and sideways, and turns touches into boost requests for Player. While
 * the game runs unpaused, FixedUpdate raises speed toward maximumForwardSpeed, slows it when it is
 * above the cap with no boost or vehicle, and resets or overrides the caps from Player.isBoosting
 * and Player.inVehicle. moveForward does the forward translation and updates the score and
 * distance counters; sideways motion comes from the accelerometer or from screen drag, damped when
 * pushing outward. The two classes reach each other through the static playerMovement and
 * Player.player fields.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;
using System;

public class PlayerMovement : MonoBehaviour {
    
    public enum Controls { Accelerometer, TouchControls};

    public enum StatesMachine {startMenu, running, inVehicle, jetBoosting, powerBoosting, indestructible, dead};


	public Controls characterControls;
    public StatesMachine movement_states;

    public static PlayerMovement playerMovement;

    [HideInInspector]
    public Player player;
    Rigidbody rigidbody;

    public Text scoreBoardUI; 

    /// <summary>
    /// Rounded copy of pointsScoredValue; Player reads it for the highscore and the end screens.
    /// </summary>
    public float pointScored;
    public float distanceTravelled;
    /// <summary>
    /// Counts toward the next-racer check in Player.Update, which resets it to zero.
    /// </summary>
    public float enemyRelativeDistanceTravelled;
    public float cameraForwardSpeed;
    private float startIncreaseSpeedAmount;
    private float pointsScoredValue;
    /// <summary>
    /// Set by Player.crash; while true, moveForward is not called.
    /// </summary>
    public bool frozen;
    
    public float horizontalSpeedMultiplier = 3f;
    public float horizontalTouchSpeedMultiplier = 1f;
    /// <summary>
    /// Overwritten from maxX in Start, so the inspector value of maxX is the baseline.
    /// </summary>
    public float initialMaxX = 0.5f;
    public float maxX = 0.5f;
    public float trainSpeed = 10f;

    [HideInInspector]
    public float maximumForwardBoostSpeed = 5f;
    public float maximumForwardSpeed = 5f;
    [HideInInspector]
    public float initialMaximumForwardSpeed = 5f;
    public float playerForwardSpeed = 1f;
    public float increasePlayerSpeedAmount = 0.1f;
    public float retardDragSpeed = 5f;
    public float horizontalDamp = 15f;

    float swipeThreshold = 0.1f;


	void Awake()
	{
        playerMovement = this;
    }

	void Start()
	{
        // Stores the inspector caps as the baseline that FixedUpdate restores. The boost cap is
        // the normal cap plus playerData.boostAmount; for example, 5 + 2 = 7.
        player = GetComponent<Player>();
        rigidbody = GetComponent<Rigidbody>();

        initialMaxX = maxX;
        initialMaximumForwardSpeed = maximumForwardSpeed;
        maximumForwardBoostSpeed = maximumForwardSpeed + player.playerData.boostAmount;

        startIncreaseSpeedAmount = increasePlayerSpeedAmount;
    }



	void update(){
		switch (movement_states) {
		case StatesMachine.startMenu:
			break;
		case StatesMachine.running:
			break;
		case StatesMachine.inVehicle:
			break;
		case StatesMachine.jetBoosting:
			break;
		case StatesMachine.dead:
			break;
		}
	}





	void FixedUpdate(){

       

        if (!GameControls.gameControls.gamePaused && GameControls.gameControls.gameRunning)
		{


            increaseSpeedOverTime();

            // Speed is above the cap only after a boost or a ride, and it is reduced by
            // retardDragSpeed per second; for example, from 7 to 5 at 5 per second takes 0.4 s.
            if (!player.inVehicle && !player.isBoosting && playerForwardSpeed > maximumForwardSpeed)
			{
				playerForwardSpeed -= retardDragSpeed * Time.deltaTime;
			}

            // With neither a boost nor a ride, every step restores the baseline caps and turns
            // physics back on.
            if (!player.isBoosting && !Player.player.inVehicle)
            {
                maximumForwardSpeed = initialMaximumForwardSpeed;
                maximumForwardBoostSpeed = initialMaximumForwardSpeed + player.playerData.boostAmount;
				maxX = initialMaxX;
                rigidbody.isKinematic = false;
            }

            // During a ride, speed is locked to trainSpeed and the sideways limit widens to 10.
            if (Player.player.inVehicle)
            { 
                maximumForwardBoostSpeed = trainSpeed;
                playerForwardSpeed = trainSpeed;
                maxX = 10f;
            }

        }

		// This checks gameRunning nowhere, so forward motion continues after game over until speed
		// is zeroed or frozen is set.
		if(!GameControls.gameControls.gamePaused && !frozen){
			moveForward(playerForwardSpeed);
		}
        
		if(!Player.player.inVehicle && GameControls.gameControls.gameRunning){
			if(characterControls == Controls.Accelerometer){
			    moveHorizontalAccelerometer(Input.acceleration.x);
        	}
            else if (characterControls == Controls.TouchControls){
                moveHorizontalScreenDrag();
            }

 			touchControls();// for boosting
		}
		    
       
    }


    public void moveForward(float playerSpeed)
    {
        // Moves speed × 0.020 along local z per call; for example, speed 5 moves 0.1 units.
        transform.Translate(0f, 0f, playerSpeed * 0.020f);

        if (GameControls.gameControls.currentGameState == GameControls.gameState.gameOn)
        {
            // For example, speed 5, scoreMultiplier 1 and deltaTime 0.02 add 5 × 1 × 0.02 × 10 = 1
            // point.
            pointsScoredValue += playerSpeed * Player.player.playerData.scoreMultiplier * Time.deltaTime * 10f;
            pointScored = (float)Math.Round(pointsScoredValue, 0);

            scoreBoardUI.text = pointScored + string.Empty ;
            distanceTravelled += playerSpeed * Time.deltaTime;
            
            //not recording if on race
            if (!player.isUsingRaceState)
            {
                enemyRelativeDistanceTravelled += playerSpeed * Time.deltaTime;
            }
        }
       

		if( GameControls.gameControls.gameRunning ){
			Player.player.playerEffectsAndSounds.walkingSoundSource.pitch = UnityEngine.Random.Range (0.7f, 1.25f);

		}



       
    }


	/// <summary>
	/// The input is the pointer's x offset from the screen centre as a fraction of the width, about
	/// -0.5 to 0.5. Movement is allowed inside ±maxX, and outside it only back toward the centre.
	/// Beyond ±0.25, outward steps are divided by 1 + |x| × horizontalDamp; at x 0.4 with damp 15
	/// that is 1/7 of the step.
	/// </summary>
	void moveHorizontalScreenDrag()
	{
		float mouseX = Input.mousePosition.x;
		float mouseY = Input.mousePosition.y;

		if (transform.position.x >= -maxX && transform.position.x <= maxX || (transform.position.x < -maxX && ((mouseX - Screen.width / 2) / Screen.width) > 0 || (transform.position.x > maxX && ((mouseX - Screen.width / 2) / Screen.width) < 0)))
		{
			// Moves only while Fire1 is held.
			if (Input.GetButton("Fire1"))
			{
				float horizontalSpeed = ((mouseX - Screen.width / 2) / Screen.width) * horizontalSpeedMultiplier * Time.deltaTime;


				if (transform.position.x < -0.25f)
				{
					if (((mouseX - Screen.width / 2) / Screen.width) > 0)
					{
						transform.position += new Vector3(horizontalSpeed, 0, 0);
					}
					else if (((mouseX - Screen.width / 2) / Screen.width) < 0)
					{
						transform.position += new Vector3(horizontalSpeed, 0, 0) / (1 + Mathf.Abs(transform.position.x) * horizontalDamp);
					}
				}
				else if (transform.position.x > 0.25f)
				{
					if (((mouseX - Screen.width / 2) / Screen.width) > 0)
					{
						transform.position += new Vector3(horizontalSpeed, 0, 0) / (1 + Mathf.Abs(transform.position.x) * horizontalDamp);
					}
					else if (((mouseX - Screen.width / 2) / Screen.width) < 0)
					{
						transform.position += new Vector3(horizontalSpeed, 0, 0);
					}
				}
				else
				{
					transform.position += new Vector3(horizontalSpeed, 0, 0);
				}

			}
		}


	}

    /// <summary>
    /// Same bounds and damping as screen drag, using Input.acceleration.x as the input; for
    /// example, tilt 0.5 with a multiplier of 3 gives 1.5 units per second before damping.
    /// </summary>
    void moveHorizontalAccelerometer(float horizontalSpeed)
	{
		if (transform.position.x >= -maxX && transform.position.x <= maxX || (transform.position.x < -maxX && horizontalSpeed > 0) || (transform.position.x > maxX && horizontalSpeed < 0))
		{
			float horizontalSpeedDelta = horizontalSpeed * horizontalSpeedMultiplier * Time.deltaTime;

			if (transform.position.x < -0.25f)
			{
				if (horizontalSpeed > 0)
				{
					transform.position += new Vector3(horizontalSpeedDelta, 0, 0);
				}
				else if (horizontalSpeed < 0)
				{
					transform.position += new Vector3(horizontalSpeedDelta, 0, 0) / (1 + Mathf.Abs(transform.position.x) * horizontalDamp);
				}
			}
			else if (transform.position.x > 0.25f)
			{
				if (horizontalSpeed > 0)
				{
					transform.position += new Vector3(horizontalSpeedDelta, 0, 0) / (1 + Mathf.Abs(transform.position.x) * horizontalDamp);
				}
				else if (horizontalSpeed < 0)
				{
					transform.position += new Vector3(horizontalSpeedDelta, 0, 0);
				}
			}
			else
			{
				transform.position += new Vector3(horizontalSpeedDelta, 0, 0);
			}

		}
	}


    public void increaseSpeedOverTime()
    {
		// Growth stops once speed comes within 0.2 of the cap; with a cap of 5, it stops at 4.8.
		// Negative speed is never raised.
		if(playerForwardSpeed >=0 && playerForwardSpeed < maximumForwardSpeed - 0.2f ){
			playerForwardSpeed += increasePlayerSpeedAmount * Time.deltaTime;
		}

    }



	//accelerate current speed 
	void touchControls()
	{
		foreach (UnityEngine.Touch touch in UnityEngine.Input.touches)
		{
			switch (touch.phase)
			{
				case UnityEngine.TouchPhase.Began:

					if (touch.tapCount >= 2 && player.currentBoostAmount > player.playerData.boostThreshold)
					{
						player.boost();
						player.isBoosting = true;
					}
					break;

				case UnityEngine.TouchPhase.Moved:

					if (touch.tapCount >= 2 && player.currentBoostAmount > player.playerData.boostThreshold)
					{
						player.boost();
						player.isBoosting = true;
					}

					break;

				case UnityEngine.TouchPhase.Stationary:

					if (touch.tapCount >= 2 && player.currentBoostAmount > player.playerData.boostThreshold)
					{
						player.boost();
						player.isBoosting = true;
					}

					break;

				case UnityEngine.TouchPhase.Ended:

					player.boost();

					break;
			}
		}
	}


    public void slowDown(float slowDownFactor){
        if (!player.DontWantToSlowDown)
        {
            // For example, a cap of 5 with a factor of 2 sets speed to 2.5; a factor of 0 gives an
            // infinite float speed.
            playerForwardSpeed = maximumForwardSpeed /slowDownFactor;
        }
    }

	public void stopCompletely(){
			playerForwardSpeed = 0;
			// With the acceleration zeroed, increaseSpeedOverTime adds nothing afterward.
			increasePlayerSpeedAmount = 0f;
	}



    public void speedUpBoost(float speedUpFactor){
		// Below the boost cap, this lifts the normal cap to the boost cap and adds speedUpFactor
		// per second. When boosting ends, FixedUpdate restores the normal cap and drag slows the
		// player back down.
		if (playerMovement.playerForwardSpeed < playerMovement.maximumForwardBoostSpeed)
		{
			maximumForwardSpeed = maximumForwardBoostSpeed;
			playerForwardSpeed += speedUpFactor * Time.deltaTime;
		}
    }


    public IEnumerator increaseSpeed()
    {
        while (true)
        {
            // Every 2 s, the baseline cap rises by 0.5 while both the current cap and the speed
            // are under 9; FixedUpdate copies this baseline into maximumForwardSpeed. The loop
            // runs until the coroutine is stopped.
            if (maximumForwardSpeed < 9 && playerForwardSpeed < 9)
            {
                initialMaximumForwardSpeed += 0.5f;
            }

            yield return new WaitForSeconds(2f);
        }
    }




}
