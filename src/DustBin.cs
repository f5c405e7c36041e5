/*
 * Takes trash dropped into the bin. It plays a sound, disables the item's drag, hint child and
 * collider, plays its scale and position tweens, and asks the kitchen panel for the next item.
 */
using UnityEngine;

public class DustBin : MonoBehaviour {

	public GameObject messageBar;
	public KitchenCleanupPanel kObj;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	void OnTriggerEnter(Collider other){
		if (other.gameObject.tag == "Trash") {
			SoundManager.Instance.PlayTrashSound ();
			other.gameObject.GetComponent<UIDragObject>().enabled = false;
			other.gameObject.transform.GetChild(0).gameObject.SetActive(false);
			// trashSequence stops at trashItems.Length, but NextTrashItem is still called on every
			// drop, including when the count is already at that end.
			if(kObj.trashSequence < kObj.trashItems.Length)
			{
				kObj.trashSequence ++;
			}
			kObj.NextTrashItem();
			other.gameObject.GetComponent<ToolController>().enabled = false;
			other.gameObject.GetComponent<BoxCollider>().enabled = false;
			other.gameObject.GetComponent<TweenScale>().PlayForward();
			other.gameObject.GetComponent<TweenPosition>().PlayForward();
		}
	}
}
