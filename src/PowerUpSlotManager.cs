/*
 * Keeps the one held power-up as an icon instantiated under inGameUI at the position of a slot
 * object. currentPowerUpSlotNumber selects the slot in powerUpSlot and stays below availableSlots.
 * Adding a power-up first destroys the held one through removePowerUp, which steps the index back;
 * the new icon is then placed and, if another slot is free, the index advances and that slot is
 * shown.
 */
using UnityEngine;
using System.Collections.Generic;

[System.Serializable]
public class PowerUpSlotManager{

	public GameObject currentPowerUp;
	public ParticleSystem powerUpBisapEffect;
	public AudioSource powerUpBisapSound;

	public Transform inGameUI;
	private int currentPowerUpSlotNumber;
	public GameObject[] powerUpSlot;
	public List<GameObject> powerUpIcons;
	public int availableSlots = 1;


	

	//Spawn prefab at current available powerUp
	public void addRandomPowerUp(){
		if(currentPowerUp!=null){
			removePowerUp(currentPowerUp);
		}
		
		// The integer overload excludes the maximum, so every index from 0 to Count - 1 can come
		// up.
		int rIndex = Random.Range(0,powerUpIcons.Count);
			
		GameObject powerUpButton = Object.Instantiate(powerUpIcons[rIndex]);
		
		powerUpButton.transform.SetParent(inGameUI.transform);
		
		currentPowerUp = powerUpButton;
		
		
		
		GameObject powerSlot = powerUpSlot[currentPowerUpSlotNumber];
		powerUpButton.transform.position = powerSlot.transform.position;

		// With availableSlots at 1 the index stays at 0, and the icon is not explicitly activated,
		// so it keeps the active state of its prefab.
		if(currentPowerUpSlotNumber<availableSlots-1){
			currentPowerUpSlotNumber++;	
			powerUpButton.SetActive(true);
			powerUpSlot[currentPowerUpSlotNumber].SetActive(true);
		
		}
		
		

	}
	

	public void addPowerUp(int powerupIndex){

		if(currentPowerUp!=null){
			removePowerUp(currentPowerUp);
		}

		// Below the last slot, the icon is placed and the index advances to show the next slot; at
		// the last slot, the icon is placed without advancing; past it, nothing is added.
		if(currentPowerUpSlotNumber<availableSlots-1){


         		
         	GameObject powerUpButton = Object.Instantiate(powerUpIcons[powerupIndex]);
         	powerUpButton.transform.parent = inGameUI.transform;
         	currentPowerUp = powerUpButton;

		
		    //Spawn object in coordinate of powerup slots, prepare for next slot.
		    GameObject powerSlot = powerUpSlot[currentPowerUpSlotNumber];
			powerUpButton.transform.position = powerSlot.transform.position;
		

			currentPowerUpSlotNumber++;
			

			powerUpButton.SetActive(true);
			
			powerUpSlot[currentPowerUpSlotNumber].SetActive(true);


		}else if(currentPowerUpSlotNumber<availableSlots){

			GameObject powerUpButton = Object.Instantiate(powerUpIcons[powerupIndex]);
			powerUpButton.transform.parent = inGameUI.transform;
			currentPowerUp = powerUpButton;

			//Spawn object in coordinate of powerup button
			GameObject powerSlot = powerUpSlot[currentPowerUpSlotNumber];
			powerUpButton.transform.position = powerSlot.transform.position;
			
			
			
			
			powerUpButton.SetActive(true);
			
		}
		
		

	}




	public void removePowerUp(GameObject powerupbutton){

		// Destroys the icon, then hides the current slot and steps back one; at index 0, nothing
		// is hidden or decremented.
		Object.Destroy(powerupbutton);

		GameObject powerSlot = powerUpSlot[currentPowerUpSlotNumber];
		if(currentPowerUpSlotNumber>0){
			powerUpSlot[currentPowerUpSlotNumber].SetActive(false);
			currentPowerUpSlotNumber--;	
		}

		
		

	}



}
