using System;
using System.IO;
using UnityEngine;
using Xunit;
using State = GameNavigationController.GameState;

// The engine stand-in keeps static state, so the tests run one at a time.
[assembly: CollectionBehavior (DisableTestParallelization = true)]

/// <summary>
/// Each test starts from an empty scene, no saved preferences, a ready ad network and unpaid
/// billing, and reads what the stand-ins printed.
/// </summary>
public abstract class Scene : IDisposable
{
	readonly TextWriter console = Console.Out;
	readonly StringWriter printed = new StringWriter ();

	protected Scene ()
	{
		Engine.Reset ();
		PlayerPrefs.DeleteAll ();
		AdNetwork.rewardedVideoReady = true;
		BillingStore.SetPaidForTest (false);
		Console.SetOut (printed);
	}

	public void Dispose ()
	{
		Console.SetOut (console);
	}

	protected string Printed {
		get { return printed.ToString (); }
	}

	protected static GameObject Obj (string name, GameObject parent = null, bool active = true)
	{
		GameObject go = new GameObject (name);
		go.SetActive (active);
		if (parent != null) {
			go.transform.parent = parent.transform;
		}
		return go;
	}

	protected static T Add<T> (string name, GameObject parent = null, bool active = true) where T : Component
	{
		return Obj (name, parent, active).AddComponent<T> ();
	}

	protected static GameObject Collider (string name, string tag = "Untagged")
	{
		GameObject go = Add<BoxCollider> (name).gameObject;
		go.tag = tag;
		return go;
	}

	/// <summary>
	/// A tween that waits to be played.
	/// </summary>
	protected static T Tween<T> (GameObject go) where T : UITweener
	{
		T tween = go.AddComponent<T> ();
		tween.enabled = false;
		return tween;
	}

	protected static Texture[] Textures (int count)
	{
		Texture[] textures = new Texture[count];
		for (int i = 0; i < count; i++) {
			textures [i] = new Texture (64, 64);
		}
		return textures;
	}

	/// <summary>
	/// Item buttons named "0" on, each with its picture and its lock overlay as child 0.
	/// </summary>
	protected static GameObject[] Buttons (GameObject parent, int count)
	{
		GameObject[] buttons = new GameObject[count];
		for (int i = 0; i < count; i++) {
			buttons [i] = Add<UITexture> (i.ToString (), parent).gameObject;
			buttons [i].GetComponent<UITexture> ().mainTexture = new Texture (64, 64);
			Obj ("lock", buttons [i]);
		}
		return buttons;
	}

	protected static bool Locked (GameObject button)
	{
		return button.transform.GetChild (0).gameObject.activeSelf;
	}

	protected static SoundManager Sound ()
	{
		SoundManager sound = Add<SoundManager> ("SoundManager");
		sound.inGameLoopAudioSource = Add<AudioSource> ("InGameLoop");
		return sound;
	}

	/// <summary>
	/// The navigation controller, an empty panel prefab for each state, before its Start.
	/// </summary>
	protected static GameNavigationController Nav ()
	{
		GameNavigationController nav = Add<GameNavigationController> ("Navigation");
		nav.panels = new GameObject[Enum.GetValues (typeof(State)).Length];
		for (int i = 0; i < nav.panels.Length; i++) {
			nav.panels [i] = Engine.Prefab (((State)i).ToString ());
		}
		return nav;
	}

	/// <summary>
	/// Puts T on the state's panel prefab.
	/// </summary>
	protected static T Panel<T> (GameNavigationController nav, State state) where T : Component
	{
		return nav.panels [(int)state].AddComponent<T> ();
	}

	protected static void AssertOnTop (GameNavigationController nav, State state)
	{
		Assert.Equal (state, nav.NavigationStackPeek ());
	}

	protected static T Top<T> (GameNavigationController nav)
	{
		return nav.transform.GetChild (nav.transform.childCount - 1).GetComponent<T> ();
	}

	protected static bool Shone ()
	{
		return Singleton<EmitShineParticles>.Instance.GetComponent<ParticleSystem> ().isPlaying;
	}

	/// <summary>
	/// Pushes the state's panel and lets it start.
	/// </summary>
	protected static T Open<T> (GameNavigationController nav, State state)
	{
		nav.PushPanel (state);
		Engine.Frame ();
		return Top<T> (nav);
	}

	protected static GameManager Manager ()
	{
		return Singleton<GameManager>.Instance;
	}

	protected static InAppPurchases Purchases ()
	{
		return Singleton<InAppPurchases>.Instance;
	}
}
