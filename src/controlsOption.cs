/*
 * Button handlers for the controls choice. Each one sets the player's control scheme, hides the
 * choice panel and starts the background music. It then saves the choice under the "controller"
 * key as "tilt" or "touch".
 */
using UnityEngine;

public class controlsOption : MonoBehaviour {

    public GameObject chooseControlsPanel;
    public AudioSource backgroundMusic;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void TiltControls()
    {
        PlayerMovement.playerMovement.characterControls = PlayerMovement.Controls.Accelerometer;
        chooseControlsPanel.SetActive(false);

        //bg music
        backgroundMusic.Play();

        PlayerPrefs.SetString("controller", "tilt");
    }

    public void TouchControls()
    {
        PlayerMovement.playerMovement.characterControls = PlayerMovement.Controls.TouchControls;
        chooseControlsPanel.SetActive(false);

        //bg music
        backgroundMusic.Play();

        PlayerPrefs.SetString("controller", "touch");
    }

}
