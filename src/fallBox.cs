/*
 * Trigger that ends a run by falling: for an object tagged Player it clears gameRunning and calls
 * fall on that object's Player component, as crashLogic does with crash.
 */
using UnityEngine;

public class fallBox : MonoBehaviour
{
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    private void OnTriggerEnter(Collider playerCollider)
    {
        if (playerCollider.tag == "Player")
        {
            Player player = playerCollider.gameObject.GetComponent<Player>();
            GameControls.gameControls.gameRunning = false;
            player.fall();
        }
    }
}
