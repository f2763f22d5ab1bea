using UnityEngine;

public class LookAtCameraBehaviour : MonoBehaviour 
{
	void Start () 
	{

	}
	
	void Update () 
	{
		// Camera.main is null while no camera is tagged MainCamera, so the frame is skipped instead
		// of throwing.
		if(Camera.main == null)
			return;

		// Keeps the object's own height in the target so it turns only around the vertical axis
		// and stays upright.
		transform.LookAt (new Vector3 (Camera.main.transform.position.x, transform.position.y, Camera.main.transform.position.z));
	}
}
