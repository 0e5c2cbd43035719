/*
 * On start, initializes the ads singleton and shows a banner; an on-screen button then requests a
 * full-screen interstitial ad.
 */
using UnityEngine;

public class Ads : MonoBehaviour
{
    void Start()
    {
        GoogleAds.Instance().Init();
        GoogleAds.Instance().CreateBannerUpperCneter();
        GoogleAds.Instance().ShowBanner();
    }
	
	void Update () {
	
	}

    void OnGUI()
    {
        // GUI.Button returns true only for the click event, so each press makes one request.
        if (GUI.Button(new Rect(200, 200, 300, 50), "Show Full Screen"))
        {
            GoogleAds.Instance().ShowInterstitialAd();
        }
    }
}
