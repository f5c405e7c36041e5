/*
 * A pressable drying tool. While it touches the object named "water", it fades the water mask and
 * fills the progress bar. When the mask is gone it resets the bar, hides itself and activates the
 * cleaning machine, which starts the next step.
 */
using UnityEngine;

public class Dryer : MonoBehaviour {

	public GameObject waterMask;
	public GameObject animation;
	public GameObject cleaningMachine;
	public UITexture _progress;


	// Use this for initialization
	void Start () {
		// Dragging is switched on two seconds after start.
		Invoke ("ToolControllerOn", 2);
	}

	void ToolControllerOn(){
		GetComponent<ToolController>().enabled = true;
	}
	
	void OnPress(bool isPressed){
		if (isPressed) {
			SoundManager.Instance.PlayDryerSound();
			animation.SetActive (true);
		} else {
			SoundManager.Instance.StopInGameLoop();
			animation.SetActive (false);
		}
	}

	void Update(){

	}

	/// <summary>
	/// Unlike the cleaning machine, contact alone drains the mask; pressing only switches the sound
	/// and animation.
	/// </summary>
	void OnTriggerStay(Collider other){
		if(other.gameObject.name == "water"){
			if(waterMask.GetComponent<UITexture>().alpha > 0.0f)
			{
				// Each physics step removes 0.003 alpha, so an opaque mask clears in about 334
				// steps.
				waterMask.GetComponent<UITexture>().alpha -= 0.003f;
				_progress.fillAmount += 0.003f;
			}
			else
			{
				_progress.fillAmount = 0.0f;
				gameObject.GetComponent<BoxCollider>().enabled = false;
				EmitShineParticles.Instance.EmitTheParticles();
				cleaningMachine.SetActive(true);
				SoundManager.Instance.StopInGameLoop();
				gameObject.SetActive(false);
			}
		}
	}


}
