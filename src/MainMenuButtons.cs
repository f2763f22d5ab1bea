/*
 * Main menu controller that survives scene loads. It unlocks VR mode only when the stored
 * highscore is above 25000. Play starts from a button, or automatically when the stored "retry"
 * value is 1. startGameAnimation switches from menu to play: it enables the player scripts, hides
 * every menu, marks the state gameOn and adds 2.5 to the player's forward speed.
 */
using UnityEngine;
using UnityEngine.UI;

public class MainMenuButtons : MonoBehaviour {

	public enum screens{startScreen, characterMenu, wheelMenu}
	public screens currentScreen;

	public Transform cameraPosition;
	GameObject currentScreenGameObject;
	Animator currentScreenAnimator; 

	public bool retry;

	public GameObject startMenu;
	public Animator startMenuAnimator;
	public GameObject startGameCamera;
	public GameObject mainCamera;
	public Animator startMenuCameraAnimator;
	public GameObject InGameUI;

	public GameObject characterMenu;
	public Animator characterMenuAnimator;
	public GameObject characterMenuCamera;

	public GameObject wheelMenu;
	public Animator wheelMenuAnimator;
	public CameraFollowPlayer cameraScript;

	public Text unlockVR;
	public Button VRmode;
	public Text highscoreText;
	public int mainGameIndex = 1;

	void Awake(){
		DontDestroyOnLoad(this.gameObject);
	}

	// Use this for initialization
	void Start () {
		// PlayerPrefs.GetInt gives 0 for a missing key, so a first run keeps VR locked.
		if(PlayerPrefs.GetInt("highscore")>25000){
			unlockVR.gameObject.SetActive(false);
			VRmode.interactable = true;
		}else{
			unlockVR.gameObject.SetActive(true);
			VRmode.interactable = false;
		}
		highscoreText.text = "highscore " + PlayerPrefs.GetInt("highscore");
	   currentScreen = screens.startScreen;
	   int retryOption = PlayerPrefs.GetInt("retry");
	   // openHomeScreen stores 0 here before reloading, so a reload from there shows the menu
	   // instead of starting play.
	   if(retryOption == 1){
		   startGameAnimation();
		   GameControls.gameControls.gameRunning = true;
		   Debug.Log("gamereloaded");
	   }
	   
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void startMainGame(){
		Application.LoadLevel(mainGameIndex);
	}

	public void openHomeScreen(){
		PlayerPrefs.SetInt("retry", 0);
		// This reloads the current scene by index.
		Application.LoadLevel(Application.loadedLevel);	
	}

	public void openStartMenuScreen(){
		startMenuAnimator.Play("slide_in_left");
		currentScreen = screens.startScreen;
	}

	public void closeStartMenuScreen(){
		startMenuAnimator.Play("slide_out_left");
	}

	public void startGameAnimation(){
	   startMenuCameraAnimator.Play("start_camera_animation");
	   InGameUI.SetActive(true);
	   GameControls.gameControls.gameRunning = true;
	   Player.player.enabled = true;
	   PlayerMovement.playerMovement.enabled = true;
	   startMenu.SetActive(false);
	   characterMenu.SetActive(false);
	   wheelMenu.SetActive(false);
	   GameControls.gameControls.currentGameState = GameControls.gameState.gameOn;
	   Player.player.currentRacingStatus = Player.racingState.on;
	   // The speed is added rather than set, so repeated calls stack.
	   PlayerMovement.playerMovement.playerForwardSpeed += 2.5f;
	}

	public void openCharacterShopScreen(){
		Application.LoadLevel(2);
	}

	public void openLeaderboards(){

	}

	public void startVRMode(){
		Application.LoadLevel("vr_mode");
	}

	public void leaderBoards(){
		Debug.Log("open leaderboards");
	}


}
