/*
 * Exercises the menu scene 1 and the splash scene 0. Covered are ControlScript on Garage copying
 * its inspector values into statics, spawning the saved car with options chosen through the GUI,
 * swapping cars, respawning, panels, choosing and loading levels, links, quitting and the play
 * service. Options clicked before the first frames still reach the car because it spawns on a
 * later pass; Wait(0.04f) runs two frames. A level counts as unlocked when its "levelN" key holds
 * 100. Platform calls such as OpenURL and Quit are checked through the lines written to the
 * console.
 */
using System.Linq;
using System.Reflection;
using TMPro;
using UnityEngine;
using UnityEngine.UI;
using Xunit;
using static Play;

public class MenuTests
{
    [Fact]
    public void SceneSetupCopiesTheInspectorValuesAndHidesTheTitleWithNoMenu()
    {
        Start(1);
        // noMenu and deger are both set before the first frame, so the setup pass sees them; deger
        // is set to 1 to prove that setup clears it.
        Get<ControlScript>("Garage").noMenu = true;
        ileriGit.deger = 1;
        Wait(0.04f);
        Assert.Equal("Horizontal", ControlScript.steerAxisStatic);
        Assert.Equal("Restart", ControlScript.restartButtonStatic);
        Assert.Equal(7, ControlScript.spawnPoint.y);
        Assert.Same(Get<CameraScript>("MainCamera"), ControlScript.camScript);
        Assert.Equal(100, ControlScript.tireMarkLength);
        Assert.Equal(0, ileriGit.deger);
        Assert.False(Named("Title").activeSelf);
        // With noMenu set, no car is spawned at all.
        Assert.DoesNotContain(Engine.scene, g => g.tag == "car");
        Assert.Equal(20, ControlScript.frameDelta, 3);
        Assert.Equal(1, ControlScript.fixedDelta, 3);
    }

    [Fact]
    public void TheSavedCarSpawnsWithTheChosenOptionsAndCameraAndHudFollowIt()
    {
        Start(1);
        // arabaSayisi selects the saved car; index 3 spawns the Monowheel.
        PlayerPrefs.SetInt("arabaSayisi", 3);
        // Each click steps one option before the car spawns: Auto Shift turns off and Boost Type
        // goes from 0 to 1.
        GUI.Click("Auto Shift : On");
        GUI.Click("Boost Type: 0");
        GUI.Click("Units: Imperial");
        Wait(0.04f);
        GameObject car = Car;
        Assert.Equal("Monowheel(Clone)", car.name);
        Assert.Equal(new Vector3(0, 7, 0), car.transform.position);
        VehicleParent settings = (VehicleParent)car.GetComponent(typeof(VehicleParent));
        Assert.False(settings.autoShift);
        Assert.Equal(1, settings.boostType);
        Assert.Same(car.transform, ControlScript.camScript.target);
        // The camera sits 3 units above and 6 behind the spawn point at (0, 7, 0).
        Assert.Equal(new Vector3(0, 10, -6), Named("MainCamera").transform.position);
        Assert.Same(car.transform, Get<HUDScript>("HUD").target);
        Assert.True(Named("HUD").activeSelf);
        Assert.Contains("label \"0 km/h\" (1088,648 150x30)", GUI.drawn);
        Assert.False(Named("Title").activeSelf);
    }

    [Theory]
    [InlineData(2, 5, 0.8f)]
    [InlineData(3, 3, 0.5f)]
    [InlineData(4, 3, 2)]
    public void BoostTypesTwoToFourRaiseBurnRateAndPowerToTheirFloors(int boostType, float burnRate, float power)
    {
        Start(1);
        // The Boost Type button can step only once before the first pass spawns the car.
        typeof(ControlScript).GetField("boostType", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(Get<ControlScript>("Garage"), boostType);
        // A single frame spawns the car with the boost type written by reflection, and the
        // expected burn rate and power are exact per type.
        Engine.Frame();
        VehicleParent settings = (VehicleParent)Car.GetComponent(typeof(VehicleParent));
        Assert.Equal(burnRate, settings.boostBurnRate);
        Assert.Equal(power, settings.boostPower);
    }

    [Fact]
    public void NextAndPreviousCarSwapTheCarWrapBetweenSevenAndZeroAndKeepOptionsCameraAndHud()
    {
        Start(1);
        GUI.Click("Auto Shift : On");
        Wait(0.04f);
        ControlScript garage = Get<ControlScript>("Garage");
        (string method, int saved, string car)[] steps =
        {
            ("sonrakiArabaGetir", 1, "Hatchback(Clone)"), ("oncekiArabaGetir", 0, "Sedan(Clone)"),
            ("oncekiArabaGetir", 7, "MonsterTruck(Clone)"), ("sonrakiArabaGetir", 0, "Sedan(Clone)"),
        };
        foreach (var step in steps)
        {
            garage.gameObject.SendMessage(step.method);
            Engine.Frame();
            Assert.Equal(step.saved, PlayerPrefs.GetInt("arabaSayisi"));
            Assert.Equal(step.car, Car.name);
            // Auto Shift was turned off before the first spawn and must stay off on every swapped
            // car.
            Assert.False(((VehicleParent)Car.GetComponent(typeof(VehicleParent))).autoShift);
            Assert.Same(Car.transform, ControlScript.camScript.target);
            Assert.Same(Car.transform, Get<HUDScript>("HUD").target);
        }
        // No particleparent object may be left behind after the swaps.
        Assert.DoesNotContain(Engine.scene, g => g.name == "particleparent");
    }

    [Fact]
    public void AFallenCarGoesBackToTheSpawnPointAndRestartReloads()
    {
        Start(1);
        Wait(0.04f);
        Car.transform.position = new Vector3(5, -100, 5);
        Engine.Frame();
        // At y = -100 the car is not yet respawned; at -400 it is, so the respawn threshold lies
        // between those heights.
        Assert.Equal(new Vector3(5, -100, 5), Car.transform.position);
        Car.transform.position = new Vector3(5, -400, 5);
        Car.rigidbody.velocity = new Vector3(0, -50, 0);
        Engine.Frame();
        Assert.Equal(new Vector3(0, 7, 0), Car.transform.position);
        // The respawn also clears the downward velocity of -50.
        Assert.Equal(Vector3.zero, Car.rigidbody.velocity);

        Time.timeScale = 0.5f;
        Input.Press("Restart");
        Engine.Frame();
        // Restart resets the slowed timeScale to 1 and loads scene 1 a second time.
        Assert.Equal(1, Time.timeScale);
        Assert.Equal(2, Count("scene 1 menu loaded"));
    }

    [Fact]
    public void WithNoMenuTheHudComesOnOnceTheCameraHasATarget()
    {
        Start(1);
        Get<ControlScript>("Garage").noMenu = true;
        Wait(0.04f);
        // With noMenu set, the HUD stays off until camScript has a target, and any transform will
        // do, here Title.
        Assert.False(Named("HUD").activeSelf);
        ControlScript.camScript.target = Named("Title").transform;
        Engine.Frame();
        Assert.True(Named("HUD").activeSelf);
        Assert.Same(Named("Title").transform, Get<HUDScript>("HUD").target);
    }

    [Fact]
    public void MenuPanelsOpenToggleAndHide()
    {
        Start(1);
        Engine.Frame();
        GameObject garage = Named("Garage");
        // mapSahnesiGetir shows the panel it is given and carSahnesiGetir hides it.
        garage.SendMessage("mapSahnesiGetir", Named("maplar"));
        Assert.True(Named("maplar").activeSelf);
        garage.SendMessage("carSahnesiGetir", Named("maplar"));
        Assert.False(Named("maplar").activeSelf);
        // Each "SahnesiGetir" message toggles its panel and "SahnesiGotur" always hides it. The
        // Credit messages act on the object named Credits.
        foreach (string panel in new[] { "Credit", "Score", "SignUp" })
        {
            GameObject shown = Named(panel == "Credit" ? "Credits" : panel);
            garage.SendMessage(panel + "SahnesiGetir", shown);
            Assert.True(shown.activeSelf);
            garage.SendMessage(panel + "SahnesiGetir", shown);
            Assert.False(shown.activeSelf);
            garage.SendMessage(panel + "SahnesiGetir", shown);
            garage.SendMessage(panel + "SahnesiGotur", shown);
            Assert.False(shown.activeSelf);
        }
    }

    [Fact]
    public void AChosenUnlockedLevelShowsTheLoadingImageAndLoads()
    {
        Start(1);
        Engine.Frame();
        PlayerPrefs.SetInt("level2", 100);
        // Saving level2 as 100 unlocks it. yarisaBasla records the choice in sonOynananLevel,
        // shows the image at once and loads build index 3 on the next frame, one more than the
        // level number.
        Named("Garage").SendMessage("LevelNumarasiAta", 2);
        Named("Garage").SendMessage("yarisaBasla", Named("LoadingImg"));
        Assert.Equal(2, PlayerPrefs.GetInt("sonOynananLevel"));
        Assert.True(Named("LoadingImg").activeSelf);
        Engine.Frame();
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void ALockedLevelLoadsNothingAndNoChoiceStartsLevelOne()
    {
        Start(1);
        Engine.Frame();
        Named("Garage").SendMessage("LevelNumarasiAta", 2);
        Named("Garage").SendMessage("yarisaBasla", Named("LoadingImg"));
        Engine.Frame();
        // Level 2 was never saved, so the scene stays at 1 and the image stays hidden.
        Assert.Equal(1, Application.loadedLevel);
        Assert.False(Named("LoadingImg").activeSelf);

        // Level 0 means nothing was chosen: scene 2 loads, and the menu has already saved level1
        // as 100.
        Named("Garage").SendMessage("LevelNumarasiAta", 0);
        Named("Garage").SendMessage("yarisaBasla", Named("LoadingImg"));
        Engine.Frame();
        Assert.Equal(2, Application.loadedLevel);
        Assert.Equal(100, PlayerPrefs.GetInt("level1"));
    }

    [Fact]
    public void LinksOpenTheirUrlAndExitQuits()
    {
        Start(1);
        Engine.Frame();
        Named("Garage").SendMessage("siteAc", "http://example.org");
        Named("Garage").SendMessage("rastgeleSiteGetir");
        Named("Garage").SendMessage("Exit");
        string[] lines = Output.ToString().Split('\n').Select(l => l.Trim()).ToArray();
        Assert.Contains("OpenURL http://example.org", lines);
        // rastgeleSiteGetir opens exactly one randomly chosen watch URL.
        Assert.Single(lines, l => l.StartsWith("OpenURL http://www.youtube.com/watch?v="));
        Assert.Contains("Quit", lines);
    }

    [Fact]
    public void LevelLocksHideTheImageOfEverySavedLevel()
    {
        Start(1);
        Engine.Frame();
        Assert.True(Named("kilitImg2").activeSelf);
        // The menu saves level1 as 100 on its first frame, while level2's lock image stays
        // visible.
        Assert.Equal(100, PlayerPrefs.GetInt("level1"));
        PlayerPrefs.SetInt("level2", 100);
        // Calling Scenes.Start directly reloads the menu without Play's clearing of PlayerPrefs,
        // so the saved level2 hides its lock.
        Scenes.Start(1);
        Engine.Frame();
        Assert.False(Named("kilitImg2").activeSelf);
    }

    [Fact]
    public void BestScoreShowsTheSavedScore()
    {
        Start(1);
        // The score is saved before the first frame, so the label reads it on that frame.
        PlayerPrefs.SetInt("yuksekSkor", 42);
        Engine.Frame();
        Assert.Equal("Best Skor : 42", Get<Text>("BestScore").text);
    }

    [Fact]
    public void SplashAsksForTheBannerAndLoadsTheMenuAfterItsWait()
    {
        Start(0);
        Time.timeScale = 0.5f;
        // With timeScale at 0.5, the banner is asked for by 1.6 seconds of frames and the menu
        // loads between 1.6 and 1.8.
        Wait(1.6f);
        Assert.Contains("ad banner asked for", Output.ToString());
        Assert.Equal(0, Application.loadedLevel);
        Wait(0.2f);
        Assert.Equal(1, Application.loadedLevel);
    }

    [Fact]
    public void LoadingIndicatorsAreDrawnWhileALevelLoads()
    {
        Start(1);
        Engine.Frame();
        Assert.DoesNotContain("texture (480,270 320x180)", GUI.drawn);
        Named("Garage").SendMessage("yarisaBasla", Named("LoadingImg"));
        Engine.Frame();
        Assert.Contains("texture (480,270 320x180)", GUI.drawn);
        Assert.Contains("texture (20,40 60x20)", GUI.drawn);
        // A value of -1 matches Unity's SleepTimeout.NeverSleep, so the screen stays on while the
        // level loads.
        Assert.Equal(-1, Screen.sleepTimeout);
    }

    [Fact]
    public void ConnectReachesThePlayServiceAndItsCallbacksLog()
    {
        Start(1);
        GUI.Click("Connect");
        Engine.Frame();
        // The connected line comes from Connect plus one frame; the disconnected line comes from
        // sending PlayerDisconected directly.
        Named("PlayService").SendMessage("PlayerDisconected");
        Assert.Contains("Player Connected Event received", Output.ToString());
        Assert.Contains("Player Disconected Event received", Output.ToString());
    }
}
