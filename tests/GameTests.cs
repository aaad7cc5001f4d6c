using System;
using System.IO;
using GooglePlayGames;
using UnityEngine;
using UnityEngine.Advertisements;
using Xunit;
using Object = UnityEngine.Object;

// The stand-ins hold static state.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

public class GameTests
{
    /// <summary>
    /// Receives everything written to Console, Debug.Log included. Tests clear it to isolate one
    /// step's output.
    /// </summary>
    StringWriter log = new StringWriter();

    public GameTests()
    {
        // Objects marked with DontDestroyOnLoad survive LoadScene, so only a direct Destroy here
        // removes them. Only active objects are found.
        foreach (GameObject kept in Object.FindObjectsOfType<GameObject>())
        {
            Object.Destroy(kept);
        }
        // The first read of Prefs loads any prefs file, and DeleteAll then empties the dictionary,
        // so a test sees only the values it sets itself.
        PlayerPrefs.DeleteAll();
        PlayGamesPlatform.achievements.Clear();
        PlayGamesPlatform.scores.Clear();
        Advertisement.ready = true;
        AudioListener.pause = false;
        Console.SetOut(log);
    }

    static T Find<T>() where T : Object
    {
        return Object.FindObjectOfType<T>();
    }

    [Fact]
    public void LogoFadesIntoTheGameAfterItsDelay()
    {
        // Time.time keeps running across tests, so the elapsed time is measured from this starting
        // value.
        float begun = Time.time;
        Program.Start();
        Assert.Equal("Game", Application.loadedLevelName);
        Assert.Null(Find<LogoLevel>());
        Assert.Null(Find<Fader>());
        // 1.5 to 2.5 seconds is 30 to 50 frames of 0.05 seconds.
        Assert.InRange(Time.time - begun, 1.5f, 2.5f);
    }

    [Fact]
    public void FirstStartStoresZerosAndHidesTheBalance()
    {
        Program.Start();
        string screen = Program.Enter("MenuScript.onBackButton");
        Assert.Equal(0, PlayerPrefs.GetInt("CurrentMoney"));
        Assert.True(PlayerPrefs.HasKey("CurrentMoney") && PlayerPrefs.HasKey("hard?") && PlayerPrefs.HasKey("timesPlayed"));
        // Surrounding newlines match an object printed with nothing after its name. "\nBalance\n"
        // therefore means the Balance object is active and bare, not merely part of another line.
        Assert.DoesNotContain("\nBalance\n", screen);
        Assert.Contains("\nBackground\n", screen);
    }

    [Fact]
    public void MenuPanelsSwitch()
    {
        Program.Start();
        MenuScript menu = Find<MenuScript>();
        Program.Enter("MenuScript.onLevelSelect");
        Assert.True(menu.LevelMenu.activeSelf);
        Assert.False(menu.mainMenu.activeSelf || menu.optionsMenu.activeSelf);
        Program.Enter("MenuScript.onCharcherSelect");
        Assert.True(menu.optionsMenu.activeSelf);
        Assert.False(menu.mainMenu.activeSelf || menu.LevelMenu.activeSelf);
        Program.Enter("MenuScript.onBackButton");
        Assert.True(menu.mainMenu.activeSelf);
        Assert.False(menu.optionsMenu.activeSelf || menu.LevelMenu.activeSelf);
    }

    [Fact]
    public void HardModeSwapsTheSceneryAndIsKeptForTheNextLoad()
    {
        Program.Start();
        Program.Enter("MenuScript.onLevelSelect");
        string screen = Program.Enter("MenuScript.onHardButton");
        Assert.Contains("\nMainMenu\n", screen);
        Assert.Equal(1, PlayerPrefs.GetInt("hard?"));
        // Rebuilds both scenes as a new launch would. MenuScript is then expected to read the
        // hard? flag stored by the previous press.
        Program.Start();
        MenuScript menu = Find<MenuScript>();
        Assert.Equal(MenuScript.PlayStates.Hard, menu.playstate);
        Assert.True(menu.H_BG.activeSelf && menu.H_BASEC.activeSelf && menu.BASEC.activeSelf);
        Assert.False(menu.BG.activeSelf || menu.COLLIDER.activeSelf);
        Program.Enter("MenuScript.onNormalButton");
        Assert.True(menu.BG.activeSelf && menu.COLLIDER.activeSelf && menu.BASEC.activeSelf);
        Assert.False(menu.H_BG.activeSelf || menu.H_BASEC.activeSelf);
        Assert.Equal(0, PlayerPrefs.GetInt("hard?"));
    }

    [Fact]
    public void CarouselWrapsAroundAndOnlyPlayStoresTheChoice()
    {
        Program.Start();
        // Checked straight after Start, with no extra frames: Left is expected not to be pressable
        // at first.
        Assert.Contains("Left (can't be pressed)", Program.Screen());
        // Going left from Character0 is expected to wrap to Character8, the last of the nine
        // children.
        string screen = Program.Enter("CharacterPick.ToggleLeft");
        Assert.Contains("\nCharacter8\n", screen);
        Assert.DoesNotContain("\nCharacter0\n", screen);
        Assert.Contains("Right (can't be pressed)", screen);
        screen = Program.Enter("CharacterPick.ToggleRight");
        Assert.Contains("\nCharacter0\n", screen);
        Assert.Contains("\nRight\n", screen);
        screen = Program.Enter("CharacterPick.ToggleRight");
        Assert.Contains("\nCharacter1\n", screen);
        Assert.Contains("\nLeft\n", screen);
        // Toggling alone stores nothing. PlayButton is expected to store 1, the index shown after
        // two presses of right from 8.
        Assert.False(PlayerPrefs.HasKey("CharacterSelected"));
        Program.Enter("CharacterPick.PlayButton");
        Assert.Equal(1, PlayerPrefs.GetInt("CharacterSelected"));
    }

    [Fact]
    public void SelectShowsAnotherModelAndStoresOnlyAnIndexInRange()
    {
        // Set before Start so the scene reads index 2 while it builds.
        PlayerPrefs.SetInt("CharacterSelected", 2);
        Program.Start();
        Assert.Contains("\nModel2\n", Program.Screen());
        Assert.Contains("\nCharacter2\n", Program.Screen());
        string screen = Program.Enter("chrachterSelect.Select 5");
        Assert.Contains("\nModel5\n", screen);
        Assert.DoesNotContain("\nModel2\n", screen);
        Assert.Equal(5, PlayerPrefs.GetInt("CharacterSelected"));
        // 9 is past Model8, the last of nine models, so the shown model and stored index are
        // expected to stay at 5.
        screen = Program.Enter("chrachterSelect.Select 9");
        Assert.Contains("\nModel5\n", screen);
        Assert.Equal(5, PlayerPrefs.GetInt("CharacterSelected"));
        Program.Start();
        Assert.Contains("\nModel5\n", Program.Screen());
    }

    [Fact]
    public void OnlyTheDiceTouchingACoinAddsToTheBalance()
    {
        Program.Start();
        // The argument is an object name whose Collider2D Press passes in. The coin touching
        // itself must add nothing; only the Dice object counts.
        Program.Enter("GoldPickup.OnTriggerEnter2D Coin");
        Assert.Equal(0, Find<playerMoney>().CurrentGold);
        string screen = Program.Enter("GoldPickup.OnTriggerEnter2D Dice");
        Assert.Contains("Money: 1\n", screen);
        Assert.Contains("\nBalance\n", screen);
        Assert.Equal(1, PlayerPrefs.GetInt("CurrentMoney"));
        // The second pickup is expected to show that pickup's amount, +1, in Added.
        Assert.Contains("Added: +1\n", Program.Enter("GoldPickup.OnTriggerEnter2D Dice"));
    }

    [Fact]
    public void BalanceIsLoadedSpentBelowZeroAndHidden()
    {
        PlayerPrefs.SetInt("CurrentMoney", 3);
        Program.Start();
        Assert.Contains("Money: 3\n", Program.Screen());
        Assert.Contains("\nBalance\n", Program.Screen());
        // 3 - 5 gives -2: the balance is allowed below zero and is expected to be stored, with
        // Balance hidden.
        string screen = Program.Enter("playerMoney.RemoveMoney 5");
        Assert.Contains("Money: -2\n", screen);
        Assert.DoesNotContain("\nBalance\n", screen);
        Assert.Equal(-2, PlayerPrefs.GetInt("CurrentMoney"));
        Assert.Contains("\nInfo\n", Program.Enter("playerMoney.InfoButton"));
        Assert.DoesNotContain("\nInfo\n", Program.Enter("playerMoney.BackButton"));
    }

    [Fact]
    public void StoredBestsAndPlayCountUnlockCharactersTheEighthOnlyWithAllThree()
    {
        // With both bests at 100 and 159 plays, six unlock buttons are expected pressable, with
        // their locks gone. Each unlock N reports achievement N+1 at 100; e.g. Unlock1 reports
        // ACHIEVEMENT_ID_2. Unlock5 stays locked, and Unlock8 is expected to open only once plays
        // reach 160.
        PlayerPrefs.SetInt("Best", 100);
        PlayerPrefs.SetInt("Best_Hard", 100);
        PlayerPrefs.SetInt("timesPlayed", 159);
        Program.Start();
        string screen = Program.Screen();
        foreach (int unlocked in new[] { 1, 2, 3, 4, 6, 7 })
        {
            Assert.Contains("\nUnlock" + unlocked + "\n", screen);
            Assert.DoesNotContain("\nLock" + unlocked + "\n", screen);
            Assert.Equal(100.0, PlayGamesPlatform.achievements["ACHIEVEMENT_ID_" + (unlocked + 1)]);
        }
        Assert.Contains("Unlock5 (can't be pressed)", screen);
        // Lock8 directly follows Unlock8 because BuildGame creates them one after the other. This
        // line also shows the lock object is still active.
        Assert.Contains("Unlock8 (can't be pressed)\nLock8\n", screen);
        Assert.False(PlayGamesPlatform.achievements.ContainsKey("ACHIEVEMENT_ID_9"));
        PlayerPrefs.SetInt("timesPlayed", 160);
        Program.Start();
        Assert.Contains("\nUnlock8\n", Program.Screen());
        Assert.Equal(100.0, PlayGamesPlatform.achievements["ACHIEVEMENT_ID_9"]);
    }

    [Fact]
    public void EachRestartCountsAPlayReloadsAndShowsAnAdOnTheSixthThenEveryFifth()
    {
        Program.Start();
        // Each restart is expected to create a Fader aiming at Game that is gone within a second
        // of frames, to leave a new MenuScript and a single Shop, and to count the play. The ad
        // appears on restarts 6 and 11: first on the sixth, then every fifth.
        for (int restart = 1; restart <= 11; restart++)
        {
            MenuScript menu = Find<MenuScript>();
            // Cleared per restart so the ad check sees only this restart's output. Press is used
            // instead of Enter so no frames run before the Fader check.
            log.GetStringBuilder().Clear();
            Program.Press("Shop.RestartButtonClick");
            Assert.Equal("Game", Find<Fader>().fadeScene);
            Program.Run(1);
            Assert.Null(Find<Fader>());
            Assert.NotSame(menu, Find<MenuScript>());
            Assert.Single(Object.FindObjectsOfType<Shop>());
            Assert.Equal(restart, PlayerPrefs.GetInt("timesPlayed"));
            Assert.Equal(restart == 6 || restart == 11, log.ToString().Contains("ad shown: video"));
        }
    }

    [Fact]
    public void AdButtonsShowAnAdOnlyWhenOneIsReady()
    {
        Program.Start();
        Program.Enter("PlayAd.ShowAd");
        Program.Enter("PlayAd.ShowRewardAd");
        Assert.Contains("ad shown: video\nplayer rewarded", log.ToString());
        Assert.Contains("ad shown: rewardedVideo\nplayer rewarded", log.ToString());
        // With no ad ready and showNumber at 5, no button or restart may log an ad. The restart is
        // expected to leave showNumber at 1.
        Advertisement.ready = false;
        PlayerPrefs.SetInt("showNumber", 5);
        log.GetStringBuilder().Clear();
        Program.Enter("PlayAd.ShowAd");
        Program.Enter("PlayAd.ShowRewardAd");
        Program.Enter("Shop.RestartButtonClick");
        Assert.DoesNotContain("ad shown", log.ToString());
        Assert.Equal(1, PlayerPrefs.GetInt("showNumber"));
    }

    [Fact]
    public void PlayGamesSignsInAndKeepsAchievementsAndBestScores()
    {
        Program.Start();
        bool signedIn = false;
        // LocalUser answers false when Social.Active is null, so true here needs a platform
        // activated during Start.
        Social.localUser.Authenticate(success => signedIn = success);
        Assert.True(signedIn);
        Program.Enter("PlayGamesScript.UnlockAchievement first");
        Program.Enter("PlayGamesScript.AddScoreToLeaderboard board 42");
        Program.Enter("PlayGamesScript.AddScoreToLeaderboard board 7");
        Program.Enter("PlayGamesScript.ShowAchievementsUI");
        Program.Enter("PlayGamesScript.ShowLeaderboardUI");
        Assert.Contains("achievement first: 100%", log.ToString());
        Assert.Contains("leaderboard board: 42", log.ToString());
    }

    [Fact]
    public void MusicStartsAndPausesAndMuteTogglesAllAudioAndIsKept()
    {
        Program.Start();
        // An extra second of frames passes before the music check, giving a delayed start time to
        // arrive.
        Program.Run(1);
        Assert.Contains("Sound music playing\n", Program.Screen());
        string screen = Program.Enter("audioMute.Mute");
        Assert.Contains("Sound music playing, audio paused\n", screen);
        Assert.Contains("\nMute picture off\n", screen);
        Assert.Equal(1, PlayerPrefs.GetInt("painettu"));
        // A new start of the game: the pause is not kept, the stored flag is.
        AudioListener.pause = false;
        Program.Start();
        Assert.Contains(", audio paused\n", Program.Screen());
        Assert.Contains("\nMute picture off\n", Program.Screen());
        screen = Program.Enter("audioMute.Mute");
        Assert.DoesNotContain("audio paused", screen);
        Assert.Contains("\nMute picture on\n", screen);
        Assert.Equal(0, PlayerPrefs.GetInt("painettu"));
        // After OnPlay the source is expected to report not playing.
        Assert.Contains("Sound music stopped\n", Program.Enter("audioMute.OnPlay"));
    }

    [Fact]
    public void BackgroundOffsetGrowsWithTime()
    {
        Program.Start();
        Renderer clouds = Find<scroll>().GetComponent<Renderer>();
        float before = clouds.material.mainTextureOffset.x;
        Program.Run(2);
        // Two seconds of frames are expected to move the offset by 1, i.e. 0.5 per second,
        // compared to two decimals.
        Assert.Equal(before + 1, clouds.material.mainTextureOffset.x, 2);
    }

    [Fact]
    public void ListReturnsItsContentsAndLength()
    {
        Program.Start();
        // Press returns the value's text plus a newline. Index 0 is expected to give 1, index 9 to
        // give 10, and the length to be 10.
        Assert.Equal("1\n", Program.Press("ListBank.getListContent 0"));
        Assert.Equal("10\n", Program.Press("ListBank.getListContent 9"));
        Assert.Equal("10\n", Program.Press("ListBank.getListLength"));
    }
}
