/*
 * Holds the global pause and game-state flags behind the static gameControls. Pausing sets
 * Time.timeScale to 0 and pauses the player's walking sound. Awake already calls unPauseGame,
 * which reads Player.player, so that object must be set by then.
 */
using UnityEngine;

public class GameControls : MonoBehaviour {

	public enum gameState{
		gameBegun, gameOn, gamePaused	
	}

	public GameObject quitDialog;
	public static GameControls gameControls;
	public gameState currentGameState;
	public bool gameRunning;
	public bool gameStart;

	public GameObject pauseScreenPanel;
	public AudioSource pauseSound;
	public bool gamePaused = false;


	void Awake(){
		gameControls = this;
		unPauseGame();
	}

	// Use this for initialization
	void Start () {
	currentGameState = gameState.gameBegun;
	}
	
	// Update is called once per frame
	void Update () {
		// Escape outside gameOn opens the quit dialog and freezes time without showing the pause
		// panel.
		if(Input.GetKeyUp(KeyCode.Escape) && gameControls.currentGameState != gameState.gameOn){
			quitDialog.SetActive(true);
			gamePaused = true;
			Time.timeScale = 0f;
		}
		// While the game is running, Escape toggles between pause and resume.
		if(Input.GetKeyUp(KeyCode.Escape) && gameRunning){
			if(!gamePaused){
				PauseGame();
			}else if(gamePaused){
				unPauseGame();
			}
		}
		// Two or more touches resume play and close the quit dialog.
		if(Input.touchCount > 1 && gamePaused){
			unPauseGame();
			quitDialog.SetActive(false);
		}

	}

	public void PauseGame(){
		gamePaused = true;
		Player.player.playerEffectsAndSounds.walkingSoundSource.Pause();
    	pauseScreenPanel.SetActive(true);
		Time.timeScale = 0f;
	}

	public void unPauseGame(){
		gamePaused = false;
		Player.player.playerEffectsAndSounds.walkingSoundSource.Play();
		pauseScreenPanel.SetActive(false);
		Time.timeScale = 1f;
	}

	void OnPause(){
		PauseGame();
	}


}
