using UnityEngine;

public class Powerdown : MonoBehaviour {

	private GameObject player;
	public enum powerdowns{slowdown, splash, crash, fall};

	public powerdowns currentPowerdown;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter (Collider other){



		// Stored before the tag check, so any collider entering replaces the remembered object.
		player = other.gameObject;

		if (other.tag == "Player") {

			switch (currentPowerdown) {
			case powerdowns.slowdown:
				// Zero delay runs slowdown by name; renaming that method silently breaks this
				// call.
				Invoke ("slowdown", 0f);
				break;
			case powerdowns.splash:
				break;
			case powerdowns.crash:
				break;
			case powerdowns.fall:
				break;
			default:
				break;
			}
		}
	}

	void OnTriggerExit (Collider other){
		
	}

	public void slowdown (){
		//check if player has a movement component
		PlayerMovement playerMove;
		playerMove = player.GetComponent <PlayerMovement> ();

		//if yes, slow it down
		if (playerMove != null) {
			// Only karts with a PlayerMovement component are slowed.
			playerMove.slowDown (1.4f);
		}
	}

	public void splash (){
		
	}
}
