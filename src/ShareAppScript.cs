/*
 * Shares the game through an Android send intent. shareText sets subject to GameName and builds
 * body from a store link with BundleID, a tab and Description, then starts a plain-text
 * ACTION_SEND intent from Unity's current activity.
 */
using UnityEngine;
public class ShareAppScript : MonoBehaviour {
    public static string subject = "";
    public static string body = "GAME LINK HERE + DESCRIPTION";
    public string GameName;
     public string BundleID;
     public string Description;


    public void shareText()
    {
        subject = GameName;
        // subject and body are static, so every instance shares them, and each call overwrites
        // them.
        body = "https://play.google.com/store/apps/details?id=" + BundleID + "\t" + Description;

        AndroidJavaClass intentClass = new AndroidJavaClass("android.content.Intent");
        AndroidJavaObject intentObject = new AndroidJavaObject("android.content.Intent");
        intentObject.Call<AndroidJavaObject>("setAction", intentClass.GetStatic<string>("ACTION_SEND"));

        // add data to the intent
        intentObject.Call<AndroidJavaObject>("setType", "text/plain");
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_SUBJECT"), subject);
        intentObject.Call<AndroidJavaObject>("putExtra", intentClass.GetStatic<string>("EXTRA_TEXT"), body);

        AndroidJavaClass unity = new AndroidJavaClass("com.unity3d.player.UnityPlayer");
        AndroidJavaObject currentActivity = unity.GetStatic<AndroidJavaObject>("currentActivity");
        currentActivity.Call("startActivity", intentObject);
    }

}
