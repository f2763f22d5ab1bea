using UnityEngine;

/// <summary>
/// Only holds the footsteps source for other code to use and has no behaviour of its own.
/// </summary>
public class AudioManager : MonoBehaviour {
	public AudioSource footstepsSound;
	// Use this for initialization
	void Start () {


	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
