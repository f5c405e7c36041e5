/*
 * Drives a dress-up screen. Start marks which item slots are unlocked. Category buttons switch
 * between side grids, and item buttons put a texture on the matching layer of the character. Each
 * item handler reads its category's dictionary on the GameManager singleton: an unlocked item is
 * worn, while a locked one is handed to the InAppPurchases singleton and a video pop-up is pushed.
 * The dress handler clears shirt and shorts, and the shirt and shorts handlers clear the dress.
 * NextButtonPressed then hides the editing UI and shows the final screen.
 */
using UnityEngine;

public class FashionBoutiquePanel : BasePanel {

	/// <summary>
	/// One UITexture layer per clothing category. Each selection handler sets or clears the
	/// mainTexture of its own layer, and the dress, shirt and shorts handlers also clear each
	/// other's layers.
	/// </summary>
	public GameObject hairOnScreen, bagOnScreen, dressOnScreen, glassesOnScreen, hairBandOnScreen,shirtOnScreen, shoesOnScreen,shortsOnScreen;
	public GameObject subgridBG;
	public GameObject[] sideGrids;
	/// <summary>
	/// These arrays are indexed by the numeric name of the pressed item button, so each one needs
	/// an entry for every item number used, e.g. a button named "5" needs at least six textures.
	/// </summary>
	public Texture[] shoeTextures;
	public Texture[] bagsTextures;
	public Texture[] dressTextures;
	public Texture[] glassesTextures;
	public Texture[] hairBandTextures;
	public Texture[] shirtsTextures;
	public Texture[] shortsTextures;
	public GameObject character;
	public GameObject nextButton ;

	public GameObject settingsObj;
	public GameObject GridBGs;
	public GameObject mainScroll,finalScreen;

	/// <summary>
	/// Slot objects in the same order as the keys of the matching GameManager dictionary. Child 0
	/// of a slot is turned off when its item is unlocked.
	/// </summary>
	public GameObject[] shoeItems;
	public GameObject[] bagItems;
	public GameObject[] dressItems;
	public GameObject[] glassItems;
	public GameObject[] hairBandItems;
	public GameObject[] shirtItems;
	public GameObject[] shortItems;

	// Use this for initialization
	void Start () 
	{
		GoogleAnalytics.LogScreenView ("Fashion Boutique Screen");
		UpdateUIChanges ();
	}
	
	// Update is called once per frame
	void Update () 
	{
	
	}
	/// <summary>
	/// Runs only once, from Start. An item unlocked later can still be worn, because the selection
	/// handlers check isLocked live, but its slot's first child stays visible until the matching
	/// Initialize method is called again.
	/// </summary>
	void UpdateUIChanges()
	{
		
		InitializeShoeArray ();
		InitializeBagArray ();
		InitializeDressArray ();
		InitializeGlassesArray ();
		InitializeHairArray ();
		InitializeShirtArray ();
		InitializeShortsArray ();

	}
	public void InitializeShoeArray() {
		// The count-th key is paired with shoeItems[count]. For example, if the third key is
		// unlocked, child 0 of shoeItems[2] is hidden. The array must hold at least as many
		// entries as the dictionary has keys, and keep the same order.
		int count = 0;
		foreach (string key in Singleton<GameManager>.Instance.shoeDictionary.Keys) {
			if (Singleton<GameManager>.Instance.shoeDictionary [key].isLocked == false) {
				shoeItems [count].transform.GetChild (0).gameObject.SetActive (false);
			}
			count++;
		}
	}

	public void InitializeBagArray() {
		int count = 0;
		foreach (string key in Singleton<GameManager>.Instance.bagDictionary.Keys) {
			if (Singleton<GameManager>.Instance.bagDictionary [key].isLocked == false) {
				bagItems [count].transform.GetChild (0).gameObject.SetActive (false);
			}
			count++;
		}
	}

	public void InitializeDressArray() {
		int count = 0;
		foreach (string key in Singleton<GameManager>.Instance.dressDictionary.Keys) {
			if (Singleton<GameManager>.Instance.dressDictionary [key].isLocked == false) {
				dressItems [count].transform.GetChild (0).gameObject.SetActive (false);
			}
			count++;
		}
	}

	public void InitializeGlassesArray() {
		int count = 0;
		foreach (string key in Singleton<GameManager>.Instance.glassesDictionary.Keys) {
			if (Singleton<GameManager>.Instance.glassesDictionary [key].isLocked == false) {
				glassItems [count].transform.GetChild (0).gameObject.SetActive (false);
			}
			count++;
		}
	}
	/// <summary>
	/// hairBandItems is paired with hairDictionary, the same dictionary that HairBandSelection
	/// reads.
	/// </summary>
	public void InitializeHairArray() {
		int count = 0;
		foreach (string key in Singleton<GameManager>.Instance.hairDictionary.Keys) {
			if (Singleton<GameManager>.Instance.hairDictionary [key].isLocked == false) {
				hairBandItems [count].transform.GetChild (0).gameObject.SetActive (false);
			}
			count++;
		}
	}
	public void InitializeShirtArray() {
		int count = 0;
		foreach (string key in Singleton<GameManager>.Instance.shirtDictionary.Keys) {
			if (Singleton<GameManager>.Instance.shirtDictionary [key].isLocked == false) {
				shirtItems [count].transform.GetChild (0).gameObject.SetActive (false);
			}
			count++;
		}
	}
	public void InitializeShortsArray() {
		int count = 0;
		foreach (string key in Singleton<GameManager>.Instance.shortsDictionary.Keys) {
			if (Singleton<GameManager>.Instance.shortsDictionary [key].isLocked == false) {
				shortItems [count].transform.GetChild (0).gameObject.SetActive (false);
			}
			count++;
		}
	}

	public void MainGridButton(GameObject obj)
	{
		subgridBG.SetActive (true);
		// The button's name must be a plain integer. It picks the one side grid left active, and a
		// number outside 0 to sideGrids.Length - 1 hides them all.
		int index = int.Parse (obj.name);
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		for (int i = 0; i < sideGrids.Length; i++)
		{
			if (i == index) {
				sideGrids [i].SetActive (true);
			} else {
				sideGrids [i].SetActive (false);
			}
		}

		// Grids 1 and 3 play the character's scale and position tweens forward when its x scale is
		// below 1. Other grids play them in reverse only when the x scale is exactly 1. Example:
		// tap 1 at scale 0.8 and the tweens play forward; tap 0 once the scale reads 1 and they
		// reverse; tap 0 at 0.9, mid-tween, and nothing reverses.
		if (index == 1 || index == 3) {
			if (character.transform.localScale.x < 1f) {
				character.GetComponent<TweenScale> ().PlayForward ();
				character.GetComponent<TweenPosition> ().PlayForward ();
			}
		} else {
			if (character.transform.localScale.x == 1f) {
				character.GetComponent<TweenScale> ().PlayReverse ();
				character.GetComponent<TweenPosition> ().PlayReverse ();
			}
		}
			
	}

	public void ShoeSelection(GameObject obj)
	{
		Debug.Log ("ShoesFun");
		// Item buttons are named either "del", which clears the layer, or a number that is both
		// the dictionary key and the texture index. For example, a button named "4" checks
		// shoeDictionary["4"] and wears shoeTextures[4].
		if (obj.name != "del") {
			if (Singleton<GameManager>.Instance.shoeDictionary [obj.name].isLocked == false) {
				int index = int.Parse (obj.name);
				EmitShineParticles.Instance.EmitTheParticles ();
				shoesOnScreen.GetComponent<UITexture> ().mainTexture = shoeTextures [index];
			} else {
				// For a locked item, the dictionary entry, its itemName and the pressed button's
				// own texture are stored on the InAppPurchases singleton, and only then is the
				// WatchVideoPopUp panel pushed. Every selection handler below follows the same
				// steps.
				Singleton<InAppPurchases>.Instance.itemToUnlock = Singleton<GameManager>.Instance.shoeDictionary [obj.name];
				Singleton<InAppPurchases>.Instance.itemToUnlockText = Singleton<GameManager>.Instance.shoeDictionary [obj.name].itemName;
				Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.gameObject.GetComponent<UITexture>().mainTexture;
				GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
			}		
		} else {
			// Clearing plays the second click sound. Wearing an item plays no click here, only the
			// particle burst.
			Singleton<SoundManager>.Instance.PlayButton2ClickSound();
			shoesOnScreen.GetComponent<UITexture>().mainTexture = null;

		}
	}
	public void BagSelection(GameObject obj)
	{
		
		Debug.Log ("BagFun");
		if (obj.name != "del") {
			if (Singleton<GameManager>.Instance.bagDictionary [obj.name].isLocked == false) {
				int index = int.Parse (obj.name);
				EmitShineParticles.Instance.EmitTheParticles ();
				bagOnScreen.GetComponent<UITexture> ().mainTexture = bagsTextures [index];
			} else {
				Singleton<InAppPurchases>.Instance.itemToUnlock = Singleton<GameManager>.Instance.bagDictionary [obj.name];
				Singleton<InAppPurchases>.Instance.itemToUnlockText = Singleton<GameManager>.Instance.bagDictionary [obj.name].itemName;
				Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.gameObject.GetComponent<UITexture>().mainTexture;
				GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
			}
		} 
		else 
		{
			Singleton<SoundManager>.Instance.PlayButton2ClickSound();
			bagOnScreen.GetComponent<UITexture>().mainTexture = null;
		}
	}
	public void DressSelection(GameObject obj)
	{
		if (obj.name != "del") {
			if (Singleton<GameManager>.Instance.dressDictionary [obj.name].isLocked == false) {
				int index = int.Parse (obj.name);
				EmitShineParticles.Instance.EmitTheParticles ();
				// A dress replaces both shirt and shorts and counts as a finished outfit, so the
				// next button appears.
				nextButton.SetActive (true);
				dressOnScreen.GetComponent<UITexture> ().mainTexture = dressTextures [index];
				shirtOnScreen.GetComponent<UITexture>().mainTexture = null;
				shortsOnScreen.GetComponent<UITexture> ().mainTexture = null;
			} else {
				Singleton<InAppPurchases>.Instance.itemToUnlock = Singleton<GameManager>.Instance.dressDictionary [obj.name];
				Singleton<InAppPurchases>.Instance.itemToUnlockText = Singleton<GameManager>.Instance.dressDictionary [obj.name].itemName;
				Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.gameObject.GetComponent<UITexture>().mainTexture;
				GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
			}
		} 
		else 
		{
			Singleton<SoundManager>.Instance.PlayButton2ClickSound();
			dressOnScreen.GetComponent<UITexture>().mainTexture = null;
			// Next stays while a shirt is still worn.
			nextButton.SetActive (shirtOnScreen.GetComponent<UITexture>().mainTexture != null);
		}
	}
	public void GlassesSelection(GameObject obj)
	{

		if (obj.name != "del") {
			if (Singleton<GameManager>.Instance.glassesDictionary [obj.name].isLocked == false) {
				int index = int.Parse (obj.name);
				EmitShineParticles.Instance.EmitTheParticles ();
				// The glasses layer follows the same "del" or numeric-name rule as shoes, indexing
				// glassesTextures.
				glassesOnScreen.GetComponent<UITexture> ().mainTexture = glassesTextures[index];
			} else {
				Singleton<InAppPurchases>.Instance.itemToUnlock = Singleton<GameManager>.Instance.glassesDictionary [obj.name];
				Singleton<InAppPurchases>.Instance.itemToUnlockText = Singleton<GameManager>.Instance.glassesDictionary [obj.name].itemName;
				Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.gameObject.GetComponent<UITexture>().mainTexture;
				GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
			}
		} 
		else 
		{
			Singleton<SoundManager>.Instance.PlayButton2ClickSound();
			glassesOnScreen.GetComponent<UITexture>().mainTexture = null;
		}
	}
	public void HairBandSelection(GameObject obj)
	{
		if (obj.name != "del") {
			// The hair band layer is keyed by hairDictionary, just as InitializeHairArray is.
			if (Singleton<GameManager>.Instance.hairDictionary [obj.name].isLocked == false) {
				int index = int.Parse (obj.name);
				EmitShineParticles.Instance.EmitTheParticles ();
				hairBandOnScreen.GetComponent<UITexture> ().mainTexture = hairBandTextures [index];
			} else {
				Singleton<InAppPurchases>.Instance.itemToUnlock = Singleton<GameManager>.Instance.hairDictionary [obj.name];
				Singleton<InAppPurchases>.Instance.itemToUnlockText = Singleton<GameManager>.Instance.hairDictionary [obj.name].itemName;
				Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.gameObject.GetComponent<UITexture>().mainTexture;
				GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
			}
		} 
		else 
		{
			Singleton<SoundManager>.Instance.PlayButton2ClickSound();
			hairBandOnScreen.GetComponent<UITexture>().mainTexture = null;
		}
	}
	public void ShirtSelection(GameObject obj)
	{
		if (obj.name != "del") {
			if (Singleton<GameManager>.Instance.shirtDictionary [obj.name].isLocked == false) {
				int index = int.Parse (obj.name);
				nextButton.SetActive (true);
				EmitShineParticles.Instance.EmitTheParticles ();
				shirtOnScreen.GetComponent<UITexture> ().mainTexture = shirtsTextures [index];
				// A shirt removes any dress. Because a dress likewise removes the shirt, these
				// handlers leave at most one of the two worn.
				dressOnScreen.GetComponent<UITexture>().mainTexture = null;
			} else {
				Singleton<InAppPurchases>.Instance.itemToUnlock = Singleton<GameManager>.Instance.shirtDictionary [obj.name];
				Singleton<InAppPurchases>.Instance.itemToUnlockText = Singleton<GameManager>.Instance.shirtDictionary [obj.name].itemName;
				Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.gameObject.GetComponent<UITexture>().mainTexture;
				GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
			}
		} 
		else 
		{
			Singleton<SoundManager>.Instance.PlayButton2ClickSound();
			shirtOnScreen.GetComponent<UITexture>().mainTexture = null;
			// Next stays only if a dress is still worn. Example: wear a dress, then press the
			// shirt's "del": the dress remains, so Next stays. Wear a shirt and then delete it:
			// the dress is already null, so Next hides.
			nextButton.SetActive (dressOnScreen.GetComponent<UITexture>().mainTexture != null);
		}
	}
	public void ShortsSelection(GameObject obj)
	{
		if (obj.name != "del") {
			if (Singleton<GameManager>.Instance.shortsDictionary [obj.name].isLocked == false) {
				int index = int.Parse (obj.name);
				EmitShineParticles.Instance.EmitTheParticles ();
				shortsOnScreen.GetComponent<UITexture> ().mainTexture = shortsTextures [index];
				// Shorts remove the dress but leave the next button alone. Shorts by themselves
				// never show it, and removing a dress this way does not hide it.
				dressOnScreen.GetComponent<UITexture>().mainTexture = null;
			} else {
				Singleton<InAppPurchases>.Instance.itemToUnlock = Singleton<GameManager>.Instance.shortsDictionary [obj.name];
				Singleton<InAppPurchases>.Instance.itemToUnlockText = Singleton<GameManager>.Instance.shortsDictionary [obj.name].itemName;
				Singleton<InAppPurchases>.Instance.itemToUnlockTexture = obj.gameObject.GetComponent<UITexture>().mainTexture;
				GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.WatchVideoPopUp);
			}
		} 
		else 
		{
			Singleton<SoundManager>.Instance.PlayButton2ClickSound();
			shortsOnScreen.GetComponent<UITexture>().mainTexture = null;
		}

	}

	public void NextButtonPressed()
	{
		// Hides the settings, grid backgrounds, scroll view and every side grid, then shows
		// finalScreen. Next is hidden too, so this step cannot be triggered again from it.
		settingsObj.SetActive (false);
		GridBGs.SetActive (false);
		mainScroll.SetActive (false);
		foreach (GameObject t in sideGrids) {
			t.SetActive (false);
		}
		finalScreen.SetActive (true);
		nextButton.SetActive (false);
	}

}
