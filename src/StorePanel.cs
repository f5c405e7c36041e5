/*
 * Store screen. Awake reads the category entries from GameManager, so Start can grey out and
 * disable the watch-video button of each unlocked category, and the buy button once everything is
 * unlocked. Each category button closes the store and, if that category is still locked, stages it
 * on InAppPurchases and shows an incentivized ad. Unlock-everything closes the store and starts
 * the purchase.
 */
using UnityEngine;

public class StorePanel : BasePanel
{
	public Texture[] itemsTextures;
	public UITexture[] watchVideoButtons;
	/// <summary>
	/// Built in Awake so it exists before Start runs; position i is paired with
	/// watchVideoButtons[i] and itemsTextures[i].
	/// </summary>
	private System.Collections.Generic.List<BaseItem> categoriesList;
	public UIButton buyButton;
	public Texture watchButtonGreyed;
	public Texture buyButtonGreyed;

	void Awake ()
	{
		// The categories in the order of the three category buttons.
		categoriesList = new System.Collections.Generic.List<BaseItem> (Singleton<GameManager>.Instance.categoriesDictionary.Values);
	}

	// Use this for initialization
	void Start ()
	{
		GoogleAnalytics.LogScreenView ("StoreScreen");
		// Update watch video buttons
		for (int i = 0; i < categoriesList.Count; i++) {
			// The loop runs to the category count, so watchVideoButtons needs at least that many
			// entries.
			if (!categoriesList [i].isLocked) {
				watchVideoButtons [i].mainTexture = watchButtonGreyed;
				watchVideoButtons [i].transform.GetComponent<UIButton> ().isEnabled = false;
			}
		}

		if (Singleton<InAppPurchases>.Instance.EverythingUnlocked) {
			buyButton.isEnabled = false;
			buyButton.transform.GetComponent<UITexture> ().mainTexture = buyButtonGreyed;
		}
	}

	public void OnCategoryOneClicked ()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		// The store is popped before the lock check, so tapping an already unlocked category just
		// closes the store. The two handlers below differ only in the index and label.
		GameNavigationController.Instance.PopMenu ();
		if (categoriesList [0].isLocked) {
			Singleton<InAppPurchases>.Instance.itemToUnlockText = "Veggies Category";
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = itemsTextures [0];
			Singleton<InAppPurchases>.Instance.itemToUnlock = categoriesList [0];
			AdvertisementManager.Instance.ShowAd (eAdsLoop.INCENTIVIZED);
		}

	}

	public void OnCategoryTwoClicked ()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
		if (categoriesList [1].isLocked) {
			Singleton<InAppPurchases>.Instance.itemToUnlockText = "Eggs Category";
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = itemsTextures [1];
			Singleton<InAppPurchases>.Instance.itemToUnlock = categoriesList [1];
			AdvertisementManager.Instance.ShowAd (eAdsLoop.INCENTIVIZED);
		}

	}

	public void OnCategoryThreeClicked ()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
		if (categoriesList [2].isLocked) {
			Singleton<InAppPurchases>.Instance.itemToUnlockText = "Bacons Category";
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = itemsTextures [2];
			Singleton<InAppPurchases>.Instance.itemToUnlock = categoriesList [2];
			AdvertisementManager.Instance.ShowAd (eAdsLoop.INCENTIVIZED);
		}
	}

	public void OnUnlockEverythingClicked ()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
		Singleton<InAppPurchases>.Instance.purchaseEverything ();
	}

	public void OnCloseButtonClicked ()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
	}

	public void OnRestoreButtonClicked ()
	{
		// Unlike the other buttons, restore leaves the store open and plays no click sound.
		Singleton<InAppPurchases>.Instance.RestorePurchases ();
	}
}
