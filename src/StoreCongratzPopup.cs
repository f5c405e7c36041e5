/*
 * Popup that waits five seconds, plays its alpha tween, and pops itself from the navigation stack
 * one second later.
 */
using UnityEngine;

public class StoreCongratzPopup : BasePanel
{

	// Use this for initialization
	void Start ()
	{
		Invoke ("HidePopup", 5f);
	}

	void HidePopup ()
	{
		gameObject.GetComponent<TweenAlpha> ().PlayForward ();
		Invoke ("PopPanel", 1f);
	}

	void PopPanel ()
	{
		GameNavigationController.Instance.PopMenu ();
	}
}
