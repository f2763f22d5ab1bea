using UnityEngine;

/// <summary>
/// Starts the crossing animation while the player's Z distance is within the radius, whatever the
/// sideways distance.
/// </summary>
public class playCrossingObjectAnimation : MonoBehaviour {

    public Animator crossing_object_animator;

    //how far should object be to play animation.
    public float sphereDetectionRadius = 5;
	
	// Update is called once per frame
	void Update () {

        float distance = Mathf.Abs(Player.player.gameObject.transform.position.z - transform.position.z);

        if (distance < sphereDetectionRadius)
        {
            // The trigger is set on every frame the player is in range.
            crossing_object_animator.SetTrigger("cross");
            Debug.DrawLine(transform.position, Player.player.gameObject.transform.position);
        }
	}

    void OnTriggerEnter(Collider other)
    {
    }
}
