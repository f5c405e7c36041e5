/*
 * Timed surprise-box icon that offers the first still-locked category. Start finds that category's
 * index and saves it in PlayerPrefs under SBOX_ITEMS, then hides the icon and, if a locked
 * category remains, schedules it to appear. Once shown it stays 20 seconds, shrinks with a
 * reversed scale tween and hides. Clicking it rescans from the saved index, stages the category on
 * InAppPurchases and pushes the watch-video popup. RewardUser and ToggleSurprizeBoxClicked then
 * settle the click flag.
 */
using UnityEngine;

public class SurprizeBox : MonoBehaviour {


    private int itemsToUnlockCount;
    public string[] categoriesText;
    public Texture[] categoriesTextures;
	
   

    private bool surprizeBoxUsed;
    private bool surprizeBoxClick;
    private int surprizeBoxItemIndex;

	private System.Collections.Generic.List<BaseItem> itemsToUnlock;

    // Use this for initialization
    void Start()
    {
		// The unlockable categories; with none locked the icon stays hidden.
		itemsToUnlock	=	new System.Collections.Generic.List<BaseItem> (Singleton<GameManager>.Instance.categoriesDictionary.Values);
        itemsToUnlockCount = itemsToUnlock.Count;
        

        // Finds the first locked category: with categories unlocked, locked, locked the loop stops
        // at 1, and with none locked it ends at itemsToUnlockCount, which skips scheduling below.
        int lastLockedItem = 0;
        for (; lastLockedItem < itemsToUnlockCount; lastLockedItem++)
        {

            if (itemsToUnlock[lastLockedItem].isLocked)
            {
                break;
            }
        }
        PlayerPrefs.SetInt("SBOX_ITEMS", lastLockedItem);
        PlayerPrefs.Save();

        this.gameObject.SetActive(false);
        if (lastLockedItem < itemsToUnlockCount)
        {
            if (!surprizeBoxUsed)
            {
			// The icon appears 10 seconds in when firstSessionPlayed is set, otherwise after 25
			// seconds.
			if (AdvertisementManager.Instance.firstSessionPlayed) {
				Invoke ("TurnOnIcon", 10f);
			} else {
				Invoke ("TurnOnIcon", 25f);
			}
            }
        }
        else
        {
            this.gameObject.SetActive(false);
        }
    }
    void TurnOnIcon()
    {
		EmitShineParticles.Instance.EmitTheParticles ();
        this.gameObject.SetActive(true);
        Invoke("TurnOffIcon", 20f);
    }
    void TurnOffIcon()
    {
        this.gameObject.GetComponent<TweenScale>().PlayReverse();
        Invoke("TurnOffSurprizeBox", 1f);
    }
    public void OnSurprizeBoxClicked()
    {
        Singleton<SoundManager>.Instance.PlayButtonClickSound();

        surprizeBoxClick = true;
        // Resumes the scan from the saved index rather than 0, so categories before it are not
        // offered again.
        int lastLockedItem = PlayerPrefs.GetInt("SBOX_ITEMS", 0);
        for (; lastLockedItem < itemsToUnlockCount; lastLockedItem++)
        {
            if (itemsToUnlock[lastLockedItem].isLocked)
            {
                break;
            }
        }

        PlayerPrefs.SetInt("SBOX_ITEMS", lastLockedItem);
        PlayerPrefs.Save();

        if (lastLockedItem < itemsToUnlockCount)
        {

            Singleton<InAppPurchases>.Instance.itemToUnlock = itemsToUnlock[lastLockedItem];
            // categoriesText and categoriesTextures are indexed like the category list and need an
            // entry at every position that can be offered.
            Singleton<InAppPurchases>.Instance.itemToUnlockText = categoriesText[lastLockedItem];
            Singleton<InAppPurchases>.Instance.itemToUnlockTexture = categoriesTextures[lastLockedItem];
            // Keeps the index one past the offered category; RewardUser saves it only while the
            // click flag is still set.
            surprizeBoxItemIndex = lastLockedItem + 1;
            GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.WatchVideoPopUp);
        }
    }
    public void TurnOffSurprizeBox()
    {
        surprizeBoxUsed = true;
        this.gameObject.SetActive(false);
    }

    public void RewardUser()
    {
        if (surprizeBoxClick)
        {
            PlayerPrefs.SetInt("SBOX_ITEMS", surprizeBoxItemIndex);
            TurnOffSurprizeBox();
        }
    }
    public void ToggleSurprizeBoxClicked()
    {
        // Reached through the broadcast from WatchVideoPopup's cancel button, so a cancelled offer
        // leaves RewardUser with nothing to save.
        if (surprizeBoxClick)
        {
            surprizeBoxClick = false;
        }
    }
}
