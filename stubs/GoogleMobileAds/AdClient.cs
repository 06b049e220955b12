// Stand-in for the ad service (not the service itself): no network; it keeps the state of each ad and logs each call.
using UnityEngine;
using GoogleMobileAds.Api;
using GoogleMobileAds.Common;

namespace GoogleMobileAds.Api {

	public class AdRequest {
	}

	public class AdSize {
		public static readonly AdSize Banner = new AdSize ();
	}
}

namespace GoogleMobileAds.Common {

	internal class StandInBannerClient : IGoogleMobileAdsBannerClient {
		public bool isCreated, isLoaded, isShown, isHidden;
		public AdPosition position;

		public void CreateBannerView (string adUnitId, AdSize adSize, AdPosition position) {
			Debug.Log ("Ad: banner created at the " + position);
			this.position = position;
			isCreated = true;
		}

		public void LoadAd (AdRequest request) {
			Debug.Log ("Ad: banner loaded");
			isLoaded = isCreated;
		}

		public void ShowBannerView () {
			Debug.Log ("Ad: banner shown");
			isShown = isCreated;
			isHidden = false;
		}

		public void HideBannerView () {
			Debug.Log ("Ad: banner hidden");
			isShown = false;
			isHidden = true;
		}

		public void DestroyBannerView () {
			Debug.Log ("Ad: banner destroyed");
			isCreated = isLoaded = isShown = false;
		}
	}

	internal class StandInInterstitialClient : IGoogleMobileAdsInterstitialClient {
		public bool isCreated, isLoaded, isShown;

		public void CreateInterstitialAd (string adUnitId) {
			Debug.Log ("Ad: interstitial created");
			isCreated = true;
		}

		public void LoadAd (AdRequest request) {
			Debug.Log ("Ad: interstitial loaded");
			// Loading is immediate here, so IsLoaded is true straight after LoadAd; the plugin
			// itself loads over the network and reports loaded only later.
			isLoaded = isCreated;
		}

		public bool IsLoaded () {
			return isLoaded;
		}

		public void ShowInterstitial () {
			Debug.Log ("Ad: interstitial shown");
			isShown = isLoaded;
		}

		public void DestroyInterstitial () {
			Debug.Log ("Ad: interstitial destroyed");
			isCreated = isLoaded = isShown = false;
		}
	}
}
