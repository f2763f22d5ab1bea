/*
 * Trigger volume that hands roadside stalls, coins, oil barrels and box-obstacle sets back to
 * their pools as they leave it. Stalls, coins and barrels get their rotation reset first.
 */
using UnityEngine;

public class endlessAssetRemover : MonoBehaviour {

	public ObjectPool roadSideStallObjectPool;
	public ObjectPool coinsPool;
	public ObjectPool barrelPool;
	public ObstaclePool boxObstaclePool;

	void OnTriggerExit (Collider other)
	{
		if (other.tag == "roadside") {
			// Stalls go back at a 100-degree yaw.
			other.gameObject.transform.rotation = Quaternion.Euler(0f, 100f, 0f);
			roadSideStallObjectPool.DestroyObjectPool(other.gameObject);
		}
		if (other.tag == "coins") {
			// EulerAngles takes radians, but all-zero angles give the identity rotation either
			// way.
			other.gameObject.transform.rotation = Quaternion.EulerAngles(0f, 0f, 0f);
			coinsPool.DestroyObjectPool(other.gameObject);
		}
		if (other.tag == "oilbarrel") {
			other.gameObject.transform.rotation = Quaternion.EulerAngles(0f, 0f, 0f);
			barrelPool.DestroyObjectPool(other.gameObject);
		}
		if(other.tag == "box_obstacle_set"){
				boxObstaclePool.DestroyBoxObstacleObject(other.gameObject);
		}
	}

}
