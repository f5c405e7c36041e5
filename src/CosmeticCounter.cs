/*
 * Drives a three-step checkout: shopping scene, then counter scene, then cash scene, each button
 * handler hiding the current scene and showing the next, while the last one hides the settings
 * object and shows the final panel.
 */
using UnityEngine;

public class CosmeticCounter : BasePanel {

	public int itemIndex = 0;
	public GameObject[] itemsInBasket;
	public GameObject basketGesture;
	public GameObject basketObj;
	public UILabel priceLabel;
	public GameObject nextButton;

	public GameObject shoppingScene;
	public GameObject counterScene;
	public GameObject cashScene;

	public GameObject[] cashToDrag;
	public int cashIndex = 0;

	public GameObject finalPanel;

	public GameObject nextScreen;
	public GameObject settingsObj;


	void Start(){
		GoogleAnalytics.LogScreenView ("Cosmetic Counter Screen");
	}

	void Update(){

	}

	public void ShoppingNextButtonPressed() {
		EmitShineParticles.Instance.EmitTheParticles ();
		shoppingScene.SetActive (false);

		counterScene.SetActive (true);
		// Restarts the basket sequence so BasketTapped tweens the first item.
		itemIndex = 0;


	}

	public void counterNextButtonPressed() {
		EmitShineParticles.Instance.EmitTheParticles ();

		counterScene.SetActive (false);

		SoundManager.Instance.PlayCashSound ();
		cashScene.SetActive(true);
	}

	public void cashNextButtonPressed() {
		EmitShineParticles.Instance.EmitTheParticles ();

		settingsObj.SetActive(false);

		finalPanel.SetActive(true);
		nextButton.SetActive (false);
	}

	public void BasketTapped(){
		SoundManager.Instance.PlayButtonClickSound ();
		// Disabling the basket collider stops repeated taps from retriggering the item tween.
		basketObj.GetComponent<BoxCollider> ().enabled = false;
		basketGesture.SetActive (false);

		itemsInBasket [itemIndex].GetComponent<ItemInBasket> ().PlayTween1 ();
	}

	public void NextCashItem() {
		Debug.Log ("next cash");
		// Indices 0 through 5 enable the next draggable note; once cashIndex exceeds 5 the next
		// button is shown instead, so cashToDrag needs at least six entries.
		if (cashIndex <= 5) {
			cashToDrag[cashIndex].GetComponent<TweenScale>().enabled = true;
			cashToDrag[cashIndex].GetComponent<BoxCollider> ().enabled = true;
		} else {
			nextButton.SetActive (true);
		}
	}
}
