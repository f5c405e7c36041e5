/*
 * Makes a draggable tool slide back home whenever it is not pressed. Each frame it moves x and y
 * 8% of the remaining distance toward the start position, keeps z, and snaps rotation back.
 */
using UnityEngine;

public class ToolController : MonoBehaviour {

	internal Vector3 initialPosition;
	internal Quaternion initialRotation;
	private Vector3 startPos;
	public bool initial_pos_flag;
	public bool isPress = true;

	// Use this for initialization
	void Start () {

		// startPos is only set one second later. A release before then eases the tool toward the
		// zero vector.
		if (initial_pos_flag) {
			initialPosition = transform.localPosition;
			initialRotation = transform.localRotation;	
			Invoke ("SetStartPosition", 1);
		}
	}


	
	// Update is called once per frame
	void Update () {
		// isPress starts true, so the tool stays put until the first release.
		if(isPress == false){
			transform.localPosition = new Vector3(Mathf.Lerp(transform.localPosition.x, startPos.x, 0.08f),Mathf.Lerp(transform.localPosition.y, startPos.y, 0.08f),transform.localPosition.z);
			transform.localRotation = initialRotation;
		}
	}

	public void OnPress(bool isPressed){
		isPress = isPressed;
	}

	/// <summary>
	/// Lets a caller re-capture the home pose from the current transform. The new position takes
	/// effect two seconds later.
	/// </summary>
	public void SeeToolInitialPosition()
	{
		initialPosition = transform.localPosition;
		initialRotation = transform.localRotation;	
		Invoke ("SetStartPosition", 2);
	}

	void SetStartPosition()
	{
		startPos = initialPosition;
	}	
}
