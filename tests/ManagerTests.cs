/*
 * Checks the shared services the levels rest on: item catalogues whose lock flags are kept in
 * PlayerPrefs, pausing of timed steps, the sound manager's main and loop sources, tool ease-back
 * with the trash hint timer, render-queue material copies and popping the navigation stack. Each
 * test builds objects through the Scene helpers, advances time with Engine.Frame and Engine.Run,
 * and then asserts.
 */
using System.Collections.Generic;
using UnityEngine;
using Xunit;
using State = GameNavigationController.GameState;

/// <summary>
/// The managers and helpers every level rests on: catalogues, pause, sound, navigation, tools.
/// </summary>
public class ManagerTests : Scene
{
	[Fact]
	public void GameManagerKeepsLockStateInPrefsAndPauseFreezesTimedSteps ()
	{
		GameManager manager = Manager ();
		Assert.False (manager.shoeDictionary ["1"].isLocked);
		Assert.True (manager.shoeDictionary ["2"].isLocked);
		// The lock flag is stored as a string under id_category, so shoe "2" reads "True" under
		// "2_Shoes".
		Assert.Equal ("True", PlayerPrefs.GetString ("2_Shoes", null));
		manager.shoeDictionary ["2"].isLocked = false;
		// Unlocking through the manager is seen by a freshly built catalogue, and a new BaseItem
		// reads its own saved flag (bag "2" is locked).
		Assert.False (DataProvider.GetShoeDictionary () ["2"].isLocked);
		Assert.True (new BaseItem { id = "2", itemName = "Bag" }.isLocked);

		Trash trash = Add<Trash> ("Trash");
		UITexture hint = Add<UITexture> ("Hint", trash.gameObject);
		BallHead ball = Add<BallHead> ("Head");
		ball.redScreen = Obj ("Red", null, false);
		trash.gameObject.SendMessage ("OnPress", true);
		trash.gameObject.SendMessage ("OnPress", false);
		ball.gameObject.SendMessage ("OnTriggerEnter", Collider ("Cone", "hurdle").GetComponent<BoxCollider> ());
		// The hint's timer starts on release and the red screen on the hurdle; during the 2 s
		// pause neither advances, and 1.02 s after unpausing both have finished.
		manager.PauseGame ();
		Engine.Run (2f);
		Assert.True (!hint.enabled && ball.redScreen.activeSelf);
		manager.UnPauseGame ();
		Engine.Run (1.02f);
		Assert.True (hint.enabled && !ball.redScreen.activeSelf);
	}

	[Fact]
	public void CataloguesHaveConsecutiveKeysAndLockFromTheirSplit ()
	{
		// Each tuple gives a catalogue's size and how many leading ids are free; categories has
		// none free.
		var catalogues = new (Dictionary<string, BaseItem> items, int count, int free)[] {
			(DataProvider.GetShoeDictionary (), 5, 2), (DataProvider.GetBagsDictionary (), 5, 2), (DataProvider.GetDressDictionary (), 5, 2),
			(DataProvider.GetGlassesDictionary (), 6, 3), (DataProvider.GetHairDictionary (), 6, 3), (DataProvider.GetShirtDictionary (), 5, 2),
			(DataProvider.GetShortsDictionary (), 5, 2), (DataProvider.GetCeilingDictionary (), 3, 2), (DataProvider.GetCenterPieceDictionary (), 4, 2),
			(DataProvider.GetFloorDictionary (), 4, 2), (DataProvider.GetFlowerDictionary (), 4, 2), (DataProvider.GetWallDictionary (), 5, 2),
			(DataProvider.GetCategoriesDictionary (), 3, 0)
		};
		foreach (var catalogue in catalogues) {
			Assert.Equal (catalogue.count, catalogue.items.Count);
			for (int i = 0; i < catalogue.count; i++) {
				BaseItem item = catalogue.items [i.ToString ()];
				Assert.Equal (i.ToString (), item.id);
				// Ids run "0" to count - 1, and an id is locked exactly when it is at least the
				// free count.
				Assert.Equal (i >= catalogue.free, item.isLocked);
			}
		}
	}

	[Fact]
	public void SoundManagerPlaysEffectsOnTheMainSourceAndOneLoopAtATime ()
	{
		SoundManager sound = Sound ();
		sound.gameBGSound = new AudioClip ("Music");
		sound.buttonClickSound = new AudioClip ("Click");
		sound.spraySound = new AudioClip ("Spray");
		sound.dryerSound = new AudioClip ("Dryer");
		sound.endGameBGSound = new AudioClip ("End");
		Engine.Frame ();
		AudioSource main = sound.GetComponent<AudioSource> ();
		Assert.True (main.isPlaying);
		Assert.Same (sound.gameBGSound, main.clip);
		sound.PlayEndGameSound ();
		// End-game music replaces the background clip on the same main source and keeps playing.
		Assert.True (main.isPlaying && main.clip == sound.endGameBGSound);

		sound.PlayButtonClickSound ();
		Assert.Contains ("[Audio] SoundManager plays once Click", Printed);
		sound.PlaySpraySound ();
		// The dryer loop replaces the spray loop on the one loop source.
		sound.PlayDryerSound ();
		Assert.Same (sound.dryerSound, sound.inGameLoopAudioSource.clip);
		Assert.True (sound.inGameLoopAudioSource.isPlaying);
		sound.StopInGameLoop ();
		Assert.False (sound.inGameLoopAudioSource.isPlaying);

		sound.PlayMuteSound ();
		// Muting touches only the main source; the loop source stays unmuted.
		Assert.True (main.mute && !sound.inGameLoopAudioSource.mute);
		sound.PlayUnMuteSound ();
		Assert.False (main.mute);
	}

	[Fact]
	public void ToolsEaseBackAndTheTrashHintReturnsASecondAfterTheLastRelease ()
	{
		GameObject piece = Obj ("Trash");
		piece.transform.localPosition = new Vector3 (100, 50, 3);
		piece.AddComponent<ToolController> ().initial_pos_flag = true;
		piece.AddComponent<Trash> ();
		UITexture hint = Add<UITexture> ("Hint", piece);
		Engine.Run (1.1f);

		piece.SendMessage ("OnPress", true);
		Assert.False (hint.enabled);
		piece.transform.localPosition = new Vector3 (200, 150, 3);
		piece.SendMessage ("OnPress", false);
		Engine.Frame ();
		// One frame after release the piece moves 8% of the way back: from (200, 150) toward (100,
		// 50) it reaches (192, 142), and z stays 3.
		Assert.Equal (192f, piece.transform.localPosition.x, 3);
		Assert.Equal (142f, piece.transform.localPosition.y, 3);
		Assert.Equal (3f, piece.transform.localPosition.z);
		Engine.Run (0.9f);
		Assert.False (hint.enabled);
		// The hint returns exactly one second after the release: still off at 0.9 s, on at 1.0 s.
		Engine.Run (0.1f);
		Assert.True (hint.enabled);
		Engine.Run (2f);
		Assert.Equal (100f, piece.transform.localPosition.x, 0);

		// A new press within that second cancels the pending return, so the hint stays off.
		piece.SendMessage ("OnPress", true);
		piece.SendMessage ("OnPress", false);
		Engine.Run (0.5f);
		piece.SendMessage ("OnPress", true);
		Engine.Run (1f);
		Assert.False (hint.enabled);
	}

	[Fact]
	public void SetRenderQueueDrawsWithACopyOfTheSharedMaterialAtItsQueue ()
	{
		Renderer renderer = Add<Renderer> ("Glow");
		Material shared = new Material ();
		renderer.sharedMaterial = shared;
		renderer.gameObject.AddComponent<SetRenderQueue> ().renderQueue = 3100;
		Engine.Frame ();
		// The renderer draws with its own copy at queue 3100 while the shared material keeps 2000,
		// and a later frame reuses the same copy.
		Assert.NotSame (shared, renderer.material);
		Assert.Equal (3100, renderer.material.renderQueue);
		Assert.Equal (2000, shared.renderQueue);
		Material copy = renderer.material;
		Engine.Frame ();
		Assert.Same (copy, renderer.material);
	}

	[Fact]
	public void PopMenuToStatePopsDownToTheNearestPanelOfTheState ()
	{
		GameNavigationController nav = Nav ();
		Engine.Frame ();
		// The stack holds SelectionScene and Store twice each; popping to SelectionScene must stop
		// at the upper one, leaving four children, the lower panel (child 1) alive and
		// SelectionScene on top.
		foreach (State state in new[] { State.SelectionScene, State.Store, State.SelectionScene, State.Store }) {
			nav.PushPanel (state);
		}
		GameObject lower = nav.transform.GetChild (1).gameObject;
		nav.PopMenuToState (State.SelectionScene);
		Engine.Frame ();
		Assert.Equal (4, nav.transform.childCount);
		Assert.True (lower != null);
		AssertOnTop (nav, State.SelectionScene);
	}
}
