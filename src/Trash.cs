/*
 * Hides the hint texture on the first child while the trash is pressed. It shows the hint again
 * one second after release, unless the trash was pressed again in between.
 */
using UnityEngine;

public class Trash : MonoBehaviour {

	private bool pressed;
	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnPress(bool isPressed){
		if (isPressed) {
			pressed = true;
			gameObject.transform.GetChild(0).GetComponent<UITexture>().enabled = false;
		} else{
			pressed = false;
			// Cancelling first keeps only the timer from the latest release.
			CancelInvoke("turnGestureOn");
			Invoke("turnGestureOn",1);
		}
	}

	void turnGestureOn(){
		if(pressed == false) {
			gameObject.transform.GetChild(0).GetComponent<UITexture>().enabled = true;
		}
	}
}
