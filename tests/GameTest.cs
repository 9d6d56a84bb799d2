using System;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>
/// Starts the example as `dotnet run --project example` does, with fresh PlayerPrefs and
/// stand-ins, and runs its typed commands; what the game and the stand-ins print is kept.
/// </summary>
public abstract class GameTest : IDisposable
{
    protected StringWriter output = new StringWriter();
    TextWriter console = Console.Out;

    protected GameTest()
    {
        PlayerPrefs.DeleteAll();
        Billing.pays = false;
        Billing.owned.Clear();
        PlayGamesPlatform.Instance.scores.Clear();
        Time.timeScale = 1f;
        AudioListener.volume = 1f;
        Input.axes.Clear();
        Console.SetOut(output);
        Program.start();
    }

    public void Dispose()
    {
        Console.SetOut(console);
    }

    protected void run(params string[] commands)
    {
        foreach (string command in commands) Program.command(command);
    }

    // From the main panel through the car and mode panels to the maps.
    protected void toMaps(string mode)
    {
        run("click play", "wait 1", "click carNext", "wait 1", "click " + mode, "wait 1");
    }

    // On to the race on the free map, up to the frame in which the first traffic is placed.
    protected void startRace(string mode)
    {
        toMaps(mode);
        run("click map0", "wait 0.02");
    }

    protected static GameObject get(string name)
    {
        return Engine.objects.Find(o => o.name == name);
    }

    protected static bool shown(string name)
    {
        return get(name).activeInHierarchy;
    }

    protected static string text(string name)
    {
        return get(name).GetComponent<UILabel>().text;
    }

    protected static Vector3 at(string name)
    {
        return get(name).transform.position;
    }

    // Seconds since the origin that buyMoney and displayAd store their times from.
    protected static int now()
    {
        return (int)(DateTime.UtcNow - new DateTime(1970, 1, 1, 8, 0, 0, DateTimeKind.Utc)).TotalSeconds;
    }
}
