using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

/// <summary>
/// Shows the banner at the bottom of the screen, and an interstitial when the game asks for one.
/// </summary>
public class AdScript : MonoBehaviour {

	public string bannerId = "";
	public string interstitialId = "";
	internal IGoogleMobileAdsBannerClient banner;
	internal IGoogleMobileAdsInterstitialClient interstitial;

	void Start () {
		banner = new StandInBannerClient ();
		banner.CreateBannerView (bannerId, AdSize.Banner, AdPosition.Bottom);
		banner.LoadAd (new AdRequest ());
		banner.ShowBannerView ();
	}

	public void hideBannerView () {
		banner.HideBannerView ();
	}

	/// <summary>
	/// Loads a new interstitial; it is shown only when show is true and it has loaded.
	/// </summary>
	public void loadAds (bool show) {
		interstitial = new StandInInterstitialClient ();
		interstitial.CreateInterstitialAd (interstitialId);
		interstitial.LoadAd (new AdRequest ());
		if (show && interstitial.IsLoaded ()) {
			interstitial.ShowInterstitial ();
		}
	}

} /* AdScript.cs */
