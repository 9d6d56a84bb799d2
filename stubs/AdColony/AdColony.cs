// Stand-in for the AdColony video-ad service: a configured zone always has a video, and showing one
// prints it and reports it watched.
using System;
using System.Collections.Generic;

public static class AdColony
{
    public static Action<bool> OnVideoFinished;
    static List<string> zones = new List<string>();

    public static void Configure(string appVersion, string appId, params string[] zoneIds)
    {
        zones.AddRange(zoneIds);
    }

    public static bool IsVideoAvailable(string zoneId)
    {
        return zones.Contains(zoneId);
    }

    public static void ShowVideoAd(string zoneId)
    {
        Console.WriteLine("[adcolony] video shown in zone " + zoneId);
        OnVideoFinished(true);
    }
}
