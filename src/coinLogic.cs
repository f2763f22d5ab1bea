/*
 * Hides a coin 1.5 seconds after an object tagged Player enters its trigger, deactivating it
 * rather than destroying it.
 */
using UnityEngine;

public class coinLogic : MonoBehaviour
{
    bool collected;

    public ParticleEmitter boxCollectEffect;
    Transform initialState;
    float coinDieTime = 1.5f;
	
	private void Start ()
    {
       
	}

    private void OnEnable()
    {
        // Stores the Transform reference itself, not a copy of its position.
        initialState = transform;
    }

    private void OnTriggerEnter(Collider other)
    {
        if(other.tag == "Player")
        {
            Invoke("poolCoin",coinDieTime);
        }
    }

    void poolCoin()
    {
        transform.position = initialState.position;
        transform.gameObject.SetActive(false);
    }
}
