/*
 * Privacy-policy popup whose OK button plays the click sound and pops it off the navigation stack.
 */
using UnityEngine;

public class PrivacyPolicyPanel : BasePanel
{

	// Use this for initialization
	void Start ()
	{
	
	}

	public void OnOkButtonClicked ()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
	}

}
