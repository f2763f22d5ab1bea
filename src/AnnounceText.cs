using UnityEngine;
using UnityEngine.UI;

public class AnnounceText : MonoBehaviour {

	public static AnnounceText announceText;

	Animator animator;


	//UI text object used to display announcement
	public Text announceUIText;


	void Awake(){
		// The last instance to wake becomes the shared static one.
		announceText = this;
		animator = GetComponent <Animator> ();
	}

	void Update(){
		// Stops playback whenever layer 0 is in the expand-and-fade state.
		if (animator.GetCurrentAnimatorStateInfo (0).IsName ("UIexpandAndFade")) {
			animator.StopPlayback ();
		}
	}

	//function to announce a message with the given parameters
	public void announceEvent (string eventText, float timeOut){
		announceUIText.text = eventText;
		// The animator needs an "expand" trigger parameter.
		animator.SetTrigger ("expand");
	}
		
	void expandAndFadeUi(){
		
	}
}
