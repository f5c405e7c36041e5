using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// Unlocks the item a rewarded video was watched for, and everything at once through the app
/// store's billing. The panels set the item to unlock, its name and its picture before they ask.
/// </summary>
public class InAppPurchases : Singleton<InAppPurchases>
{
	public const string UNLOCK_EVERYTHING = "unlock_everything";

	public BaseItem itemToUnlock;
	public string itemToUnlockText;
	public Texture itemToUnlockTexture;

	public bool EverythingUnlocked
	{
		get { return PlayerPrefs.GetInt ("EverythingUnlocked", 0) == 1; }
	}

	/// <summary>
	/// Unpaid, nothing changes.
	/// </summary>
	public void purchaseEverything ()
	{
		if (BillingStore.Purchase (UNLOCK_EVERYTHING)) {
			UnlockEverything ();
		}
	}

	/// <summary>
	/// Unlocks as a purchase does, only where the store says that everything was bought.
	/// </summary>
	public void RestorePurchases ()
	{
		if (BillingStore.WasPurchased (UNLOCK_EVERYTHING)) {
			UnlockEverything ();
		}
	}

	void UnlockEverything ()
	{
		GameManager gameManager = Singleton<GameManager>.Instance;
		Dictionary<string, BaseItem>[] catalogues = {
			gameManager.shoeDictionary, gameManager.bagDictionary, gameManager.dressDictionary,
			gameManager.glassesDictionary, gameManager.hairDictionary, gameManager.shirtDictionary,
			gameManager.shortsDictionary, gameManager.ceilingDictionary, gameManager.centerPieceDictionary,
			gameManager.floorDictionary, gameManager.flowerDictionary, gameManager.wallDictionary,
			gameManager.categoriesDictionary
		};
		foreach (Dictionary<string, BaseItem> catalogue in catalogues) {
			foreach (BaseItem item in catalogue.Values) {
				item.isLocked = false;
			}
		}
		PlayerPrefs.SetInt ("EverythingUnlocked", 1);
		PlayerPrefs.Save ();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.StoreCongratzPopup);
	}

	/// <summary>
	/// Once a rewarded video was watched: unlocks the item, tells the scene with the RewardUser
	/// message and shows the congratulations. Named otherwise, so that the message does not reach it.
	/// </summary>
	public void UnlockWatchedItem ()
	{
		itemToUnlock.isLocked = false;
		NGUITools.Broadcast ("RewardUser");
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.CongratzPopup);
	}
}
