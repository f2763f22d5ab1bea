using UnityEngine;

/// <summary>
/// Counts a coin and plays its sound for each object tagged "coins" that enters this trigger.
/// </summary>
public class trainScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    void OnTriggerEnter(Collider other)
    {
        if(other.tag == "coins")
        {
            // The coin object is not disabled here, so the same coin counts again each time it
            // re-enters.
            Player.player.playerData.coinsAmount++;
            Player.player.playerEffectsAndSounds.coinSound.Play();
        }
    }
}
