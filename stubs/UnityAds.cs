// Stand-in for the Unity Ads SDK, an ad service that is not rebuilt: no network, and a video shown here
// reports at once that it was watched to the end.
using System;

namespace UnityEngine.Advertisements
{
	public enum ShowResult
	{
		Failed,
		Skipped,
		Finished
	}

	public class ShowOptions
	{
		public Action<ShowResult> resultCallback;
	}

	public static class Advertisement
	{
		public static void Show(string placementId, ShowOptions showOptions)
		{
			Debug.Log("Unity Ads: " + placementId + " shown");
			showOptions.resultCallback(ShowResult.Finished);
		}
	}
}
