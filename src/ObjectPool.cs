/*
 * Pool of inactive copies of one prefab, parented under this object. PoolSystem fills it,
 * GetObject activates and removes the front entry or returns null, and DestroyObjectPool
 * deactivates and appends one. ClearPool destroys everything and nulls the list, so PoolSystem
 * must run again before reuse.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObjectPool : MonoBehaviour {
	List<GameObject> list;

 	public void PoolSystem(int size, GameObject prefab){
		if(list == null){
		list = new List<GameObject>();
		}
		for(int i = 0; i < size; i ++){
			GameObject obj = GameObject.Instantiate(prefab);
			obj.SetActive(false);
			obj.transform.parent = this.gameObject.transform;
			list.Add(obj);
		}
	}
	
	public GameObject GetObject(){
		if(list.Count > 0){
			GameObject obj = list[0];
			obj.SetActive(true);
			list.RemoveAt(0);
			return obj;
		}
		return null;
	}
	
	public void DestroyObjectPool(GameObject obj){
		list.Add(obj);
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
