/*
 * UI button handlers for the player's current power-up slot. Each applies its effect, either
 * dropping a box or adding bisapAddAmount through AddBisap, then removes the slot's current
 * power-up.
 */
using UnityEngine;
using UnityEngine.UI;

public class powerupButtons : MonoBehaviour {

    public int bisapAddAmount = 20;
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

    /// <summary>
    /// Drop the box.
    /// </summary>
    public void dropBox()
    {
        Player.player.dropBox();
        Player.player.powerUpSlotManager.removePowerUp(Player.player.powerUpSlotManager.currentPowerUp);
    }

    public void bisapBoost()
    {
        Player.player.AddBisap(bisapAddAmount);
        Player.player.powerUpSlotManager.removePowerUp(Player.player.powerUpSlotManager.currentPowerUp);
    }

}
