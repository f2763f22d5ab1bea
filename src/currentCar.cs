/*
 * In Start, registers this object as the player's vehicle and sets a stop point railRoadCountLimit
 * × 2 ahead in z. Update ends the ride each frame once z is within 1 of that point.
 */
using UnityEngine;

public class currentCar : MonoBehaviour {
	public float currentVehicleStop;
	// Use this for initialization
	void Start () {
		Player.player.setCurrentVehicle(this.gameObject);
		currentVehicleStop = transform.position.z + EndlessRoadSpawner.endlessSpawner.railRoadCountLimit * 2;
	}
	
	// Update is called once per frame
	void Update () {
		if (transform.position.z >= currentVehicleStop - 1){
			Player.player.endVehicleRide();
		}
	}

	void OnTriggerEnter(Collider other) {

	}
	void endCarRide(){
		Player.player.endVehicleRide();
	}
}
