/*
 * Star-rating popup. Start collects the star objects from starsRoot's children, and tapping a star
 * fills that many stars and records the count. Rate closes the popup, then sends low ratings to an
 * email draft and high ones to the store page.
 */
using UnityEngine;
using System.Collections.Generic;

public class RateScript : BasePanel
{
	public Texture emptyStar;
	public Texture fullStar;
	private List<GameObject> stars;
	public GameObject starsRoot;
	private string rateUsURL = "market://details?id=" + Constants.GAME_BUNDLE_ID;
	
	/// <summary>
	/// Defaults to 1, so pressing Rate without tapping a star takes the email path.
	/// </summary>
	private int currentStars=1;
	
	// Use this for initialization
	void Start ()
	{
		stars = new List<GameObject> ();
		
		foreach (Transform star in starsRoot.transform) {
			stars.Add (star.gameObject);
		}
		
		currentStars = 1;
	}
	
	void DisableAll ()
	{
		foreach (GameObject star in stars) {
			star.GetComponent<UITexture> ().mainTexture = emptyStar;
		}
	}
	
	void Enable (int count)
	{
		DisableAll ();
		for (int i = 0; i<count; i++) {
			stars [i].GetComponent<UITexture> ().mainTexture = fullStar;
		}
	}

	/// <summary>
	/// The star's name is parsed as the number of stars to fill, so children should be named 1 to N
	/// in child order; a star named 3 fills stars[0] to stars[2] and empties the rest.
	/// </summary>
	public void btnStarClicked (GameObject star)
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		int starNumber = int.Parse (star.gameObject.name);
		Enable (starNumber);
		currentStars = starNumber;
	}

	public void btnNotNow ()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GoogleAnalytics.LogEvent ("Feedback", "Not Now", "Button Clicked", 0);
		GameNavigationController.Instance.PopMenu ();
	}
	
	public void btnRate ()
	{
		Singleton<SoundManager>.Instance.PlayButtonClickSound ();
		GameNavigationController.Instance.PopMenu ();
		// Ratings 1 to 3 open an email draft, while 4 and above, or 0, open the store page; a
		// negative count matches neither branch.
		if (currentStars <= 3 && currentStars>0) {
			GoogleAnalytics.LogEvent ("Feedback", "Rate", "Email", 0);
			SendEmail ();
		} else if (currentStars > 3 || currentStars == 0) {
			GoogleAnalytics.LogEvent ("Feedback", "Rate", "Store", 0);	
			Application.OpenURL (rateUsURL);
		}
	}
	
	
	void SendEmail ()
	{
		string email = "feedback@studio.example";
		
		string subject = MyEscapeURL ("Deficiencies in " + Constants.GAME_NAME);
		string body = MyEscapeURL ("Hello! Following is what I think can improve the game " + Constants.GAME_NAME + "\n\n Sent from Android");
		
		Application.OpenURL ("mailto:" + email + "?subject=" + subject + "&body=" + body);
	}
	
	string MyEscapeURL (string url)
	{
		return WWW.EscapeURL (url).Replace ("+", "%20");
	}

}
