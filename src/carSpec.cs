/*
 * Static lookup tables for the menus: per-car stats, screen titles keyed by panel object name, and
 * achievement ids keyed by achievement name. It also has a helper that shows or hides the lock
 * screen for a car. Each table is rebuilt on every call, and the dictionary lookups throw
 * KeyNotFoundException for an unknown key.
 */
using UnityEngine;
using System.Collections.Generic;

public class carSpec {

    public static float[,] getCarSpecifications()
    {

        // One row per car, indexes 0 to 5. The columns are speed, maneuver, brake and price, as
        // read by nextCarButton.changeSpecs and setCarStatus. Example: row 2 is speed 140,
        // maneuver 60, brake 2 and price 2000.
        float[,] specs = new float[,] {{120,40,1,0}, {130,50,1.5f,1000}, {140,60,2,2000},{150,70,2.2f,4000},{160,70,3,7000},{180,60,3.5f,10000}};

        return specs;
    }

    public static string getTitle(string panelName){
        Dictionary<string, string> panels = new Dictionary<string, string>();
        panels.Add("carPanel", "Select Your Car");
        panels.Add("selectRacingPanel", "Select Racing");
        panels.Add("selectMapPanel", "Select Map");
        panels.Add("settingsPanel", "Settings");
        panels.Add("storePanel", "Store");
        panels.Add("mainPanel", "Main");
        return panels[panelName];
    }

    public static string getAchievements(string achievementName){
        Dictionary<string, string> achievement = new Dictionary<string, string>();

        achievement.Add("PlayFreeModeTutorial", "YOUR_ACHIEVEMENT_ID_PLAY_FREE_MODE_TUTORIAL");
        achievement.Add("TheOvertaker", "YOUR_ACHIEVEMENT_ID_THE_OVERTAKER");
        achievement.Add("JuniorOvertaker", "YOUR_ACHIEVEMENT_ID_JUNIOR_OVERTAKER");
        achievement.Add("SeniorOvertaker", "YOUR_ACHIEVEMENT_ID_SENIOR_OVERTAKER");
        achievement.Add("MasterOvertaker", "YOUR_ACHIEVEMENT_ID_MASTER_OVERTAKER");
        achievement.Add("InsaneOvertaker", "YOUR_ACHIEVEMENT_ID_INSANE_OVERTAKER");
        achievement.Add("OvertakeSensei", "YOUR_ACHIEVEMENT_ID_OVERTAKE_SENSEI");
        achievement.Add("BronzeMedal", "YOUR_ACHIEVEMENT_ID_BRONZE_MEDAL");
        achievement.Add("SilverMedal", "YOUR_ACHIEVEMENT_ID_SILVER_MEDAL");
        achievement.Add("GoldMedal", "YOUR_ACHIEVEMENT_ID_GOLD_MEDAL");
        achievement.Add("Speedy", "YOUR_ACHIEVEMENT_ID_SPEEDY");
        achievement.Add("OutOfControl", "YOUR_ACHIEVEMENT_ID_OUT_OF_CONTROL");
        achievement.Add("Reckless", "YOUR_ACHIEVEMENT_ID_RECKLESS");
        
        return achievement[achievementName];
    }

    /// <summary>
    /// Car 0 is always unlocked; any other car is unlocked when PlayerPrefs "car" + id is 1. When
    /// the lock screen ends up active, the label named "carPrice" shows the price column, for
    /// example "$4000" for car 3.
    /// </summary>
    public static void setCarStatus(GameObject lockscreen, int carId)
    {
        float[,] specs = carSpec.getCarSpecifications();
        int status = PlayerPrefs.GetInt("car" + carId.ToString(), 0);
        if(carId == 0){status = 1;}
        if (status == 1)
        {
            lockscreen.SetActive(false);
        }
        else
        {
            lockscreen.SetActive(true);
        }
        if (lockscreen.activeSelf) {
            UILabel price = GameObject.Find ("carPrice").GetComponent<UILabel> ();
            price.text = "$" + specs[carId,3].ToString ();
        }
    }

}
