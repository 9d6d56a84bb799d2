/*
 * On click, opens the shared alert dialog asking to buy the map and attaches clickYes and clickNo
 * to its buttons; clickNo closes the dialog.
 */
using UnityEngine;

public class unlockMap : MonoBehaviour {
	alertDialog ad;

	// Use this for initialization
	void Start () {
	
	}

	void OnClick()
	{
		ad = GameObject.Find ("mainGameObject").GetComponent<alertDialog>();
		ad.showDialog("Do you want to buy this map ?");
		UIButton yesButton = ad.yesButton;
		EventDelegate.Add(yesButton.onClick, clickYes);
		UIButton noButton = ad.noButton;
		EventDelegate.Add (noButton.onClick, clickNo);

	}

	void clickYes()
	{
		print("yes clicked");
	}
	
	void clickNo()
	{
		ad.closeDialog();
	}

}
