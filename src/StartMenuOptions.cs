using UnityEngine;
using UnityEngine.SceneManagement;

public class StartMenuOptions : MonoBehaviour {

	public GameObject chooseControlsPanel;

	void Start(){
		// The controls panel is always shown when the menu starts.
		chooseControlsPanel.SetActive (true);
	}

	// Update is called once per frame
	void Update () {
		
	}

	void OnEnable(){

	}


}
