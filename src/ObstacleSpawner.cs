/*
 * Places a box-obstacle set on each newly spawned tile, but only while EndlessRoadSpawner reports
 * the urban environment. Every other environment leaves the tile empty. Start fills the pool from
 * urbanPools.obstacleBox with a count of 10.
 */
using System;
using UnityEngine;

[Serializable]
public class UrbanPools{
		public GameObject[] obstacleBox;
		public ObstaclePool obstaclePool;
	}

public class ObstacleSpawner : MonoBehaviour {

	public EndlessRoadSpawner endlessRoadSpawner;
	public UrbanPools urbanPools;

	// Use this for initialization
	void Start () {
		urbanPools.obstaclePool.PoolBoxObstacleSystem(urbanPools.obstacleBox, 10);
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void spawnObstacles(Transform spawnObstacleLocation){
		switch(endlessRoadSpawner.currentEnvironment){
				case EndlessRoadSpawner.EnvironmentSelection.industrial:
					break;
				case EndlessRoadSpawner.EnvironmentSelection.urban:
					GameObject boxObstacle = urbanPools.obstaclePool.GetBoxObstacleObject();
					// When the pool yields null, this tile gets no obstacle.
					if(boxObstacle == null){
						break;
					}
					// The set goes at the tile's transform position, and then its children are
					// enabled if it has an enabler component.
					boxObstacle.transform.position = spawnObstacleLocation.position;
					enableObstacleSetChildren obstacleEnabler = boxObstacle.GetComponent<enableObstacleSetChildren>();
					if(obstacleEnabler != null){
						obstacleEnabler.enableObstacles();
					}
					break;
				case EndlessRoadSpawner.EnvironmentSelection.community:
					break;
				case EndlessRoadSpawner.EnvironmentSelection.rail:
					break;
			}
	}



}
