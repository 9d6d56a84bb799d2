/*
 * Main-menu controller on mainGameObject. It sets the frame rate, time scale and sleep timeout,
 * signs in to Google Play Games, tracks the current and previous screens, and owns the header
 * title bar. Pressing Escape on the main panel, or before any screen is recorded, opens the quit
 * question from alertDialog, with its yes and no buttons hooked to clickYes and clickNo.
 */
using UnityEngine;
using GooglePlayGames;


public class mainMenuObject : MonoBehaviour {
    public GameObject mainMenu, header;
    public UILabel headerTitle;
    public GameObject settingsPanel;
    private alertDialog ad;
    private UIButton yesButton, noButton;
    public GameObject currentScrene, backScreen;
    
    void Start () {
        Time.timeScale = 1f;
        AudioListener.volume = 1;
        Application.targetFrameRate = 60;
        mainMenu.SetActive(true);
        header.SetActive(false);
        settingsPanel.SetActive(true);
        // Keeps the settings panel active, so its checkBox scripts run their Start, while placing
        // it out of view.
        settingsPanel.transform.position = new Vector3(1000.0f, 0.0f, 0.0f);
        Screen.sleepTimeout = SleepTimeout.NeverSleep;
        loginScoreboard();
       
        
	}

    void Update () {
        if (Input.GetKeyDown(KeyCode.Escape))
        {
            if (currentScrene == null || currentScrene.name == "mainPanel")
            {
                ad = gameObject.GetComponent<alertDialog>();
                yesButton = ad.yesButton;
                noButton = ad.noButton;
                // Handlers are added on each Escape press. Each handler removes both of them, so
                // the buttons carry them only until one is clicked.
                EventDelegate.Add(yesButton.onClick, clickYes);
                EventDelegate.Add(noButton.onClick, clickNo);
                string question = "Do you want quit the game ?";
                ad.showDialog(question);
            }
        }
    }

    void clickYes()
    {
        print("yes clicked");
        EventDelegate.Remove(noButton.onClick, clickNo);
        EventDelegate.Remove(yesButton.onClick, clickYes);
        Application.Quit();
    }

    void clickNo()
    {
        EventDelegate.Remove(yesButton.onClick, clickYes);
        EventDelegate.Remove(noButton.onClick, clickNo);
        ad.closeDialog();
    }

    public void hideHeader()
    {
        header.SetActive(false);
    }

    public void showHeader()
    {
        header.SetActive(true);
    }

    public void setTitle(string title){
        headerTitle.text = title;
    }

    /// <summary>
    /// Remembers only one step back: the old current screen becomes backScreen.
    /// </summary>
    public void changeCurrentScreen(GameObject screenName)
    {
        backScreen = currentScrene;
        currentScrene = screenName;
    }
    void loginScoreboard()
    {
        GooglePlayGames.PlayGamesPlatform.Activate();
        Social.localUser.Authenticate((bool success) =>
        {// handle success or failure
            if (success)
            {
                    // After a successful sign-in, posts a score of 1 to the leaderboard; the
                    // result callback ignores the outcome.
                    Social.ReportScore(1, "YOUR_LEADERBOARD_ID", (bool successScore) =>
                        {
                        });
                
            }
        });
    }
    
}
