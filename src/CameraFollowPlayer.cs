/*
 * Moves the camera each frame to track the player, scaling the player's x by xPositionFactor and
 * keeping the y and z offset measured in Start. Awake publishes the instance statically so other
 * scripts can read its followPlayer flag.
 */
using UnityEngine;

public class CameraFollowPlayer : MonoBehaviour {
	public static CameraFollowPlayer cameraFollowPlayer;
	public Vector3 cameraStartPosition;
	public Transform playerPosition;
	public Vector3 positionDifferences;
	public bool followPlayer = true;
	public float xPositionFactor = 0.55f;

	void Awake(){
		cameraFollowPlayer = this;
	}

	// Use this for initialization
	void Start () {
		positionDifferences = playerPosition.position - transform.position;

		
	}
	
	// Update is called once per frame
	void Update () {

		if(Player.player.followPlayer == true && followPlayer == true){ 
				// Example: player x 10, factor 0.55 and offset x 2 give camera x 7.5, while y and
				// z subtract the offset.
				transform.position = new Vector3(
				    playerPosition.position.x * xPositionFactor + positionDifferences.x, 
					playerPosition.position.y - positionDifferences.y,
					playerPosition.position.z - positionDifferences.z);
		}

	}
}
