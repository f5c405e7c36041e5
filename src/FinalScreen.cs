/*
 * Handles the end screen. Each time the object becomes active it hides the banner, requests the
 * game-over ad and plays a celebration sound. Its buttons route to other panels through
 * GameNavigationController. Sharing swaps two groups of objects and swaps them back after one
 * second.
 */
using UnityEngine;
using System.Collections;

public class FinalScreen : MonoBehaviour {

	public GameObject[] offButton, onButton;
	public UITexture BG;
	public Texture[] BGs;
	private int BGIndex;
	// Use this for initialization
	void OnEnable () 
	{
		AdvertisementManager.Instance.HideBannerAd ();
		AdvertisementManager.Instance.ShowAd (eAdsLoop.GAMEOVER);
		Singleton<SoundManager>.Instance.PlayCelebrationSound();
	}
	// Update is called once per frame
	void Update () 
	{
	}

	public void OnclickHome()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.MainMenu);
	}
	public void OnclickMoreGames()
	{
		// Delegates to OnMoreGames, so the click sound plays once.
		OnMoreGames ();
	}
	public void OnclickShare()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		// While sharing runs, the offButton objects are hidden and the onButton objects are shown.
		// DeActivePanels reverses this.
		foreach (GameObject t in offButton) {
			t.SetActive (false);
		}
		foreach (GameObject t in onButton) {
			t.SetActive (true);
		}
		Singleton<NativeShareTest>.Instance.OnShare ();
		StartCoroutine (DeActivePanels (1f));
	}
	IEnumerator DeActivePanels(float duration)
	{
		// WaitForSeconds uses scaled time. Unity stops this coroutine if the object is deactivated
		// first, which would leave the swapped buttons as they are.
		yield return new WaitForSeconds (duration);
		foreach (GameObject t in offButton) {
			t.SetActive (true);
		}
		foreach (GameObject t in onButton) {
			t.SetActive (false);
		}
	}
	public void OnRateUs()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.RateUs);
	}
	public void OnStore()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.Store);
	}
	public void OnMoreGames()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		Singleton<GameManager>.Instance.ShowMoreApps();
	}
	public void OnClickReplay()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		GameNavigationController.Instance.PushPanel(GameNavigationController.GameState.SelectionScene);
	}
	public void OnClickGotoSelectionPanel()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		// Replay pushes the SelectionScene state, whereas this method pops the menu back to it.
		GameNavigationController.Instance.PopMenuToState (GameNavigationController.GameState.SelectionScene);
	}
}
