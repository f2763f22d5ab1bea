using UnityEngine;

[System.Serializable]
public class GameData:MonoBehaviour {

	public static GameData gameData;
	public GameState gameState;
	public EconomicData economicData;
	public int highScore = 0;
	public string saveGameName = "Gamedata_saved";

	void Awake(){
		// The last instance to wake becomes the shared one.
		gameData = this;
	}

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Clears the retry flag whenever this object goes away, so a retry request does not survive
	/// beyond the scene that reads it.
	/// </summary>
	void OnDestroy(){
		PlayerPrefs.SetInt("retry", 0);

	}

	void OnDisable(){
		PlayerPrefs.SetInt("retry", 0);

	}
}
