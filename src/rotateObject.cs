using UnityEngine;

/// <summary>
/// Spins the object about its Y axis at rotateSpeed degrees per second, independent of frame rate.
/// </summary>
public class rotateObject : MonoBehaviour {

    public float rotateSpeed = 100;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
        transform.Rotate(new Vector3(0, Time.deltaTime * rotateSpeed, 0));
	}

}
