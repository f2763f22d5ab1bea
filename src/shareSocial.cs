/*
 * Opens the store page or Android's share flow for the game. shareText builds an ACTION_SEND
 * intent with a plain-text subject and body. It starts the intent from Unity's current activity
 * through the Android Java bridge.
 */
using UnityEngine;
 
public class shareSocial : MonoBehaviour
{
    public string gameUrl = "https://play.google.com/store/apps/details?id=com.example.racer";
    string subject = "Wheelo-gh";
    string body = "I liked this game, get it @ https://play.google.com/store/apps/details?id=com.example.racer";

    public void shareText()
    {
        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);

        // The intent must be started from an Activity; Unity's player class exposes the running
        // one as currentActivity.
        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }

    public void rateInGooglePlay()
    {
        Application.OpenURL(gameUrl);
    }
}
