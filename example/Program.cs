// The engine's part at the start: it builds the first scene's objects, as the engine loads them,
// and plays the frame loop for a few seconds.
using System;
using UnityEngine;

public static class Program
{
	public static void Main ()
	{
		GameObject gameManager = new GameObject ("GameManager");
		gameManager.tag = "GameManager";
		gameManager.AddComponent<GameManager> ();

		SoundManager soundManager = new GameObject ("SoundManager").AddComponent<SoundManager> ();
		soundManager.inGameLoopAudioSource = new GameObject ("InGameLoop").AddComponent<AudioSource> ();
		soundManager.gameBGSound = new AudioClip ("GameMusic");

		new GameObject ("EmitShineParticles").AddComponent<EmitShineParticles> ();

		GameObject mainMenu = Engine.Prefab ("MainMenu");
		MainMenuPanel menu = mainMenu.AddComponent<MainMenuPanel> ();
		menu.soundOn = new GameObject ("SoundOn");
		menu.soundOn.transform.parent = mainMenu.transform;
		menu.soundOff = new GameObject ("SoundOff");
		menu.soundOff.transform.parent = mainMenu.transform;

		GameNavigationController navigation = new GameObject ("GameNavigationController").AddComponent<GameNavigationController> ();
		navigation.panels = new GameObject[Enum.GetValues (typeof(GameNavigationController.GameState)).Length];
		navigation.panels [(int)GameNavigationController.GameState.MainMenu] = mainMenu;

		Engine.Run (3f);
	}
}
