/*
 * Keeps one ad object alive across scene loads. The first instance requests a banner and an
 * interstitial, and later duplicates destroy themselves before requesting anything. Static methods
 * let any scene show or hide the banner and show the interstitial.
 */
using UnityEngine;
using GoogleMobileAds.Api;

public class MyAdmobController : MonoBehaviour {
	public static BannerView bannerView;
	public static InterstitialAd interstitial;
	public static MyAdmobController instance;

	void Awake(){
		if (instance != null && instance != this) {
			Destroy (gameObject);
			return;
		} 
		else {
			instance = this;
		}
		DontDestroyOnLoad(gameObject);
		RequestBanner();
		RequestInterstitial();
	}

	public static void RequestBanner(){
		string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/BANNER_AD_UNIT_ID";
		bannerView = new BannerView(adUnitId, AdSize.Banner, AdPosition.Top);
		AdRequest request = new AdRequest.Builder().Build();
		bannerView.LoadAd(request);
		// The banner loads hidden, so nothing appears until ShowBanner is called.
		bannerView.Hide ();
	}

	public static void RequestInterstitial(){
		string adUnitId = "ca-app-pub-XXXXXXXXXXXXXXXX/INTERSTITIAL_AD_UNIT_ID";
		interstitial = new InterstitialAd(adUnitId);
		AdRequest request = new AdRequest.Builder().Build();
		interstitial.LoadAd(request);
	}

	public static void ShowBanner(){
		bannerView.Show ();
	}

	public static void ShowFull(){
		// Shows the interstitial only once it has loaded; otherwise the call does nothing.
		if (interstitial != null && interstitial.IsLoaded()) {
			interstitial.Show ();
		}
	}
	public static void HideBanner(){
		if (bannerView != null) {
			bannerView.Hide ();
		}
	}
}
