using UnityEngine;

public class spinObject : MonoBehaviour {
	public float spinSpeed = 150;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
		// Spins around the local x axis at spinSpeed degrees per second.
		transform.Rotate (Vector3.right * Time.deltaTime * spinSpeed);
	}
}
