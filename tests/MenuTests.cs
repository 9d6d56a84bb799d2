/*
 * Drives the menu scene with typed clicks, keys and waits and checks the panel positions, dialogs,
 * PlayerPrefs values and printed lines that follow. Each test begins from the fresh game GameTest
 * starts, and tests that seed a PlayerPrefs key read at start-up call Program.start again. A
 * one-second wait lets a panel finish sliding before its position is read. Money and car and map
 * ownership live in PlayerPrefs keys, so a test can set them directly instead of buying.
 */
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class MenuTests : GameTest
{
    [Fact]
    public void MenuStartShowsTheMainPanelAndSignsIn()
    {
        Assert.True(shown("mainPanel"));
        Assert.False(shown("header"));
        Assert.True(shown("settingsPanel"));
        // The settings panel is active from the start but sits at x 1000 until it is opened.
        Assert.Equal(1000f, at("settingsPanel").x);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, AudioListener.volume);
        // Signing in at start-up reports a score of 1 under this leaderboard id.
        Assert.Equal(1, PlayGamesPlatform.Instance.scores["YOUR_LEADERBOARD_ID"]);
    }

    [Fact]
    public void BackKeyAsksToQuitOnTheMainPanel()
    {
        run("key Escape");
        Assert.True(shown("questionDialog"));
        Assert.Equal("Do you want quit the game ?", text("question"));
        // No only closes the dialog; only yes sets Engine.quit.
        run("click no");
        Assert.False(shown("questionDialog"));
        Assert.False(Engine.quit);
        run("key Escape", "click yes");
        Assert.True(Engine.quit);
    }

    [Fact]
    public void BackKeyIsIgnoredOnOtherPanels()
    {
        run("click settings", "wait 1", "key Escape");
        Assert.False(shown("questionDialog"));
    }

    [Fact]
    public void ScreensSlideAndKeepTheirHistory()
    {
        run("click play", "wait 1");
        // Play slides the main panel 800 to the left and the car panel to 0, while the background
        // moves 70 for each screen, so -140 two screens in.
        Assert.Equal(-800f, at("mainPanel").x);
        Assert.Equal(0f, at("carPanel").x);
        Assert.Equal(-70f, at("background").x);
        Assert.True(shown("header"));
        Assert.Equal("Select Your Car", text("title"));
        mainMenuObject menu = get("mainGameObject").GetComponent<mainMenuObject>();
        Assert.Equal("carPanel", menu.currentScrene.name);
        Assert.Contains("[analytics] screen carPanel", output.ToString());
        run("click carBack", "wait 1");
        Assert.Equal(0f, at("mainPanel").x);
        Assert.Equal(800f, at("carPanel").x);
        Assert.Equal(0f, at("background").x);
        Assert.False(shown("header"));
        Assert.False(shown("car0"));
        // After going back, currentScrene is the main panel and backScreen holds the car panel
        // just left.
        Assert.Equal("mainPanel", menu.currentScrene.name);
        Assert.Equal("carPanel", menu.backScreen.name);
    }

    [Fact]
    public void StoreSlidesInOnceAndGoesBack()
    {
        run("click play", "wait 1", "click store", "wait 1");
        Assert.Equal(0f, at("storePanel").x);
        Assert.Equal("Store", text("title"));
        // A second store click while the store is shown slides nothing: the panel stays at 0 and
        // the background at -140.
        run("click store", "wait 1");
        Assert.Equal(0f, at("storePanel").x);
        Assert.Equal(-140f, at("background").x);
        run("click storeBackButton", "wait 1");
        Assert.Equal(0f, at("carPanel").x);
        Assert.Equal(800f, at("storePanel").x);
        Assert.Equal("Select Your Car", text("title"));
    }

    [Fact]
    public void CarCarouselShowsTheStoredCarAndItsSpecs()
    {
        // After 0.3 s the car model is still hidden; it shows once the one-second slide has ended.
        run("click play", "wait 0.3");
        Assert.False(shown("car0"));
        run("wait 0.7");
        Assert.True(shown("car0"));
        Assert.Equal(-0.3f, at("car0").x, 3);
        Assert.False(shown("prevCar"));
        Assert.True(shown("nextCar"));
        Assert.Equal(0.6f, get("speedBar").GetComponent<UISlider>().value, 3);
        Assert.Equal(0.4f, get("maneuverBar").GetComponent<UISlider>().value, 3);
        Assert.Equal(0.2f, get("brakeBar").GetComponent<UISlider>().value, 3);
        Assert.False(shown("lockScreen"));
        // Next stores selectedCar 1 at once; car 1 is locked at $1000, so carNext, the way on to
        // the modes, is hidden.
        run("click nextCar", "wait 1");
        Assert.Equal(1, PlayerPrefs.GetInt("selectedCar"));
        Assert.True(shown("car1"));
        Assert.True(shown("lockScreen"));
        Assert.Equal("$1000", text("carPrice"));
        Assert.False(shown("carNext"));
        Assert.Equal(0.65f, get("speedBar").GetComponent<UISlider>().value, 3);
    }

    [Fact]
    public void ArrowsHideAtTheLastCar()
    {
        PlayerPrefs.SetInt("selectedCar", 4);
        run("click play", "wait 1");
        Assert.True(shown("prevCar"));
        Assert.True(shown("nextCar"));
        // From car 4 next reaches car 5 at $10000, the last, so the next arrow hides and stays
        // hidden when the panel is opened again from the stored selection.
        run("click nextCar", "wait 1");
        Assert.Equal(5, PlayerPrefs.GetInt("selectedCar"));
        Assert.False(shown("nextCar"));
        Assert.Equal("$10000", text("carPrice"));
        run("click carBack", "wait 1", "click play", "wait 1");
        Assert.False(shown("nextCar"));
        Assert.True(shown("prevCar"));
    }

    [Fact]
    public void BuyingACarTakesItsPrice()
    {
        run("click play", "wait 1");
        // Money is set after the panel opens, so the buy reads it from PlayerPrefs then: 1500 -
        // 1000 leaves 500.
        PlayerPrefs.SetInt("money", 1500);
        run("click nextCar", "wait 1", "click unlock");
        Assert.Equal("Do you want to buy this car ?", text("question"));
        run("click yes");
        Assert.Equal(500, PlayerPrefs.GetInt("money"));
        Assert.Equal(1, PlayerPrefs.GetInt("car1"));
        Assert.False(shown("lockScreen"));
        Assert.True(shown("carNext"));
        Assert.Equal("500", text("moneyText"));
        Assert.False(shown("questionDialog"));
    }

    [Fact]
    public void TooLittleMoneyForACarOffersTheStore()
    {
        run("click play", "wait 1", "click nextCar", "wait 1", "click unlock");
        Assert.Contains("enough money to buy\n this car", text("question"));
        run("click no");
        Assert.False(shown("questionDialog"));
        // With only the starting 100, yes on the offer slides to the store and neither money nor
        // car1 changes.
        run("click unlock", "click yes", "wait 1");
        Assert.Equal(0f, at("storePanel").x);
        Assert.Equal(100, PlayerPrefs.GetInt("money"));
        Assert.Equal(0, PlayerPrefs.GetInt("car1"));
    }

    [Fact]
    public void NoOnACarLeavesNothingOnTheNextDialog()
    {
        run("click play", "wait 1");
        PlayerPrefs.SetInt("money", 1500);
        // After no on the car offer, yes on the later quit dialog must only quit: money stays 1500
        // and car1 0.
        run("click nextCar", "wait 1", "click unlock", "click no", "click carBack", "wait 1", "key Escape", "click yes");
        Assert.True(Engine.quit);
        Assert.Equal(1500, PlayerPrefs.GetInt("money"));
        Assert.Equal(0, PlayerPrefs.GetInt("car1"));
    }

    [Fact]
    public void RacingModeIsStoredBeforeTheMaps()
    {
        toMaps("twoWay");
        Assert.Equal(1, PlayerPrefs.GetInt("selectedRacing"));
        Assert.Equal(0f, at("selectMapPanel").x);
        Assert.Equal("Select Map", text("title"));
    }

    [Fact]
    public void AFreeOrBoughtMapStartsTheRace()
    {
        PlayerPrefs.SetInt("map2", 1);
        toMaps("oneWay");
        Assert.True(shown("map1Locked"));
        Assert.False(shown("map2Locked"));
        // map1 is not bought, so clicking it opens the dialog and the scene stays menu; map2,
        // marked bought by its key, loads main.
        run("click map1", "wait 0.1");
        Assert.Equal("menu", Engine.scene);
        Assert.True(shown("questionDialog"));
        run("click no", "click map2", "wait 0.1");
        Assert.Equal("main", Engine.scene);
        Assert.Equal(2, PlayerPrefs.GetInt("selectedMap"));
    }

    [Fact]
    public void BuyingAMapTakesItsPrice()
    {
        toMaps("oneWay");
        PlayerPrefs.SetInt("money", 500);
        run("click map1", "click yes");
        // 500 - 200 shows map 1 costs 300, and the header shows the new amount at once.
        Assert.Equal(200, PlayerPrefs.GetInt("money"));
        Assert.Equal(1, PlayerPrefs.GetInt("map1"));
        Assert.False(shown("map1Locked"));
        Assert.Equal("200", text("moneyText"));
    }

    [Fact]
    public void TooLittleMoneyForAMapOffersTheStore()
    {
        toMaps("oneWay");
        run("click map3");
        Assert.Contains("enough money", text("question"));
        run("click no");
        Assert.False(shown("questionDialog"));
        run("click map3", "click yes", "wait 1");
        Assert.Equal(0f, at("storePanel").x);
        Assert.Equal(0, PlayerPrefs.GetInt("map3"));
    }

    [Fact]
    public void SettingsShowAndStoreTheToggles()
    {
        PlayerPrefs.SetInt("music", 0);
        // Restarts so the seeded music value of 0 is read; leftHand counts as on when unset and
        // clicking it stores 0.
        Program.start();
        run("click settings", "wait 1");
        Assert.False(get("music").GetComponent<UIToggle>().value);
        Assert.True(get("leftHand").GetComponent<UIToggle>().value);
        run("click leftHand");
        Assert.Equal(0, PlayerPrefs.GetInt("leftHand", 1));
        // Turning music on stores 1 and plays the main object's AudioSource; off again stores 0
        // and stops it.
        run("click music");
        Assert.Equal(1, PlayerPrefs.GetInt("music"));
        Assert.True(get("mainGameObject").audio.isPlaying);
        run("click music");
        Assert.Equal(0, PlayerPrefs.GetInt("music"));
        Assert.False(get("mainGameObject").audio.isPlaying);
    }

    [Fact]
    public void HeaderMoneyStartsAtAHundredAndKeepsTheStoredAmount()
    {
        run("click play", "wait 0.1");
        Assert.Equal("100", text("moneyText"));
        PlayerPrefs.SetInt("money", 700);
        Program.start();
        run("click play", "wait 0.1");
        Assert.Equal("700", text("moneyText"));
    }

    [Fact]
    public void LeaderboardAndAchievementsOpen()
    {
        run("click leaderboard", "click achievements");
        string[] lines = output.ToString().Split('\n');
        // Single checks each button prints exactly one line, the leaderboard one carrying the
        // score 1 from sign-in.
        Assert.Single(lines, l => l.StartsWith("[play games] leaderboard: [YOUR_LEADERBOARD_ID, 1]"));
        Assert.Single(lines, l => l.StartsWith("[play games] achievements"));
    }

    [Fact]
    public void BannerAtTheTopAndInterstitialOnceLoaded()
    {
        string printed = output.ToString();
        Assert.Contains("[ads] show banner YOUR_BANNER_AD_UNIT_ID at the Top", printed);
        Assert.Contains("[ads] show interstitial", printed);
        Assert.InRange(PlayerPrefs.GetInt("lastAdTime"), now() - 5, now());
    }

    [Fact]
    public void InterstitialWaitsSixtySecondsAndNeverShowsWithNoads()
    {
        // An ad 50 seconds ago is inside the 60-second wait; the output is cleared first so the
        // interstitial shown in the constructor's start-up does not count.
        PlayerPrefs.SetInt("lastAdTime", now() - 50);
        output.GetStringBuilder().Clear();
        Program.start();
        run("wait 1");
        Assert.DoesNotContain("show interstitial", output.ToString());
        PlayerPrefs.SetInt("lastAdTime", now() - 61);
        PlayerPrefs.SetInt("noads", 1);
        Program.start();
        run("wait 1");
        Assert.DoesNotContain("show interstitial", output.ToString());
        // With 61 seconds passed, only noads held the ad back; clearing it without a restart shows
        // the ad within 0.1 s, so the check runs again during play.
        PlayerPrefs.SetInt("noads", 0);
        run("wait 0.1");
        Assert.Contains("show interstitial", output.ToString());
    }
}
