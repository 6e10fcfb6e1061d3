/*
 * Pins down single rules of the game, each through a path the feature tests leave untaken: the
 * unlock limits, the clock and its once-per-load timeout, locked and disabled buttons, aspect
 * stretching, arrow visibility, knob travel and muting. To reach each case, tests change stored
 * prefs, tags or MainScript.targetTime between host commands.
 */
using UnityEngine;
using Xunit;

/// <summary>The rules the features rest on, each where it takes a path no feature test takes.</summary>
public class RuleTests : GameTest
{
    /// <summary>
    /// Row (2, 5, 5): winning Level2 with five unlocked must not drop the count to 3. Row (10, 10,
    /// 10): winning the tenth keeps 10, not 11. The score is 5 times the level number.
    /// </summary>
    [Theory]
    [InlineData(2, 5, 5)]
    [InlineData(10, 10, 10)]
    public void WinningNeverLowersTheUnlockedLevelsNorRaisesThemPastTen(int selected, int unlocked, int expected)
    {
        PlayerPrefs.SetInt("SelectedLevel", selected);
        PlayerPrefs.SetInt("UnlockedLevels", unlocked);
        Run("load Level" + selected, "click OK", "score " + 5 * selected);
        Assert.Equal(expected, PlayerPrefs.GetInt("UnlockedLevels"));
    }

    [Fact]
    public void TimeOutFailsOncePerLoadAndTheClockStopsUnderOverlaysAtNoLessThanZero()
    {
        Run("load Level1", "wait 2");
        Assert.Equal("01:00", Find("TimeText").GetComponent<TextMesh>().text);
        Run("click OK", "pause", "wait 2");
        // Before OK the clock holds at 01:00. After OK only the moment before pause runs it, so
        // two paused seconds still show 00:59.
        Assert.Equal("00:59", Find("TimeText").GetComponent<TextMesh>().text);
        Run("click NotNow");
        Find("Level").GetComponent<MainScript>().targetTime = 0.5f;
        var failed = Run("wait 2");
        // The timeout lasts many frames, yet the game-over ad is asked once and addcount rises by
        // one. The clock stops at 00:00 rather than going below.
        Assert.Single(System.Text.RegularExpressions.Regex.Matches(failed, "SwitchGameOverAds"));
        Assert.Equal(1, StaticVariables.addcount);
        Assert.Equal("00:00", Find("TimeText").GetComponent<TextMesh>().text);
        Run("click Retry", "click OK");
        Find("Level").GetComponent<MainScript>().targetTime = 0.5f;
        Run("wait 2");
        // After Retry the timeout counts again, so the once-only guard resets with each load.
        Assert.Equal(2, StaticVariables.addcount);
    }

    [Fact]
    public void ALockedLevelTakesNoPressAndARaceToItOpensNothing()
    {
        Assert.DoesNotContain("PlayOneShot", Run("load LevelSelection", "click Level2"));
        Assert.Equal("LevelSelection", Scene);
        PlayerPrefs.SetInt("UnlockedLevels", 2);
        Run("load LevelSelection");
        PlayerPrefs.SetInt("UnlockedLevels", 1);
        // The grid was built with two unlocked, so Level2 takes the press and clicks, but the
        // count read at press time is 1 and no level opens.
        Assert.Contains("PlayOneShot", Run("click Level2"));
        Assert.Equal("LevelSelection", Scene);
    }

    [Fact]
    public void OnAndroidAButtonNeedsItsTagAndADisabledButtonFiresNothing()
    {
        Run("load ModeSelection");
        Find("Challenge").tag = "Untagged";
        Run("click Challenge");
        Assert.Equal("ModeSelection", Scene);
        Find("FreeMode").GetComponent<DialogButton>().SetDisable(true);
        Assert.DoesNotContain("PlayOneShot", Run("click FreeMode"));
        Assert.Equal("ModeSelection", Scene);
        // On desktop the untagged Challenge still opens its grid, so the tag matters only on
        // Android.
        Run("platform desktop", "click Challenge");
        Assert.Equal("LevelSelection", Scene);
    }

    [Fact]
    public void ButtonsStretchForTheScreensAspect()
    {
        Run("screen 1920 1080", "load ModeSelection");
        // 640/960 × 1920/1080 ≈ 1.185, giving x scale 1.185 and x position 3.556. At the default
        // 960x640 the product is 1.
        float stretch = 640f / 960 * (1920f / 1080);
        Assert.Equal(stretch, At("Challenge").localScale.x, 4);
        Assert.Equal(3 * stretch, At("Challenge").localPosition.x, 4);
        Assert.Equal(1, At("Challenge").localScale.y, 4);
    }

    [Fact]
    public void TheArrowsHideAtTheEndsAndBothShowBetween()
    {
        Run("load DinoSelection");
        Assert.False(Find("Backward").activeSelf);
        Run("click Forward");
        Assert.True(Find("Backward").activeSelf);
        Assert.True(Find("Forward").activeSelf);
        Run("click Forward");
        Assert.False(Find("Forward").activeSelf);
        Assert.Equal(3, StaticVariables.DinoId);
    }

    [Fact]
    public void BothJoysticksKeepTheKnobWithinMaxJoyDelta()
    {
        Run("load FreeModeScene");
        Touch(Stick(0, 0), TouchPhase.Began);
        Touch(Stick(200, 0), TouchPhase.Moved);
        // 0.15 is the 0.1 rest point plus 0.05 of the 960-pixel width, 48 pixels, so both the
        // 200-pixel and the 60-pixel drags stop there.
        Assert.Equal(0.15f, At("Joystick").position.x, 4);
        Run("load Level1", "click OK");
        Touch(Stick(0, 0), TouchPhase.Began);
        Touch(Stick(60, 0), TouchPhase.Moved);
        Assert.Equal(0.15f, At("Joystick").position.x, 4);
    }

    [Fact]
    public void WithSoundOffNothingPlaysAndTurningItOnRestartsTheMusic()
    {
        Run("click Sound");
        var silent = Run("click Play", "click Forward");
        // While muted, neither the music nor either button's click plays.
        Assert.DoesNotContain("audio: Play", silent);
        Run("load MainMenuScene");
        Assert.Contains("audio: Play music", Run("click Sound"));
    }
}
