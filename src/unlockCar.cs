/*
 * Handles buying the selected car through the shared alert dialog. It compares the car's price,
 * column 3 of carSpec's table, with the stored money. It wires the dialog's yes button either to
 * the purchase or to a screen change, removing the other handler first, and wires no to closing.
 * clickNo removes all three handlers.
 */
using UnityEngine;

public class unlockCar : MonoBehaviour {
	public GameObject lockScreen, nextScreenButton, nextScreen, currentScreen;
	public alertDialog ad;
	float[,] specs;
	private UIButton yesButton, noButton;
	// Use this for initialization
	void Start () {
		specs = carSpec.getCarSpecifications();
	
	}

	void OnClick()
	{
		askToBuy();
	}

	void askToBuy()
	{
		string question = "Do you want to buy this car ?";
		ad = GameObject.Find ("mainGameObject").GetComponent<alertDialog>();
		yesButton = ad.yesButton;
		noButton = ad.noButton;
		int money = PlayerPrefs.GetInt ("money");
		int carChosen = PlayerPrefs.GetInt("selectedCar");
		float cost = specs[carChosen, 3];
		// When the price exceeds the stored money, yes leads to the next screen instead of buying.
		if (cost>money)
		{
			question = "You don't have enough money to buy\n this car. Do you want some free money?";
			EventDelegate.Remove(yesButton.onClick, clickYes);
			EventDelegate.Add(yesButton.onClick, clickYesToStore);
		}
		else
		{
			EventDelegate.Remove(yesButton.onClick, clickYesToStore);
			EventDelegate.Add (yesButton.onClick, clickYes);
		}
		EventDelegate.Add (noButton.onClick, clickNo);
		ad.showDialog(question);
	}

	void clickYes()
	{
		print("yes clicked");
		int money = PlayerPrefs.GetInt ("money");
		int carChosen = PlayerPrefs.GetInt("selectedCar");
		float cost = specs[carChosen, 3];
		// The price is truncated to int before it is subtracted. Then 1 is stored under "car" plus
		// the chosen index.
		money-=(int)cost;
		PlayerPrefs.SetInt ("money", money);
		PlayerPrefs.SetInt ("car"+carChosen.ToString(), 1);
		lockScreen.SetActive(false);
		nextScreenButton.SetActive (true);
		
		GameObject.Find ("moneyText").GetComponent<headerMoney>().updateMoney();

		lockScreen.SetActive(false);
		ad.closeDialog();
		EventDelegate.Remove(yesButton.onClick, clickYes);
		
	}

	void clickNo()
	{
	EventDelegate.Remove(noButton.onClick, clickNo);
		EventDelegate.Remove(yesButton.onClick, clickYes);
		EventDelegate.Remove(yesButton.onClick, clickYesToStore);
		ad.closeDialog();
	}
	void clickYesToStore()
	{
		EventDelegate.Remove(yesButton.onClick, clickYesToStore);
		// Moves to nextScreen from currentScreen through startGameButton.go, then closes the
		// dialog.
		startGameButton.go(gameObject,null, nextScreen, currentScreen);
		ad.closeDialog();
	}
}
