using UnityEngine;

public class LookAtCameraBehaviour : MonoBehaviour 
{
	void Start () 
	{

	}
	
	void Update () 
	{
		// Camera.current can be null outside camera rendering, so the frame is skipped instead of
		// throwing.
		if(Camera.current == null)
			return;

		// Keeps the object's own height in the target so it turns only around the vertical axis
		// and stays upright.
		transform.LookAt (new Vector3 (Camera.current.transform.position.x, transform.position.y, Camera.current.transform.position.z));
	}
}
