/*
 * Shows the item just unlocked, taken from InAppPurchases, then fades out after five seconds and
 * pops itself from the navigation stack one second later.
 */
using UnityEngine;

public class CongratzPopup : BasePanel {

	public UITexture imageHolder;
	public UILabel imageName;

	// Use this for initialization
	void Start () {
		imageName.text = InAppPurchases.Instance.itemToUnlockText;
		imageHolder.mainTexture = InAppPurchases.Instance.itemToUnlockTexture;
		imageHolder.MakePixelPerfect ();

		// Caps the texture's longer side at 290 and lets the widget derive the other side from the
		// aspect ratio; a 400x600 image ends at height 290.
		if (InAppPurchases.Instance.itemToUnlockTexture.height > InAppPurchases.Instance.itemToUnlockTexture.width)
		{
			if (InAppPurchases.Instance.itemToUnlockTexture.height > 290) 
			{
				imageHolder.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnHeight;
				imageHolder.height = 290;
			}
		}
		else 
		{
			if (InAppPurchases.Instance.itemToUnlockTexture.width > 290) 
			{
				imageHolder.keepAspectRatio = UIWidget.AspectRatioSource.BasedOnWidth;
				imageHolder.width = 290;
			}
		}

		Invoke ("HidePopup",5.0f);
	}

	void HidePopup()
	{
		gameObject.GetComponent<TweenAlpha> ().PlayForward ();
		Invoke ("PopPanel",1.0f);
	}

	void PopPanel()
	{
		GameNavigationController.Instance.PopMenu ();
	}
}
