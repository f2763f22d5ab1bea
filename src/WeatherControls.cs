/*
 * Empty component; its Start and Update do nothing.
 */
using UnityEngine;

public class WeatherControls : MonoBehaviour {

	void Start () {
	
	}
	
	void Update () {
	
	}
}
