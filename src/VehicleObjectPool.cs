/*
 * Pool of inactive vehicles, one per prefab, whose instance Awake publishes statically. Taking and
 * returning a vehicle both use the spawner's environmentIndex as the list position, so a vehicle
 * is put back where it was taken.
 */
using UnityEngine;
using System.Collections.Generic;

public class VehicleObjectPool : MonoBehaviour {
	public static VehicleObjectPool vehicleObjectPool;
	List<GameObject> list;
	
	void Awake(){
		vehicleObjectPool = this;
	}

	public void PoolSystem(GameObject[] prefabs){
		if(list == null){
			list = new List<GameObject>();
		}
		for(int i = 0; i < prefabs.Length; i ++){
			GameObject obj = GameObject.Instantiate(prefabs[i]);
			obj.SetActive(false);
			list.Add(obj);
		}
	}
	
	public GameObject GetObject(){
		if(list.Count > 0){
			// The vehicle is picked by environmentIndex rather than from the front, so that index
			// must be below list.Count. Removal shifts the later entries down by one.
			GameObject obj = list[EndlessRoadSpawner.endlessSpawner.environmentIndex];
			obj.SetActive(true);
			list.RemoveAt(EndlessRoadSpawner.endlessSpawner.environmentIndex);
			return obj;
		}
		return null;
	}
	
	public void DestroyObjectPool(GameObject obj){
		list.Insert(EndlessRoadSpawner.endlessSpawner.environmentIndex, obj);
		obj.transform.parent = this.gameObject.transform;
		obj.SetActive(false);

	}
	
	public void ClearPool(){
		for(int i = list.Count - 1; i >= 0; i--){
			GameObject obj = list[i];
			list.RemoveAt(i);
			Destroy(obj);
		}
		list = null;
	}
}
