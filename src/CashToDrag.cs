/*
 * Handles a dragged cash item touching a target with the same GameObject name. It locks the item,
 * tweens it from where it was dropped, plays a click one second later and advances the shared cash
 * counter.
 */
using UnityEngine;

public class CashToDrag : MonoBehaviour {

	public CosmeticCounter ccObj;
	public GameObject nextButton;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {

	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.name == gameObject.name) {
			gameObject.transform.localScale = Vector3.one;
			gameObject.GetComponent<TweenScale>().enabled = false;
			gameObject.GetComponent<ToolController>().enabled = false;
			gameObject.GetComponent<UIDragObject>().enabled = false;
			gameObject.GetComponent<TweenPosition>().from = gameObject.transform.localPosition;
			gameObject.GetComponent<TweenPosition>().PlayForward();
			Invoke("PlayCashITemSound",1f);
			// cashIndex is raised up to 5. The drop that arrives at 5 shows the next button
			// instead of asking for another cash item.
			if(ccObj.cashIndex < 5)
			{
				ccObj.cashIndex++;
				ccObj.NextCashItem();
			}
			else{
				nextButton.SetActive(true);
			}
		}
	}

	void PlayCashITemSound(){
		SoundManager.Instance.PlayButton2ClickSound ();
	}
}
