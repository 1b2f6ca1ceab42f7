/*
 * Checks the numeric rules behind play: the star bands that grade a finish and star the select
 * pictures, gear shifts by wheel rpm, pedal layout per screen size, the timer's roll into minutes
 * and its saved form, the clamped swipe range, and the steering wheel's seam and full-turn stop.
 */
using System;
using UnityEngine;
using Xunit;

/// <summary>The rules that play rests on.</summary>
public class RuleTests
{
    /// <summary>
    /// Each level has its own bands: level 5 gives three stars under 0:30, two under 0:50, one from
    /// there; level 15 splits at 0:40 and 1:00, level 26 at 2:00 and 3:00. A zero time shows no
    /// stars.
    /// </summary>
    [Theory]
    [InlineData(5, 0, 29, "3 stars")]
    [InlineData(5, 0, 30, "2 stars")]
    [InlineData(5, 0, 50, "1 star")]
    [InlineData(5, 0, 0, null)]
    [InlineData(15, 0, 39, "3 stars")]
    [InlineData(15, 0, 40, "2 stars")]
    [InlineData(15, 1, 0, "1 star")]
    [InlineData(26, 1, 59, "3 stars")]
    [InlineData(26, 2, 0, "2 stars")]
    [InlineData(26, 3, 0, "1 star")]
    public void FinishPanelGradesTheRunByTheLevelsBands(int level, int minutes, int seconds, string stars)
    {
        var game = new Game(level);
        Score.minutes = minutes;
        Score.seconds = seconds;
        game.Do("hit Finish", "frame");
        // Takes the first star image drawn, or null when none is.
        Assert.Equal(stars, Array.Find(new[] { "3 stars", "2 stars", "1 star" }, s => Game.Shows("\"" + s + "\"")));
    }

    /// <summary>
    /// The select pages apply the same bands to the saved float: picture 3 of page 30 is level 4,
    /// picture 0 of page 31 level 13, picture 4 of page 32 level 29, and a time for level 28 leaves
    /// level 29 unstarred.
    /// </summary>
    [Theory]
    [InlineData(30, "Level 4 0.29", 3, "level 4 3 stars")]
    [InlineData(30, "Level 4 0.35", 3, "level 4 2 stars")]
    [InlineData(30, "Level 4 0.5", 3, "level 4 1 star")]
    [InlineData(31, "Level 13 0.39", 0, "level 13 3 stars")]
    [InlineData(31, "Level 13 0.4", 0, "level 13 2 stars")]
    [InlineData(31, "Level 13 1.0", 0, "level 13 1 star")]
    [InlineData(32, "Level 29 1.99", 4, "level 29 3 stars")]
    [InlineData(32, "Level 29 2.5", 4, "level 29 2 stars")]
    [InlineData(32, "Level 29 3.0", 4, "level 29 1 star")]
    [InlineData(32, "Level 28 3.0", 4, "level 29")]
    public void SelectPageStarsEachPictureByItsPagesBands(int page, string pref, int picture, string shown)
    {
        new Game(page, prefs: pref);
        Assert.Equal(shown, Game.Get<ImageDisplayXYHorizontal>("Pages").img[picture].name);
    }

    [Fact]
    public void GearsShiftUpAndDownWithTheWheelRpm()
    {
        var game = new Game(1).Do("rpm 100", "frame");
        Assert.Equal(2, Game.Get<TouchCarController>("Car").CurrentGear);
        game.Do("rpm 30", "frame");
        Assert.Equal(0, Game.Get<TouchCarController>("Car").CurrentGear);
    }

    [Theory]
    [InlineData(480, 320, 410, 100, 60, 80)]
    [InlineData(1280, 720, 1150, 170, 108, 144)]
    [InlineData(1920, 1080, 1670, 300, 216, 288)]
    public void PedalsAreSizedAndPlacedByTheScreensTier(int width, int height, float x, float y, float gasWidth, float gasHeight)
    {
        new Game(1, width, height);
        var gas = Game.Get<GUITexture>("Gas").pixelInset;
        Assert.Equal((x, y, gasWidth, gasHeight), (gas.x, gas.y, MathF.Round(gas.width), MathF.Round(gas.height)));
    }

    [Fact]
    public void TimerRollsIntoMinutesAndSavesUnderTheLevelsKey()
    {
        var game = new Game(7);
        // From 59 seconds, ninety frames roll to 1:00; 1 minute 7 seconds saves as 1.07.
        Score.seconds = 59;
        game.Do("frame 90");
        Assert.Equal((1, 0), (Score.minutes, Score.seconds));
        Score.seconds = 7;
        Score.saveScore();
        Assert.Equal(1.07f, PlayerPrefs.GetFloat("Level 7"));
    }

    [Fact]
    public void SwipeSettlesWithinTheFirstAndLastPicture()
    {
        // A 200 pixel drag right from the first picture goes below zero, and the release clamps it
        // back to 0.
        new Game(30).Do("touch began 300 240", "frame", "touch moved 500 240 200 0", "frame", "touch ended 500 240", "frame 10");
        Assert.Equal(0, Game.Get<SwipeControlXY>("Pages").smoothValue.x);
        var game = new Game(32);
        // Three 300 pixel drags left and an edge tap push past the last picture; Settle clamps to
        // 4, which smoothValue reaches at 0.2 a frame.
        for (int i = 0; i < 3; i++) game.Do("touch began 450 240", "frame", "touch moved 150 240 -300 0", "frame", "touch ended 150 240", "frame");
        game.Do("touch began 510 240", "frame", "touch ended 510 240", "frame 30");
        Assert.Equal(4, Game.Get<SwipeControlXY>("Pages").smoothValue.x);
    }

    /// <summary>A touch on the steering wheel's circle of 100 pixels at that angle, in GUI degrees.</summary>
    private static string OnWheel(string phase, double degrees) =>
        FormattableString.Invariant($"touch {phase} {127.5 + 100 * Math.Cos(degrees * Math.PI / 180)} {132.5 - 100 * Math.Sin(degrees * Math.PI / 180)}");

    /// <summary>
    /// Moving from 350 to 10 crosses the seam, yet the angle grows by about 20 rather than falling
    /// by 340.
    /// </summary>
    [Fact]
    public void SteeringWheelStepsAcrossTheSeamAndStopsAtAFullTurn()
    {
        var game = new Game(1, prefs: "Controls 2").Do(OnWheel("began", 350), "frame", OnWheel("moved", 10), "frame");
        var wheel = Game.Get<elmevo6change>("steerwheel1");
        Assert.InRange(wheel.finalangle, 19, 20);
        var angle = 10;
        foreach (var direction in new[] { 1, -1 })
        {
            // Ten quarter-turn moves ask for 900 degrees each way, but the wheel stops at 360,
            // then at -360.
            for (int step = 0; step < 10; step++) game.Do(OnWheel("moved", angle += direction * 90), "frame");
            Assert.Equal(direction * 360, wheel.finalangle);
        }
    }
}
