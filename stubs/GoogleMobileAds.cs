// Stand-in for the Google Mobile Ads plug-in: an interstitial that loads at once and only logs
// that it was shown.
using UnityEngine;

namespace GoogleMobileAds.Api {
	public class AdSize {
	}

	public class AdRequest {
		public class Builder {
			public AdRequest Build() {
				return new AdRequest();
			}
		}
	}

	public class InterstitialAd {
		private readonly GoogleMobileAds.Common.IGoogleMobileAdsInterstitialClient client = new GoogleMobileAds.Common.InterstitialClient();

		public InterstitialAd(string adUnitId) {
			client.CreateInterstitialAd(adUnitId);
		}

		public void LoadAd(AdRequest request) { client.LoadAd(request); }
		public bool IsLoaded() { return client.IsLoaded(); }
		public void Show() { client.ShowInterstitial(); }
		public void Destroy() { client.DestroyInterstitial(); }
	}
}

namespace GoogleMobileAds.Common {
	internal class InterstitialClient : IGoogleMobileAdsInterstitialClient {
		private string adUnitId;
		private bool loaded;

		public void CreateInterstitialAd(string adUnitId) { this.adUnitId = adUnitId; }
		/// <summary>
		/// The request is ignored here; the real plug-in sends it to the ad network and loads the
		/// ad asynchronously.
		/// </summary>
		public void LoadAd(GoogleMobileAds.Api.AdRequest request) { loaded = true; }
		public bool IsLoaded() { return loaded; }
		public void ShowInterstitial() { Debug.Log("[Ads] interstitial " + adUnitId + " shown"); }
		public void DestroyInterstitial() { loaded = false; }
	}
}
