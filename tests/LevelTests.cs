/*
 * Exercises the level scenes through Play's helpers: the countdown, the driving messages sent to
 * GlobalControl, the touch wheel, pausing, how a run ends and collisions. Each test builds a scene
 * from empty PlayerPrefs, steps frames with Wait or Engine.Frame, then reads named scene objects
 * or static fields such as ileriGit.frenBasildiMi and ileriGit.deger. Handlers are reached by name
 * through SendMessage, so a misspelled method name still compiles. The tests share static fields,
 * and Play turns off parallel runs for the whole assembly.
 */
using TMPro;
using UnityEngine;
using Xunit;
using static Play;

public class LevelTests
{
    // A level after its countdown, with the brake released at GO.
    private static void Race(int scene = 2)
    {
        Start(scene);
        // Wait steps 0.02 seconds per frame, so 3.1 seconds is about 155 frames, just past the
        // three seconds at which the first test sees GO.
        Wait(3.1f);
    }

    /// <summary>
    /// The handler is looked up by its string name at run time, so renaming a handler breaks these
    /// tests without any compile error.
    /// </summary>
    private static void Send(string method) { Named("GlobalControl").SendMessage(method); }

    /// <summary>
    /// The tests treat this value as degrees: -90 after a quarter turn, 0 when centred and -500 at
    /// the limit.
    /// </summary>
    private static float Wheel { get { return Get<direksiyon>("GlobalControl").EgimiAl(); } }

    /// <summary>
    /// Each call sets finger 0 and runs exactly one frame, so every phase change is handled before
    /// the next touch is set.
    /// </summary>
    private static void Touch(float x, float y, TouchPhase phase)
    {
        Input.SetTouch(0, new Vector2(x, y), phase);
        Engine.Frame();
    }

    [Fact]
    public void CountdownShowsThreeTwoOneThenGoAndReleasesTheBrakeOnce()
    {
        Start(2);
        // The first frame must show "3" with the audio paused and the brake held.
        Engine.Frame();
        Assert.True(AudioListener.pause);
        Assert.Equal("3", Get<TextMeshProUGUI>("Text321").text);
        Assert.True(ileriGit.frenBasildiMi);
        // At 1.55 seconds the text has reached "1" and the audio is playing again.
        Wait(1.55f);
        Assert.False(AudioListener.pause);
        Assert.Equal("1", Get<TextMeshProUGUI>("Text321").text);
        // 1.55 plus 1.45 gives 3.0 seconds: GO shows, the brake is released and the timer has
        // begun counting down from 0:59.
        Wait(1.45f);
        Assert.Equal("<color=green>G O !</color>", Get<TextMeshProUGUI>("Text321").text);
        Assert.StartsWith("0:59.", Get<TextMeshProUGUI>("TimerText").text);
        Assert.False(ileriGit.frenBasildiMi);
        // Holding the brake again and stepping one frame checks that GO releases it only once, not
        // on every frame.
        ileriGit.frenBasildiMi = true;
        Engine.Frame();
        Assert.True(ileriGit.frenBasildiMi);
        // While paused, the timer text loses its fractional part.
        Input.Press("escape");
        Wait(0.5f);
        Assert.Equal("0:59", Get<TextMeshProUGUI>("TimerText").text);
    }

    [Fact]
    public void GasDrivesTheCarAndTheHeldBrakeLightsTheBrakeLights()
    {
        Race();
        Send("gazaBas");
        Wait(1);
        // Speed is the car's z velocity, so one second of gazaBas must carry the car beyond z = 3
        // at more than 7 units per second.
        Assert.True(Car.transform.position.z > 3 && Speed > 7);
        Send("freneBas");
        Engine.Frame();
        Assert.True(ileriGit.frenBasildiMi);
        Assert.True(Named("solStop").renderer.enabled && Named("sagStop").renderer.enabled);
        // freneBasma works with no frame in between, clearing both the flag and the two stop-light
        // renderers.
        Send("freneBasma");
        Assert.False(ileriGit.frenBasildiMi);
        Assert.False(Named("solStop").renderer.enabled || Named("sagStop").renderer.enabled);
    }

    [Fact]
    public void ReverseDrivesBackTheBrakeStopsTheCarAndNitroDrivesHarder()
    {
        Race();
        Send("geriGazaBas");
        Wait(1);
        Assert.True(Speed < 0);
        Send("freneBas");
        Wait(1);
        // A held brake brings the z velocity down to exactly 0 within one second, even from
        // reverse.
        Assert.Equal(0, Speed);
        Send("freneBasma");
        Send("gazaBas");
        Wait(1);
        float plain = Speed;
        Send("nosAktifEt");
        Wait(1);
        // The nitro second must add more than 1.4 times the plain speed: for a plain speed of 10,
        // the speed must end above 24.
        Assert.True(Speed - plain > plain * 1.4f);
        Send("nosPasifEt");
        // nosPasifEt resets ileriGit.deger to 0 at once.
        Assert.Equal(0, ileriGit.deger);
    }

    [Fact]
    public void TheWheelTurnsWithTheTouchTurnsTheCarAndReturnsToCentre()
    {
        Race();
        Send("gazaBas");
        // The drag runs from (112, 200) to (200, 112), a quarter turn about the wheel, which gives
        // -90 degrees.
        Touch(112, 200, TouchPhase.Began);
        Touch(200, 112, TouchPhase.Moved);
        Assert.Equal(-90, Wheel, 0);
        Assert.Contains("texture (15,510 195x195) rotated 90", GUI.drawn);
        Wait(2);
        // Two seconds with gas and the wheel held must move the car sideways past x = 0.5.
        Assert.True(Car.transform.position.x > 0.5f);
        Touch(200, 112, TouchPhase.Ended);
        // Once the touch ends, 0.3 seconds (about 15 frames) is enough to bring the wheel back to
        // exactly 0.
        Wait(0.3f);
        Assert.Equal(0, Wheel);
    }

    [Fact]
    public void TheWheelStopsAtItsLimitAndIgnoresATouchOffIt()
    {
        Race();
        // A touch at (600, 400) lies off the wheel, so dragging it leaves the angle at 0.
        Touch(600, 400, TouchPhase.Began);
        Touch(700, 300, TouchPhase.Moved);
        Assert.Equal(0, Wheel);
        Touch(600, 400, TouchPhase.Ended);
        Touch(112, 200, TouchPhase.Began);
        // The finger circles (112.5, 112.5) at radius 80 in steps of 10 degrees. 72 steps make two
        // full turns, 720 degrees, but the wheel stops at -500.
        for (int i = 1; i <= 72; i++)
        {
            float angle = (i * 10 + 5) * Mathf.Deg2Rad;
            Touch(112.5f + 80 * System.MathF.Sin(angle), 112.5f + 80 * System.MathF.Cos(angle), TouchPhase.Moved);
        }
        Assert.Equal(-500, Wheel);
    }

    [Fact]
    public void EscapeAndThePauseButtonPauseAndResume()
    {
        Race();
        Input.Press("escape");
        Engine.Frame();
        Assert.True(Get<pauseMenu>("GlobalControl").paused);
        // Pausing sets timeScale to 0.00001 rather than to 0.
        Assert.Equal(0.00001f, Time.timeScale);
        Assert.True(AudioListener.pause && Named("PausePanel").activeSelf);
        // pauseResumeOnclick toggles the pause, so the second call pauses again and resumeOnClick
        // undoes it.
        Send("pauseResumeOnclick");
        Assert.Equal(1, Time.timeScale);
        Assert.False(AudioListener.pause || Named("PausePanel").activeSelf);
        Send("pauseResumeOnclick");
        Send("resumeOnClick");
        Assert.Equal(1, Time.timeScale);
        Send("restartLevel");
        Engine.Frame();
        // The first Start printed one load line, so a count of 2 proves restartLevel reloaded
        // scene 2.
        Assert.Equal(2, Count("scene 2 level1 loaded"));
        Send("exit");
        Engine.Frame();
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void EscapeIsIgnoredOnceTheRunHasEnded()
    {
        Race();
        // With oyunBittiMi set, escape neither pauses nor changes timeScale.
        Get<pauseMenu>("GlobalControl").oyunBittiMi = true;
        Input.Press("escape");
        Engine.Frame();
        Assert.Equal(1, Time.timeScale);
        Assert.False(Get<pauseMenu>("GlobalControl").paused);
    }

    [Fact]
    public void TimeUpWithTheTargetReachedCompletesTheLevelAndNextLevelLoadsTheNext()
    {
        Start(2);
        // Baslangic is set before the first frame, so the run lasts 5 seconds instead of the usual
        // count.
        Get<sayac>("GeriyeSayim").Baslangic = 5;
        Wait(5.1f);
        Assert.True(Named("NextLevelMenu").activeSelf);
        // At time-up, scene 2 counts as completed with no driving, and its level2 key is saved as
        // 100.
        Assert.Equal(100, PlayerPrefs.GetInt("level2"));
        Assert.False(Get<ileriGit>("GlobalControl").enabled);
        Assert.DoesNotContain(Engine.scene, g => g.name == "Fren" && g.activeSelf);
        Assert.True(ileriGit.frenBasildiMi);
        Assert.Equal(0, ileriGit.deger);
        Wait(1);
        // reklamSayisi is counted up only after a further second.
        Assert.Equal(1, PlayerPrefs.GetInt("reklamSayisi"));
        Send("nextLevel");
        Engine.Frame();
        // From scene 2, nextLevel loads build index 3.
        Assert.Equal(3, Application.loadedLevel);
    }

    [Fact]
    public void TimeUpWithoutTheTargetShowsGameOverTwoSecondsLater()
    {
        Start(3);
        Get<sayac>("GeriyeSayim").Baslangic = 5;
        // Time-up comes at 5 seconds and the panel at 7: at 6.5 the run has ended but the panel is
        // still hidden, and at 7.2 it shows.
        Wait(6.5f);
        Assert.True(Get<pauseMenu>("GlobalControl").oyunBittiMi);
        Assert.False(Named("GameOverPanel").activeSelf);
        Wait(0.7f);
        Assert.True(Named("GameOverPanel").activeSelf);
        Assert.False(Named("NextLevelMenu").activeSelf);
        Send("nextLevel");
        Engine.Frame();
        // On game over, nextLevel goes to scene 0 instead of the following level.
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void HittingTheBoxEndsTheRunAsGameOverAndPauses()
    {
        Race();
        Engine.Collide(Car, Named("Kutu"));
        Engine.Frame();
        pauseMenu pause = Get<pauseMenu>("GlobalControl");
        // Hitting the box ends the run and pauses it, but does not mark the level completed.
        Assert.True(pause.oyunBittiMi && pause.paused && !pause.bolumTamamlandiMi);
        Assert.Equal(0.00001f, Time.timeScale);
        Assert.False(Named("Fren").activeSelf);
    }

    [Fact]
    public void OnlyACarHittingTheFinishPrintsIt()
    {
        Race();
        // Another object touching Finish prints nothing; only the car's collision logs the line.
        Engine.Collide(Named("Kutu"), Named("Finish"));
        Assert.DoesNotContain("oyun tamamlandi", Output.ToString());
        Engine.Collide(Car, Named("Finish"));
        Assert.Contains("oyun tamamlandi", Output.ToString());
    }

    [Fact]
    public void TheCurveSignScrollsItsTexture()
    {
        Start(2);
        Wait(2);
        // The sign's horizontal texture offset tracks Time.time times 0.5, checked to 4 decimal
        // places.
        Assert.Equal(Time.time * 0.5f, Named("CurveSign").renderer.material.GetTextureOffset("_MainTex").x, 4);
    }
}
