/*
 * A pressable cleaning tool. While it is held and touches the object named "dirt", it fades the
 * dirt mask and fills the progress bar by the same step. When the mask reaches zero, it hides the
 * bar and itself and opens the decor panel.
 */
using UnityEngine;

public class CleaningMachine : MonoBehaviour {

	public GameObject dirtMask;
	public GameObject animation;
	public GameObject decorPanel;
	public UITexture _progress;
	private bool isMachinePressed;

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
			SoundManager.Instance.PlayCleanerSound ();
			animation.SetActive (true);
			isMachinePressed = true;
		} else {
			SoundManager.Instance.StopInGameLoop ();
			animation.SetActive (false);
			isMachinePressed = false;
		}
	}

	void Update(){

	}

	void OnTriggerStay(Collider other){
		if(other.gameObject.name == "dirt" && isMachinePressed == true){
			// Each physics step of held contact removes 0.003 alpha, so a mask starting at alpha 1
			// needs about 334 steps to clear.
			if(dirtMask.GetComponent<UITexture>().alpha > 0f)
			{
				dirtMask.GetComponent<UITexture>().alpha -= 0.003f;
				_progress.fillAmount += 0.003f;
			}
			else
			{
				// The bar's parent is hidden rather than the bar, so the whole progress widget
				// disappears.
				_progress.transform.parent.gameObject.SetActive(false);
				this.gameObject.GetComponent<BoxCollider>().enabled = false;
				gameObject.SetActive(false);
				EmitShineParticles.Instance.EmitTheParticles();
				SoundManager.Instance.StopInGameLoop();
				decorPanel.SetActive(true);
			}
		}
	}
}
