/*
 * Starts the Heyzap ad SDK, keeps this object across scene loads, prefetches a rewarded ad and
 * shows an interstitial two seconds after Start.
 */
using UnityEngine;

public class AdManager : MonoBehaviour
{
	private UnityAndroid.MobilecoreAndroid mMobilecoreAndroid;
		
	public static AdManager instance;
	private bool flag = false;

	void Start ()
	{
		DontDestroyOnLoad(this);
		instance = this;
		HeyzapAds.start ("YOUR_HEYZAP_PUBLISHER_ID", HeyzapAds.FLAG_NO_OPTIONS);
		HZIncentivizedAd.fetch("default");
		Invoke ("ShowAd", 2);
	}

    public void ShowAd()
    {
        HZInterstitialAd.show("default");
    }

	void OnEnable()
	{

	}

	void OnDisable()
	{
	}  	
}
