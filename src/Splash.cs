/*
 * Plays a storyboard intro, then fades in a logo and loads scene 1. A coroutine shows each
 * storyboard sprite in turn, and Invoke callbacks set the flags that Update reads to fade the
 * story canvas and, after the last sprite, the logo.
 */
using UnityEngine;
using System.Collections;
using System.Collections.Generic;
using UnityEngine.UI;

public class Splash : MonoBehaviour {

    public Button skipButton;
    public CanvasGroup logoCanvas;
    public bool logoFadingIn;

    public GameObject loadingPanel;
    public Image loadingBackgroundImage;
    public Sprite[] backgroundImages;
    public Text tipText;
    public string[] tipSet;

	bool storyFadeOut;
	public int storyIterator;
	public CanvasGroup storyCanvas;
	public float storyFadeTime = 1f;
	bool storyFadeIn = true;
	public Image storyBoard;
	public Sprite[] storyImages;

	void Awake () {
        PlayerPrefs.SetInt("retry", 0);
        PlayerPrefs.SetInt("selectControls", 0);

        Screen.sleepTimeout = SleepTimeout.NeverSleep;
	}

	void Start () {
		StartCoroutine ("storyBoardCoroutine");
	}

	// Update is called once per frame
	void Update () {
		if(logoFadingIn)
		{
			if(logoCanvas.alpha < 1)
			{
				// Half of deltaTime per frame, so the logo goes from alpha 0 to 1 in about two
				// seconds.
				logoCanvas.alpha += Time.deltaTime/2;
			}
			if(logoCanvas.alpha >= 1)
			{
                logoFadingIn = false;
                // The loading panel appears two seconds after the logo is opaque, and scene 1
                // loads two seconds after that. Integer Random.Range excludes its upper bound, so
                // backgroundImages and tipSet must not be empty.
                Invoke ("enableloading", 2);

                //loading background
                loadingBackgroundImage.sprite = backgroundImages[Random.Range(0,backgroundImages.Length)];
                tipText.text = tipSet[Random.Range(0,tipSet.Length)];
                Invoke("loadMainGame", 4);
			}
		}


        // story board
		if (storyFadeIn) {
			if (storyCanvas.alpha < 1f) {
				storyCanvas.alpha += Time.deltaTime/storyFadeTime;
			} else {
                storyFadeIn = false;
			}
		}
		if (storyFadeOut) {
			if (storyCanvas.alpha > 0f) {
				storyCanvas.alpha -= Time.deltaTime/storyFadeTime;
			} else {
                storyFadeOut = false;
			}
		}

	}

    void enableloading()
    {
        loadingPanel.SetActive(true);
    }

    void loadMainGame()
    {
        Application.LoadLevel(1);
    }

    //---
    //Story board
    //---
    public IEnumerator storyBoardCoroutine ()
	{
		while (true) {
			storyFadeIn = true;
			storyBoard.sprite = storyImages [storyIterator];
			storyIterator++;
			// With storyFadeTime 1, fade-out starts at 3 s and ends at 4 s, before the 5 s wait
			// brings the next sprite.
			Invoke("fadeOut",storyFadeTime+2);
			if (storyIterator >= storyImages.Length) {
                storyBoard.gameObject.SetActive(false);
                skipButton.gameObject.SetActive(false);
				Invoke("startGame",4);
				StopCoroutine ("storyBoardCoroutine");
			}
			yield return new WaitForSeconds (5);
		}
	}

	void fadeOut()
	{
		storyFadeOut = true;
	}

    void startGame()
    {
        logoFadingIn = true;
    }

    public void skip()
    {
        // Builds a new enumerator and runs only its first step. That step shows the sprite at
        // storyIterator, a field shared with the running coroutine, and advances it, so the next
        // image comes early.
        storyBoardCoroutine().MoveNext();
    }
}
