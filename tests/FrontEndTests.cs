/*
 * Drives the front-end scenes through the shared Session helpers and checks what each screen does:
 * the splash (scene 0), main menu (1), level map (2), store (5) and results (4), plus their
 * hand-offs to scene 3. Each test loads a scene and sends the messages a button or animation would
 * send. It then reads back scene changes, logged ad and sign-in output, saved values and UI text.
 * Saved values are written before Load, so the scene's first frame already sees them.
 */
using System.Text.RegularExpressions;
using ChartboostSDK;
using GooglePlayGames;
using UnityEngine;
using Xunit;

public class FrontEndTests : Session {
    [Fact]
    public void TheSplashPlacesTheLogoParticleForItsTimeThenOpensTheMenu() {
        Load(0);
        Find("Splash").SendMessage("myInstanceFun");
        Assert.Equal(1.53f, Find("LogoParticle").transform.position.x);
        Assert.Equal(5.06f, Find("LogoParticle").transform.position.y);
        // The particle must still exist after 80 frames and be gone by 100, which pins its
        // lifetime between the two.
        Frames(80);
        Assert.NotNull(Find("LogoParticle"));
        Frames(20);
        Assert.Null(Find("LogoParticle"));
        Tap("Splash", "SplashFun");
        Assert.Equal(1, Engine.Scene);
    }

    [Fact]
    public void SignInGoesThroughPlayGamesOnceAndItsAnswerIsLogged() {
        // Clearing Social.Active first means the Same check can only pass if loading the splash
        // installs the Play Games platform itself.
        Social.Active = null;
        Load(0);
        Assert.Same(PlayGamesPlatform.Instance, Social.Active);
        // Single demands exactly one logged answer, so a second sign-in attempt during the load
        // would fail this test.
        Assert.Single(Regex.Matches(log.ToString(), "Authenticated False"));
    }

    [Fact]
    public void PlayAndStoreShowAnAdUnlessRemovedAndOpenTheirScenes() {
        // Any interstitial already cached is shown first, so the later check that none remains
        // starts from a known cache.
        if (Chartboost.hasInterstitial(CBLocation.Static)) Chartboost.showInterstitial(CBLocation.Static);
        Load(1);
        Tap("MainMenu", "TapToPlay");
        Assert.Contains("AdMob interstitial", log.ToString());
        Assert.True(AppController.chartBoostMainMenu);
        Assert.Equal(2, Engine.Scene);
        Load(1);
        Tap("MainMenu", "StoreMethod");
        Assert.Contains("Chartboost interstitial", log.ToString());
        Assert.False(Chartboost.hasInterstitial(CBLocation.Static));
        Assert.Equal(5, Engine.Scene);
        // With RemoveAds set to 1 before reloading, neither button may log an interstitial.
        PlayerPrefs.SetInt("RemoveAds", 1);
        Load(1);
        // The log is cleared after the reload, so the final DoesNotContain only sees output from
        // the taps below.
        log.GetStringBuilder().Clear();
        // Quitting only raises Engine.Quit and leaves the menu loaded, which is why the next tap
        // can still reach MainMenu.
        Tap("MainMenu", "QuiteApplicationFun");
        Assert.True(Engine.Quit);
        Tap("MainMenu", "TapToPlay");
        Assert.DoesNotContain("interstitial", log.ToString());
    }

    [Fact]
    public void EscapeTogglesTheRateUsDialogUntilRatedThenQuits() {
        Load(1);
        Escape();
        Assert.NotNull(Find("RateUsDB"));
        Escape();
        Assert.Null(Find("RateUsDB"));
        var mainDb = Find("MainDB");
        // The test hides MainDB itself, so the Cross check proves that closing the dialog turns it
        // back on.
        mainDb.SetActive(false);
        Tap("MainMenu", "RateusMethod");
        Tap("Cross", "isClicked");
        Assert.Null(Find("RateUsDB"));
        Assert.True(mainDb.activeSelf);
        Tap("MainMenu", "RateusMethod");
        Tap("Later", "clicked");
        Assert.Null(Find("RateUsDB"));
        Assert.False(Engine.Quit);
        // Once Rated is 1, Escape skips the dialog and quits straight away.
        PlayerPrefs.SetInt("Rated", 1);
        Escape();
        Assert.Null(Find("RateUsDB"));
        Assert.True(Engine.Quit);
    }

    [Fact]
    public void CoinsBuyACharacterThatCanThenBePicked() {
        // Character1 is bought from 5 coins, leaving 3, so it costs 2. Pref "2" set to 1 marks
        // character 2 as owned, and its child 0 is hidden.
        PlayerPreManager.SetNet_TotalCoins(5);
        PlayerPrefs.SetInt("2", 1);
        Load(5);
        Assert.False(Find("Character2").transform.GetChild(0).gameObject.activeSelf);
        Assert.True(Find("Character1").transform.GetChild(1).gameObject.activeSelf);
        Tap("Character1", "selectionMethod");
        Assert.False(Find("Character1").transform.GetChild(0).gameObject.activeSelf);
        Assert.False(Find("Character1").transform.GetChild(1).gameObject.activeSelf);
        Assert.Equal("3", Text("TotalCoins"));
        Assert.Equal(5, Engine.Scene);
        // The first tap only buys and stays in the store; a second tap on an owned character
        // selects it and opens the game.
        Tap("Character1", "selectionMethod");
        Assert.Equal(1, AppController.CharacterSelection);
        Assert.Equal(2, Engine.Scene);
    }

    [Fact]
    public void TooFewCoinsOpenTheInAppDialogWhichEscapeClosesBeforeLeaving() {
        PlayerPreManager.SetNet_TotalCoins(1);
        Load(5);
        // With 1 coin the purchase fails: the in-app dialog opens, child 0 stays on and the total
        // stays at 1.
        Tap("Character1", "selectionMethod");
        Assert.NotNull(Find("InAppDB"));
        Assert.True(Find("Character1").transform.GetChild(0).gameObject.activeSelf);
        Assert.Equal("1", Text("TotalCoins"));
        // The first Escape only closes the dialog; the second one leaves the store for the menu.
        Escape();
        Assert.Null(Find("InAppDB"));
        Assert.Equal(5, Engine.Scene);
        Escape();
        Assert.Equal(1, Engine.Scene);
    }

    [Fact]
    public void TheMapUnlocksUpToTheSavedLevelAndAPickStartsThatLevel() {
        // Saved level 2 unlocks Level2 (child 0 on, child 1 off) and leaves Level3 with child 1
        // on. The map is restored to y -4.5 and the marker sits 0.8 above Level2.
        PlayerPreManager.SetLevelNumber(2);
        PlayerPreManager.SetLevelPosition(-4.5f);
        Load(2);
        Assert.Equal(-4.5f, Find("Map").transform.position.y);
        Assert.True(Find("Level2").transform.GetChild(0).gameObject.activeSelf);
        Assert.False(Find("Level2").transform.GetChild(1).gameObject.activeSelf);
        Assert.True(Find("Level3").transform.GetChild(1).gameObject.activeSelf);
        Assert.Same(Find("Level2").transform, Find("Marker").transform.parent);
        Assert.Equal(Find("Level2").transform.position.y + 0.8f, Find("Marker").transform.position.y, 4);
        // The map is moved before the pick so the test can prove the pick saves the map's current
        // y, -6, as the level position.
        Find("Map").transform.position = new Vector3(0f, -6f, 0f);
        Tap("Level1", "LevelSelectionFun");
        Assert.Equal(-6f, PlayerPreManager.GetLevelPos());
        Assert.Equal(1, LevelSelections.selectlevelNumer);
        Assert.Equal(3, Engine.Scene);
    }

    [Fact]
    public void ALockedLevelStartsNothingAndEscapeGoesBack() {
        // A fresh install has no saved level, so Level1 ignores the tap and the map stays open.
        Load(2);
        Tap("Level1", "LevelSelectionFun");
        Assert.Equal(2, Engine.Scene);
        Escape();
        Assert.Equal(1, Engine.Scene);
    }

    [Fact]
    public void ResultsAddTheRunWithABonusCoinPer500PointsAndCountItUp() {
        // Run of 1250 points and 3 coins: the score total is 100 + 1250 = 1350, and the coin total
        // is 10 + 3 + 1250/500 = 15, which gives 2 bonus coins.
        PlayerPreManager.SetNewScore_1(1250);
        PlayerPreManager.SetNewCoins_1(3);
        PlayerPreManager.SetNet_TotalScore(100);
        PlayerPreManager.SetNet_TotalCoins(10);
        AppController.IsLevelClear = true;
        Load(4);
        Assert.NotNull(Find("LevelClearDB"));
        Assert.Null(Find("LevelFailedDB"));
        Assert.Equal("1350", Text("TotalScore"));
        Assert.Equal("15", Text("TotalCoins"));
        Assert.Equal("50", Text("NewScore"));
        // NewScore reads 50 after the first frame and reaches 1250 within 30 frames, so the run's
        // score is counted up on screen.
        Frames(30);
        Assert.Equal("1250", Text("NewScore"));
        Assert.Equal("3", Text("NewCoins"));
        // Each button is tried from a fresh load of the results scene.
        Tap("GameOver", "NextLevelMethod");
        Assert.Equal(3, Engine.Scene);
        Load(4);
        Tap("GameOver", "RestartLevelMethod");
        Assert.Equal(3, Engine.Scene);
        Load(4);
        Tap("GameOver", "GoToMainMenu");
        Assert.Equal(1, Engine.Scene);
    }
}
