/*
 * Pool of inactive obstacle instances parented under this object. PoolBoxObstacleSystem fills it,
 * and GetBoxObstacleObject activates and removes the front entry, returning null when the pool is
 * empty. DestroyBoxObstacleObject deactivates an instance and appends it, and ClearBoxObstaclePool
 * destroys all of them and nulls the list.
 */
using UnityEngine;
using System.Collections.Generic;

public class ObstaclePool : MonoBehaviour {

	List<GameObject> BoxObstacleList;

	public void PoolBoxObstacleSystem(GameObject[] boxObstaclePreset, int obstacleSetMultiples){
		if(BoxObstacleList == null){
			BoxObstacleList = new List<GameObject>();
		}

		// Presets are instantiated in order, once per multiple: three presets with two multiples
		// give six objects ordered A B C A B C.
		for(int k = 0; k< obstacleSetMultiples; k++){
			for(int i = 0; i < boxObstaclePreset.Length; i ++){
					 GameObject obj = GameObject.Instantiate(boxObstaclePreset[i]);

				obj.SetActive(false);
				obj.transform.parent = this.gameObject.transform;
				BoxObstacleList.Add(obj);
			}
		}
	}
	
	public GameObject GetBoxObstacleObject(){
		if(BoxObstacleList.Count > 0){
			GameObject obj = BoxObstacleList[0];
			obj.SetActive(true);
			BoxObstacleList.RemoveAt(0);
			return obj;
		}
		return null;
	}
	
	public void DestroyBoxObstacleObject(GameObject obj){
		BoxObstacleList.Add(obj);
		obj.SetActive(false);
	}
	
	public void ClearBoxObstaclePool(){
		
		for(int i = BoxObstacleList.Count - 1; i >= 0; i--){
			GameObject obj = BoxObstacleList[i];
			BoxObstacleList.RemoveAt(i);
			Destroy(obj);
		}
		BoxObstacleList = null;
	}
}
