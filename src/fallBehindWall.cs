/*
 * Trigger at the back of the track. When the player leaves it, the camera stops following and the
 * game ends. When an AI_Player leaves it, that racer is destroyed and the player gets
 * enemyCoinAddAmount coins, with a coin burst and collect effect.
 */
using UnityEngine;

public class fallBehindWall : MonoBehaviour {

    public int enemyCoinAddAmount = 10;
	void Start ()
    {
	
	}
	
	// Update is called once per frame
	void Update ()
    {
	
	}

    void OnTriggerExit(Collider other)
    {
        if (other.tag == "Player")
        {
            CameraFollowPlayer.cameraFollowPlayer.followPlayer = false;
            Player.player.event_gameOver();
        }
        if(other.tag == "AI_Player")
        {
            Destroy(other.gameObject);

            //coin boom
            Player.player.coinBoom.Play();
            Player.player.coinBoom.loop = false;

            //add points
            Player.player.playerData.coinsAmount += enemyCoinAddAmount;

            //coin effect
            Player.player.playerEffectsAndSounds.coinCollectEffect.Play();
        }
    }
}
