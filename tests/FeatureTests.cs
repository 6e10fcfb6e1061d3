/*
 * Drives a freshly booted game, one test per game feature, through the host commands that
 * GameTest.Run passes on. Each test checks the lines the engine, audio, ad and java layers print,
 * which scene is loaded, and the state of named objects, stored prefs and StaticVariables. Every
 * test starts from the main menu that the base constructor boots to, and the boot field holds that
 * boot's log. Where a press must span frames, a test feeds Input and calls Engine.Frame itself
 * rather than using a single command.
 */
using System.Linq;
using UnityEngine;
using Xunit;

/// <summary>One test for each thing the game does, through the example's scenes and commands.</summary>
public class FeatureTests : GameTest
{
    [Fact]
    public void BootResetsAlterAdAndOpensTheMainMenu()
    {
        // PlayerPrefs holds nothing until it is set, so the -1 default tells a stored 0 from a
        // missing key: boot must have written AlterAd as 0.
        Assert.Equal(0, PlayerPrefs.GetInt("AlterAd", -1));
        Assert.Contains("engine: LoadLevel MainMenuScene", boot);
        Assert.Equal("MainMenuScene", Scene);
    }

    [Fact]
    public void MainMenuPlaysMusicAsksForAdsOrbitsTogglesSoundAndOpensItsTargets()
    {
        Assert.Contains("audio: Play music on HudCamera", boot);
        Assert.Contains("ad: AdmobAddsCalling.InitBannerTopLeft", boot);
        Assert.Contains("ad: AdsControllerScript.SwitchMainmenuAds", boot);
        Assert.Equal("Sound", Find("Sound").GetComponent<SpriteRenderer>().sprite.name);
        var camera = At("MainCamera").position;
        Run("wait 1");
        // Positions are compared as two-decimal strings, so the camera must move at least 0.005 on
        // some axis in the second. It must also keep its distance from the world origin to three
        // places, as an orbit about that origin would.
        Assert.NotEqual(camera.ToString(), At("MainCamera").position.ToString());
        Assert.Equal(camera.magnitude, At("MainCamera").position.magnitude, 3);

        Assert.Contains("audio: Stop music on HudCamera", Run("click Sound"));
        Assert.False(StaticVariables.soundsEnabled);
        Assert.Equal("Mute", Find("Sound").GetComponent<SpriteRenderer>().sprite.name);
        Assert.Contains("engine: OpenURL https://play.google.com/store/apps/details?id=com.example.dino.simulator", Run("click RateUs"));
        // Escape on the main menu asks for the exit dialog and an ad in the same command.
        var escape = Run("key Escape");
        Assert.Contains("java: com.unity.exitdialog.MainActivity.ShowExitDialog()", escape);
        Assert.Contains("ad: UnityAdsHelper.ShowAd", escape);
        Run("click Play");
        Assert.Equal("DinoSelection", Scene);
    }

    [Fact]
    public void DinoPickerStepsTheIdGlidesTheCameraAndLeaves()
    {
        Run("load DinoSelection", "click Forward", "wait 1");
        Assert.Equal(2, StaticVariables.DinoId);
        // The wait lets the camera glide part of the way, so any local x inside this band passes
        // rather than one exact end point.
        Assert.InRange(At("MainCamera").localPosition.x, 390, 426.31f);
        Run("click Backward");
        Assert.Equal(1, StaticVariables.DinoId);
        Run("click Select");
        Assert.Equal("ModeSelection", Scene);
        Run("load DinoSelection", "click Back");
        Assert.Equal("MainMenuScene", Scene);
        Run("load DinoSelection", "key Escape");
        Assert.Equal("MainMenuScene", Scene);
    }

    /// <summary>
    /// Each row loads ModeSelection afresh, and Escape must lead where Back does.
    /// </summary>
    [Theory]
    [InlineData("click FreeMode", "FreeModeScene")]
    [InlineData("click Challenge", "LevelSelection")]
    [InlineData("click Back", "DinoSelection")]
    [InlineData("key Escape", "DinoSelection")]
    public void ModePickerOpensEachTarget(string command, string scene)
    {
        Run("load ModeSelection", command);
        Assert.Equal(scene, Scene);
    }

    [Fact]
    public void LevelGridUnlocksTheFirstLevelOnAFirstRunAndOpensIt()
    {
        // On a first run UnlockedLevels is unset until the grid loads and stores 1. Only Cover1 is
        // hidden, and Level2's collider is off so it cannot be hit.
        Run("load LevelSelection");
        Assert.Equal(1, PlayerPrefs.GetInt("UnlockedLevels"));
        Assert.False(Find("Cover1").activeSelf);
        Assert.True(Find("Cover2").activeSelf);
        Assert.False(Find("Level2").GetComponent<BoxCollider>().enabled);
        Run("click Level1");
        Assert.Equal(1, PlayerPrefs.GetInt("SelectedLevel"));
        Assert.Equal("Level1", Scene);
        Run("load LevelSelection", "click Back");
        Assert.Equal("ModeSelection", Scene);
        Run("load LevelSelection", "key Escape");
        Assert.Equal("ModeSelection", Scene);
    }

    [Fact]
    public void FreeModeShowsTheChosenDinosaurAndTheJoystickDrivesIt()
    {
        // Set before the load, since the scene's choice of dinosaur is checked right after
        // loading.
        StaticVariables.DinoId = 3;
        Run("load FreeModeScene");
        Assert.Equal(new[] { false, false, true }, new[] { "Dino1", "Dino2", "Dino3" }.Select(n => Find(n).activeSelf));
        var start = At("Dino3").position;
        Run("drag Joystick 40 0 1");
        Assert.True(Vector3.Distance(start, At("Dino3").position) > 0.5f);
        var behind = At("MainCamera").position - At("Pivot3").position;
        // y is zeroed so only the flat distance from camera to pivot is checked, 10 to three
        // places.
        Assert.Equal(10, new Vector3(behind.x, 0, behind.z).magnitude, 3);
    }

    [Fact]
    public void TimedLevelRunsTheClockFromOkAndIsWonAtItsPoints()
    {
        StaticVariables.DinoId = 2;
        Run("load LevelSelection", "click Level1");
        Assert.True(Find("Dino2").activeSelf);
        Assert.False(Find("Dino1").activeSelf);
        // The buttons stay hidden until OK closes the objective overlay.
        Assert.False(Find("Buttons").activeSelf);
        Run("click OK", "wait 2");
        Assert.False(Find("Objective").activeSelf);
        Assert.True(Find("Buttons").activeSelf);
        // The clock showed 01:00 before OK (see RuleTests) and counts down only from the press.
        Assert.Equal("00:57", Find("TimeText").GetComponent<TextMesh>().text);

        // Scoring 5 wins Level1 at once: the game-over ad is asked, the dinosaur idles and level 2
        // unlocks.
        Assert.Contains("ad: AdsControllerScript.SwitchGameOverAds", Run("score 5"));
        Assert.Equal("5", Find("ScoreText").GetComponent<TextMesh>().text);
        Assert.Equal("idle", Find("Dino2").animation.playing);
        Assert.Equal(2, PlayerPrefs.GetInt("UnlockedLevels"));
        // The success screen is still hidden at 1.9 s and shown by 2.1 s, so it follows the win by
        // about two seconds.
        Run("wait 1.9");
        Assert.False(Find("ObjSuccess").activeSelf);
        Run("wait 0.2");
        Assert.True(Find("ObjSuccess").activeSelf);
    }

    [Fact]
    public void PauseOverlayAsksForAnAdAndHidesResumesRestartsOrLeaves()
    {
        Run("load Level1", "click OK");
        Assert.Contains("ad: Chartboost.showInterstitial(Default)", Run("pause"));
        Assert.False(Find("Buttons").activeSelf);
        Run("click NotNow");
        Assert.False(Find("PauseScreen").activeSelf);
        Assert.True(Find("Buttons").activeSelf);
        // Restart reloads Level1, which opens on its objective overlay again.
        Assert.Contains("engine: LoadLevel Level1", Run("pause", "click Restart"));
        Assert.True(Find("Objective").activeSelf);
        Run("pause", "click MainMenu");
        // Leaving through MainMenu must also clear the pause flag, or the next level would start
        // paused.
        Assert.False(StaticVariables.game_Pause);
        Assert.Equal("MainMenuScene", Scene);
    }

    [Fact]
    public void SuccessScreenAsksForAnAdAndNextOpensTheLevelGrid()
    {
        Run("load Level1", "click OK");
        Assert.Contains("ad: AdmobAddsCalling.showInterstitail", Run("score 5", "wait 2.1"));
        Run("click Next");
        Assert.Equal("LevelSelection", Scene);
    }

    [Fact]
    public void FailScreenAsksForAnAdAndRetriesOrLeaves()
    {
        Run("load Level1", "click OK");
        // With the target cut to half a second after OK, the one-second wait runs the clock out
        // and the fail screen's ad is asked.
        Find("Level").GetComponent<MainScript>().targetTime = 0.5f;
        Assert.Contains("ad: AdmobAddsCalling.showInterstitail", Run("wait 1"));
        Assert.Contains("engine: LoadLevel Level1", Run("click Retry"));
        Run("click OK");
        // Set again for the reloaded level before the second timeout.
        Find("Level").GetComponent<MainScript>().targetTime = 0.5f;
        Run("wait 1", "click FailMainMenu");
        Assert.Equal("MainMenuScene", Scene);
    }

    [Fact]
    public void MouseJoystickOnDesktopTurnsAndWalksTheDinosaurAndReleaseIdles()
    {
        Run("load Level1", "click OK", "platform desktop");
        var start = At("Dino1").position;
        // The press lands at the stick's rest point in its own frame, and only then does the held
        // mouse move.
        Input.mousePosition = Stick(0, 0);
        Input.SetMouseButton(true);
        Engine.Frame();
        Input.mousePosition = Stick(40, 0);
        Run("wait 1");
        // The rest point is 0.1 and the knob moves in fractions of the 960-pixel screen width: 40
        // pixels gives 0.1 + 40/960 ≈ 0.1417.
        Assert.Equal(0.1f + 40f / 960, At("Joystick").position.x, 4);
        Assert.Equal("walk", Find("Dino1").animation.playing);
        // Any yaw from 1 to 359 degrees shows the dinosaur has turned away from its start.
        Assert.InRange(At("Dino1").eulerAngles.y, 1, 359);
        Assert.True(Vector3.Distance(start, At("Dino1").position) > 0.5f);
        Input.SetMouseButton(false);
        Engine.Frame();
        Assert.Equal(0.1f, At("Joystick").position.x, 4);
        Assert.Equal("idle", Find("Dino1").animation.playing);
        Run("platform android");
        // Back on Android only touches count: Began sets the moving flag and Ended clears it.
        Touch(Stick(0, 0), TouchPhase.Began);
        Assert.True(StaticVariables.isHorseMoving);
        Touch(Stick(0, 0), TouchPhase.Ended);
        Assert.False(StaticVariables.isHorseMoving);
    }

    [Fact]
    public void TouchJoystickTurnsAndWalksTheDinosaurAndReleaseIdles()
    {
        Run("load FreeModeScene");
        var start = At("Dino1").position;
        Touch(Stick(0, 0), TouchPhase.Began);
        // Sixty Moved frames give the walk time to carry the dinosaur over half a unit.
        Touch(Stick(40, 0), TouchPhase.Moved, 60);
        Assert.Equal(0.1f + 40f / 960, At("Joystick").position.x, 4);
        Assert.Equal("walk", Find("Dino1").animation.playing);
        Assert.InRange(At("Dino1").eulerAngles.y, 1, 359);
        Assert.True(Vector3.Distance(start, At("Dino1").position) > 0.5f);
        Touch(Stick(40, 0), TouchPhase.Ended);
        Engine.Frame();
        Assert.Equal(0.1f, At("Joystick").position.x, 4);
        Assert.Equal("idle", Find("Dino1").animation.playing);
        // A second finger holds the stick while the first lifts.
        Input.touches.Add(new Touch { position = Stick(0, 300), phase = TouchPhase.Began });
        Input.touches.Add(new Touch { position = Stick(0, 0), phase = TouchPhase.Began, fingerId = 1 });
        // Input clears its touches after every frame, so the next frame lists only finger 1. The
        // knob follows it to 40 pixels even though finger 0 began first, 300 pixels above the
        // stick.
        Engine.Frame();
        Input.touches.Add(new Touch { position = Stick(40, 0), phase = TouchPhase.Moved, fingerId = 1 });
        Engine.Frame();
        Assert.Equal(0.1f + 40f / 960, At("Joystick").position.x, 4);
    }

    [Fact]
    public void CameraTrailsThePivotWithDampedYawAndHeightAndLooksAtIt()
    {
        Run("load FreeModeScene", "wait 5");
        var camera = At("MainCamera");
        var pivot = At("Pivot1").position;
        // After five seconds the camera has settled at pivot + (0, 5, -10) to two decimals, facing
        // the pivot.
        Assert.Equal((pivot + new Vector3(0, 5, -10)).ToString(), camera.position.ToString());
        Assert.Equal((pivot - camera.position).normalized.ToString(), camera.forward.ToString());
        At("Dino1").Rotate(new Vector3(0, 90, 0));
        Run("wait 0.02");
        // A 90-degree yaw swings the behind offset from (0, 0, -10) toward (-10, 0, 0). After 0.02
        // s damping has moved x only part way, between -1 and -0.1.
        Assert.InRange(camera.position.x - pivot.x, -1, -0.1f);
    }

    [Fact]
    public void FAsksForAScreenshotAtFourTimes()
    {
        // The lowercase key name still matches KeyCode.F, and the capture is asked at four times
        // size.
        Assert.Contains("engine: CaptureScreenshot Screenshot.png at 4x", Run("key f"));
    }

    [Fact]
    public void BackKeyInFreeModeLetsStartAppTryThenQuits()
    {
        Assert.Contains("ad: StartAppWrapper.loadAd", Run("load FreeModeScene"));
        var back = Run("key Escape");
        Assert.Contains("ad: StartAppWrapper.onBackPressed(Joystick): none shown", back);
        Assert.Contains("engine: Quit", back);
        // host.Run returns false once Quit has been asked, so no further command is run.
        Assert.False(host.Run("state"));
    }

    [Fact]
    public void SpriteButtonShowsItsPressWhileHeldAndFiresUpOnRelease()
    {
        Run("load DinoSelection");
        var forward = Find("Forward");
        var at = Host.ScreenPoint(forward);
        // The press holds the button down across frames without releasing it.
        Touch(at, TouchPhase.Began);
        Assert.Equal("Forward pressed", forward.GetComponent<SpriteRenderer>().sprite.name);
        // Run returns everything printed since the last Run, so this includes the click from the
        // press frame above. Meanwhile the button shrinks to half scale.
        Assert.Contains("audio: PlayOneShot click", Run("wait 0.5"));
        Assert.Equal(0.5f, forward.transform.localScale.x, 2);
        Touch(at, TouchPhase.Ended);
        Assert.Equal(2, StaticVariables.DinoId);
        Assert.Equal("Forward", forward.GetComponent<SpriteRenderer>().sprite.name);
        Run("wait 1");
        // A second after release the scale is back at 1.
        Assert.Equal(1, forward.transform.localScale.x, 2);
        Run("platform desktop", "click Select");
        Assert.Equal("ModeSelection", Scene);
    }
}
