using UnityEngine;

public class Car : MonoBehaviour {

	public GameObject nextbutton;
	public ParkingPanel pObj;

	// Use this for initialization
	void Start () {
	
	}
	
	// Update is called once per frame
	void Update () {
	
	}

	/// <summary>
	/// Reaching the "finish" trigger hides the guide arrow, shows the next button and marks the
	/// parking panel finished.
	/// </summary>
	void OnTriggerEnter(Collider other){
		Debug.Log ("Collision");
		if (other.gameObject.tag == "finish") {
			EmitShineParticles.Instance.EmitTheParticles ();
			pObj.arrow.SetActive (false);
			nextbutton.SetActive (true);
			pObj.isFinished = true;
		}
	}
}
