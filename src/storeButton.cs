/*
 * Header button that moves to the store screen from whatever screen mainMenuObject records as
 * current. It does nothing when the store is already showing, and its own tag sets the slide
 * direction inside startGameButton.go.
 */
using UnityEngine;

public class storeButton : MonoBehaviour {
    public GameObject nextScreen;
    mainMenuObject mainMenuScript;
    void Start () {
        mainMenuScript = GameObject.Find("mainGameObject").GetComponent<mainMenuObject>();   

    }

    void OnClick () {
        print("go to store");
        if (mainMenuScript.currentScrene.name != "storePanel")
        {
            startGameButton.go(gameObject, null, nextScreen, mainMenuScript.currentScrene);
        }
    }
}
