// Stand-in for Google Play Games: no sign-in service or network is reached. Once activated it is
// the platform behind Social: sign-in answers true, and it keeps each achievement's progress and
// each leaderboard's best score in memory.
using System;
using System.Collections.Generic;
using UnityEngine;
using GooglePlayGames.BasicApi;

namespace GooglePlayGames.BasicApi
{
    public class PlayGamesClientConfiguration
    {
        public class Builder
        {
            public PlayGamesClientConfiguration Build()
            {
                return new PlayGamesClientConfiguration();
            }
        }
    }
}

namespace GooglePlayGames
{
    public class PlayGamesPlatform : ISocialPlatform
    {
        static PlayGamesPlatform instance;
        public static Dictionary<string, double> achievements = new Dictionary<string, double>();
        public static Dictionary<string, long> scores = new Dictionary<string, long>();

        public static void InitializeInstance(PlayGamesClientConfiguration configuration)
        {
            instance = new PlayGamesPlatform();
        }

        public static PlayGamesPlatform Activate()
        {
            Social.Active = instance;
            return instance;
        }

        public void Authenticate(Action<bool> callback)
        {
            callback(true);
        }

        public void ReportProgress(string achievementID, double progress, Action<bool> callback)
        {
            achievements[achievementID] = progress;
            callback(true);
        }

        public void ReportScore(long score, string board, Action<bool> callback)
        {
            scores[board] = Math.Max(score, scores.GetValueOrDefault(board, long.MinValue));
            callback(true);
        }

        /// <summary>
        /// Logs each stored achievement here, where the real PlayGamesPlatform opens its
        /// achievements screen.
        /// </summary>
        public void ShowAchievementsUI()
        {
            foreach (KeyValuePair<string, double> achievement in achievements)
                Debug.Log("achievement " + achievement.Key + ": " + achievement.Value + "%");
        }

        /// <summary>
        /// Logs each board's kept score here, where the real one opens its leaderboard screen.
        /// </summary>
        public void ShowLeaderboardUI()
        {
            foreach (KeyValuePair<string, long> score in scores)
                Debug.Log("leaderboard " + score.Key + ": " + score.Value);
        }
    }
}
