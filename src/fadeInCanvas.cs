using UnityEngine;
using UnityEngine.UI;


/// <summary>
/// Raises a CanvasGroup's alpha every frame at fadeInTime per second.
/// </summary>
public class fadeInCanvas : MonoBehaviour
{
    CanvasGroup canvasGroup;
    public float fadeInTime = 1;
    // Use this for initialization
    void Start()
    {
        canvasGroup = GetComponent<CanvasGroup>();
    }

    // Update is called once per frame
    void Update()
    {
        //fade in
        if (canvasGroup.alpha < 100f)
        {
            // Alpha is clamped to 0 to 1, so with the 100 bound this addition runs every frame.
            canvasGroup.alpha += Time.deltaTime * fadeInTime;
        }

    }
}
