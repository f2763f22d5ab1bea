/*
 * Quits the application, or resumes play by clearing the pause flag, restoring time and hiding the
 * panel.
 */
using UnityEngine;

public class QuitGameDialog : MonoBehaviour {

	public GameObject quitPanel;

	public void Quit(){
		Application.Quit();
	}

	public void continuePlaying(){
		GameControls.gameControls.gamePaused = false;
		// A time scale of 1 restarts time-based updates at normal speed.
		Time.timeScale = 1;
		quitPanel.SetActive (false);
	}
}
