/*
 * Unlock-offer popup that shows the item, name and texture staged on InAppPurchases by the opener,
 * scaled to fit. It offers a rewarded ad, the store or unlock-everything, and each of these
 * buttons pops this popup first.
 */
using UnityEngine;

public class WatchVideoPopup : BasePanel
{
	public UITexture itemToUnlockTexture;
	public UILabel itemToUnloclText;

	// Use this for initialization
	void Start ()
	{
		itemToUnlockTexture.mainTexture = Singleton<InAppPurchases>.Instance.itemToUnlockTexture;
		itemToUnloclText.text = Singleton<InAppPurchases>.Instance.itemToUnlockText;
		// MakePixelPerfect first sizes the widget to the texture; then the longer side is capped
		// at 90 with the other side following the aspect ratio. A 180 by 120 texture becomes 90 by
		// 60, a square texture takes the width branch, and an 80 by 60 texture keeps its native
		// size.
		itemToUnlockTexture.MakePixelPerfect ();
		if (Singleton<InAppPurchases>.Instance.itemToUnlockTexture.height > Singleton<InAppPurchases>.Instance.itemToUnlockTexture.width) {
			if (Singleton<InAppPurchases>.Instance.itemToUnlockTexture.height > 90) {
				itemToUnlockTexture.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
				itemToUnlockTexture.height = 90;
			}
		} else {
			if (Singleton<InAppPurchases>.Instance.itemToUnlockTexture.width > 90) {
				itemToUnlockTexture.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
				itemToUnlockTexture.width = 90;
			}
		}
	}

	public void OnWatchVideoButtonClicked ()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
		AdvertisementManager.Instance.ShowAd (eAdsLoop.INCENTIVIZED);
	}

	public void OnStoreButtonClicked ()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.Store);
	
	}

	public void OnUnlockEverythingClicked ()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
		Singleton<InAppPurchases>.Instance.purchaseEverything ();
	}

	public void OnCancelButtonClicked ()
	{
		// Clears the same flag that TryLaterVideoPopup clears on start.
		if (Singleton<GameManager>.Instance.onUnlockCharacterClicked) {
			Singleton<GameManager>.Instance.onUnlockCharacterClicked = false;
		}
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		// Broadcasting ToggleSurprizeBoxClicked clears SurprizeBox's click flag, so its later
		// RewardUser call saves nothing for a cancelled offer.
		NGUITools.Broadcast ("ToggleSurprizeBoxClicked");
		GameNavigationController.Instance.PopMenu ();
	}
}
