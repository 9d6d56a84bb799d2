/*
 * Starts races through the menu and checks the road tiles, the traffic pool, speed, steering,
 * scoring, crashes, pause and restart. Most checks move a traffic car straight to a position and
 * wait a few frames for the game to react. startRace stops at the frame in which the first traffic
 * is placed, so counts and positions can be read before anything drives. The player car is found
 * by the name car, and traffic by the traffic tag, with spare pool cars told apart by activeSelf.
 */
using System.Collections.Generic;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class RaceTests : GameTest
{
    static List<GameObject> traffic(bool active)
    {
        return Engine.objects.FindAll(o => o.tag == "traffic" && o.activeSelf == active);
    }

    static carScript player()
    {
        return get("car").GetComponent<carScript>();
    }

    [Fact]
    public void RaceStartLaysTheRoadAndTheTraffic()
    {
        startRace("oneWay");
        Assert.Equal("main", Engine.scene);
        Assert.Equal(6, get("tileset").transform.children.Count);
        Assert.Equal(6, get("tileset").transform.children[0].children[0].children.Count);
        Assert.Equal("road", get("road1").GetComponent<SpriteRenderer>().sprite.name);
        // 18 cars are pooled and 10 of them placed at the start; the camera sits 6.5 above the
        // car.
        Assert.Equal(18, traffic(true).Count + traffic(false).Count);
        Assert.Equal(10, traffic(true).Count);
        Assert.Equal(at("car").y + 6.5f, at("camera").y, 3);
        // Eight seconds of full throttle reach exactly 120, the top speed.
        run("axis Vertical 1", "wait 8");
        Assert.Equal(120f, player().currentSpeed);
    }

    [Fact]
    public void DrivingMovesTheCarRoadAndScenery()
    {
        startRace("oneWay");
        run("axis Vertical 1", "wait 1");
        float speed = player().currentSpeed;
        // One second of gas gives about 25; 0.1 s of brake takes about 5 off, and further braking
        // stops at 0 rather than reversing.
        Assert.InRange(speed, 24f, 26f);
        Assert.True(at("car").y > 10f);
        run("axis Vertical -1", "wait 0.1");
        Assert.InRange(player().currentSpeed, speed - 6f, speed - 4f);
        run("wait 1");
        Assert.Equal(0f, player().currentSpeed);
        run("axis Vertical 1", "wait 6");
        // Six more seconds move road1 ahead past y 60 and switch off the first tile group.
        Assert.True(at("road1").y > 60f);
        Assert.False(get("tileset").transform.children[0].gameObject.activeSelf);
        // New traffic keeps coming ahead; two cars placed together can knock each other out, so
        // the car may be past all others for a moment.
        bool ahead = false;
        for (int i = 0; i < 3 && !ahead; i++)
        {
            ahead = traffic(true).Exists(o => o.transform.position.y > at("car").y);
            run("wait 0.5");
        }
        Assert.True(ahead);
    }

    [Fact]
    public void SteeringKeepsToTheRoad()
    {
        startRace("oneWay");
        run("axis Horizontal -1", "wait 0.5");
        // About 4 units a second sideways (-2 after 0.5 s), stopped near x 3.8 on either side.
        Assert.InRange(at("car").x, -2.2f, -1.9f);
        run("wait 2");
        Assert.InRange(at("car").x, -3.84f, -3.7f);
        run("axis Horizontal 1", "wait 3");
        Assert.InRange(at("car").x, 3.74f, 3.88f);
    }

    [Fact]
    public void TwoWayTrafficComesTheOtherWayOnTheLeftHandLanes()
    {
        PlayerPrefs.SetInt("leftHand", 0);
        startRace("twoWay");
        foreach (GameObject car in traffic(true))
        {
            // With leftHand 0 oncoming cars drive at x < 0, turned 180 and with negative speed;
            // once the prefs are cleared, so leftHand is unset, they drive at x > 0.
            bool oncoming = car.transform.position.x < 0;
            Assert.Equal(oncoming ? 180f : 0f, car.transform.rotation.eulerAngles.z);
            Assert.Equal(oncoming, car.GetComponent<tCarScript>().currentSpeed < 0);
        }
        Program.start();
        PlayerPrefs.DeleteAll();
        startRace("twoWay");
        foreach (GameObject car in traffic(true))
            Assert.Equal(car.transform.position.x > 0, car.GetComponent<tCarScript>().currentSpeed < 0);
    }

    [Fact]
    public void TrafficBehindThePlayerSlowsToItsSpeed()
    {
        startRace("oneWay");
        run("axis Vertical 1", "wait 1", "axis Vertical 0");
        GameObject car = traffic(true)[0];
        car.transform.position = new Vector3(0f, at("car").y - 5f, 0f);
        run("wait 0.1");
        // A car placed 5 behind takes the player's speed minus 5 within 0.1 s, and the race goes
        // on.
        Assert.Equal(player().currentSpeed - 5f, car.GetComponent<tCarScript>().currentSpeed);
        Assert.False(player().isGameOver);
    }

    [Fact]
    public void EachPassedCarCountsOnce()
    {
        startRace("oneWay");
        Assert.Equal("0", text("scoreboard"));
        traffic(true)[0].transform.position = new Vector3(-3.7f, at("car").y - 3f, 0f);
        run("wait 0.05");
        // A car set 3 behind counts once; later frames leave the score at 1.
        Assert.Equal("1", text("scoreboard"));
        run("wait 0.05");
        Assert.Equal("1", text("scoreboard"));
    }

    [Fact]
    public void HittingTrafficEndsTheRace()
    {
        startRace("oneWay");
        run("axis Vertical 1", "wait 3");
        int passed = int.Parse(text("scoreboard"));
        Assert.True(passed > 1);
        traffic(true)[0].transform.position = at("car") + new Vector3(0f, 1f, 0f);
        run("wait 0.1");
        // Traffic 1 ahead ends the race: speed 0, game over shown, pedals hidden, the passed count
        // reported to the leaderboard and the car no longer moving.
        Assert.True(player().isGameOver);
        Assert.Equal(0f, player().currentSpeed);
        Assert.True(shown("gameOver"));
        Assert.False(shown("pedals"));
        Assert.Equal(passed, PlayGamesPlatform.Instance.scores["YOUR_LEADERBOARD_ID"]);
        float y = at("car").y;
        run("wait 1");
        Assert.Equal(y, at("car").y);
    }

    [Fact]
    public void TrafficHittingTrafficGoesBackToThePool()
    {
        startRace("oneWay");
        GameObject hitter = traffic(true)[0], hit = traffic(true)[1];
        hit.transform.position = new Vector3(3.74f, at("car").y + 40f, 0f);
        hitter.transform.position = hit.transform.position + new Vector3(0f, -1f, 0f);
        run("wait 0.1");
        // The hit car, 40 ahead of the player, is parked below y -4000 and deactivated, and the
        // player's race goes on.
        Assert.False(hit.activeSelf);
        Assert.True(hit.transform.position.y < -4000f);
        Assert.False(player().isGameOver);
    }

    [Fact]
    public void PauseStopsTimeAndResumeStartsIt()
    {
        startRace("oneWay");
        run("axis Vertical 1", "wait 0.5", "click pause");
        // Pause sets timeScale and volume to 0, so a one-second wait moves nothing; resume sets
        // both back to 1.
        Assert.Equal(0f, Time.timeScale);
        Assert.Equal(0f, AudioListener.volume);
        Assert.True(shown("pauseScreen"));
        Assert.False(shown("scoreboard"));
        Assert.False(shown("pedals"));
        float y = at("car").y;
        run("wait 1");
        Assert.Equal(y, at("car").y);
        run("click resume", "wait 0.5");
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(1f, AudioListener.volume);
        Assert.False(shown("pauseScreen"));
        Assert.True(shown("scoreboard"));
        Assert.True(shown("pedals"));
        Assert.True(at("car").y > y);
    }

    [Fact]
    public void RestartAndBackToTheMenu()
    {
        startRace("oneWay");
        run("axis Vertical 1", "wait 1", "axis Vertical 0", "click pause", "click pauseRestart");
        // Restart from pause reloads main with the car back at y 0 and timeScale 1; pauseMenu
        // likewise goes to the menu with timeScale 1.
        Assert.Equal("main", Engine.scene);
        Assert.Equal(1f, Time.timeScale);
        Assert.Equal(0f, at("car").y);
        run("click pause", "click pauseMenu");
        Assert.Equal("menu", Engine.scene);
        Assert.Equal(1f, Time.timeScale);
        Assert.True(shown("mainPanel"));
    }

    [Fact]
    public void PedalPressLogsItsType()
    {
        startRace("oneWay");
        run("press gas");
        // Carriage returns are stripped so the check holds with either line ending.
        Assert.Contains("hello world\nTrue\n", output.ToString().Replace("\r", ""));
    }
}
