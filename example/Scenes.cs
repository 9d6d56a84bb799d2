/*
 * Builds the objects of the two scenes in code. Program registers menu and main in Engine.scenes,
 * and Engine.load calls one of them after dropping the previous scene's objects. Each method
 * creates GameObjects, mostly through make, which sets the name and tag and the parent if one is
 * given. It then attaches the game's scripts and fills their public fields with the objects they
 * must reach, so an object has to exist before a field can point at it. The helpers label, panel,
 * link and product cover the repeated patterns: a labelled child, a sliding screen, a navigation
 * button and a store item.
 */
using UnityEngine;

/// <summary>
/// The menu and main scenes, built as a Unity scene would hold them: the game's scripts attached
/// with their inspector fields set, and the names, tags and layer the scripts look up.
/// </summary>
public static class Scenes
{
    public static void menu()
    {
        GameObject main = new GameObject("mainGameObject");
        mainMenuObject menuScript = main.AddComponent<mainMenuObject>();
        // storeMain finds alertDialog and displayAd with GetComponent on its own GameObject, so
        // all three scripts must sit on this one object.
        alertDialog dialog = main.AddComponent<alertDialog>();
        main.AddComponent<storeMain>();
        main.AddComponent<displayAd>();
        // The menu music plays on awake.
        main.AddComponent<AudioSource>().Play();
        main.AddComponent<GoogleAnalytics>();

        // The question dialog's parent, label and yes/no buttons fill the alertDialog fields; no
        // handler is added to yes or no here, unlike ok below.
        dialog.alertScene = make("questionDialog", null);
        dialog.question = label("question", dialog.alertScene, "");
        dialog.yesButton = make("yes", dialog.alertScene).AddComponent<UIButton>();
        dialog.noButton = make("no", dialog.alertScene).AddComponent<UIButton>();
        dialog.alertScene.SetActive(false);
        dialog.alertDialogScene = make("messageDialog", null);
        dialog.message = label("message", dialog.alertDialogScene, "");
        dialog.okButton = make("ok", dialog.alertDialogScene).AddComponent<UIButton>();
        // Puts closeMessage in ok's onClick list, which UIButton runs when the button receives
        // OnClick, as Program's click command sends it.
        EventDelegate.Add(dialog.okButton.onClick, dialog.closeMessage);
        dialog.alertDialogScene.SetActive(false);

        // panel leaves background active, like mainPanel, because of its name test; the tag is set
        // so the object can be found by tag.
        panel("background").tag = "background";
        menuScript.header = make("header", null);
        menuScript.headerTitle = label("title", menuScript.header, "");
        // storeMain.buyItem calls GameObject.Find("moneyText") and then uses its headerMoney, so
        // renaming this object or dropping that component breaks a purchase that adds money.
        label("moneyText", menuScript.header, "").gameObject.AddComponent<headerMoney>();
        // The store panel does not exist yet, so the store button's nextScreen is filled a few
        // lines below, when that panel is made.
        storeButton store = make("store", menuScript.header, "nextButton").AddComponent<storeButton>();

        // Each chained assignment shares one panel between a local, which the buttons below use,
        // and a field of mainMenuObject or storeButton.
        GameObject mainPanel = menuScript.mainMenu = panel("mainPanel");
        GameObject carPanel = panel("carPanel"), racing = panel("selectRacingPanel"), maps = panel("selectMapPanel");
        GameObject settings = menuScript.settingsPanel = panel("settingsPanel");
        GameObject storePanel = store.nextScreen = panel("storePanel");

        link("play", mainPanel, "nextButton", mainPanel, null, carPanel);
        link("settings", mainPanel, "nextButton", mainPanel, null, settings);
        make("leaderboard", mainPanel).AddComponent<showLeaderBoard>().isScores = true;
        make("achievements", mainPanel).AddComponent<showLeaderBoard>();

        // Six car slots tagged car, each with its own 0.4 s TweenPosition, all inactive;
        // carChangeScript and both arrow scripts receive this same array, so they agree on the
        // count and order.
        GameObject[] cars = new GameObject[6];
        for (int i = 0; i < cars.Length; i++)
        {
            cars[i] = make("car" + i, carPanel, "car");
            cars[i].AddComponent<TweenPosition>().duration = 0.4f;
            cars[i].SetActive(false);
        }
        GameObject nextCar = make("nextCar", carPanel), prevCar = make("prevCar", carPanel);
        make("speedBar", carPanel).AddComponent<UISlider>();
        make("maneuverBar", carPanel).AddComponent<UISlider>();
        make("brakeBar", carPanel).AddComponent<UISlider>();
        GameObject lockScreen = make("lockScreen", carPanel);
        label("carPrice", lockScreen, "");
        // link returns the startGameButton; its GameObject is kept because the carousel, both
        // arrows and unlock all take it as nextScreenButton.
        GameObject carNext = link("carNext", carPanel, "nextButton", carPanel, null, racing).gameObject;
        link("carBack", carPanel, "backButton", carPanel, mainPanel, null);
        carChangeScript carousel = carPanel.AddComponent<carChangeScript>();
        carousel.cars = cars;
        carousel.nextButton = nextCar;
        carousel.prevButton = prevCar;
        carousel.lockScreen = lockScreen;
        carousel.nextScreenButton = carNext;
        // Both arrows get the same script with the same fields; is_next is true only for nextCar,
        // and that is the one difference between them.
        foreach (GameObject arrow in new GameObject[] { nextCar, prevCar })
        {
            nextCarButton arrowScript = arrow.AddComponent<nextCarButton>();
            arrowScript.is_next = arrow == nextCar;
            arrowScript.cars = cars;
            arrowScript.nextButton = nextCar;
            arrowScript.prevButton = prevCar;
            arrowScript.lockScreen = lockScreen;
            arrowScript.nextScreenButton = carNext;
        }
        // unlock sits inside lockScreen, with storePanel as its next screen and carPanel as its
        // current one.
        unlockCar unlock = make("unlock", lockScreen, "nextButton").AddComponent<unlockCar>();
        unlock.lockScreen = lockScreen;
        unlock.nextScreenButton = carNext;
        unlock.nextScreen = storePanel;
        unlock.currentScreen = carPanel;

        // Mode i writes selectedRacing = i, so oneWay gives 0 and twoWay gives 1; both buttons
        // lead from the racing panel to the maps panel.
        string[] modes = { "oneWay", "twoWay" };
        for (int i = 0; i < modes.Length; i++)
        {
            selectRacingButton mode = make(modes[i], racing, "nextButton").AddComponent<selectRacingButton>();
            mode.parameterName = "selectedRacing";
            mode.parameterValue = i;
            mode.nextScreen = maps;
            mode.currentScreen = racing;
        }
        link("racingBack", racing, "backButton", racing, carPanel, null);

        // prices[i] is map i's price. map0 costs 0 and gets no lock overlay, while map1 to map3
        // (300, 500, 1000) each get a child such as map2Locked as lockedPanel. Every map has
        // startGame set and the store panel as its next screen.
        int[] prices = { 0, 300, 500, 1000 };
        for (int i = 0; i < prices.Length; i++)
        {
            selectRacingButton map = make("map" + i, maps, "nextButton").AddComponent<selectRacingButton>();
            map.startGame = true;
            map.parameterName = "selectedMap";
            map.parameterValue = i;
            map.price = prices[i];
            map.nextScreen = storePanel;
            map.currentScreen = maps;
            if (prices[i] > 0) map.lockedPanel = make("map" + i + "Locked", map.gameObject);
        }
        link("mapsBack", maps, "backButton", maps, racing, null);

        // Each setting gets a UIToggle and a checkBox keyed by its own name (music, leftHand),
        // with isChecked set to 1.
        foreach (string setting in new string[] { "music", "leftHand" })
        {
            GameObject toggle = make(setting, settings);
            toggle.AddComponent<UIToggle>();
            checkBox box = toggle.AddComponent<checkBox>();
            box.settingsName = setting;
            box.isChecked = 1;
        }
        link("settingsBack", settings, "backButton", settings, mainPanel, null);

        // The third argument is the product id sent to Billing and the fourth is the money added.
        // storeMain.buyItem adds money only when that amount is above 0, and it skips consuming
        // the product when removeAds is set. So noAds adds nothing and stays owned, while the
        // money packs are consumed.
        product("money1000", storePanel, "money_1000", 1000, false);
        product("money5000", storePanel, "money_5000", 5000, false);
        product("noAds", storePanel, "no_ads", 0, true);
        // freeMoney, product watchvideo, gives 100 and also gets a videoStatus label in the same
        // store panel.
        product("freeMoney", storePanel, "watchvideo", 100, false).videStatusLabel = label("videoStatus", storePanel, "");
        make("restore", storePanel).AddComponent<restorePurchase>();
        make("market", storePanel).AddComponent<buyFromMarket>().productId = "market_pack";
        link("storeBackButton", storePanel, "backButton", storePanel, null, null);
    }

    /// <summary>
    /// Builds the race: a traffic prefab, the player's car and its scripts, a following camera, two
    /// road tiles, the pedals, and the pause and game-over screens.
    /// </summary>
    public static void main()
    {
        GameObject prefab = new GameObject("traffic");
        prefab.tag = "traffic";
        // Program.start names layer 8 trafficCars before any scene loads, and that is the name
        // looked up here; the player's car copies this layer.
        prefab.layer = LayerMask.NameToLayer("trafficCars");
        prefab.AddComponent<SpriteRenderer>();
        prefab.AddComponent<Rigidbody2D>();
        prefab.AddComponent<tCarScript>();
        // Engine.registerPrefab takes the object out of the scene's list, so it does not run as
        // part of the scene and is only kept under the path Prefabs/traffic/traffic.
        Engine.registerPrefab("Prefabs/traffic/traffic", prefab);

        // carScript reads the Vertical and Horizontal axes in FixedUpdate and drives this
        // Rigidbody2D's velocity. Its OnCollisionEnter2D ends the game on touching an object
        // tagged traffic, which is how the prefab is tagged.
        GameObject car = make("car", null, "mainCar");
        car.layer = prefab.layer;
        car.AddComponent<SpriteRenderer>().sprite = Resources.LoadAll<Sprite>("traffic/traffic1")[0];
        car.AddComponent<Rigidbody2D>();
        car.AddComponent<BoxCollider2D>();
        carScript player = car.AddComponent<carScript>();
        car.AddComponent<trafficScript>();

        // Tagged MainCamera so that Camera.main, which looks up that tag, finds it; it sits 16
        // units back on z.
        GameObject camera = make("camera", null, "MainCamera");
        camera.transform.position = new Vector3(0f, 0f, -16f);
        camera.AddComponent<Camera>();
        camera.AddComponent<cameraScript>().followObject = car.transform;

        roadScript road = make("road", null).AddComponent<roadScript>();
        road.road1 = make("road1", null, "roadsprite").transform;
        road.road2 = make("road2", null, "roadsprite").transform;
        // The second road tile starts 30.6 units above the first; roadScript receives both
        // transforms, the two tilesets and the car.
        road.road2.position = new Vector3(0f, 30.6f, 0f);
        road.road1.gameObject.AddComponent<SpriteRenderer>();
        road.road2.gameObject.AddComponent<SpriteRenderer>();
        road.tileset = make("tileset", null);
        road.tileset2 = make("tileset2", null);
        road.mainCar = car.transform;

        // The score label doubles as the scoreboard screen: carScript.startGame activates it, and
        // addOverTakenCar writes the count into it.
        player.scoreLabel = label("scoreboard", null, "0");
        player.scoreboardScreen = player.scoreLabel.gameObject;
        player.pedalScreen = make("pedals", null);
        // pedalType true marks the gas pedal; the brake keeps the default.
        make("gas", player.pedalScreen).AddComponent<pedalControlScript>().pedalType = true;
        make("brake", player.pedalScreen).AddComponent<pedalControlScript>();

        GameObject pauseScreen = make("pauseScreen", null);
        pauseButton pause = make("pause", null).AddComponent<pauseButton>();
        pause.pauseScreen = pauseScreen;
        pause.scoreboardScreen = player.scoreboardScreen;
        // pauseButton and carScript share the same scoreboard and pedal objects, and
        // carScript.startGame turns both back on after a pause.
        pause.pedalScreen = player.pedalScreen;
        make("resume", pauseScreen).AddComponent<resumeButton>().pauseScreen = pauseScreen;
        // restartButton.scene names the scene to load: main restarts the race and menu returns to
        // the menu.
        make("pauseRestart", pauseScreen).AddComponent<restartButton>().scene = "main";
        make("pauseMenu", pauseScreen).AddComponent<restartButton>().scene = "menu";
        pauseScreen.SetActive(false);

        // carScript activates gameOver on a crash with traffic; until then it stays inactive,
        // holding the same two restart choices.
        player.gameOverScreen = make("gameOver", null);
        make("overRestart", player.gameOverScreen).AddComponent<restartButton>().scene = "main";
        make("overMenu", player.gameOverScreen).AddComponent<restartButton>().scene = "menu";
        player.gameOverScreen.SetActive(false);
    }

    /// <summary>
    /// Gives the object the tag (Untagged when none is passed) and parents it under parent's
    /// transform when a parent is given; otherwise it stays at the root.
    /// </summary>
    static GameObject make(string name, GameObject parent, string tag = "Untagged")
    {
        GameObject o = new GameObject(name);
        o.tag = tag;
        if (parent != null) o.transform.parent = parent.transform;
        return o;
    }

    static UILabel label(string name, GameObject parent, string text)
    {
        UILabel label = make(name, parent).AddComponent<UILabel>();
        label.text = text;
        return label;
    }

    // A screen that startGameButton slides; all but the main panel wait off screen, inactive.
    static GameObject panel(string name)
    {
        GameObject o = make(name, null);
        // Disabled so that TweenPosition's Update does not move the panel until something plays
        // it.
        o.AddComponent<TweenPosition>().enabled = false;
        o.SetActive(name == "mainPanel" || name == "background");
        return o;
    }

    /// <summary>
    /// Makes a tagged startGameButton and sets the screen it sits on and its back and next screens;
    /// a null leaves that direction unset.
    /// </summary>
    static startGameButton link(string name, GameObject parent, string tag, GameObject current, GameObject back, GameObject next)
    {
        startGameButton button = make(name, parent, tag).AddComponent<startGameButton>();
        button.currentScreen = current;
        button.backScreen = back;
        button.nextScreen = next;
        return button;
    }

    static buyMoney product(string name, GameObject parent, string productId, int moneyAmount, bool removeAds)
    {
        buyMoney item = make(name, parent).AddComponent<buyMoney>();
        item.androidProductId = productId;
        item.moneyAmount = moneyAmount;
        item.removeAds = removeAds;
        return item;
    }
}
