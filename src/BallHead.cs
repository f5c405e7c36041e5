/*
 * Handles the ball's trigger contacts: touching an object tagged "finish" ends the run, while one
 * tagged "hurdle" plays a buzzer and shows the red screen for one second.
 */
using UnityEngine;
using System.Collections;

public class BallHead : MonoBehaviour {
	public GameObject nextbutton;
	public InformationCounter icObj;
	public GameObject redScreen;

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	void OnTriggerEnter(Collider other){
		Debug.Log ("Collision");
		if(other.gameObject.tag == "finish")
		{
			SoundManager.Instance.StopInGameLoop();
			EmitShineParticles.Instance.EmitTheParticles();
			// Turning off the ball's own collider stops further trigger events, so the finish
			// steps run only once.
			gameObject.GetComponent<BoxCollider>().enabled = false;
			nextbutton.SetActive(true);
			icObj.isFinished = true;
		}
		else if(other.gameObject.CompareTag("hurdle")){
			StartCoroutine("OnWrongCollision");
		}
	}

	void OnCollisionEnter(Collision other){
		if (other.gameObject.CompareTag ("hurdle")) {
			Debug.LogError("Hurdle");
		}

	}

	/// <summary>
	/// Each hurdle hit starts its own copy; with two hits under a second apart, the first copy to
	/// finish hides the red screen.
	/// </summary>
	IEnumerator OnWrongCollision(){
		SoundManager.Instance.PlayBuzzer ();
		redScreen.SetActive (true);
		yield return new WaitForSeconds (1f);
		redScreen.SetActive (false);
	}
}
