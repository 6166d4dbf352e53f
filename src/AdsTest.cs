using UnityEngine;
using UnityEngine.Advertisements;
using GoogleMobileAds.Api;

/// <summary>
/// Shows the ads: a Unity Ads rewarded video, whose result is left in PlayerPrefs "rewardvdo" for
/// GameManager and Mainmenu (1 watched to the end, 2 skipped or failed), and an AdMob interstitial.
/// </summary>
public class AdsTest : MonoBehaviour
{
	public static void ShowUnityRewardedvideo()
	{
		Advertisement.Show("rewardedVideo", new ShowOptions { resultCallback = HandleShowResult });
	}
	static void HandleShowResult(ShowResult result)
	{
		if (result == ShowResult.Finished)
		{
			PlayerPrefs.SetInt("rewardvdo", 1);
		}
		else
		{
			PlayerPrefs.SetInt("rewardvdo", 2);
		}
	}
	public static void _ShowAdmobIntertitial()
	{
		InterstitialAd interstitial = new InterstitialAd("ca-app-pub-3940256099942544/1033173712");
		interstitial.LoadAd(new AdRequest.Builder().Build());
		interstitial.Show();
	}
}
