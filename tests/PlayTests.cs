/*
 * Drives the game end to end through Game, feeding it clicks, touches, keys, tilts and collision
 * hits, then checking the level loaded, what was heard, what the screen shows and the state of
 * named components. Each new Game builds a fresh host and resets the score timer, so a test that
 * makes a second Game checks only that fresh start.
 */
using UnityEngine;
using Xunit;

/// <summary>One short test for each thing a player does, through the example's scenes.</summary>
public class PlayTests
{
    [Fact]
    public void MainMenuStartOpensTheFirstPageAndExitQuits()
    {
        // A click near the top of the menu opens the first select page, scene 30, and a lower
        // click plays the menu sound and then quits. GetRange starts at index 1, so whatever is
        // heard first is left unchecked.
        var game = new Game().Do("click 100 80", "frame");
        Assert.Equal(30, Application.loadedLevel);
        game = new Game().Do("click 100 260", "frame");
        Assert.Equal(new[] { "sound Menu", "quit" }, game.heard.GetRange(1, 2));
    }

    [Fact]
    public void ScoresListSavedTimesScrollCoastAndLogATappedRow()
    {
        // Saved times are minutes.seconds floats, so 0.25 is listed as 0 : 25 and 0.1 as 0 : 10
        // once the scores view is opened.
        var game = new Game(0, prefs: new[] { "Level 3 0.25", "Level 4 0.1" }).Do("click 100 170", "frame", "frame");
        Assert.True(Game.Shows("Label \"Level 3  0 : 25\" (40, 130, 720 x 40)") && Game.Shows("Level 4  0 : 10"));
        // A touch that ends where it began, with no move, counts as a tap and logs the row under
        // it.
        game.Do("touch began 300 330", "frame", "touch ended 300 330", "frame");
        Assert.Contains("log Player selected row 2", game.heard);
        var menu = Game.Get<MainMenu>("Menu");
        // A drag of 20 pixels down scrolls the list by exactly the drag.
        game.Do("touch began 300 200", "frame", "touch moved 300 220 0 20", "frame");
        Assert.Equal(20, menu.scrollPosition.y);
        // The release still carries a 20 pixel delta, so the list keeps coasting over later frames
        // and the second reading is higher.
        game.Do("touch ended 300 240 0 20", "frame", "frame 18");
        var coasted = menu.scrollPosition.y;
        game.Do("frame 9");
        Assert.True(menu.scrollPosition.y > coasted);
        // Once the coasting has run down, the back button at the top left returns to the main menu
        // and leaves the scroll where it stopped.
        game.Do("frame 10");
        coasted = menu.scrollPosition.y;
        game.Do("frame 10", "click 70 25", "frame", "frame");
        Assert.Equal(coasted, menu.scrollPosition.y);
        Assert.True(Game.Shows("START GAME"));
    }

    [Fact]
    public void CornerButtonsOpenTheirPagesAndTheBackKeyQuits()
    {
        // Each lower corner button plays the menu sound before opening its page, and on the menu
        // the back key quits.
        var game = new Game().Do("click 600 400", "frame", "click 60 400", "frame", "key escape", "frame");
        Assert.Equal(new[] { "sound Menu", "open http://www.facebook.com/pages/ExampleStudio/000000000000000", "sound Menu",
            "open https://play.google.com/store/apps/details?id=com.example.racinggame&hl=en", "quit" }, game.heard.GetRange(1, 5));
    }

    [Fact]
    public void SelectPageSwipesStepsAtAnEdgeAndStartsTheCentredLevel()
    {
        // With a saved two star time for level 2, the first picture is centred: 272 plus half of
        // 256 is 400, the middle of the 800 wide screen.
        var game = new Game(30, prefs: "Level 2 0.4");
        Assert.True(Game.Shows("Button \"level 1\" (272, 112, 256 x 256)"));
        // Two leftward moves of 100 pixels drag the value on; on release Settle rounds it to a
        // whole picture, and smoothValue, at 0.2 a frame, catches up within ten frames.
        game.Do("touch began 450 240", "frame", "touch moved 350 240 -100 0", "frame", "touch moved 250 240 -100 0", "frame", "touch ended 250 240", "frame 10");
        Assert.True(Game.Shows("Button \"level 2 2 stars\" (272, 112, 256 x 256)"));
        // A tap at x 510 with no drag is expected to step one picture on, and clicking the centred
        // button then starts level 3.
        game.Do("touch began 510 240", "frame", "touch ended 510 240", "frame 10", "click 400 240", "frame");
        Assert.Equal(3, Application.loadedLevel);
        // On the middle page a touch at the top right opens the next page, one at the top left the
        // previous page, and the back key the main menu.
        new Game(31).Do("touch began 750 40", "frame");
        Assert.Equal(32, Application.loadedLevel);
        new Game(31).Do("touch began 50 40", "frame");
        Assert.Equal(30, Application.loadedLevel);
        new Game(31).Do("key escape", "frame");
        Assert.Equal(0, Application.loadedLevel);
    }

    [Fact]
    public void FinishSavesTheTimedRunShowsTheStarsAndReplaysOrContinues()
    {
        // The asserts expect ninety frames to count one second, saved as 0.01 with minutes before
        // the point; the finish stops time and grades three stars.
        var game = new Game(5).Do("frame 90", "hit Finish", "frame");
        Assert.Equal(0.01f, PlayerPrefs.GetFloat("Level 5"));
        Assert.Equal(0, Time.timeScale);
        Assert.True(Game.Shows("Box \"LEVEL COMPLETE\""));
        Assert.True(Game.Shows("DrawTexture \"3 stars\""));
        // Replay reloads level 5 with the timer back at zero, so ninety more frames read one
        // second; continue loads level 6.
        game.Do("click 400 250", "frame", "frame 90");
        Assert.Equal(5, Application.loadedLevel);
        Assert.Equal(1, Score.seconds);
        game.Do("hit Finish", "frame", "click 400 380", "frame");
        Assert.Equal(6, Application.loadedLevel);
    }

    [Theory]
    [InlineData(3, 30f)]
    [InlineData(26, 35f)]
    public void TouchPedalsDriveAndTheJoystickSteers(int level, float fullLock)
    {
        // With gas held at 700 200 and the joystick at 140 90, steering is five sixths of full
        // lock and pitch is rpm times 2.71 over 200 plus 0.2 below level 25, else 0.4: at rpm 60
        // on level 3 that is 1.013.
        var game = new Game(level).Do("rpm 60", "touch began 700 200", "touch began 140 90", "frame", "touch stationary 700 200", "touch stationary 140 90", "frame");
        var wheel = Game.Get<WheelCollider>("FrontLeftWheel");
        Assert.True(wheel.motorTorque > 0);
        Assert.Equal(fullLock * 5 / 6, wheel.steerAngle, 3);
        Assert.Equal(60 * 2.71f / 200 + (level < 25 ? 0.2f : 0.4f), Game.Get<AudioSource>("Car").pitch, 3);
        // Small moves of either finger keep the gas held.
        game.Do("touch stationary 700 200", "touch moved 150 90 10 0", "frame");
        Assert.True(wheel.motorTorque > 0);
        game.Do("touch moved 702 201 2 1", "touch stationary 150 90", "frame");
        Assert.True(wheel.motorTorque > 0);
        // A further touch at 600 80 turns the torque negative while the gas finger is still down.
        game.Do("touch began 600 80", "frame");
        Assert.True(wheel.motorTorque < 0);
        // Lifting the joystick finger returns the steering to zero.
        game.Do("touch ended 140 90", "frame", "frame");
        Assert.Equal(0, wheel.steerAngle);
        // With Controls 1 the car steers by tilt, 0.2 giving 20 degrees.
        new Game(level, prefs: "Controls 1").Do("tilt 0.2", "frame");
        Assert.Equal(20, Game.Get<WheelCollider>("FrontRightWheel").steerAngle, 3);
    }

    [Fact]
    public void SteeringWheelTurnsWithADragAndSpringsBack()
    {
        new Game(1);
        Assert.False(Game.Get<elmevo6change>("steerwheel1").enabled);
        // With Controls 2, dragging from the wheel's right edge a quarter turn up to its top gives
        // about 90 degrees on the wheel and about 7.6 of steer.
        var game = new Game(1, prefs: "Controls 2").Do("touch began 227.5 132.5", "frame", "touch moved 127.5 32.5", "frame", "frame");
        Assert.InRange(Game.Get<elmevo6change>("steerwheel1").finalangle, 89, 90);
        Assert.InRange(Game.Get<WheelCollider>("FrontLeftWheel").steerAngle, 7.5f, 7.7f);
        Assert.True(Game.Shows("DrawTexture \"steering wheel\"") && Game.Shows("turned"));
        // Released, the wheel springs back to zero and the turned marker goes.
        game.Do("touch ended 127.5 32.5", "frame 30");
        Assert.Equal(0, Game.Get<elmevo6change>("steerwheel1").finalangle);
        Assert.False(Game.Shows("turned"));
        game.Do("touch began 300 132.5", "frame", "touch moved 240 132.5 -60 0", "frame", "touch moved 237 150 -3 17.5", "frame");
        Assert.Equal(-9, Game.Get<elmevo6change>("steerwheel1").finalangle);
    }

    [Fact]
    public void ControlsAreLaidOutForTheScreenAndTheJoystickShowsOnlyForControls0()
    {
        // On the default 800 by 480 screen the joystick shows only for Controls 0, yet keeps its
        // layout when hidden.
        new Game(1);
        Assert.Equal(new Rect(680, 145, 90, 120), Game.Get<GUITexture>("Gas").pixelInset);
        Assert.True(Game.Get<GUITexture>("Joystick").enabled);
        new Game(1, prefs: "Controls 1");
        Assert.False(Game.Get<GUITexture>("Joystick").enabled);
        Assert.Equal(new Rect(30, 30, 80, 80), Game.Get<GUITexture>("Joystick").pixelInset);
    }

    [Fact]
    public void KeyboardArrowsDriveAndTheBackKeyOpensTheMenu()
    {
        // Up gives torque of 200 over 2.71, left gives full lock of -30.
        var game = new Game(4, keyboard: true).Do("rpm 60", "key up", "key left", "frame");
        var wheel = Game.Get<WheelCollider>("BackLeftWheel");
        Assert.Equal(200 / 2.71f, wheel.motorTorque, 3);
        Assert.Equal(-30, Game.Get<WheelCollider>("FrontLeftWheel").steerAngle);
        Assert.Equal(1.5f, Game.Get<AudioSource>("Car").pitch);
        // Here the back key takes level 4 to scene 0 and clears the second counted.
        game.Do("frame 90", "key escape", "frame");
        Assert.Equal((0, 0, 0), (Score.seconds, Score.minutes, Application.loadedLevel));
    }

    [Fact]
    public void BackKeyPausesWithTheMenuAndAgainResumes()
    {
        // The back key pauses by stopping time and muting audio, and a second press resumes.
        var game = new Game(28).Do("key escape", "frame");
        Assert.Equal((0f, 0f), (Time.timeScale, AudioListener.volume));
        Assert.True(Game.Shows("NEXT LEVEL") && Game.Shows("RESTART") && Game.Shows("MAIN MENU"));
        game.Do("frame", "key escape", "frame", "frame");
        Assert.Equal((1f, 1f), (Time.timeScale, AudioListener.volume));
        Assert.False(Game.Shows("RESTART"));
        // Next level from the pause menu loads 29, whose pause menu has no next level button.
        game.Do("key escape", "frame", "click 400 160", "frame", "frame", "key escape", "frame");
        Assert.Equal(29, Application.loadedLevel);
        Assert.True(Game.Shows("RESTART") && !Game.Shows("NEXT LEVEL"));
    }

    [Theory]
    [InlineData(5, 30)]
    [InlineData(15, 31)]
    [InlineData(26, 32)]
    public void BackKeyInALevelResetsTheTimerAndOpensItsPage(int level, int page)
    {
        // Levels 5, 15 and 26 go back to pages 30, 31 and 32 with the timer cleared.
        new Game(level).Do("frame 90", "key escape", "frame");
        Assert.Equal((page, 0, 0), (Application.loadedLevel, Score.minutes, Score.seconds));
    }

    [Fact]
    public void CameraButtonShowsInTheZoneAndSwitchesCameras()
    {
        // The camera button does nothing until the car is in the camera zone; there a touch with a
        // 20 pixel drag switches to Camera2 and turns by 2.
        var game = new Game(1).Do("touch began 730 360", "frame");
        Assert.False(Game.Get<Camera>("Camera2").enabled);
        game.Do("enter Car CamZone", "touch began 730 360", "frame", "touch moved 300 400 20 0", "frame");
        Assert.True(Game.Get<Camera>("Camera2").enabled);
        Assert.False(Game.Get<Camera>("MainCamera").enabled);
        Assert.Equal(2, Game.Get<cameranew>("Camera2").x);
        Assert.Equal(2, Game.Get<Transform>("MainCamera").rotation.eulerAngles.y);
        game.Do("leave Car CamZone");
        Assert.True(Game.Get<Camera>("MainCamera").enabled && !Game.Get<GUITexture>("CamButton").enabled);
    }

    [Fact]
    public void RunningIntoTheWallPlaysItsSound()
    {
        // The wall sound is heard with no frame run after the hit.
        var game = new Game(1).Do("hit Wall");
        Assert.Equal("sound Wall", game.heard[^1]);
    }
}
