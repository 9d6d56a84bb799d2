// Stand-in for the Google Play Games sign-in and leaderboard service: sign-in succeeds, the best
// score per leaderboard is kept, and the two screens print what they would show.
using System;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.SocialPlatforms;

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform, ILocalUser
    {
        public static PlayGamesPlatform Instance = new PlayGamesPlatform();
        public Dictionary<string, long> scores = new Dictionary<string, long>();

        public static PlayGamesPlatform Activate()
        {
            Social.Active = Instance;
            return Instance;
        }

        public ILocalUser localUser { get { return this; } }

        public void Authenticate(Action<bool> callback) { callback(true); }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            long best;
            if (!scores.TryGetValue(board, out best) || score > best) scores[board] = score;
            callback(true);
        }

        public void ShowLeaderboardUI()
        {
            Console.WriteLine("[play games] leaderboard: " + string.Join(", ", scores));
        }

        public void ShowAchievementsUI()
        {
            Console.WriteLine("[play games] achievements");
        }
    }
}
