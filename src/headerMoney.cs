/*
 * Shows the saved "money" balance in its UILabel. On the first run, when no balance exists yet,
 * Start seeds it with 100. updateMoney re-reads the balance after other scripts change it.
 */
using UnityEngine;

public class headerMoney : MonoBehaviour {
   
    UILabel moneyText;

    void Start () {
        moneyText = gameObject.GetComponent<UILabel>();
        if (PlayerPrefs.GetInt("money", -1) == -1)
        {
            PlayerPrefs.SetInt("money", 100);
        }
        moneyText.text = PlayerPrefs.GetInt("money").ToString();
    }

    void Update () {
	
	}

    public void updateMoney()
    {
        moneyText.text = PlayerPrefs.GetInt("money").ToString();
    }
}
