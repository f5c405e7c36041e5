/*
 * Component whose enable hook checks whether its object is named "Spray2" and takes no action
 * either way.
 */
using UnityEngine;

public class GestureHandler : MonoBehaviour {

	void OnEnable () {
		if (gameObject.name == "Spray2") {
		}
	}

	void Update(){
	
	}
}
