/*
 * Button that opens the platform leaderboard UI when isScores is set, and the achievements UI
 * otherwise.
 */
using UnityEngine;

public class showLeaderBoard : MonoBehaviour {
    public bool isScores;
    void Start () {
    
    }

    void OnClick () {

        if (isScores)
        {
            Social.ShowLeaderboardUI();
            
        }
        else
        {
            Social.ShowAchievementsUI();
           
        }

    }
}
