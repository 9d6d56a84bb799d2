/*
 * Menu button with two modes. Normally it stores parameterValue under parameterName and moves to
 * nextScreen. With startGame set, it loads the "main" scene for an owned map. A map with a price
 * stays locked until its "map" + value flag is 1. Clicking a locked map opens the alertDialog
 * question, which buys the map with saved money if there is enough and otherwise offers to go to
 * the next screen.
 */
using UnityEngine;

public class selectRacingButton : MonoBehaviour {
    public string parameterName;
    public int parameterValue;
    public int price;
    public bool startGame;
    public GameObject nextScreen, currentScreen;
    public GameObject lockedPanel;
    private alertDialog ad;
    private UIButton yesButton;
    private UIButton noButton;

    void Start () {
        if (parameterName == "selectedMap")
        {
            
            int isBought = PlayerPrefs.GetInt("map" + parameterValue.ToString(), 0);
            // Because the else branch checks that lockedPanel exists, a free map button may leave
            // lockedPanel unset.
            if (price > 0 &&  isBought == 0)
            {
                lockedPanel.SetActive(true);
            } else if(lockedPanel)
            {
                lockedPanel.SetActive(false);
            }
        }
	}

    void OnClick () {
        if (startGame)
        {
            if (parameterName == "selectedMap")
            {
                int isBought = PlayerPrefs.GetInt("map" + parameterValue.ToString(), 0);
                if (price == 0 || isBought == 1)
                {
                    PlayerPrefs.SetInt(parameterName, parameterValue);
                    Application.LoadLevel("main");
                }
                else
                {
                    askToBuy();
                }
            }
        }
        else
        {
            PlayerPrefs.SetInt(parameterName, parameterValue);
            startGameButton.go(gameObject, null, nextScreen, currentScreen);
        }       
	}

    void askToBuy(){
        string question = "Do you want to buy this map ?";
        ad = GameObject.Find("mainGameObject").GetComponent<alertDialog>();
        yesButton = ad.yesButton;
        noButton = ad.noButton;
        // Example: a price of 500 with 300 money asks the free-money question and hooks
        // clickYesToStore. With 600 money, clickYes is hooked and buys the map.
        if (price > PlayerPrefs.GetInt("money", 0))
        {
            question = "You don't have enough money to buy\n this map. Do you want some free money?";
            EventDelegate.Add(yesButton.onClick, clickYesToStore);
        }
        else
        {
            EventDelegate.Add(yesButton.onClick, clickYes);
        }
        EventDelegate.Add(noButton.onClick, clickNo);
        ad.showDialog(question);
    }

    /// <summary>
    /// Deducts the price, marks the map owned, unlocks its button and refreshes the header balance.
    /// The player must click again to start the map.
    /// </summary>
    void clickYes()
    {
        int myMoney = PlayerPrefs.GetInt("money", 0);
        myMoney -= price;
        PlayerPrefs.SetInt("money", myMoney);
        PlayerPrefs.SetInt("map" + parameterValue.ToString(), 1);
        lockedPanel.SetActive(false);
        ad.closeDialog();
        GameObject.Find("moneyText").GetComponent<headerMoney>().updateMoney();
        EventDelegate.Remove(yesButton.onClick, clickYes);
        EventDelegate.Remove(noButton.onClick, clickNo);
    }

    /// <summary>
    /// Removes both possible yes handlers, since askToBuy may have added either one.
    /// </summary>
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
        EventDelegate.Remove(noButton.onClick, clickNo);
        startGameButton.go(gameObject, null, nextScreen, currentScreen);
        ad.closeDialog();
    }
}
