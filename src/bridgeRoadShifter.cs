/*
 * In Start, picks a random sideways shift and places bridgePosition at this object's x plus that
 * shift, keeping y and z.
 */
using UnityEngine;

public class bridgeRoadShifter : MonoBehaviour {
	public Transform bridgePosition;
	public float positionShift = 0.25f;
	// Use this for initialization
	void Awake(){
	}
	void Start () {
		float randRange = UnityEngine.Random.RandomRange (-.5f, .5f);
		float shift = 0.0f;
		// The bands map the draw to a shift: -0.4 gives -0.25 and 0.2 gives 0.1. A draw of exactly
		// 0.11 or 0.3 matches no band and keeps 0.
		if (randRange >= -0.5f && randRange < -.3){
			shift = -0.25f;
		}else if (randRange >= -0.3f && randRange < -.11f){
			shift = -0.1f;
		}else if (randRange >= -0.11f && randRange < .11f){
			shift = 0.0f;
		}else if (randRange >.11f && randRange < .3f){
			shift = 0.1f;
		}else if (randRange > .3f && randRange < .5f){
			shift = 0.25f;
		}

		bridgePosition.transform.position = new Vector3( transform.position.x + shift,
		                  transform.position.y,
		                  transform.position.z);

	}
	
	// Update is called once per frame
	void Update () {
	
	}
}
