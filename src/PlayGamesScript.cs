/*
 * Connects the game to Google Play Games and wraps the Unity Social API for achievements and
 * leaderboards. Start must run first, because activating the platform is what makes the static
 * helpers' Social calls go to Play Games.
 */
using System;
using UnityEngine;
using GooglePlayGames;
using GooglePlayGames.BasicApi;

public class PlayGamesScript : MonoBehaviour
{
    void Start()
    {
        // A default-built configuration has to be registered with InitializeInstance before
        // Activate uses it.
        PlayGamesClientConfiguration config = new PlayGamesClientConfiguration.Builder().Build();
        PlayGamesPlatform.InitializeInstance(config);
        // Activate platform:
        PlayGamesPlatform.Activate();
        //Sign in to Google:
        SignIn();

    }

    void SignIn()
    {
        // The sign-in result is not used, so a failed sign-in is not retried or reported.
        Social.localUser.Authenticate((bool success) =>
        {
            return;
        });

    }

    public static void UnlockAchievement(string id)
    {
        // In the Social API a progress of 100.0 marks the achievement as fully unlocked. The
        // success flag in the callback is ignored.
        Social.ReportProgress(id, 100.0, (bool success) =>
        {
            return;
        });
    }

    public static void ShowAchievementsUI()
    {
        Social.ShowAchievementsUI();
    }

    public static void AddScoreToLeaderboard(string leaderboardId, long score)
    {
        Social.ReportScore(score, leaderboardId, (bool success) =>
        {
            return;
        });
    }
    public static void ShowLeaderboardUI()
    {
        Social.ShowLeaderboardUI();
    }
    private static Action<bool> SignInStatus;
    private static Action<bool> UnlockStatus;
    private static Action<bool> LeaderboardStatus;

}
