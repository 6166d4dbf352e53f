// Stand-in for the Google Mobile Ads (AdMob) SDK, an ad service that is not rebuilt: no network, nothing
// to load, and showing an ad prints that it was shown.
using UnityEngine;

namespace GoogleMobileAds.Api
{
	public class AdRequest
	{
		public class Builder
		{
			public AdRequest Build()
			{
				return new AdRequest();
			}
		}
	}

	public class InterstitialAd
	{
		readonly string adUnitId;

		public InterstitialAd(string adUnitId)
		{
			this.adUnitId = adUnitId;
		}
		public void LoadAd(AdRequest request)
		{
		}
		public void Show()
		{
			Debug.Log("AdMob: interstitial " + adUnitId + " shown");
		}
	}
}
