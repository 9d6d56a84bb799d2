using UnityEngine;

/// <summary>
/// The store behind buyMoney, restorePurchase and buyFromMarket. Purchases go to the app store
/// (Billing); money packs are consumed so that they can be bought again, while the ad removal
/// stays owned and is what restoreAllItems brings back.
/// </summary>
public class storeMain : MonoBehaviour {

    public void buyItem(string productId, int moneyAmount, bool removeAds)
    {
        if (!Billing.purchase(productId))
        {
            showMessage("The purchase did not go through.");
            return;
        }
        string thanks = "Thank you for your purchase!";
        if (moneyAmount > 0)
        {
            int money = PlayerPrefs.GetInt("money") + moneyAmount;
            PlayerPrefs.SetInt("money", money);
            GameObject.Find("moneyText").GetComponent<headerMoney>().updateMoney();
            thanks = "Thank you! You got " + moneyAmount + " money.\nNow you have " + money + " money.";
        }
        if (removeAds)
        {
            removeAllAds();
            thanks = "Thank you! The ads are removed.";
        }
        else
        {
            Billing.consume(productId);
        }
        showMessage(thanks);
    }

    public void restoreAllItems()
    {
        if (Billing.restore().Count > 0)
        {
            removeAllAds();
            showMessage("Your purchase is restored.");
        }
        else
        {
            showMessage("There is nothing to restore.");
        }
    }

    void removeAllAds()
    {
        // displayAd reads noads before showing an interstitial.
        PlayerPrefs.SetInt("noads", 1);
        gameObject.GetComponent<displayAd>().hideBanner();
    }

    public void showMessage(string text)
    {
        gameObject.GetComponent<alertDialog>().showMessage(text);
    }
}
