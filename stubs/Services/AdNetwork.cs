// Stand-in for the ad network's SDK: it prints what the network would be asked to show. A rewarded
// video counts as watched to the end, unless rewardedVideoReady says that no video is ready.
using System;

public static class AdNetwork
{
	public static bool rewardedVideoReady = true;

	public static void ShowBanner ()
	{
		Console.WriteLine ("[Ads] banner shown");
	}

	public static void HideBanner ()
	{
		Console.WriteLine ("[Ads] banner hidden");
	}

	public static void ShowInterstitial (string placement)
	{
		Console.WriteLine ("[Ads] interstitial " + placement);
	}

	/// <summary>
	/// Plays a rewarded video and reports that it was watched.
	/// </summary>
	public static void ShowRewardedVideo (Action onWatched)
	{
		Console.WriteLine ("[Ads] rewarded video");
		onWatched ();
	}
}
