/*
 * Supplies road segments from five pools, all instantiated inactive under this object by
 * PoolSystem, which must run before any getter. Most getters remove an object from its list, and
 * the matching Destroy method puts it back. Normal roads are never removed: they are chosen by
 * random index inside the spawner's current IntRandom range, preferring inactive ones. After a
 * random limit of calls, the range switches to a different entry of intRangeList.
 */
using UnityEngine;
using System.Collections.Generic;

public class roadObjectPool : MonoBehaviour {
	List<GameObject> starterRoadPool;
	List<GameObject> roadPoolList;
	int iterator;
	public int numberOfRoadCalls;
	public int numberOfRoadCallsLimit;
	public GameObject interimRoad;
	List<GameObject> interimRoadPoolList;
	List<GameObject> railRoadPoolList;
	List<GameObject> railRoadWithCarsPoolList;



	public float bridgeProbability = 0.2f;
	public float railProbability = 0.2f;

	List<int> roadIndexes = new List<int>();
	float minNumberOfRoadCalls = 10;
	float maxNumberOfRoadCalls = 12;
	/// <summary>
	/// Set to 1 by the second branch of GetRandomTypeObject, so that branch cannot be taken twice
	/// in a row; every other branch resets it to 0.
	/// </summary>
	int selectedPoolTracker = 0;
	int SOLimit = 10;
	string previousPool;
	int SOLimitCounter = 0;
  
	/// <summary>
	/// Picks the first range and call limit. The float draw between 10 and 12, truncated, gives 10
	/// or 11, and 12 only on an exact maximum.
	/// </summary>
	void Start(){

		EndlessRoadSpawner.endlessSpawner.currentIntRandom = (EndlessRoadSpawner.endlessSpawner.intRangeList[Random.Range(0, EndlessRoadSpawner.endlessSpawner.intRangeList.Count)]);

		numberOfRoadCallsLimit = (int) Random.Range(minNumberOfRoadCalls,maxNumberOfRoadCalls);
	}

 	/// <summary>
 	/// Normal roads are grouped by prefab, eachPoolSize copies each: three prefabs with size 4 fill
 	/// indexes 0–3, 4–7 and 8–11, and the IntRandom ranges index into this layout. Rail slots take
 	/// random prefabs, and the car and interim lists hold one instance per prefab in order.
 	/// </summary>
 	public void PoolSystem(int roadPoolSize, GameObject[] normalRoadPrefabs, int railroadPoolSize, GameObject[] railroadPrefabs, GameObject[] railroadswithcarsPrefabs, int starterRoadSize, GameObject starterRoadPrefab, int interimRoadSize, GameObject[] interimRoads){
		roadPoolList = new List<GameObject>();

		for (int j = 0; j < normalRoadPrefabs.Length; j++)
		{
			for(int i = 0; i < EndlessRoadSpawner.endlessSpawner.eachPoolSize; i ++){
					GameObject obj = GameObject.Instantiate(normalRoadPrefabs[j]);
					obj.transform.parent = this.gameObject.transform;
					obj.SetActive(false);
					roadPoolList.Add(obj);
			}
		}

		railRoadPoolList = new List<GameObject>();
		for(int i = 0; i < railroadPoolSize; i ++){
				int iteratorIndex = Random.Range(0, railroadPrefabs.Length);
				GameObject obj = GameObject.Instantiate(railroadPrefabs[iteratorIndex]);
				obj.transform.parent = this.gameObject.transform;
				obj.SetActive(false);
				railRoadPoolList.Add(obj);

		}

		starterRoadPool = new List<GameObject>();
		for(int i = 0; i < starterRoadSize; i ++){
			GameObject obj = GameObject.Instantiate(starterRoadPrefab);
			obj.transform.parent = this.gameObject.transform;
			obj.SetActive(false);
			starterRoadPool.Add(obj);
		}

		railRoadWithCarsPoolList = new List<GameObject>();

		for (int i = 0; i < railroadswithcarsPrefabs.Length; i ++){
			GameObject obj = GameObject.Instantiate(railroadswithcarsPrefabs[i]);
			obj.transform.parent = this.gameObject.transform;
			obj.SetActive(false);
			railRoadWithCarsPoolList.Add(obj);
		}

		interimRoadPoolList = new List<GameObject>();

		for (int i = 0; i < interimRoads.Length; i++){
			GameObject obj = GameObject.Instantiate(interimRoads[i]);
			obj.transform.parent = this.gameObject.transform;
			obj.SetActive(false);
			interimRoadPoolList.Add(obj);


		}
	}

	public GameObject GetStarterRoad(){

		if(starterRoadPool.Count > 0){
			GameObject obj;
			int random = Random.Range(0,starterRoadPool.Count);
			obj = starterRoadPool[random];
			starterRoadPool.RemoveAt(random);
			return obj;
		}
		return null;
	}

	public GameObject GetRandomTypeObject(){
		GameObject obj;

		float random = Random.Range(0f, 1f);

		// With the defaults of 0.2 and 0.2, a draw up to 0.8 gives a normal road. Above 0.8, the
		// second branch also gives a normal road but sets the tracker to 1. A rail road therefore
		// comes only from a draw above 0.8 on the next call, and only while the player is not in a
		// vehicle. Otherwise the last branch gives a normal road.
		if(random >= 0 && random <= 1-bridgeProbability){ 
			obj = GetNormalRoadObject(); 
			selectedPoolTracker = 0;
		}else if (random > (1-bridgeProbability) - railProbability && selectedPoolTracker != 1){
			obj = GetNormalRoadObject(); 
			selectedPoolTracker = 1;
		}else if (random > 1-railProbability &&  Player.player.inVehicle == false){ 
			
			obj = GetRailObject(); 
			selectedPoolTracker = 0;
		}else { 
			obj = GetNormalRoadObject();
			selectedPoolTracker = 0;
		}

		return obj;

	}

	/// <summary>
	/// Below the limit, picks from m_min up to m_max minus eachPoolSize: range 0–12 with size 4
	/// yields indexes 0–7. At the limit, it resets the count, draws a new limit, switches range and
	/// picks across the new full range.
	/// </summary>
	public GameObject GetNormalRoadObject(){
		GameObject obj = null;


		if(numberOfRoadCalls < numberOfRoadCallsLimit)
		{
			numberOfRoadCalls ++;
			int randomMin = EndlessRoadSpawner.endlessSpawner.currentIntRandom.m_min;
			int randomMax = EndlessRoadSpawner.endlessSpawner.currentIntRandom.m_max - EndlessRoadSpawner.endlessSpawner.eachPoolSize;


			obj = randomRoadVariableFromLimit(randomMin, randomMax);
			return obj;
		}else if (numberOfRoadCalls >= numberOfRoadCallsLimit){
			Debug.Log("RESET");
			numberOfRoadCalls = 0;
			numberOfRoadCallsLimit = (int) Random.Range (minNumberOfRoadCalls,maxNumberOfRoadCalls);

			setRandomIntRange(EndlessRoadSpawner.endlessSpawner.currentIntRandom);
			obj = randomRoadVariableFromLimit(EndlessRoadSpawner.endlessSpawner.currentIntRandom.m_min, EndlessRoadSpawner.endlessSpawner.currentIntRandom.m_max);
			return obj;
		}else{
			Debug.Log("main road call loop failed!!!!!!!!!");
			obj = randomRoadVariableFromLimit(EndlessRoadSpawner.endlessSpawner.currentIntRandom.m_min, EndlessRoadSpawner.endlessSpawner.currentIntRandom.m_max);
			return obj;
		}
	}

	


	/// <summary>
	/// Redraws recursively until the range differs by reference from currentIntRange, so
	/// intRangeList needs at least two distinct entries.
	/// </summary>
	void setRandomIntRange(IntRandom currentIntRange){

		EndlessRoadSpawner.endlessSpawner.currentIntRandom = (EndlessRoadSpawner.endlessSpawner.intRangeList[Random.Range(0, EndlessRoadSpawner.endlessSpawner.intRangeList.Count)]);

		if (EndlessRoadSpawner.endlessSpawner.currentIntRandom == currentIntRange){
			setRandomIntRange(currentIntRange);
		}else if(EndlessRoadSpawner.endlessSpawner.currentIntRandom != currentIntRange){
			Debug.Log("successful intrange select");
		}else{
			Debug.Log("loop failed!!!!!!!!!!");
		}

	}

	GameObject randomRoadVariableFromLimit (int inmin, int inmax){
		if(roadPoolList.Count >0){
			int random = getRandomIndex(inmin, inmax);
				GameObject obj = roadPoolList[random];
			roadIndexes.Add(random);
			return obj;
		}
		Debug.Log("random Variable Failed");
		return null;
	}
	
	/// <summary>
	/// Draws an index and returns it if that road is inactive. Otherwise it retries recursively, up
	/// to SOLimit checked draws, then returns one unchecked draw. The counter is shared and resets
	/// on every return, and inmax must not exceed roadPoolList.Count.
	/// </summary>
	int getRandomIndex(int inmin, int inmax){
		SOLimitCounter ++;
				int random = Random.Range(inmin, inmax);
			
			if (roadPoolList[random] != null && roadPoolList[random].activeInHierarchy == false){
				Debug.Log("RESET SO Counter " + SOLimitCounter);
				SOLimitCounter = 0;
				Debug.Log("NO HOLES!!!!!!!!!!!!");
				return random;
			}else if (SOLimitCounter < SOLimit) {
				return getRandomIndex(inmin, inmax);
			}else {
				Debug.Log("SO Counter " + SOLimitCounter);
				SOLimitCounter = 0;
				return Random.Range(inmin, inmax);
			}
	}

	public GameObject GetRailObject (){

		if(railRoadPoolList.Count > 0){
			int random = Random.Range(0, railRoadPoolList.Count);
			GameObject obj = railRoadPoolList[random];
			railRoadPoolList.RemoveAt(random);
			return obj;
		}
		return null;
	}

	/// <summary>
	/// Takes the entry at position carnumber, which must be below the current count. Later entries
	/// shift down until DestroyRailRoadWithCarObjectPool reinserts at its index.
	/// </summary>
	public GameObject GetRailObjectWithCar (int carnumber){
		
		if(railRoadWithCarsPoolList.Count > 0){
			GameObject obj = railRoadWithCarsPoolList[carnumber];
			railRoadWithCarsPoolList.RemoveAt(carnumber);
			return obj;
		}
		return null;
	}

	public GameObject GetInterimRoad (int carnumber){
		
		if(interimRoadPoolList.Count > 0){
			int random = Random.Range(0, interimRoadPoolList.Count);
			GameObject obj = interimRoadPoolList[random];
			interimRoadPoolList.RemoveAt(random);
			return obj;
		}
		return null;
	}



	public void DestroyStarterRoadObjectPool(GameObject obj){
		starterRoadPool.Add(obj);
		obj.transform.parent = this.gameObject.transform;
		obj.SetActive(false);
	}

	/// <summary>
	/// Normal roads stay in roadPoolList, so deactivating one makes it eligible again in
	/// getRandomIndex.
	/// </summary>
	public void DestroyRoadObjectPool(GameObject obj){
		obj.transform.parent = this.gameObject.transform;
		obj.SetActive(false);
		roadIndexes.Remove(0);
	}

	public void DestroyRailRoadObjectPool(GameObject obj){
		railRoadPoolList.Add(obj);
		obj.transform.parent = this.gameObject.transform;
		obj.SetActive(false);
	}

	public void DestroyRailRoadWithCarObjectPool(GameObject obj, int index){
		railRoadWithCarsPoolList.Insert(index, obj);
		obj.transform.parent = this.gameObject.transform;
		obj.SetActive(false);
	}

	public void DestroyInterimObjectPool(GameObject obj){
		interimRoadPoolList.Add(obj);
		obj.transform.parent = this.gameObject.transform;
		obj.SetActive(false);
	}
	
	/// <summary>
	/// Destroys only the normal roads and nulls their list; the other pools are untouched.
	/// </summary>
	public void ClearPool(){
		for(int i = roadPoolList.Count - 1; i >= 0; i--){
			GameObject obj = roadPoolList[i];
			roadPoolList.RemoveAt(i);
			Destroy(obj);
		}
		roadPoolList = null;
	}
}
