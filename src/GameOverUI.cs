using UnityEngine;

public class GameOverUI : MonoBehaviour {

	// Use this for initialization
	void Start () {

 
	}
	// Update is called once per frame
	void Update () {

	}

	public void reloadGame(){
		// Sets the retry flag before reloading so the reloaded scene can tell a retry from a fresh
		// start.
		PlayerPrefs.SetInt("retry", 1);

		Application.LoadLevel(Application.loadedLevel);
		

	}

	public void goHome(){
		PlayerPrefs.SetInt("retry", 0);
		
		// Scene index 1 in the build settings is treated as home.
		Application.LoadLevel(1);
		
	}

	public void shop(){

	}

	public void characters(){
		// Scene index 2 in the build settings is the character screen.
		Application.LoadLevel(2);
	}
}
