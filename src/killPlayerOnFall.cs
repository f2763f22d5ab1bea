using UnityEngine;

public class killPlayerOnFall : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if (other.tag == "Player")
        {
            // Speed is set to zero before game over, so the player does not keep moving after the
            // fall.
            PlayerMovement.playerMovement.playerForwardSpeed = 0;
            Player.player.event_gameOver();
        }
    }
}
