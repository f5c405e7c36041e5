/*
 * Popup that clears GameManager's onUnlockCharacterClicked flag when it starts; OK closes it, and
 * unlock-everything closes it and then starts the purchase of everything.
 */
using UnityEngine;

public class TryLaterVideoPopup : BasePanel
{

	// Use this for initialization
	void Start ()
	{
		if (Singleton<GameManager>.Instance.onUnlockCharacterClicked) {
			Singleton<GameManager>.Instance.onUnlockCharacterClicked = false;
		}
	}

	public void OnUnlockEverythingClicked ()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
		Singleton<InAppPurchases>.Instance.purchaseEverything ();
	}

	public void OnOKButtonClicked ()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
	}
}
