using UnityEngine;

/// <summary>
/// Loads scene 1 as soon as this scene starts.
/// </summary>
public class loadGame : MonoBehaviour {

	// Use this for initialization
	void Start () {
        Application.LoadLevel(1);
	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
