/*
 * Keeps this object's z at the gap from the player measured in Start, leaving x and y as they are.
 * Update applies it only while both the player's and the camera's followPlayer flags are true.
 */
using UnityEngine;

public class FollowPlayer : MonoBehaviour {
	public Transform playerPosition;

	private Vector3 startPosition;
	private Vector3 playerStartPosition;
	private float zPositionDifference;
	public float followFraction = .7f;



	// Use this for initialization
	void Awake(){

	}
	void Start () {
		startPosition = transform.position;
		playerStartPosition = playerPosition.position;
		zPositionDifference = playerStartPosition.z - startPosition.z;

	}
	
	// Update is called once per frame
	void Update () {

		if (Player.player.followPlayer == true && CameraFollowPlayer.cameraFollowPlayer.followPlayer == true){ 		 
					transform.position = new Vector3(
					transform.position.x,
					transform.position.y,
					playerPosition.position.z - zPositionDifference);
		}

	}
}
