/*
 * xUnit checks for the race scene. Each test enters it through Play.Race with a chosen car and
 * stage, then plays time, trigger entries, hits and button clicks. The checks cover cameras,
 * panels, Time.timeScale, AudioListener.volume, PlayerPrefs and the activity calls. HeliTimer
 * reads a private field by reflection, and AssertBackAt bundles the state expected after a video
 * resume.
 */
using System.Linq;
using System.Reflection;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.Utility;
using Xunit;

// The race scene's jobs, played through the start's race scene.
public class RaceTests : Play
{
    /// <summary>
    /// This reads CarColliderScript's non-public instance field CheckHeliActive on the named car
    /// and unboxes it as an int.
    /// </summary>
    static int HeliTimer(string car) =>
        (int)typeof(CarColliderScript).GetField("CheckHeliActive", BindingFlags.NonPublic | BindingFlags.Instance).GetValue(Get<CarColliderScript>(car));

    static void AssertBackAt(string car, string checkpoint)
    {
        Assert.Equal(Find(checkpoint).transform.position, Find(car).transform.position);
        // Angles are compared as text, and Vector3.ToString keeps at most two decimals. Rotations
        // that differ only by float rounding therefore still match.
        Assert.Equal(Find(checkpoint).transform.eulerAngles.ToString(), Find(car).transform.eulerAngles.ToString());
        Assert.True(Get<Rigidbody>(car).isKinematic);
        Assert.False(Shown("FailPanal"));
        Assert.True(Shown("GamePanal"));
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
    }

    [Fact]
    public void RaceStartsWithThePickedCarAndStageAndRunsTheIntro()
    {
        // The timings below include the 0.1 s that Race already waited. The start-up camera hands
        // over to RCCCamera between 2.95 and 3.05 s. GamePanal is up by 6.55 s, and the start-up
        // lights go out between 32.95 and 33.05 s.
        Race(3, 5);
        Assert.Contains(RenderSettings.skybox, Get<GameManager>("GameManager").sky);
        for (int i = 1; i <= 5; i++) Assert.Equal(i == 3, Shown("Car" + i));
        for (int i = 1; i <= 20; i++) Assert.Equal(i == 5, Shown("Stage" + i));
        Assert.True(Shown("NitroButton"));
        Assert.False(Shown("PausePanal") || Shown("CompletePanal") || Shown("FailPanal"));
        Assert.True(Shown("StartUpCamera") && Shown("StartUpLights"));
        Assert.False(Shown("RCCCamera") || Shown("GamePanal"));
        Run("wait 2.85");
        Assert.True(Shown("StartUpCamera"));
        Run("wait 0.1");
        Assert.True(Shown("RCCCamera"));
        Assert.False(Shown("StartUpCamera") || Shown("GamePanal"));
        Run("wait 3.5");
        Assert.True(Shown("GamePanal"));
        Run("wait 26.4");
        Assert.True(Shown("StartUpLights"));
        Run("wait 0.1");
        Assert.False(Shown("StartUpLights"));

        // Car 1 gets no nitro button, and only stage 20's object is shown.
        Race(1, 20);
        Assert.False(Shown("NitroButton"));
        Assert.True(Shown("Stage20"));
        Assert.False(Shown("Stage16"));
    }

    [Fact]
    public void CamerasFollowThePickedCarAndOnlyItsControllerRuns()
    {
        Race(4, 1);
        // Only the picked car's controller is enabled, and both camera scripts target that car's
        // transform.
        for (int i = 1; i <= 5; i++) Assert.Equal(i == 4, Get<RCC_CarControllerV3>("Car" + i).enabled);
        Assert.Same(Find("Car4").transform, Get<RCC_Camera>("RCCCamera").playerCar);
        Assert.Same(Find("Car4").transform, Get<RCC_CameraOrbit>("RCCCamera").target);
    }

    [Fact]
    public void PauseSlowsTheRaceAfterASecondAndResumeUndoesIt()
    {
        Race(1, 1);
        // Pause asks for ad 1000, mutes the audio and swaps the panels at once. Time stays at
        // scale 1 until between 0.9 and 1.1 s later, then drops to 0.02.
        Run("wait 7", "click GameManager.Pause");
        Assert.Equal("ShowChaPing(1000)", LastCall);
        Assert.Equal(0, AudioListener.volume);
        Assert.False(Shown("GamePanal"));
        Assert.True(Shown("PausePanal"));
        Run("wait 0.9");
        Assert.Equal("PuaseAnim", Get<Animator>("PausePanal").state);
        Assert.Equal(0, GameManager.CheckPause);
        Assert.Equal(1, Time.timeScale);
        Run("wait 0.2");
        Assert.Equal(0.02f, Time.timeScale);
        Run("click GameManager.Resume");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Assert.True(Shown("GamePanal"));
        Assert.False(Shown("PausePanal"));

        // Resuming within half a second must cancel the pending slow-down: a full second later the
        // scale is still 1.
        Run("click GameManager.Pause", "wait 0.5", "click GameManager.Resume", "wait 1");
        Assert.Equal(1, Time.timeScale);
        Assert.True(Shown("GamePanal"));
    }

    [Fact]
    public void RestartReloadsTheSameRaceWithSoundAndTimeBack()
    {
        Race(2, 3);
        var before = Find("GameManager");
        // Time and sound come back before the reload. The old GameManager is gone within 0.1 s,
        // and the same car and stage return.
        Run("enter GameOver", "click GameManager.Restart");
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(1, AudioListener.volume);
        Run("wait 0.1");
        Assert.True(before == null);
        Assert.True(Shown("Car2") && Shown("Stage3"));
        Assert.False(Shown("FailPanal"));
    }

    [Fact]
    public void NextRaisesTheStageAndAfterTheLastGoesToTheMenu()
    {
        Race(1, 1);
        var before = Find("GameManager");
        // CheckStage rises at once, while the reload lands between 3.9 and 4.1 s later.
        Run("click GameManager.Next");
        Assert.Equal(2, MenuManager.CheckStage);
        Run("wait 3.9");
        Assert.False(before == null);
        Run("wait 0.2");
        Assert.True(before == null);
        Assert.True(Shown("Stage2"));

        // From stage 15 the game stays in Race on stage 16. From stage 20 it leaves for Loading
        // within 0.1 s.
        Race(1, 15);
        Run("click GameManager.Next", "wait 4.1");
        Assert.Equal("Race", Scene);
        Assert.True(Shown("Stage16"));

        Race(1, 20);
        Run("click GameManager.Next", "wait 0.1");
        Assert.Equal("Loading", Scene);
    }

    [Fact]
    public void FinishStopsTheCarsPaysTheRewardAndShowsTheCompletePanel()
    {
        PlayerPrefs.SetInt("Coins", 1000);
        Race(3, 2);
        // Finishing stage 2 sets L3 to 1 and adds an 18000 reward, so 1000 coins become 19000.
        Run("wait 7", "enter FinishLine");
        Assert.False(Get<RCC_CarControllerV3>("Car3").engineSoundOn.enabled);
        for (int i = 1; i <= 5; i++) Assert.False(Get<RCC_CarControllerV3>("Car" + i).enabled);
        Assert.False(Shown("GamePanal"));
        Assert.Equal(1, PlayerPrefs.GetInt("L3"));
        Assert.Equal(19000, PlayerPrefs.GetInt("Coins"));
        Assert.Equal("18000", Get<Text>("Reward").text);
        // The finish camera swap happens between 0.9 and 1.1 s. The complete panel appears after
        // 1.1 s and before 5.1 s, with muted audio and the PanalPop state.
        Run("wait 0.9");
        Assert.True(Shown("RCCCamera"));
        Run("wait 0.2");
        Assert.False(Shown("RCCCamera"));
        foreach (var name in new[] { "SecondaryCamera", "SecondaryCamera5", "Atishbazi", "Atishbazi5" }) Assert.True(Shown(name));
        for (int i = 1; i <= 5; i++) Assert.True(Get<Rigidbody>("Car" + i).isKinematic);
        Assert.False(Shown("CompletePanal"));
        Run("wait 4");
        Assert.True(Shown("CompletePanal"));
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal("PanalPop", Get<Animator>("CompletePanal").state);
        Assert.Equal(0, StageClear.CheckComplete);

        // Coins carry over between races: 19000 plus stage 20's reward of 60000 gives 79000. No
        // key for a stage beyond 20 gets written.
        Race(1, 20);
        Run("enter FinishLine");
        Assert.Equal(79000, PlayerPrefs.GetInt("Coins"));
        Assert.DoesNotContain("L21", Engine.Prefs.Keys);
    }

    [Fact]
    public void FailingShowsTheFailPanelAndSlowsTime()
    {
        Race(1, 1);
        Run("wait 7", "enter GameOver");
        Assert.False(Shown("GamePanal"));
        Assert.True(Shown("FailPanal"));
        Assert.Equal("ShowChaPing(1000)", LastCall);
        Assert.Equal(0, AudioListener.volume);
        Assert.Equal(0.02f, Time.timeScale);
        // The scale is reset by hand so that the heli timings below run at full speed.
        Time.timeScale = 1;
        // StillHeli sets the timer to 2 and it is back to 0 within 1.05 s. HeliActivator sets it
        // to 1 for between 14.9 and 15.1 s.
        Run("enter StillHeli");
        Assert.Equal(2, HeliTimer("Car1"));
        Run("wait 1.05");
        Assert.Equal(0, HeliTimer("Car1"));
        Run("enter HeliActivator", "wait 14.9");
        Assert.Equal(1, HeliTimer("Car1"));
        Run("wait 0.2");
        Assert.Equal(0, HeliTimer("Car1"));
        Run("hit DrumStoper1");
        Assert.False(Shown("DrumStoper"));
    }

    [Fact]
    public void CheckpointIsHiddenShowsTheNextAndPlaysAClip()
    {
        Race(1, 1);
        // Entering hides the checkpoint's renderer and its cylindr child and shows Checkpoint2.
        // The entry also plays one of the two checkpoint clips and shows Liberate for between 2.9
        // and 3.1 s.
        Run("enter Checkpoint1");
        Assert.True(Shown("Liberate"));
        Assert.False(Get<MeshRenderer>("Checkpoint1").enabled);
        Assert.False(Find("Checkpoint1").transform.Find("cylindr").gameObject.activeSelf);
        Assert.True(Shown("Checkpoint2"));
        var check = Get<Checkonoff>("Checkpoint1");
        Assert.Contains(Get<AudioSource>("Checkpoint1").lastOneShot, new[] { check.check1, check.check2 });
        Run("wait 2.9");
        Assert.True(Shown("Liberate"));
        Run("wait 0.2");
        Assert.False(Shown("Liberate"));
    }

    [Fact]
    public void WatchingAVideoResumesAtTheLastCheckpointOrTheStartTwice()
    {
        Race(2, 1);
        // The first two videos put the car back at the last checkpoint. Its body stays kinematic
        // for less than 0.6 s.
        Run("wait 7", "enter Checkpoint1", "enter GameOver", "click watchvideo.Watchvideo");
        AssertBackAt("Car2", "Checkpoint1");
        Run("wait 0.6");
        Assert.False(Get<Rigidbody>("Car2").isKinematic);
        Run("enter GameOver", "click watchvideo.Watchvideo");
        AssertBackAt("Car2", "Checkpoint1");
        Find("Car2").transform.position = new Vector3(5, 0, 5);
        // The third video only shows exceed and leaves the car where it was. The restartgameplay
        // button still resumes it afterwards.
        Run("wait 0.6", "enter GameOver", "click watchvideo.Watchvideo");
        Assert.True(Shown("FailPanal") && Shown("exceed"));
        Assert.Equal(new Vector3(5, 0, 5), Find("Car2").transform.position);
        Find("notAvailablePanel").SetActive(true);
        Run("click watchvideo.Back");
        Assert.False(Shown("exceed") || Shown("notAvailablePanel"));
        Run("click restartgameplay.Watchvideo");
        AssertBackAt("Car2", "Checkpoint1");
        Run("click GameManager.watchvideo");
        Assert.True(GameManager.watched);

        // With no checkpoint reached, a video resumes the car at the origin.
        Race(1, 1);
        Find("Car1").transform.position = new Vector3(5, 0, 5);
        Run("enter GameOver", "click watchvideo.Watchvideo");
        Assert.Equal(Vector3.zero, Find("Car1").transform.position);
        Assert.False(Shown("FailPanal"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void SteeringWheelSettingAlternatesWithTheAccelerometerOff()
    {
        Race(1, 1);
        Run("wait 7");
        // The accelerometer is forced on first. Each click must switch it off and flip the
        // steering-wheel flag.
        var settings = RCC_Settings.Instance;
        settings.useAccelerometerForSteering = true;
        Run("click ChangeControl.StearingOnOff");
        bool first = settings.useSteeringWheelForSteering;
        Assert.False(settings.useAccelerometerForSteering);
        Run("click ChangeControl.StearingOnOff");
        Assert.NotEqual(first, settings.useSteeringWheelForSteering);
        Assert.False(settings.useAccelerometerForSteering);
    }

    [Fact]
    public void CameraModeSwapsOrbitAndFollow()
    {
        Race(1, 1);
        // Each click swaps which of the two camera scripts is enabled.
        Run("wait 7", "click camerachange.change");
        Assert.True(Get<RCC_CameraOrbit>("RCCCamera").enabled);
        Assert.False(Get<RCC_Camera>("RCCCamera").enabled);
        Run("click camerachange.change");
        Assert.False(Get<RCC_CameraOrbit>("RCCCamera").enabled);
        Assert.True(Get<RCC_Camera>("RCCCamera").enabled);
    }

    [Fact]
    public void SlowZoneShowsTheCinematicCameraForAScaledSecondAndAFifth()
    {
        Race(1, 1);
        // The zone sets the time scale to 0.2. The cinematic camera goes away between 5.9 and 6.1
        // s of waiting, which at that scale is 1.18 to 1.22 s of game time.
        Run("wait 3.1", "enter SlowZone");
        Assert.True(Shown("CinematicCamera"));
        Assert.False(Shown("RCCCamera"));
        Assert.Equal(0.2f, Time.timeScale);
        Run("wait 5.9");
        Assert.True(Shown("CinematicCamera"));
        Run("wait 0.2");
        Assert.False(Shown("CinematicCamera"));
        Assert.True(Shown("RCCCamera"));
        Assert.Equal(1, Time.timeScale);
    }

    [Fact]
    public void KeyRReloadsTheRace()
    {
        Race(1, 1);
        var before = Find("GameManager");
        Run("key R");
        Assert.True(before == null);
        Assert.Equal("Race", Scene);
    }
}
