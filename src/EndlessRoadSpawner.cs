/*
 * Builds an endless track by recycling road tiles. When a tile leaves this object's trigger, a
 * replacement comes from roadObjectPool and is placed flush after the departed tile along z. While
 * the game isn't running only starter roads are produced. Once it runs, a rail run chains rail
 * tiles until railRoadCountLimit, then a normal road is forced. The new tile's tag sets
 * currentEnvironment, which ObstacleSpawner reads straight afterwards to decorate that tile. Awake
 * publishes the instance through the static endlessSpawner.
 */
using System.Collections.Generic;
using UnityEngine;

public class EndlessRoadSpawner : MonoBehaviour {

	public static EndlessRoadSpawner endlessSpawner;

	public enum EnvironmentSelection{
		industrial, urban, community, farm , market, rail, none
	}
	 
	//probabilities
	public Probabilities probabilityControls;
	public ObstacleSpawner obstacleSpawner;
	public EnvironmentSelection currentEnvironment;
	/// <summary>
	/// This selects which railRoadWithCarsPrefabs entry opens a rail run.
	/// </summary>
	public int environmentIndex = 0;
	public Transform groundsHolder;
	private spawnspots spawnspots;

 	[HideInInspector]
	public IntRandom currentIntRandom = new IntRandom(0,0);
	public List<IntRandom> intRangeList = new List<IntRandom>();
	public roadObjectPool roadPool;
	public GameObject[] roadPrefabs;
	public GameObject starterRoad;
	public GameObject[] interimObjects;
	public int eachPoolSize = 7;
	public int numberOfPooledRoads = 10;
	public int numberOfStarterRoads = 5;
	public int numberOfInterims = 2;
	public GameObject[] railroadPrefabs;
	public int numberOfPooledRailRoad = 20;
	/// <summary>
	/// This counts the tiles in the current rail run. It returns to 0 when the limit forces a
	/// normal road.
	/// </summary>
	public int railRoadCount = 0;
	public int railRoadCountLimit = 10;
	public GameObject[] railRoadWithCarsPrefabs;

	//roadSide objects
	public ObjectPool stallPool;
	public GameObject[] stallsPrefabs;
	private List<ObjectPool> roadSideObjectsPool = new List<ObjectPool>();
	public int numberOfPooledStalls = 10;

	//coins
	public ObjectPool coinsPool;
	public GameObject coins;
	public float coinSpacing = 0.5f;
	public int pooledCoinsAmount = 20;

	//PowerUpsPools
	public List<ObjectPool> powerUpPools;
	public List<GameObject> powerUpsList;
	public List<int> pooledBarrelAmount;

	public string interimRoadName;

	void Awake(){
		endlessSpawner = this;
	}

	// Use this for initialization
	void Start () {

	roadPool.PoolSystem(numberOfPooledRoads, roadPrefabs, numberOfPooledRailRoad,railroadPrefabs , railRoadWithCarsPrefabs, numberOfStarterRoads, starterRoad, numberOfInterims, interimObjects );
	for(int i = 0; i < stallsPrefabs.Length; i++){
		stallPool.PoolSystem(numberOfPooledStalls, stallsPrefabs[i]);
	}
	coinsPool.PoolSystem(pooledCoinsAmount, coins);
	for(int i = 0; i < powerUpPools.Count; i++){
		// powerUpPools, pooledBarrelAmount and powerUpsList are indexed in parallel, so the last
		// two need at least as many entries as powerUpPools.
		powerUpPools[i].PoolSystem(pooledBarrelAmount[i], powerUpsList[i]);
	}
	roadSideObjectsPool.Add(stallPool);


	for(int i = 0; i < intRangeList.Count; i++){
		// Start rescales the ranges by eachPoolSize. With a size of 7, a range of (1, 2) becomes
		// (8, 14).
		intRangeList[i].m_min = intRangeList[i].m_min * eachPoolSize + 1;
		intRangeList[i].m_max = intRangeList[i].m_max * eachPoolSize;
	}
	}

	void OnTriggerExit(Collider other)
	{
		// spawn the next terrain tile after 

	if (other.tag == "road"){
			// Only the tags listed in this chain spawn a successor, and any other exiting collider
			// is ignored.
			spawnNewroad(other.gameObject);
	}else if(other.tag =="industrial"){
			spawnNewroad(other.gameObject);
	}else if(other.tag =="urban"){
			spawnNewroad(other.gameObject);
	}else if(other.tag =="community"){
			spawnNewroad(other.gameObject);
	}else if(other.tag =="obstacle_bridge"){
			spawnNewroad(other.gameObject);
	}else if(other.tag =="rail"){
		spawnNewroad(other.gameObject);
	}else if(other.tag == "railwithcar"){
		spawnNewroad(other.gameObject);
	}else if(other.tag == "start_road"){
		spawnNewroad(other.gameObject);
	}else if(other.tag == "interim"){
		spawnNewroad(other.gameObject);
		}
	}

	GameObject spawnNewroad(GameObject oldGameobject){

		GameObject newGround = null;

		if (GameControls.gameControls.gameRunning == true){
			// Rail continues only while the departing tile is rail or rail-with-cars and the run
			// is under the limit.
			if((oldGameobject.tag == "rail" || oldGameobject.tag == "railwithcar") && railRoadCount < railRoadCountLimit){
				if(railRoadCount == 0){
					// The first tile of a run is instantiated rather than pooled.
					// endlessRoadRemover destroys "railwithcar" tiles instead of pooling them.
					newGround = Instantiate(railRoadWithCarsPrefabs[environmentIndex]);	
				}else if(railRoadCount > 0){
					newGround = roadPool.GetRailObject();
				}
				newGround.gameObject.SetActive(true);
				railRoadCount++;

			}else{
				// A "railwithcar" tile at the limit fails this test and falls through to a random
				// tile.
				if(oldGameobject.tag == "rail" && railRoadCount >= railRoadCountLimit){
					roadPool.numberOfRoadCalls = roadPool.numberOfRoadCallsLimit;
					railRoadCount = 0;
					newGround = roadPool.GetNormalRoadObject();
					newGround.gameObject.SetActive(true);
				}else{
					newGround = roadPool.GetRandomTypeObject();
			    	newGround.gameObject.SetActive(true);
				}
		    
			}
			
		}else if(GameControls.gameControls.gameRunning == false){
				newGround = roadPool.GetStarterRoad();
			 	newGround.gameObject.SetActive(true);
		}
 

		BoxCollider groundSize = newGround.GetComponent<BoxCollider>();
		//move the new terrain to the end of the last terrain along the z axis
		float newGroundLength = groundSize.bounds.size.z;

		BoxCollider oldGroundSize = oldGameobject.GetComponent<BoxCollider>();
		float oldGroundLength = oldGroundSize.bounds.size.z;

		// The centres are spaced by half of each length. An old tile 20 long and a new one 10 long
		// put the new centre 15 ahead.
		newGround.transform.position = oldGameobject.transform.position + new Vector3(0f, 0f, newGroundLength/2 + oldGroundLength/2);

		newGround.transform.SetParent(groundsHolder);

		// Only these three tags map to an environment, and any other tag gives none.
		switch (newGround.tag){

			case "industrial":
				currentEnvironment = EnvironmentSelection.industrial;
			break;
			case "urban":
				currentEnvironment = EnvironmentSelection.urban;
			break;
			case "community":
				currentEnvironment = EnvironmentSelection.community;
			break;
			default:
				currentEnvironment = EnvironmentSelection.none;
			break;
		}

	    // This has to run after currentEnvironment is updated, because spawnObstacles switches on
	    // it.
	    obstacleSpawner.spawnObstacles(newGround.transform);


		return newGround;

	}

		

}
