// Stand-in for Unity's Social API: it hands every call to the platform that was activated
// (PlayGamesPlatform here).
using System;

namespace UnityEngine.SocialPlatforms
{
    public interface ILocalUser
    {
        void Authenticate(Action<bool> callback);
    }

    public interface ISocialPlatform
    {
        ILocalUser localUser { get; }
        void ReportScore(long score, string board, Action<bool> callback);
        void ShowLeaderboardUI();
        void ShowAchievementsUI();
    }
}

namespace UnityEngine
{
    public static class Social
    {
        /// <summary>
        /// Null until assigned, so every call throws before a platform is activated; Unity supplies
        /// a default platform.
        /// </summary>
        public static SocialPlatforms.ISocialPlatform Active;

        public static SocialPlatforms.ILocalUser localUser { get { return Active.localUser; } }

        public static void ReportScore(long score, string board, Action<bool> callback)
        {
            Active.ReportScore(score, board, callback);
        }

        public static void ShowLeaderboardUI() { Active.ShowLeaderboardUI(); }

        public static void ShowAchievementsUI() { Active.ShowAchievementsUI(); }
    }
}
