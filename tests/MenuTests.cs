/*
 * xUnit checks for the loading scene, the menu scene and the Android activity bridge, each
 * starting from the fresh state that Play sets up. Each test drives frames and input through Run
 * commands such as wait, click and key. It then checks which objects are active, the active
 * scene's name, PlayerPrefs values and the last entry in AndroidJavaObject.Calls. AssertCar holds
 * the car-selection expectations that the browsing and startup tests share.
 */
using System;
using System.IO;
using System.Linq;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

// The loading screen, the menu and the activity bridge, played through the start's scenes.
public class MenuTests : Play
{
    /// <summary>
    /// The price for car c is at index c - 1. Car 1 has none, and AssertCar reads a price only for
    /// cars above 1. Car 2 costs 40000, which is why buying it from 50000 coins leaves 10000.
    /// </summary>
    static readonly string[] Prices = { null, "40000", "60000", "75000", "120000" };
    /// <summary>
    /// Row c - 1 holds car c's target fills in the order of AssertCar's bars: speed, handling,
    /// brake, nitro.
    /// </summary>
    static readonly float[,] Targets = { { 0.34f, 0.24f, 0.4f, 0f }, { 0.44f, 0.54f, 0.35f, 0.35f }, { 0.58f, 0.44f, 0.5f, 0.5f }, { 0.7f, 0.64f, 0.6f, 0.6f }, { 0.84f, 0.6f, 0.5f, 0.9f } };

    // The car on show, with its own arrows, spec object, price, lock button and bars.
    static void AssertCar(int car, bool owned)
    {
        for (int i = 1; i <= 5; i++)
        {
            Assert.Equal(i == car, Shown("Car" + i));
            Assert.Equal(i == car, Shown("Specs" + i));
        }
        // Next arrows exist for cars 2 to 5 and Back arrows for cars 1 to 4. Car c shows Next(c+1)
        // and Back(c-1): car 3 shows Next4 and Back2, car 1 shows no Back arrow and car 5 shows no
        // Next arrow.
        for (int i = 1; i <= 4; i++)
        {
            Assert.Equal(i == car, Shown("Next" + (i + 1)));
            Assert.Equal(i == car - 1, Shown("Back" + i));
        }
        Assert.Equal(car > 1, Shown("NitroYes"));
        Assert.Equal(car == 1, Shown("NitroNot"));
        if (car > 1) Assert.Equal(Prices[car - 1], Get<Text>("UnlockCoins").text);
        // Car 1 counts as owned without any saved key. The callers pass owned as true for it.
        Assert.Equal(!owned, Shown("LockButton"));
        var bars = new[] { "SpeedLimit", "HandlingLimit", "BrakeLimit", "NitroLimit" };
        for (int b = 0; b < 4; b++)
        {
            float fill = Get<Image>(bars[b]).fillAmount, target = Targets[car - 1, b];
            // The window is lopsided: a bar may still be up to about 0.05 short of its target but
            // never past it. Car 2's speed bar, with target 0.44, passes anywhere from 0.3899 to
            // 0.4401.
            Assert.InRange(fill, target - 0.0501f, target + 0.0001f);
        }
    }

    [Fact]
    public void LoadingHandsOnToTheMenuAfterTwoSecondsAndNotBefore()
    {
        // The waits of 1.9 and then 0.2 seconds straddle the two-second hand-off from both sides.
        Run("wait 1.9");
        Assert.Equal("Loading", Scene);
        Run("wait 0.2");
        Assert.Equal("Menu", Scene);
    }

    [Fact]
    public void MenuOpensOnTheSavedCoinsLocksAndCar()
    {
        // These values are set before any frame runs, so the menu reads them when it starts. The
        // expectations are 5000 coins, stages 2 and 3 unlocked, stages 4 to 20 still locked, and
        // car 2 on show.
        PlayerPrefs.SetInt("Coins", 5000);
        PlayerPrefs.SetInt("L2", 1);
        PlayerPrefs.SetInt("L3", 1);
        MenuManager.CheckCarSelection = 2;
        Run("wait 2.6");
        Assert.Equal("5000", Get<Text>("TotalCoins").text);
        Assert.True(Shown("GamePanal"));
        Assert.False(Shown("CarSelectionPanal"));
        AssertCar(2, false);
        Assert.False(Shown("Lock2"));
        Assert.False(Shown("Lock3"));
        Assert.True(Shown("Lock4"));
        Assert.True(Shown("Lock20"));
        Assert.Equal("ShowChaPing(1002)", LastCall);
    }

    [Fact]
    public void BrowsingCarsShowsEachCarWithItsPriceLockAndBars()
    {
        PlayerPrefs.SetInt("Car4", 1);
        Run("wait 2.1", "click MenuManager.PlayButton");
        // The route goes up to car 5 and back down to car 1, waiting 0.5 s after each click. Car 4
        // has a saved Car4 key, so it and car 1 are the owned ones along the way.
        foreach (var (method, car) in new[] { ("Next2", 2), ("Next3", 3), ("Next4", 4), ("Next5", 5), ("Next4", 4), ("Next3", 3), ("Next2", 2), ("Back1", 1) })
        {
            Run("click MenuManager." + method + "Function", "wait 0.5");
            Assert.Equal(car, MenuManager.CheckCarSelection);
            AssertCar(car, car == 1 || car == 4);
        }
        // Two clicks with no wait between them must still leave car 1 shown once the half second
        // has passed.
        Run("click MenuManager.Next2Function", "click MenuManager.Back1Function", "wait 0.5");
        AssertCar(1, true);
    }

    [Fact]
    public void BuyingACarNeedsItsPriceInCoins()
    {
        // On owned car 1 the unlock click changes nothing: the lock stays hidden and obj never
        // appears.
        Run("wait 2.1", "click MenuManager.PlayButton", "click MenuManager.UnloackCar");
        Assert.False(Shown("LockButton"));
        Assert.False(Shown("obj"));
        // With 0 coins the click on car 2 shows obj for between 0.9 and 1.1 s, takes no coins and
        // leaves the car locked.
        Run("click MenuManager.Next2Function", "click MenuManager.UnloackCar");
        Assert.True(Shown("obj"));
        Run("wait 0.9");
        Assert.True(Shown("obj"));
        Run("wait 0.2");
        Assert.False(Shown("obj"));
        Assert.Equal(0, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(0, PlayerPrefs.GetInt("Car2"));
        Assert.True(Shown("LockButton"));
        PlayerPrefs.SetInt("Coins", 50000);
        Run("click MenuManager.UnloackCar");
        Assert.Equal(10000, PlayerPrefs.GetInt("Coins"));
        Assert.Equal(1, PlayerPrefs.GetInt("Car2"));
        Assert.False(Shown("LockButton"));
        Assert.False(Shown("obj"));
    }

    [Fact]
    public void PanelsSwitchAndAskForTheirAds()
    {
        Run("wait 2.1", "click MenuManager.PlayButton");
        Assert.False(Shown("GamePanal"));
        Assert.True(Shown("CarSelectionPanal"));
        Assert.True(Shown("AllCars"));
        Assert.Equal("ShowChaPing(1001)", LastCall);
        // Clearing first ensures that the next LastCall can only come from the StagesPanalShow
        // click.
        AndroidJavaObject.Calls.Clear();
        Run("click MenuManager.StagesPanalShow");
        Assert.Equal("ShowChaPing(1001)", LastCall);
        Assert.False(Shown("CarSelectionPanal"));
        Assert.True(Shown("StagesPanal"));
        Run("click MenuManager.BackToCarSelection");
        Assert.True(Shown("CarSelectionPanal"));
        Assert.False(Shown("StagesPanal"));
        Run("click MenuManager.Back");
        Assert.True(Shown("GamePanal"));
        Assert.False(Shown("CarSelectionPanal"));
        Assert.False(Shown("AllCars"));
        // The panel is switched on by hand here, so only BackNotAvailable's hiding is under check.
        Find("notAvailablePanel").SetActive(true);
        Run("click MenuManager.BackNotAvailable");
        Assert.False(Shown("notAvailablePanel"));
    }

    [Fact]
    public void PickingAStageLoadsItsRaceThreeSecondsLater()
    {
        // The stage choice is stored at once. The Race scene arrives between 2.9 and 3.1 s later
        // with only that stage's object active.
        Run("wait 2.1", "click MenuManager.PlayButton", "click MenuManager.StagesPanalShow", "click MenuManager.Stage7");
        Assert.Equal(7, MenuManager.CheckStage);
        Assert.True(Shown("LoadingPanal"));
        Run("wait 2.9");
        Assert.Equal("Menu", Scene);
        Run("wait 0.2");
        Assert.Equal("Race", Scene);
        Assert.True(Shown("Stage7"));
        Assert.False(Shown("Stage1"));
    }

    [Fact]
    public void OpenURLHandsTheAddressToTheDevice()
    {
        // The stub Application.OpenURL writes the address to the console, so the output is
        // captured here. The finally block restores the console even when Run throws.
        var output = new StringWriter();
        var console = Console.Out;
        Console.SetOut(output);
        try
        {
            Run("wait 2.1", "click MenuManager.OpenURL https://example.org/game");
        }
        finally
        {
            Console.SetOut(console);
        }
        Assert.Contains("https://example.org/game", output.ToString());
    }

    [Fact]
    public void FreeCoinsShowsTheRewardedVideo()
    {
        Run("wait 2.1", "click MenuManager.FreeCoins");
        Assert.Equal("ShowVideoAD(0)", LastCall);
    }

    [Fact]
    public void MainMenuGoesBackThroughLoadingToCarSelection()
    {
        // MainMenu mutes the audio and restores time at once. Loading follows within 0.1 s and the
        // menu about two seconds later, reopened on car selection with car 2 shown, CheckNext
        // reset and the sound back on.
        Race(2, 1);
        Run("enter GameOver", "click GameManager.MainMenu");
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(1, Time.timeScale);
        Run("wait 0.1");
        Assert.Equal("Loading", Scene);
        Run("wait 2.1");
        Assert.Equal("Menu", Scene);
        Assert.False(Shown("GamePanal"));
        Assert.True(Shown("CarSelectionPanal"));
        Assert.True(Shown("AllCars"));
        Assert.True(Shown("Car2"));
        Assert.Equal(0, GameManager.CheckNext);
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void OnlyTheFirstLiveAdsBridgeIsKept()
    {
        // The bridge from the loading scene is expected to compare equal to null once the menu
        // scene replaces it. The menu's own bridge then becomes the static instance. A later copy
        // is expected to be gone straight away, leaving exactly one object with the component.
        var loading = Android_Unity_Ads.m_Android_Unity_Ads;
        Assert.Same(Get<Android_Unity_Ads>("Ads"), loading);
        Run("wait 2.1");
        var menu = Get<Android_Unity_Ads>("Ads");
        Assert.True(loading == null);
        Assert.Same(menu, Android_Unity_Ads.m_Android_Unity_Ads);
        var copy = UnityEngine.Object.Instantiate(Find("Ads"));
        Assert.True(copy == null);
        Assert.Same(menu, Android_Unity_Ads.m_Android_Unity_Ads);
        Assert.Single(Engine.Objects, o => o.GetComponent<Android_Unity_Ads>() != null);
    }

    [Fact]
    public void TheActivityIsAskedForAdsAndToQuit()
    {
        // Escape in the menu sends OutGame(0) and the Quit method sends OutGame(1). ChaPingShow
        // sends whatever static ChaPing_Id holds.
        Run("wait 2.1", "key Escape");
        Assert.Equal("OutGame(0)", LastCall);
        Run("click Android_Unity_Ads.Quit");
        Assert.Equal("OutGame(1)", LastCall);
        Android_Unity_Ads.ChaPing_Id = 1234;
        Run("click Android_Unity_Ads.ChaPingShow");
        Assert.Equal("ShowChaPing(1234)", LastCall);
        Race(1, 1);
        AndroidJavaObject.Calls.Clear();
        // Each time FailPanal is switched on in the race, it asks for ad 1000. Two on-off cycles
        // give two identical calls.
        for (int i = 0; i < 2; i++)
        {
            Find("FailPanal").SetActive(true);
            Find("FailPanal").SetActive(false);
        }
        Assert.Equal(new[] { "ShowChaPing(1000)", "ShowChaPing(1000)" }, AndroidJavaObject.Calls);
    }
}
