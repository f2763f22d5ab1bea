/*
 * Reactivates every listed child obstacle whenever this object is enabled or disabled, so pieces
 * switched off earlier reappear with the set.
 */
using UnityEngine;

public class enableObstacleSetChildren : MonoBehaviour
{

    public GameObject[] obstacleSetChildren;
    // Use this for initialization
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }

    public void enableObstacles()
    {
        // An empty array skips the loop, and null entries are passed over.
        if (obstacleSetChildren.Length > 0)
        {
            foreach (GameObject child in obstacleSetChildren)
            {
                if (child != null)
                {
                    if (!child.activeInHierarchy)
                    {
                        child.SetActive(true);
                    }
                }
            }
        }
    }

    void OnEnable()
    {
        enableObstacles();
    }

    void OnDisable()
    {
        enableObstacles();
    }
}
