/*
 * Scene-selection screen. A press records the button's numeric name and plays particles. One
 * second later it shows the banner ad and pushes the panel for that scene number.
 */
using UnityEngine;

public class SelectionScreenPanel : BasePanel
{

	private int sceneNum;
	public UITexture doorObj;
	public Texture openedDoor;

	// Use this for initialization
	void Start ()
	{
		GoogleAnalytics.LogScreenView ("Selection Screen");
		AdvertisementManager.Instance.ShowAd (eAdsLoop.MAINMENU);
		AdvertisementManager.Instance.HideBannerAd ();
		
	}

	// Update is called once per frame
	void Update ()
	{
	
	}

	public void SelectionButtonPressed (GameObject obj)
	{
		sceneNum = int.Parse (obj.name);
		EmitShineParticles.Instance.EmitTheParticles ();
		Invoke ("DelayedSelection", 1f);
	}

	/// <summary>
	/// Numbers 0 to 4 map to lobby design, cosmetic counter, information counter, fashion boutique
	/// and car parking; any other number still shows the banner but pushes nothing. sceneNum is
	/// read only when the delay ends, so a second press within that second changes the scene the
	/// pending call opens.
	/// </summary>
	void DelayedSelection ()
	{
		AdvertisementManager.Instance.ShowBannerAd ();
		if (sceneNum == 0) {
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.LobbyDesign);
		} else if (sceneNum == 1) {
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.CosmeticCounter);
		} else if (sceneNum == 2) {
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.InformationCounter);
		} else if (sceneNum == 3) {
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.FashionBoutique);
		} else if (sceneNum == 4) {
			GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.CarParking);
		}
	}

	public void CarTween ()
	{
		doorObj.mainTexture = openedDoor;
	}
}
