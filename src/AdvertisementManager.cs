using UnityEngine;

public enum eAdsLoop
{
	MAINMENU,
	GAMEOVER,
	INCENTIVIZED
}

/// <summary>
/// Banner, interstitials and rewarded videos, through the ad network.
/// </summary>
public class AdvertisementManager : Singleton<AdvertisementManager>
{
	/// <summary>
	/// True when an earlier session was played, as PlayerPrefs tells when this one starts.
	/// </summary>
	public bool firstSessionPlayed;

	void Awake ()
	{
		firstSessionPlayed = PlayerPrefs.GetInt ("FirstSessionPlayed", 0) == 1;
		PlayerPrefs.SetInt ("FirstSessionPlayed", 1);
		PlayerPrefs.Save ();
	}

	public void ShowBannerAd ()
	{
		AdNetwork.ShowBanner ();
	}

	public void HideBannerAd ()
	{
		AdNetwork.HideBanner ();
	}

	/// <summary>
	/// MAINMENU and GAMEOVER show an interstitial. INCENTIVIZED plays a rewarded video, and once it
	/// was watched the item waiting in InAppPurchases unlocks; with no video ready the try-later
	/// popup opens.
	/// </summary>
	public void ShowAd (eAdsLoop adsLoop)
	{
		if (adsLoop != eAdsLoop.INCENTIVIZED) {
			AdNetwork.ShowInterstitial (adsLoop.ToString ());
		} else if (AdNetwork.rewardedVideoReady) {
			AdNetwork.ShowRewardedVideo (Singleton<InAppPurchases>.Instance.UnlockWatchedItem);
		} else {
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.TryLaterVideoPopup);
		}
	}
}
