/*
 * Starts a race in VR mode after an on-screen countdown. Start forces accelerometer controls,
 * flags the player for VR and switches to landscape. A coroutine then ticks the counter once a
 * second until startGame enables the player scripts, plays both start-camera animations and marks
 * the game and race as on.
 */
using UnityEngine;
using System.Collections;
using UnityEngine.UI;

public class VR_Controller : MonoBehaviour {

    public GameObject VRpanel;
    public Text leftTimeOutCounter, rightTimeOutCounter;

    float currentTimeCount;
    public float timeOut = 10;

    public GameObject leftStartCamera, rightStartCamera;
    public Animator leftStartCameraAnimator, rightStartCameraAnimator;
    void Start()
    {
        currentTimeCount = timeOut;

        PlayerMovement.playerMovement.characterControls = PlayerMovement.Controls.Accelerometer;

        Player.player.VRMode = true;

        StartCoroutine("countDown");

        Screen.orientation = ScreenOrientation.LandscapeRight;
    }

    void Update()
    {

    }
    public IEnumerator countDown()
    {
        while (true)
        {
            // With timeOut 10, the texts show 9 down to 1, one per second. When the value reaches
            // 1, the next pass starts the game, so about nine seconds pass and 10 is never shown.
            if (currentTimeCount > 1)
            {
                currentTimeCount--;
                leftTimeOutCounter.text = "RACE STARTS IN " + currentTimeCount;
                rightTimeOutCounter.text = "RACE STARTS IN " + currentTimeCount;

            }
            else
            {
                startGame();
                yield break;
            }


            yield return new WaitForSeconds(1);
        }
    }

    public void startGame()
    {
        leftStartCameraAnimator.Play("l_startCamer_sequence");
        rightStartCameraAnimator.Play("r_startCamer_sequence");
        VRpanel.SetActive(false);
        GameControls.gameControls.gameRunning = true;
        Player.player.enabled = true;
        PlayerMovement.playerMovement.enabled = true;

        GameControls.gameControls.currentGameState = GameControls.gameState.gameOn;
        Player.player.currentRacingStatus = Player.racingState.on;
        // Adds to whatever forward speed is already set rather than assigning it.
        PlayerMovement.playerMovement.playerForwardSpeed += 2.5f;
    }
}
