/*
 * Store button that either buys a product through storeMain or, when its product id is
 * "watchvideo", offers a rewarded AdColony video at most once an hour. Start sets up AdColony only
 * in the video case. A repeating poll then refreshes the status label every three seconds. A
 * finished video adds moneyAmount to the saved "money" and records the time it was watched.
 */
using UnityEngine;

public class buyMoney : MonoBehaviour {
    public int type;
    public int moneyAmount;
    public string androidProductId;
    public string iosProductId;
    public bool removeAds;
    string productId;
    public UILabel videStatusLabel;
    public storeMain sm;
    private bool isVideoStatus;

    public string adColonyAppID;
    public string adColonyZoneID;

   
    void Start () {
        productId = androidProductId;
        adColonyAppID = "YOUR_ADCOLONY_APP_ID";
        adColonyZoneID = "YOUR_ADCOLONY_ZONE_ID";
        sm = GameObject.Find("mainGameObject").GetComponent<storeMain>();
        if (productId == "watchvideo")
        {
            Initialize();
        }


    }

    /// <summary>
    /// Sets isVideoStatus true when more than 3600 seconds have passed since the saved
    /// "lastVideoWatchedTime". With no saved time, GetInt returns 0, so the first check passes.
    /// Both timestamps use the same 08:00 UTC origin, so their difference stays consistent.
    /// </summary>
    void checkLastTime()
    {
        System.DateTime origin = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
        int timestamp = (int)(System.DateTime.UtcNow - origin).TotalSeconds;
        int lastwatched = PlayerPrefs.GetInt("lastVideoWatchedTime");
        if (timestamp - lastwatched > 60 * 60)
        {
            isVideoStatus = true;
        }
        else
        {
            isVideoStatus = false;
        }
    }

    void OnClick () {
        if (productId != "watchvideo")
        {
            sm.buyItem(productId, moneyAmount, removeAds);
        }
        else
        {
            // A click does nothing until checkLastTime has cleared the one-hour wait.
            if(isVideoStatus)
                PlayAVideo(adColonyZoneID);
        }
    }

    void Update () {
    
    }

    public void Initialize()
    {
        AdColony.OnVideoFinished = OnVideoFinished;
        AdColony.Configure("version:1.1,store:google", adColonyAppID, adColonyZoneID);
        // isVideoStatus is set only by these polls and by OnVideoFinished, so it stays false until
        // the first poll runs.
        InvokeRepeating("checkForVideoStatus", 0.0f, 3.0f);

    }

    void checkForVideoStatus()
    {
        checkLastTime();
        if (AdColony.IsVideoAvailable(adColonyZoneID) && isVideoStatus) { videStatusLabel.text = "Video Ready";}
        else { videStatusLabel.text = "Waiting..."; }
    }

    public void PlayAVideo(string zoneID)
    {
        if (AdColony.IsVideoAvailable(zoneID))
        {
           if(isVideoStatus) AdColony.ShowVideoAd(zoneID);
        }
        else
        {

        }
    }

    /// <summary>
    /// Only a shown ad pays out. Example: with 100 saved and moneyAmount 50 the balance becomes
    /// 150, and the new timestamp starts the one-hour wait again.
    /// </summary>
    private void OnVideoFinished(bool ad_was_shown)
    {
       
        if (ad_was_shown)
        {
            int money = PlayerPrefs.GetInt("money");
            money += moneyAmount;
            PlayerPrefs.SetInt("money", money);
            GameObject.Find("moneyText").GetComponent<headerMoney>().updateMoney();
            sm.showMessage("Congratulations! You got " + moneyAmount+ " free money!\nNow you have total "+money + " money now");
            System.DateTime origin = new System.DateTime(1970, 1, 1, 8, 0, 0, System.DateTimeKind.Utc);
            int timestamp = (int)(System.DateTime.UtcNow - origin).TotalSeconds;
            PlayerPrefs.SetInt("lastVideoWatchedTime", timestamp);
            isVideoStatus = false;
        }
    }


}
