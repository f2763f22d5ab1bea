/*
 * Spins a pickup about y at 100 degrees per second. Every second it swaps which object in
 * powerUpObjects is shown, wrapping to the first after the last.
 */
using UnityEngine;
using System.Collections;

public class powerUpScript : MonoBehaviour {

    Vector3 rotatePowerUpSpeed = new Vector3(0,100f,0);
    public GameObject currentPowerUp;
    public GameObject[] powerUpObjects;
    int iterator;
    void Awake()
    {
        StartCoroutine("changePowerUp");
        // StartCoroutine already runs the first step. This separate enumerator's step runs right
        // after, and both share iterator and currentPowerUp, so the shown object advances twice
        // here.
        changePowerUp().MoveNext();
    }
	// Use this for initialization
	void Start () {
        
	}

    // Update is called once per frame
    void Update () {
        
	}

    void FixedUpdate()
    {
        transform.Rotate(rotatePowerUpSpeed * Time.deltaTime);
    }

    IEnumerator changePowerUp()
    {
        while (true)
        {
            // currentPowerUp must be assigned before Awake, since it is switched off first.
            currentPowerUp.SetActive(false);

            if (iterator >= powerUpObjects.Length)
            {
                iterator = 0;
            }

            currentPowerUp = powerUpObjects[iterator];
            currentPowerUp.SetActive(true);
            iterator++;

            yield return new WaitForSeconds(1);
        }
    }
}
