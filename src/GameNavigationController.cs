using UnityEngine;
using System.Collections.Generic;

/// <summary>
/// The stack of open panels. Each GameState opens its own panel prefab, a new copy each time.
/// </summary>
public class GameNavigationController : Singleton<GameNavigationController>
{
	public enum GameState
	{
		MainMenu,
		SelectionScene,
		LobbyDesign,
		CosmeticCounter,
		InformationCounter,
		FashionBoutique,
		CarParking,
		RateUs,
		Store,
		PrivacyPolicy,
		dailyBonusPopup,
		WatchVideoPopUp,
		CongratzPopup,
		StoreCongratzPopup,
		TryLaterVideoPopup
	}

	/// <summary>
	/// One panel prefab for each GameState, in the enum's order.
	/// </summary>
	public GameObject[] panels;

	private List<KeyValuePair<GameState, GameObject>> navigationStack = new List<KeyValuePair<GameState, GameObject>> ();

	void Start ()
	{
		PushPanel (GameState.MainMenu);
	}

	/// <summary>
	/// Opens the state's panel on top; the panels below stay as they are.
	/// </summary>
	public void PushPanel (GameState state)
	{
		GameObject panel = Instantiate (panels [(int)state], transform);
		navigationStack.Add (new KeyValuePair<GameState, GameObject> (state, panel));
	}

	public void PopMenu ()
	{
		Destroy (navigationStack [navigationStack.Count - 1].Value);
		navigationStack.RemoveAt (navigationStack.Count - 1);
	}

	/// <summary>
	/// Closes every panel down to and including the nearest one of the state, then opens that state
	/// anew.
	/// </summary>
	public void PopMenuToState (GameState state)
	{
		int index = navigationStack.FindLastIndex (entry => entry.Key == state);
		while (index >= 0 && navigationStack.Count > index) {
			PopMenu ();
		}
		PushPanel (state);
	}

	public GameState NavigationStackPeek ()
	{
		return navigationStack [navigationStack.Count - 1].Key;
	}
}
