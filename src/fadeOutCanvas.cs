using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Fades a CanvasGroup toward zero, but only while the player's effects allow the bar to fade.
/// </summary>
public class fadeOutCanvas : MonoBehaviour {

	CanvasGroup canvasGroup;
	public float fadeOutTime = 1;
	// Use this for initialization
	void Start () {
		canvasGroup = GetComponent<CanvasGroup>();
	}
	
	// Update is called once per frame
	void Update () {
		//fade out slider
		if (canvasGroup.alpha > 0f && Player.player.playerEffectsAndSounds.allowBarFade) {
			// fadeOutTime is a rate: a value of 2 clears a full alpha in half a second.
			canvasGroup.alpha -= Time.deltaTime*fadeOutTime;
		}
	
	}
}
