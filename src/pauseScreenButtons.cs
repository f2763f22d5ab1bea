using UnityEngine;

/// <summary>
/// Pause menu button handlers.
/// </summary>
public class pauseScreenButtons : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    public void continueGame()
    {
        GameControls.gameControls.unPauseGame();
    }

    public void goToHome()
    {
        // The game is unpaused before the scene loads, so the home scene does not begin in a
        // paused state.
        GameControls.gameControls.unPauseGame();
        PlayerPrefs.SetInt("retry", 0);
        Application.LoadLevel(1);
    }

    public void Quit()
    {
        Application.Quit();
    }
}
