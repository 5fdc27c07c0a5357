// Stand-in for the Heyzap ads SDK (not the SDK): no ad network is reached. A fetch loads one rewarded ad for its
// tag, showing it uses it up and tells the display listener how it ended, and every ad shown is printed.
using System.Collections.Generic;
using UnityEngine;

public static class HeyzapAds
{
    public const int FLAG_NO_OPTIONS = 0;

    public static void start(string publisherId, int options) => Debug.Log("Heyzap started for " + publisherId);
}

public static class HZIncentivizedAd
{
    public delegate void AdDisplayListener(string state, string tag);

    static readonly HashSet<string> loaded = new HashSet<string>();
    static AdDisplayListener listener;

    // Only a test's own call sets this, for a viewer who closes the ad before its end; nothing in the game or the
    // example does.
    public static bool skippedInTest;

    public static void fetch(string tag) => loaded.Add(tag);

    public static bool isAvailable(string tag) => loaded.Contains(tag);

    public static void setDisplayListener(AdDisplayListener displayListener) => listener = displayListener;

    // Nothing is rendered, so a shown ad runs to its end at once unless a test has it skipped.
    public static void show(string tag)
    {
        if (!loaded.Remove(tag)) return;
        Debug.Log("Heyzap shows a rewarded ad: " + tag + (skippedInTest ? ", skipped" : ", watched to the end"));
        listener?.Invoke(skippedInTest ? "incentivized_result_incomplete" : "incentivized_result_complete", tag);
    }
}

public static class HZInterstitialAd
{
    public static void show(string tag) => Debug.Log("Heyzap shows an interstitial ad: " + tag);
}
