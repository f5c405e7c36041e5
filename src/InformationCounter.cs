/*
 * Runs a counter scene where characters arrive one at a time. Each one shows a wish that the
 * player answers by tapping the table item with the same name. Start activates the first character
 * after one second. A correct tap sends that character to x 1142 and, while the index is below 3,
 * brings the next one a second later, so characters 0 to 3 take turns. Arrow buttons set direction
 * flags that Update turns into per-frame movement of characterHead.
 */
using UnityEngine;

public class InformationCounter : BasePanel {

	public GameObject[] characters; 
	/// <summary>
	/// Shared index into characters, wishItems and tableItems. Only NextCharacter advances it.
	/// </summary>
	private int characterIndex;
	public GameObject[] wishItems; 
	public GameObject[] tableItems; 
	public GameObject messageBubble;
	private int itemNum;
	public GameObject infoPanel,mapPanel;
	/// <summary>
	/// Flags for held directions: ArrowFunction sets them and ArowRelease clears all of them. More
	/// than one can be true at once, which moves the head diagonally.
	/// </summary>
	private bool isUp,isDown,isRight,isLeft;
	public GameObject characterHead;
	public bool isFinished;
	public GameObject settingsObj;
	public GameObject finalPanel;
	public GameObject nextButton;

	// Use this for initialization
	void Start () 
	{
		GoogleAnalytics.LogScreenView ("Information Counter Screen");

		Invoke ("SendCharacter", 1f);
	}
	// Update is called once per frame
	void Update () 
	{
		// Moves the head 1.5 units per frame for each held direction, so its speed follows the
		// frame rate. Setting isFinished to true stops all movement.
		if (isFinished == false) {
			if (isUp) {
				characterHead.transform.localPosition += new Vector3 (0, 1.5f, 0);
			}
			if (isDown) {
				characterHead.transform.localPosition += new Vector3 (0, -1.5f, 0);
			}
			if (isLeft) {
				characterHead.transform.localPosition += new Vector3 (-1.5f, 0, 0);
			}
			if (isRight) {
				characterHead.transform.localPosition += new Vector3 (1.5f, 0, 0);
			}
		}
	}
	void SendCharacter()
	{
		characters [characterIndex].SetActive (true);
	}
	public void GenerateWish()
	{
		// Hides every wish, then shows only the current character's wish and plays the bubble and
		// matching table-item scale tweens. Because it relies on characterIndex, it must run after
		// that character has been sent.
		foreach (GameObject t in wishItems) {
			t.SetActive (false);
		}
		wishItems [characterIndex].SetActive (true);
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		messageBubble.GetComponent<TweenScale> ().PlayForward ();
		tableItems[characterIndex].GetComponent<TweenScale>().PlayForward();
	}
	public void itemPressed(GameObject obj)
	{
		if (obj.name == tableItems[characterIndex].name) {
			Singleton<SoundManager>.Instance.PlayButton2ClickSound();
			messageBubble.GetComponent<TweenScale> ().PlayReverse ();
			obj.SetActive (false);
			// onFinished is cleared before the tween is reused, so the exit movement fires no
			// callback assigned earlier. The tween then runs from the current position to x 1142,
			// keeping y and z.
			characters[characterIndex].GetComponent<TweenPosition> ().onFinished = null;
			characters [characterIndex].GetComponent<TweenPosition> ().from = characters [characterIndex].transform.localPosition;
			characters [characterIndex].GetComponent<TweenPosition> ().to =new Vector3 (1142,  characters [characterIndex].transform.localPosition.y,characters [characterIndex].transform.localPosition.z);
			characters [characterIndex].GetComponent<TweenPosition> ().ResetToBeginning();
			characters [characterIndex].GetComponent<TweenPosition> ().PlayForward ();
			// Indices 0, 1 and 2 each bring on the next character. After index 2 the last table
			// item's collider is enabled as well. At index 3 no further character comes.
			if (characterIndex < 3) {
				Invoke ("NextCharacter", 1f);
				if (characterIndex == 2) {
					tableItems [tableItems.Length - 1].GetComponent<BoxCollider> ().enabled = true;
				}
			}
		}
	}

	public void TurnMapScreenOn()
	{
		mapPanel.SetActive (true);
		infoPanel.SetActive (false);
	}

	void NextCharacter()
	{
		characterIndex++;
		SendCharacter ();
	}
	#region Navigation functions
	public void ArrowFunction(GameObject obj)
	{
		Debug.Log ("Press");
		Singleton<SoundManager>.Instance.PlayWalkingSound();
		if (obj.name == "Up") {
			isUp = true;
		} else if (obj.name == "Down") {
			isDown = true;
		} else if (obj.name == "Left") {
			isLeft = true;
		} else if (obj.name == "Right") {
			isRight = true;
		}
	}
	public void ArowRelease()
	{
			Debug.Log("Release");
		Singleton<SoundManager>.Instance.StopInGameLoop();
			isUp = false;
			isDown = false;
			isRight = false;
			isLeft = false;
	}
	#endregion

	public void NextButtonPressed()
	{
		EmitShineParticles.Instance.EmitTheParticles ();
		Singleton<SoundManager>.Instance.PlayButtonClickSound();
		messageBubble.SetActive (false);
		mapPanel.SetActive (false);
		settingsObj.SetActive (false);
		finalPanel.SetActive (true);
		nextButton.SetActive (false);
	}

}
