/*
 * Moves an obstacle once the player is less than 20 units behind it along z. It snaps back to its
 * start when it falls more than 20 units behind the player.
 */
using UnityEngine;

public class moveTowardsPlayer : MonoBehaviour {

    Vector3 startPosition;
	// Use this for initialization
	void Start () {
        startPosition = transform.position;
	}

    bool moving;
    float obstacleMoveSpeed = 4;
	// Update is called once per frame
	void Update () {
        if (transform.position.z - Player.player.gameObject.transform.position.z < 20)
        {
            moving = true;
        }
	}

    void FixedUpdate()
    {
        // Translate uses local space by default, so this is the object's own forward axis; at
        // speed 4 it covers 4 units per second.
        Vector3 safeDir = new Vector3(0, 0, 1);

        if (moving)
        {
            transform.Translate(safeDir * obstacleMoveSpeed * Time.deltaTime);
        }

        if(transform.position.z < Player.player.gameObject.transform.position.z - 20)
        {
            transform.position = startPosition;
            moving = false;
        }
    }
}
