/*
 * Trigger that ends a run on contact: for an object tagged Player it clears gameRunning and calls
 * crash on that object's Player component.
 */
using UnityEngine;

public class crashLogic : MonoBehaviour
{
	void Start ()
    {
	        
	}

    // Update is called once per frame
    void Update ()
    {
	
	}

    private void OnTriggerEnter(Collider playerCollider)
    {
        if (playerCollider.tag == "Player")
        {
            Player player = playerCollider.gameObject.GetComponent<Player>();
            GameControls.gameControls.gameRunning = false;
            player.crash();
        }
    }
}
