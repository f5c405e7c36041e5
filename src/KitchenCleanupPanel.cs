/*
 * Drives a room-decorating screen. On start it hides the lock overlay of each unlocked item in
 * five categories. Grid buttons then switch between sub-grids and apply a chosen texture to the
 * matching room part. Selection handlers look the pressed button's name up in the matching
 * GameManager dictionary: unlocked items change the texture, while locked ones stage the item, its
 * name and its button texture on InAppPurchases and push the watch-video popup, which reads those
 * fields. A trash sequence activates one trash item at a time and, once trashSequence reaches the
 * end of trashItems, runs a finishing step; choosing a floor reveals the next button, which
 * switches to the final view.
 */
using UnityEngine;

public class KitchenCleanupPanel : BasePanel
{
	public int gameFlowSequence = 1;

	public GameObject TrashCleaningObj;

	public GameObject nextButton;

	public GameObject trashGesture;

	public GameObject[] trashItems;

	public int trashSequence = 0;

	private BaseItem itemsToUnlock;

	public GameObject dustBin;

	public GameObject dryerObj;

	public GameObject[] subGrids;

	public GameObject subgridBG;

	/// <summary>
	/// Each texture array is indexed by the numeric name of the pressed button, so button names
	/// must line up with texture positions; for example a ceiling button named 2 applies
	/// ceilingTextures[2].
	/// </summary>
	public Texture[] ceilingTextures;
	public Texture[] centerPieceTextures;
	public Texture[] flowerTextures;
	public Texture[] floorTextures;
	public Texture[] wallTextures;

	public GameObject ceilingObj;
	public GameObject centerPieceObj;
	public GameObject floorObj;
	public GameObject flowerObj;
	public GameObject wallObj;

	public GameObject settingsObj;
	public GameObject decorationObj;
	public GameObject finalObj;
	/// <summary>
	/// Child 0 of each item button is the overlay hidden at start when that item is unlocked; these
	/// arrays are matched to the category dictionaries by position.
	/// </summary>
	public GameObject[] ceilingItems;
	public GameObject[] centerPieceItems;
	public GameObject[] floorItems;
	public GameObject[] flowerItems;
	public GameObject[] wallItems;
	public GameObject progressBar;

	// Use this for initialization
	void Start ()
	{
		GoogleAnalytics.LogScreenView ("Lobby Cleanup Screen");
		UpdateUIChanges ();
	}

	/// <summary>
	/// Called once from Start, so the overlays reflect each item's lock state as it stands when the
	/// panel starts.
	/// </summary>
	void UpdateUIChanges ()
	{
		InitializeCeilingArray ();
		InitializeCenterPieceArray ();
		InitializeFloorArray ();
		InitializeFlowerArray ();
		InitializeWallArray ();
	}

	/// <summary>
	/// Pairs the i-th key in the dictionary's enumeration order with ceilingItems[i], so
	/// ceilingItems needs at least as many entries as the dictionary, in the same order; locked
	/// entries keep their overlay. The four methods below repeat this for the other categories.
	/// </summary>
	public void InitializeCeilingArray ()
	{
		int i = 0;
		foreach (string key in Singleton<GameManager>.Instance.ceilingDictionary.Keys) {
			if (!Singleton<GameManager>.Instance.ceilingDictionary [key].isLocked) {
				ceilingItems [i].transform.GetChild (0).gameObject.SetActive (false);
			}
			i++;
		}

	}

	public void InitializeCenterPieceArray ()
	{
		int i = 0;
		foreach (string key in Singleton<GameManager>.Instance.centerPieceDictionary.Keys) {
			if (!Singleton<GameManager>.Instance.centerPieceDictionary [key].isLocked) {
				centerPieceItems [i].transform.GetChild (0).gameObject.SetActive (false);
			}
			i++;
		}
	}

	public void InitializeFloorArray ()
	{
		int i = 0;
		foreach (string key in Singleton<GameManager>.Instance.floorDictionary.Keys) {
			if (!Singleton<GameManager>.Instance.floorDictionary [key].isLocked) {
				floorItems [i].transform.GetChild (0).gameObject.SetActive (false);
			}
			i++;
		}
	}

	public void InitializeFlowerArray ()
	{
		int i = 0;
		foreach (string key in Singleton<GameManager>.Instance.flowerDictionary.Keys) {
			if (!Singleton<GameManager>.Instance.flowerDictionary [key].isLocked) {
				flowerItems [i].transform.GetChild (0).gameObject.SetActive (false);
			}
			i++;
		}
	}

	public void InitializeWallArray ()
	{
		int i = 0;
		foreach (string key in Singleton<GameManager>.Instance.wallDictionary.Keys) {
			if (!Singleton<GameManager>.Instance.wallDictionary [key].isLocked) {
				wallItems [i].transform.GetChild (0).gameObject.SetActive (false);
			}
			i++;
		}
	}
	// Update is called once per frame
	void Update ()
	{
	
	}

	/// <summary>
	/// Parses the pressed button's name as a sub-grid index and shows only that sub-grid over
	/// subgridBG; a name of 1 activates subGrids[1] and deactivates the rest, a number outside the
	/// array hides them all, and a non-numeric name makes int.Parse throw after subgridBG is shown
	/// but before any sub-grid changes.
	/// </summary>
	public void MainGridButton (GameObject obj)
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		subgridBG.SetActive (true);
		int objIndex = int.Parse (obj.name);
		Debug.Log ("Button");
		for (int i = 0; i < subGrids.Length; i++) {
			if (i == objIndex) {
				subGrids [i].SetActive (true);
			} else {
				subGrids [i].SetActive (false);
			}
		}
	}

	/// <summary>
	/// The button name serves twice: as the string key into ceilingDictionary and, parsed, as the
	/// index into ceilingTextures, so each button must be named with a number that is also a
	/// dictionary key. The other four selection handlers follow the same steps for their own
	/// category.
	/// </summary>
	public void CeleingSelection (GameObject obj)
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		if (!Singleton<GameManager>.Instance.ceilingDictionary [obj.name].isLocked) {
			EmitShineParticles.Instance.EmitTheParticles ();
			int selectionNum = int.Parse (obj.name);
			ceilingObj.GetComponent<UITexture> ().mainTexture = ceilingTextures [selectionNum];
		} else {
			// The three InAppPurchases fields are filled before the popup is pushed because
			// WatchVideoPopup.Start reads them to show the item's name and image.
			Singleton<InAppPurchases>.Instance.itemToUnlock = Singleton<GameManager>.Instance.ceilingDictionary [obj.name];
			Singleton<InAppPurchases>.Instance.itemToUnlockText = Singleton<GameManager>.Instance.ceilingDictionary [obj.name].itemName;
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.gameObject.GetComponent<UITexture> ().mainTexture;
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
		}
	}

	public void CenterPieceSelection (GameObject obj)
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		if (!Singleton<GameManager>.Instance.centerPieceDictionary [obj.name].isLocked) {
			EmitShineParticles.Instance.EmitTheParticles ();
			int selectionNum = int.Parse (obj.name);
			centerPieceObj.GetComponent<UITexture> ().mainTexture = centerPieceTextures [selectionNum];
		} else {
			Singleton<InAppPurchases>.Instance.itemToUnlock = Singleton<GameManager>.Instance.centerPieceDictionary [obj.name];
			Singleton<InAppPurchases>.Instance.itemToUnlockText = Singleton<GameManager>.Instance.centerPieceDictionary [obj.name].itemName;
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.gameObject.GetComponent<UITexture> ().mainTexture;
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
		}
	}

	public void FloorSelection (GameObject obj)
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		if (!Singleton<GameManager>.Instance.floorDictionary [obj.name].isLocked) {
			EmitShineParticles.Instance.EmitTheParticles ();
			int selectionNum = int.Parse (obj.name);
			floorObj.GetComponent<UITexture> ().mainTexture = floorTextures [selectionNum];
			// Only the floor handler shows nextButton; choosing from any other category leaves it
			// as it was.
			nextButton.SetActive (true);
		} else {
			Singleton<InAppPurchases>.Instance.itemToUnlock = Singleton<GameManager>.Instance.floorDictionary [obj.name];
			Singleton<InAppPurchases>.Instance.itemToUnlockText = Singleton<GameManager>.Instance.floorDictionary [obj.name].itemName;
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.gameObject.GetComponent<UITexture> ().mainTexture;
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
		}
	}

	public void FlowerSelection (GameObject obj)
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		if (!Singleton<GameManager>.Instance.flowerDictionary [obj.name].isLocked) {
			EmitShineParticles.Instance.EmitTheParticles ();
			int selectionNum = int.Parse (obj.name);
			flowerObj.GetComponent<UITexture> ().mainTexture = flowerTextures [selectionNum];
		} else {
			Singleton<InAppPurchases>.Instance.itemToUnlock = Singleton<GameManager>.Instance.flowerDictionary [obj.name];
			Singleton<InAppPurchases>.Instance.itemToUnlockText = Singleton<GameManager>.Instance.flowerDictionary [obj.name].itemName;
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.gameObject.GetComponent<UITexture> ().mainTexture;
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
		}
	}

	public void WallSelection (GameObject obj)
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		if (!Singleton<GameManager>.Instance.wallDictionary [obj.name].isLocked) {
			EmitShineParticles.Instance.EmitTheParticles ();
			int selectionNum = int.Parse (obj.name);
			wallObj.GetComponent<UITexture> ().mainTexture = wallTextures [selectionNum];
		} else {
			Singleton<InAppPurchases>.Instance.itemToUnlock = Singleton<GameManager>.Instance.wallDictionary [obj.name];
			Singleton<InAppPurchases>.Instance.itemToUnlockText = Singleton<GameManager>.Instance.wallDictionary [obj.name].itemName;
			Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.gameObject.GetComponent<UITexture> ().mainTexture;
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
		}
	}

	/// <summary>
	/// Reads trashSequence without changing it: a value from 0 to trashItems.Length - 1 enables
	/// that item's collider and its first child, and any value at or past the length runs the
	/// finishing step instead.
	/// </summary>
	public void NextTrashItem ()
	{
		Debug.Log ("Next Trash Item");
		if (trashSequence < trashItems.Length) {
			trashItems [trashSequence].GetComponent<BoxCollider> ().enabled = true;
			trashItems [trashSequence].transform.GetChild (0).gameObject.SetActive (true);
		} else {
			// Finishing step; it runs on every call once trashSequence reaches the array length,
			// and on any call when trashItems is empty.
			progressBar.SetActive (true);
			dustBin.GetComponent<TweenPosition> ().PlayForward ();
			EmitShineParticles.Instance.EmitTheParticles ();
			dryerObj.SetActive (true);
		}
	}

	/// <summary>
	/// Swaps the decoration and settings views for finalObj and hides nextButton, so it stays
	/// hidden until FloorSelection shows it again.
	/// </summary>
	public void NextButtonPressed ()
	{
		EmitShineParticles.Instance.EmitTheParticles ();
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		decorationObj.SetActive (false);
		settingsObj.SetActive (false);
		finalObj.SetActive (true);
		nextButton.SetActive (false);
	}
}
