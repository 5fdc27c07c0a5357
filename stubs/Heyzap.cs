// Stand-in for the Heyzap ads SDK (not the SDK): no ad network is reached. A fetch loads one rewarded ad for its
// tag, showing it uses it up, and every ad shown is printed.
using System.Collections.Generic;
using UnityEngine;

public static class HeyzapAds
{
    public const int FLAG_NO_OPTIONS = 0;

    public static void start(string publisherId, int options) => Debug.Log("Heyzap started for " + publisherId);
}

public static class HZIncentivizedAd
{
    static readonly HashSet<string> loaded = new HashSet<string>();

    public static void fetch(string tag) => loaded.Add(tag);

    public static bool isAvailable(string tag) => loaded.Contains(tag);

    public static void show(string tag)
    {
        if (loaded.Remove(tag)) Debug.Log("Heyzap shows a rewarded ad: " + tag);
    }
}

public static class HZInterstitialAd
{
    public static void show(string tag) => Debug.Log("Heyzap shows an interstitial ad: " + tag);
}
