/*
 * Holds scene references for the in-game UI. VRUI groups left and right copies of the game-over
 * and countdown elements for the two eye views.
 */
using UnityEngine;
using UnityEngine.UI;

[System.Serializable]
public class VRUI {

    //empty screens
    public GameObject leftGameOverPanel, rightGameOverPanel;

    //score
    public Text leftGameOverCoins, rightGameOverCoins;
    public Text leftGameOverScore, rightGameOverScore;
    public Text leftGameOverHighscore, rightGameOverHighscore;
    public Text leftCountdownText, rightCountdownText;
}

public class UIManager : MonoBehaviour {

    public VRUI vRUi;
    public GameObject inGameUI;
    public GameObject gameOverScreen;
    public Slider powerUpSlider;
    [HideInInspector]
    public CanvasGroup powerUpSliderCanvas;
    public Text coinText;

    void Awake()
    {
        // Caches the CanvasGroup on the slider's own object; GetComponent gives null if that
        // object has none.
        powerUpSliderCanvas = powerUpSlider.gameObject.GetComponent<CanvasGroup>();
    }
	
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
