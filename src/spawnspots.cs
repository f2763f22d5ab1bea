using UnityEngine;

/// <summary>
/// Holds the spawn point transforms set in the Inspector.
/// </summary>
public class spawnspots : MonoBehaviour {

    public Transform[] spawnSpotsTransform;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
