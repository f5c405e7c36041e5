/*
 * Tests drive the menu panels through their public handlers and check the navigation stack, the
 * audio listener volume, the last opened URL and the console text Scene captures. Each test
 * attaches only the panel script under test and the fields it reads to an empty panel prefab.
 * Engine.Frame and Engine.Run advance time so Start calls and delayed transitions happen. Timings
 * are bracketed: one assertion just before the expected moment and one just after.
 */
using System.Text.RegularExpressions;
using UnityEngine;
using Xunit;
using State = GameNavigationController.GameState;

/// <summary>
/// The start and the screens around the levels: main menu, selection, final screen, settings, rate us.
/// </summary>
public class MenuTests : Scene
{
	[Fact]
	public void StartOpensTheMainMenuWithMusicAndTheReminder ()
	{
		// The regex counts matching lines, so a second scheduled reminder would fail the test
		// where Contains would not.
		Program.Main ();
		Assert.Equal (State.MainMenu, GameNavigationController.Instance.NavigationStackPeek ());
		AudioSource music = SoundManager.Instance.GetComponent<AudioSource> ();
		Assert.True (music.isPlaying);
		Assert.Equal ("GameMusic", music.clip.name);
		Assert.Contains ("[Analytics] screen Main Menu Screen", Printed);
		Assert.Single (Regex.Matches (Printed, @"\[Notification\] in 08:00:00: Shopping Mall Adventure"));

		// A second object tagged GameManager must be gone after one frame and the first instance
		// must stay the singleton. The final count shows the duplicate scheduled no second
		// notification.
		GameManager first = Manager ();
		GameObject second = new GameObject ("GameManager");
		second.tag = "GameManager";
		second.AddComponent<GameManager> ();
		Engine.Frame ();
		Assert.True (second == null);
		Assert.Same (first, Manager ());
		Assert.Single (Regex.Matches (Printed, @"\[Notification\]"));
	}

	[Fact]
	public void MainMenuTogglesSoundFromMutedAndOpensItsPanels ()
	{
		GameNavigationController nav = Nav ();
		MainMenuPanel prefab = Panel<MainMenuPanel> (nav, State.MainMenu);
		prefab.soundOn = Obj ("On", prefab.gameObject);
		prefab.soundOff = Obj ("Off", prefab.gameObject);
		Panel<PrivacyPolicyPanel> (nav, State.PrivacyPolicy);
		// Starting muted, the single sound button must turn sound on with its first press and off
		// with its second.
		AudioListener.volume = 0;
		// 0.04 seconds lets the controller push the main menu and that panel start before Top
		// reads it.
		Engine.Run (0.04f);
		MainMenuPanel menu = Top<MainMenuPanel> (nav);

		menu.SoundOnButtonPressed ();
		Assert.Equal (1f, AudioListener.volume);
		Assert.True (menu.soundOn.activeSelf && !menu.soundOff.activeSelf);
		menu.SoundOnButtonPressed ();
		Assert.Equal (0f, AudioListener.volume);
		Assert.True (menu.soundOff.activeSelf && !menu.soundOn.activeSelf);

		// Each handler here pushes onto the current panel, and only the privacy policy OK returns,
		// so the store is on top when Play is pressed.
		menu.OnPrivacyPolicyButtonClicked ();
		AssertOnTop (nav, State.PrivacyPolicy);
		Top<PrivacyPolicyPanel> (nav).OnOkButtonClicked ();
		AssertOnTop (nav, State.MainMenu);
		menu.RateUsButtonPressed ();
		AssertOnTop (nav, State.RateUs);
		menu.DailybonusButton ();
		AssertOnTop (nav, State.dailyBonusPopup);
		menu.StoreButtonPressed ();
		AssertOnTop (nav, State.Store);
		menu.OnMoreGamesButtonClicked ();
		Assert.Equal (Constants.MORE_GAMES_URL, Application.lastOpenedURL);

		// The shine starts at once, but the selection scene arrives only between 1.4 and 1.6
		// seconds later.
		menu.PlayButtonPressed ();
		Assert.True (Shone ());
		Engine.Run (1.4f);
		AssertOnTop (nav, State.Store);
		Engine.Run (0.2f);
		AssertOnTop (nav, State.SelectionScene);
	}

	[Fact]
	public void SelectionScreenOpensEachLevelASecondLater ()
	{
		GameNavigationController nav = Nav ();
		SelectionScreenPanel prefab = Panel<SelectionScreenPanel> (nav, State.SelectionScene);
		prefab.doorObj = Add<UITexture> ("Door", prefab.gameObject);
		prefab.openedDoor = new Texture (10, 10);
		Engine.Frame ();
		SelectionScreenPanel selection = Open<SelectionScreenPanel> (nav, State.SelectionScene);
		Assert.Contains ("screen Selection Screen", Printed);
		Assert.Contains ("interstitial MAINMENU", Printed);

		// Buttons map to levels by name: "0" opens LobbyDesign and "4" opens CarParking. Each
		// arrives between 0.9 and 1.1 seconds after the press, with one banner line per choice.
		State[] levels = { State.LobbyDesign, State.CosmeticCounter, State.InformationCounter, State.FashionBoutique, State.CarParking };
		for (int i = 0; i < levels.Length; i++) {
			selection.SelectionButtonPressed (Obj (i.ToString ()));
			Engine.Run (0.9f);
			Assert.NotEqual (levels [i], nav.NavigationStackPeek ());
			Engine.Run (0.2f);
			Assert.Equal (levels [i], nav.NavigationStackPeek ());
		}
		Assert.Equal (5, Regex.Matches (Printed, "banner shown").Count);
		selection.CarTween ();
		Assert.Same (prefab.openedDoor, selection.doorObj.mainTexture);
	}

	[Fact]
	public void FinalScreenShowsAdsCelebratesSharesAndNavigates ()
	{
		Sound ().celebrationSound = new AudioClip ("Celebration");
		GameNavigationController nav = Nav ();
		Engine.Frame ();
		nav.PushPanel (State.SelectionScene);
		nav.PushPanel (State.CarParking);
		// The screen is created inactive so its buttons are assigned before activation. Activating
		// it hides the banner, shows the game-over interstitial and plays the celebration once.
		FinalScreen final = Add<FinalScreen> ("Final", null, false);
		final.offButton = new[] { Obj ("Share") };
		final.onButton = new[] { Obj ("Sharing", null, false) };
		final.gameObject.SetActive (true);
		Assert.Contains ("banner hidden", Printed);
		Assert.Contains ("interstitial GAMEOVER", Printed);
		Assert.Contains ("plays once Celebration", Printed);

		// Sharing swaps the share button for its twin until about a second later.
		final.OnclickShare ();
		Assert.True (!final.offButton [0].activeSelf && final.onButton [0].activeSelf);
		Assert.Contains ("[Share]", Printed);
		Engine.Run (1.02f);
		Assert.True (final.offButton [0].activeSelf && !final.onButton [0].activeSelf);

		// The stack holds main menu, selection and car parking. Going to selection leaves two
		// panels, and Replay adds a third while SelectionScene stays on top.
		final.OnClickGotoSelectionPanel ();
		Engine.Frame ();
		Assert.Equal (2, nav.transform.childCount);
		AssertOnTop (nav, State.SelectionScene);
		final.OnClickReplay ();
		Assert.Equal (3, nav.transform.childCount);
		AssertOnTop (nav, State.SelectionScene);
		final.OnclickHome ();
		AssertOnTop (nav, State.MainMenu);
		final.OnRateUs ();
		AssertOnTop (nav, State.RateUs);
		final.OnStore ();
		AssertOnTop (nav, State.Store);

		final.OnMoreGames ();
		Assert.Equal (Constants.MORE_GAMES_URL, Application.lastOpenedURL);
		// Clearing the URL keeps the second assertion from passing on the first call's value.
		Application.lastOpenedURL = null;
		final.OnclickMoreGames ();
		Assert.Equal (Constants.MORE_GAMES_URL, Application.lastOpenedURL);
	}

	[Fact]
	public void SettingsSlideToggleSoundGoHomeAndReplay ()
	{
		GameNavigationController nav = Nav ();
		Engine.Frame ();
		GameObject firstMenu = Top<Transform> (nav).gameObject;
		nav.PushPanel (State.SelectionScene);
		nav.PushPanel (State.CarParking);
		GameObject parking = Top<Transform> (nav).gameObject;
		Settings settings = Add<Settings> ("Settings");
		settings.homeButton = Obj ("Home");
		settings.soundButton = Add<UITexture> ("Sound").gameObject;
		settings.replayButton = Obj ("Replay");
		foreach (GameObject button in new[] { settings.homeButton, settings.soundButton, settings.replayButton }) {
			// Each tween waits disabled and ends 100 units up, so the first OnClick slides the
			// buttons out and the second brings them back to 0.
			Tween<TweenPosition> (button).to = new Vector3 (0, 100, 0);
		}
		settings.musicImages = new[] { Add<UITexture> ("Off"), Add<UITexture> ("On") };
		settings.musicImages [0].mainTexture = new Texture (8, 8);
		settings.musicImages [1].mainTexture = new Texture (8, 8);

		settings.OnClick ();
		Engine.Run (1.02f);
		Assert.Equal (100f, settings.replayButton.transform.localPosition.y);
		settings.OnClick ();
		Engine.Run (1.02f);
		Assert.Equal (0f, settings.replayButton.transform.localPosition.y);

		UITexture soundIcon = settings.soundButton.GetComponent<UITexture> ();
		settings.SoundButtonPressed ();
		Assert.Equal (0f, AudioListener.volume);
		Assert.Same (settings.musicImages [0].mainTexture, soundIcon.mainTexture);
		settings.SoundButtonPressed ();
		Assert.Equal (1f, AudioListener.volume);
		Assert.Same (settings.musicImages [1].mainTexture, soundIcon.mainTexture);

		// Replay destroys the level panel and pushes a fresh one. Home destroys even the original
		// menu and leaves one new main menu panel.
		settings.ReplayButtonPressed ();
		Engine.Frame ();
		Assert.True (parking == null);
		Assert.Equal (3, nav.transform.childCount);
		AssertOnTop (nav, State.CarParking);
		settings.HomeButtonPressed ();
		Engine.Frame ();
		Assert.True (firstMenu == null);
		Assert.Equal (1, nav.transform.childCount);
		AssertOnTop (nav, State.MainMenu);
	}

	[Fact]
	public void RateUsFillsStarsThenMailsLowRatingsAndSendsHighOnesToTheStore ()
	{
		GameNavigationController nav = Nav ();
		RateScript prefab = Panel<RateScript> (nav, State.RateUs);
		prefab.emptyStar = new Texture (8, 8);
		prefab.fullStar = new Texture (8, 8);
		prefab.starsRoot = Obj ("Stars", prefab.gameObject);
		for (int i = 1; i <= 5; i++) {
			Add<UITexture> (i.ToString (), prefab.starsRoot);
		}
		Engine.Frame ();

		RateScript rate = Open<RateScript> (nav, State.RateUs);
		// Child index 2 is the third star, so stars 0 to 2 fill and 3 and 4 stay empty.
		rate.btnStarClicked (rate.starsRoot.transform.GetChild (2).gameObject);
		for (int i = 0; i < 5; i++) {
			Assert.Same (i < 3 ? prefab.fullStar : prefab.emptyStar, rate.starsRoot.transform.GetChild (i).GetComponent<UITexture> ().mainTexture);
		}
		// Three stars send a percent-encoded feedback mail, with no plus sign standing for a
		// space. Four stars open the store page instead.
		rate.btnRate ();
		AssertOnTop (nav, State.MainMenu);
		string mail = Application.lastOpenedURL;
		Assert.StartsWith ("mailto:feedback@studio.example?subject=Deficiencies%20in%20Shopping%20Mall%20Adventure&body=Hello", mail);
		Assert.EndsWith ("Shopping%20Mall%20Adventure%0A%0A%20Sent%20from%20Android", mail);
		Assert.DoesNotContain ("+", mail);

		rate = Open<RateScript> (nav, State.RateUs);
		rate.btnStarClicked (rate.starsRoot.transform.GetChild (3).gameObject);
		rate.btnRate ();
		Assert.Equal ("market://details?id=" + Constants.GAME_BUNDLE_ID, Application.lastOpenedURL);

		Open<RateScript> (nav, State.RateUs).btnNotNow ();
		AssertOnTop (nav, State.MainMenu);
	}
}
