/*
 * Car-parking screen. Arrow buttons set direction flags, and Update moves the car left or right by
 * one local unit per frame while such a flag is held. Releasing an arrow clears all four flags.
 */
using UnityEngine;

public class ParkingPanel : BasePanel
{
	private bool isUp, isDown, isRight, isLeft;
	public GameObject car;
	public bool isFinished;
	public GameObject settingsObj;
	public GameObject finalPanel;
	public GameObject nextButton;
	public GameObject arrow;
	public bool isStarted;

	// Use this for initialization
	void Start ()
	{
		GoogleAnalytics.LogScreenView ("Parking Screen");
	}
	
	// Update is called once per frame
	void Update ()
	{

		// Once isFinished is true the car no longer moves; only the left and right flags are read
		// here.
		if (!isFinished) {
			if (isLeft) {
				car.transform.localPosition += new Vector3 (-1, 0, 0);
			}
			if (isRight) {
				car.transform.localPosition += new Vector3 (1, 0, 0);
			}
		}
	}

	public void ArrowFunction (GameObject obj)
	{
		Debug.Log ("Press");
		// The engine sound plays on each press while isStarted is false.
		if (!isStarted) {
			Singleton<SoundManager>.Instance.PlayCarEngineSound ();
		}
		if (obj.name == "Up") {
			isUp = true;
		} else if (obj.name == "Down") {
			isDown = true;
		} else if (obj.name == "Left") {
			isLeft = true;
		} else if (obj.name == "Right") {
			isRight = true;
		}
	}

	public void ArowRelease ()
	{
		Debug.Log ("Release");
		isUp = false;
		isDown = false;
		isRight = false;
		isLeft = false;
	}

	public void NextButton ()
	{
		finalPanel.SetActive (true);
		settingsObj.SetActive (false);
		nextButton.SetActive (false);
	}
}
