/*
 * Drops a dragged cosmetic item into the object named "Cart". The item's drag, collider and scale
 * tween are turned off, and it tweens from its drop point to a random spot in the cart. A shared
 * counter decides when the next button appears.
 */
using UnityEngine;

public class CosmeticItem : MonoBehaviour {

	public CosmeticCounter ccObj;
	public GameObject nextbutton;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){
		Debug.Log("Collision");
		if (other.gameObject.name == "Cart") {
			Invoke("PlayItemSound", .7f);
			this.gameObject.GetComponent<ToolController>().enabled = false;
			this.gameObject.GetComponent<UIDragObject>().enabled = false;
			this.gameObject.GetComponent<BoxCollider>().enabled = false;
			this.gameObject.GetComponent<TweenScale>().enabled = false;
			this.gameObject.GetComponent<TweenPosition>().from = gameObject.transform.localPosition;
			// The item named "6" lands at y -212 and every other item at -227. x is drawn from
			// -288 to -150 on each drop.
			if(this.gameObject.name == "6")
				this.gameObject.GetComponent<TweenPosition>().to = new Vector3(Random.Range(-288f,-150f), -212f,0);
			else
				this.gameObject.GetComponent<TweenPosition>().to = new Vector3(Random.Range(-288f,-150f), -227,0);
			this.gameObject.GetComponent<TweenPosition>().PlayForward();
			ccObj.itemIndex ++;
			// itemIndex rises on every drop; starting from 0, the ninth drop makes it 9 and shows
			// the next button with particles.
			if(ccObj.itemIndex > 8)
			{
				nextbutton.SetActive(true);
				EmitShineParticles.Instance.EmitTheParticles();
			}
		}
	}

	void PlayItemSound(){
		SoundManager.Instance.PlayCosmeticItemSound ();
	}
}
