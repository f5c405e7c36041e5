/*
 * Drives the settings menu. Clicking it slides three buttons in or out with position tweens. Those
 * buttons mute or unmute all audio, return to the main menu, or pop back to the current navigation
 * state.
 */
using UnityEngine;

public class Settings : MonoBehaviour {

	public GameObject homeButton;
	public GameObject soundButton;
	public GameObject replayButton;
	private bool settingsOut ;
	public UITexture[] musicImages;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void OnClick(){
		SoundManager.Instance.PlayButtonClickSound ();
		// settingsOut records whether the buttons are out. It starts false, so the first click
		// plays the tweens forward and the next plays them in reverse.
		if (settingsOut == false) {
			settingsOut = true;
			homeButton.GetComponent<TweenPosition>().PlayForward();
			soundButton.GetComponent<TweenPosition>().PlayForward();
			replayButton.GetComponent<TweenPosition>().PlayForward();
		} else if (settingsOut == true){
			settingsOut = false;
			homeButton.GetComponent<TweenPosition>().PlayReverse();
			soundButton.GetComponent<TweenPosition>().PlayReverse();
			replayButton.GetComponent<TweenPosition>().PlayReverse();
		}

	}


	public void SoundButtonPressed(){
		SoundManager.Instance.PlayButtonClickSound ();
		// AudioListener.volume is global, so this mutes every sound. musicImages[0] is shown when
		// muted and musicImages[1] when sound is on.
		if (AudioListener.volume == 0) {
			AudioListener.volume = 1;
			soundButton.GetComponent<UITexture>().mainTexture = musicImages[1].mainTexture;
		}
		else {
			AudioListener.volume = 0;
			soundButton.GetComponent<UITexture>().mainTexture = musicImages[0].mainTexture;
		}
	}

	public void HomeButtonPressed(){
		SoundManager.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenuToState (GameNavigationController.GameState.MainMenu);
	}

	public void ReplayButtonPressed(){
		SoundManager.Instance.PlayButtonClickSound ();
		// Replay pops the menu to whatever state NavigationStackPeek returns, the top of the
		// navigation stack.
		GameNavigationController.Instance.PopMenuToState (GameNavigationController.Instance.NavigationStackPeek());
	}
}
