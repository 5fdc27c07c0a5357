// Stand-in for the Google Analytics v3 plug-in (not the plug-in): nothing is sent; each screen logged is printed.
using UnityEngine;

public class GoogleAnalyticsV3 : MonoBehaviour
{
    public static GoogleAnalyticsV3 instance;

    // Kept across scene loads, since the loader scene holds it and the game scene logs to it.
    void Awake()
    {
        instance = this;
        DontDestroyOnLoad(this);
    }

    public void LogScreen(string title) => Debug.Log("Analytics screen: " + title);
}
