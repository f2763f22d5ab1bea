/*
 * Rotates this object each frame by RotationAmount degrees per second.
 */
using UnityEngine;

public class RotateBehaviour : MonoBehaviour 
{
	public Vector3 RotationAmount;

	void Start () 
	{
	
	}
	
	void Update () 
	{
		transform.Rotate(RotationAmount * Time.deltaTime);
	}
}
