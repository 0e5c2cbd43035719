// Stand-in for the AdMob plug-in, an ad service: it keeps where the banner is and whether it
// shows, and logs what would be shown. No network.
using UnityEngine;

public class GoogleAds {
	static GoogleAds instance;

	public string bannerPlace { get; private set; }
	public bool isBannerShown { get; private set; }
	public int interstitialsShown { get; private set; }

	public static GoogleAds Instance() {
		if (instance == null) instance = new GoogleAds();
		return instance;
	}

	public void Init() {
		Debug.Log("Ads: ready");
	}

	public void CreateBannerUpperCneter() {
		bannerPlace = "top";
		isBannerShown = false;
	}

	public void CreateBannerBottomCenter() {
		bannerPlace = "bottom";
		isBannerShown = false;
	}

	public void ShowBanner() {
		isBannerShown = true;
		Debug.Log("Ads: banner shown at the " + bannerPlace);
	}

	public void ShowInterstitialAd() {
		interstitialsShown++;
		Debug.Log("Ads: full-screen ad shown");
	}
}
