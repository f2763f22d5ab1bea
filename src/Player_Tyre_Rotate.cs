using UnityEngine;

public class Player_Tyre_Rotate : MonoBehaviour {
	public GameObject parent;
	PlayerMovement playerMovement;
	public float tyreRotateSpeedFactor = 1f;
		
	void Awake () {
		// Awake takes the parent object itself, so any parent set in the inspector is replaced;
		// the tyre must be a child of the kart.
		parent = transform.parent.gameObject;
		playerMovement = parent.GetComponent <PlayerMovement> ();
	}

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		// Spin per frame follows forward speed, so zero speed stops it and negative speed reverses
		// it.
		transform.Rotate (Vector3.up * playerMovement.playerForwardSpeed * tyreRotateSpeedFactor);
	}
}
