/*
 * Trigger volume that returns each departing road tile to the matching roadObjectPool list, chosen
 * by its tag. "railwithcar" tiles are destroyed outright, since the spawner instantiates them
 * fresh each time.
 */
using UnityEngine;

public class endlessRoadRemover : MonoBehaviour
{
	public roadObjectPool roadObjectPool;
	public ObstaclePool obstaclePool;

	void OnTriggerExit (Collider other)
	{
		if (other.tag == "road") {
			roadObjectPool.DestroyRoadObjectPool (other.gameObject);
		}
		if (other.tag == "urban") {
			roadObjectPool.DestroyRoadObjectPool (other.gameObject);
		}
		if (other.tag == "industrial") {
			roadObjectPool.DestroyRoadObjectPool (other.gameObject);
		}
		if (other.tag == "community") {
			roadObjectPool.DestroyRoadObjectPool (other.gameObject);
		}else if (other.tag == "rail") {
			roadObjectPool.DestroyRailRoadObjectPool (other.gameObject);
		}else if (other.tag == "start_road") {
			roadObjectPool.DestroyStarterRoadObjectPool (other.gameObject);
		}
		if (other.tag == "interim"){
			roadObjectPool.DestroyInterimObjectPool(other.gameObject);
		}
		if(other.tag == "railwithcar"){
			Destroy(other.gameObject);
		}
	}
}
