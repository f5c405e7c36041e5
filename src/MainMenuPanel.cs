/*
 * Main menu screen. On start it hides the banner ad and syncs the sound toggle with the global
 * AudioListener volume. Its buttons push other panels through GameNavigationController, except
 * Play, which pushes the selection scene after a 1.5-second delay.
 */
using UnityEngine;

public class MainMenuPanel : BasePanel
{

	public GameObject soundOn;
	public GameObject soundOff;
	/// <summary>
	/// True while sound is on; set from the volume in Start and flipped by each toggle press.
	/// </summary>
	private bool isPressed = true;

	// Use this for initialization
	void Start ()
	{
		AdvertisementManager.Instance.HideBannerAd ();
		// Icons and the toggle follow the real volume, so when entering muted the first press
		// unmutes.
		isPressed = AudioListener.volume != 0;
		if (AudioListener.volume == 0) {
			soundOff.SetActive (true);
			soundOn.SetActive (false);
		} else {
			soundOff.SetActive (false);
			soundOn.SetActive (true);
		}
		GoogleAnalytics.LogScreenView ("Main Menu Screen");
	}
	
	// Update is called once per frame
	void Update ()
	{
	
	}

	public void PlayButtonPressed ()
	{
		EmitShineParticles.Instance.EmitTheParticles ();
		// Cancelling first means repeated taps within 1.5 seconds leave a single pending push,
		// timed from the last tap.
		CancelInvoke ("PlayButtonPressedDelayed");
		Invoke ("PlayButtonPressedDelayed", 1.5f);
	}

	public void PlayButtonPressedDelayed ()
	{
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.SelectionScene);
	}

	public void SoundOnButtonPressed ()
	{
		if (isPressed) {
			AudioListener.volume = 0;
			soundOff.SetActive (true);
			soundOn.SetActive (false);
			isPressed = false;
		} else {
			AudioListener.volume = 1;
			// The click sound is played only after the volume is set back to 1, so unmuting is
			// audible while muting plays nothing.
			Singleton<SoundManager>.Instance.PlayButtonClickSound ();
			soundOn.SetActive (true);
			soundOff.SetActive (false);
			isPressed = true;
		}
	}

	public void OnMoreGamesButtonClicked ()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		Singleton<GameManager>.Instance.ShowMoreApps ();
	}

	public void RateUsButtonPressed ()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.RateUs);
	}

	public void OnPrivacyPolicyButtonClicked ()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.PrivacyPolicy);
	}

	public void DailybonusButton ()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.dailyBonusPopup);
	}

	public void StoreButtonPressed ()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PushPanel (GameNavigationController.GameState.Store);
	}
}
