/*
 * Runs a three-tween checkout for a basket item. When tween 2 finishes, tween 3 starts and an ATM
 * beep follows 1.3 seconds later. When tween 3 finishes, a random price is written and the next
 * item comes 0.3 seconds later.
 */
using UnityEngine;

public class ItemInBasket : MonoBehaviour {

	public TweenPosition tween1;
	public TweenPosition tween2;
	public TweenPosition tween3;
	public CosmeticCounter ccObj;
	public GameObject nextbutton;

	// Use this for initialization
	void Start () {

	}
	
	// Update is called once per frame
	void Update () {
	
	}

	public void PlayTween1(){
		tween1.PlayForward ();
	}

	public void PlayTween2(){
		tween2.PlayForward ();
	}

	public void Tween2Finished(){
		tween3.PlayForward ();
		Invoke ("PlayBeepSound", 1.3f);
	}

	public void Tween3Finished(){
		// Dollars range from 7 to 11 and cents from 30 to 99, because integer Random.Range
		// excludes its maximum; for example, 9 and 45 give "9.45$".
		ccObj.priceLabel.text = string.Empty+Random.Range(7,12)+"."+Random.Range(30,100)+"$";
		Invoke ("NextItem", .3f);
	}

	void NextItem(){
		// Below 8 the index advances and the basket's collider and gesture are re-armed. At 8 the
		// next button shows instead, and the item hides either way.
		if (ccObj.itemIndex < 8) {
			ccObj.itemIndex ++;
			ccObj.basketObj.GetComponent<BoxCollider>().enabled = true;
			ccObj.basketGesture.SetActive(true);
		}
		else{
			nextbutton.SetActive(true);
		}
		gameObject.SetActive (false);
	}

	void PlayBeepSound(){
		SoundManager.Instance.PlayATMBeep ();
	}
}
