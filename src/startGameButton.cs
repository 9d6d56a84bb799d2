/*
 * Drives screen-to-screen navigation in the menu. go picks the slide direction from the clicked
 * object's tag. A "backButton" moves the current screen right and brings backScreen in from the
 * left; a "nextButton" moves the current screen left and brings nextScreen in from the right. The
 * background tween shifts 70 units in the same direction. Afterwards go sets the header title from
 * carSpec.getTitle, records the new screen in mainMenuObject, starts the car panel when it
 * appears, and hides the header only for the main panel.
 */
using UnityEngine;

public class startGameButton : MonoBehaviour
{
    public GameObject backScreen, nextScreen, currentScreen;

    void Start()
    {

    }

    /// <summary>
    /// An object with any other tag skips both slides but still runs the car-panel, header and
    /// car-hiding steps. currentScreen1 must not be null, because its name is read at the end. The
    /// screen that goes unused for the given direction may be null.
    /// </summary>
    public static void go(GameObject main, GameObject backScreen1, GameObject nextScreen1, GameObject currentScreen1)
    {
        mainMenuObject mm = GameObject.Find("mainGameObject").GetComponent<mainMenuObject>();
        Vector3 left = new Vector3(-800f, 0f, 0f);
        Vector3 center = new Vector3(0f, 0f, 0f);
        Vector3 right = new Vector3(800f, 0f, 0f);
        GameObject background = GameObject.FindGameObjectWithTag("background");
        TweenPosition bgTween = background.GetComponent<TweenPosition>();
        background.GetComponent<TweenPosition>().ResetToBeginning();
        background.GetComponent<TweenPosition>().enabled = true;
        // The background's previous target is read before it changes, so each move shifts 70 units
        // from where the last tween ended. Example: a bgEnd of (0,0,0) on a next move gives
        // (-70,0,0).
        Vector3 bgEnd = bgTween.to;
        Vector3 leftBg = bgEnd - new Vector3(70f, 0f, 0f);
        Vector3 rightBg = bgEnd + new Vector3(70f, 0f, 0f);

        if (main.tag == "backButton")
        {
            currentScreen1.GetComponent<TweenPosition>().ResetToBeginning();
            currentScreen1.GetComponent<TweenPosition>().enabled = true;
            TweenPosition crntScrn = currentScreen1.GetComponent<TweenPosition>();
            crntScrn.from = center;
            crntScrn.to = right;
            crntScrn.Play();				
            backScreen1.SetActive(true);
            backScreen1.GetComponent<TweenPosition>().ResetToBeginning();
            backScreen1.GetComponent<TweenPosition>().enabled = true;
            TweenPosition bckScrn = backScreen1.GetComponent<TweenPosition>();
            bckScrn.from = left;
            bckScrn.to = center;
            bckScrn.Play();
            bgTween.from = bgEnd;
            bgTween.to = rightBg;
            bgTween.Play();
            mm.setTitle(carSpec.getTitle(backScreen1.name));
            mm.changeCurrentScreen(backScreen1);
        }

        if (main.tag == "nextButton")
        {
            currentScreen1.GetComponent<TweenPosition>().ResetToBeginning();
            currentScreen1.GetComponent<TweenPosition>().enabled = true;
            TweenPosition currScr = currentScreen1.GetComponent<TweenPosition>();
            currScr.from = center;
            currScr.to = left;
            currScr.Play();
            nextScreen1.SetActive(true);
            nextScreen1.GetComponent<TweenPosition>().ResetToBeginning();
            nextScreen1.GetComponent<TweenPosition>().enabled = true;
            TweenPosition nxtScrn = nextScreen1.GetComponent<TweenPosition>();
            nxtScrn.from = right;
            nxtScrn.to = center;
            nxtScrn.Play();
            bgTween.from = bgEnd;
            bgTween.to = leftBg;
            bgTween.Play();
            mm.setTitle(carSpec.getTitle(nextScreen1.name));
            // A store back button, if one is found, is pointed at the screen just left, so backing
            // out of the store returns to that screen.
            GameObject storeBackButton = GameObject.Find("storeBackButton");
            if (storeBackButton)
            {
                storeBackButton.GetComponent<startGameButton>().backScreen = currentScreen1;
            }
            mm.changeCurrentScreen(nextScreen1);

            if (GoogleAnalytics.instance)
                GoogleAnalytics.instance.LogScreen(nextScreen1.name);
        }

        // When both screens are set, nextScreen1 is the one treated as the car panel.
        if((nextScreen1 != null && nextScreen1.name  == "carPanel") || (backScreen1 != null && backScreen1.name  == "carPanel")){
            GameObject carPanel = null;
            if (backScreen1 != null)
            {
                carPanel = backScreen1;
            }

            if (nextScreen1 != null)
            {
                carPanel = nextScreen1;
            }
            carPanel.GetComponent<carChangeScript>().getFirstCar();
        }

        if ((nextScreen1 != null && nextScreen1.name  == "mainPanel") || (backScreen1 != null && backScreen1.name  == "mainPanel")){
            mainMenuObject menuscript = GameObject.Find("mainGameObject").GetComponent<mainMenuObject>();
            menuscript.hideHeader();
        }else{
            mainMenuObject menuscript = GameObject.Find("mainGameObject").GetComponent<mainMenuObject>();
            menuscript.showHeader();
        }

        // Leaving the car panel deactivates every object tagged "car".
        if (currentScreen1.name == "carPanel")
        {
            GameObject[] allCars = GameObject.FindGameObjectsWithTag("car");
            for (int i = 0; i < allCars.Length; i++)
            {
                allCars[i].SetActive(false);
            }

        }

    }

    void OnClick()
    {
        go(gameObject, backScreen, nextScreen, currentScreen);
        
        
    }


}
