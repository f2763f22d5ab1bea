/*
 * On every enable, instantiates an active copy of each object in originals at that object's
 * position and rotation. The originals themselves are left as they are.
 */
using UnityEngine;

public class interimScript : MonoBehaviour {

    public GameObject[] originals;
    public float detectDistance = 35;
	// Use this for initialization
	void Start () {
	
	}
	
	void OnEnable () {
        spawnFakes();
	}

    void spawnFakes()
    {
        for(int i = 0; i < originals.Length;i++)
        {
            GameObject copy = Instantiate(originals[i], originals[i].transform.position, originals[i].transform.rotation);
            copy.SetActive(true);
        }

        StopCoroutine("checkPlayerDist");
    }
}
