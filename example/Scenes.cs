/*
 * Builds each scene's objects in code: Build picks the menu, a level or a select page by index and
 * returns the name the load reports. Each builder creates GameObjects, which join the scene being
 * loaded, then adds the game's scripts and fills their public fields, using blank named textures
 * for art. The screen size and the keyboard flag must be set before a build, since the rects and
 * the car's controller depend on them.
 */
using System.Linq;
using UnityEngine;

/// <summary>
/// Plays the scene files' part: makes scene n's objects from the game's classes and sets their
/// public fields, with blank placeholder art. 0 is the menu, 1 to 29 the levels, 30 to 32 the
/// select pages.
/// </summary>
public static class Scenes
{
    public const int levelCount = 33;
    /// <summary>The car takes the keyboard controller, which handles the back key itself.</summary>
    public static bool keyboard;

    public static string Build(int scene)
    {
        if (scene == 0) Menu();
        else if (scene < 30) Level(scene);
        else Page(scene);
        // Example names: 0 gives "Menu", 5 gives "Level 5" and 31 gives "Select 2".
        return scene == 0 ? "Menu" : scene < 30 ? "Level " + scene : "Select " + (scene - 29);
    }

    private static Texture2D Art(string name, int width = 256, int height = 256) => new Texture2D(width, height) { name = name };

    private static GUITexture Gui(string name, float x, float y, float width, float height)
    {
        var gui = new GameObject(name).AddComponent<GUITexture>();
        gui.pixelInset = new Rect(x, y, width, height);
        return gui;
    }

    private static void Menu()
    {
        var menu = new GameObject("Menu");
        menu.AddComponent<AudioSource>();
        var main = menu.AddComponent<MainMenu>();
        main.windowMargin = new Vector2(20, 10);
        main.listMargin = new Vector2(20, 40);
        // Rows are 80 pixels narrower than the screen, so they are 720 wide on an 800-pixel
        // screen.
        main.rowSize = new Vector2(Screen.width - 80, 40);
        var corner = menu.AddComponent<elmevo7menubutt>();
        corner.facebook = Art("facebook", 90, 90);
        corner.twitter = Art("twitter", 90, 90);
        corner.rate = Art("rate", 90, 90);
        menu.AddComponent<exit>();
    }

    private static void Level(int level)
    {
        var car = new GameObject("Car");
        car.AddComponent<Rigidbody>();
        car.AddComponent<AudioSource>();
        // The order of the wheels here matches the indexes assigned to the controller below.
        var wheels = new[] { "FrontLeftWheel", "FrontRightWheel", "BackRightWheel", "BackLeftWheel" }
            .Select(name => new GameObject(name).AddComponent<WheelCollider>()).ToArray();
        var gas = Gui("Gas", 0, 0, 60, 80);
        var reverse = Gui("Reverse", 0, 0, 60, 70);
        var brake = Gui("Brake", 0, 0, 60, 70);
        var joystick = Gui("Joystick", 30, 30, 80, 80);
        joystick.gameObject.AddComponent<Joystick>();
        var joystickBar = Gui("JoystickBar", 20, 20, 100, 100);
        // The car's controllers have the same fields, set by name as a scene file sets them.
        dynamic drive = keyboard ? car.AddComponent<KeyboardCarController>()
            : level <= 24 ? car.AddComponent<TouchCarController>() : (Component) car.AddComponent<TouchCarAlternate>();
        drive.FrontLeftWheel = wheels[0];
        drive.FrontRightWheel = wheels[1];
        drive.BackRightWheel = wheels[2];
        drive.BackLeftWheel = wheels[3];
        drive.GearRatio = new[] { 4.31f, 2.71f, 1.88f, 1.41f, 1.13f, 0.93f };
        var timer = new GameObject("Timer").AddComponent<Score>();
        // The keyboard controller gets the timer. Touch controllers get the on-screen controls
        // instead, which keyboard scenes still create.
        if (keyboard) drive.score = timer;
        else
        {
            drive.joystickControl = joystick;
            drive.forwardControl = gas;
            drive.reverseControl = reverse;
            drive.brakeControl = brake;
        }
        var finish = new GameObject("Finish");
        finish.AddComponent<AudioSource>();
        var panel = finish.AddComponent<loadlevel>();
        panel.vehicle = car;
        panel.score = timer;
        // This is null on touch levels, since only keyboard scenes add that controller.
        panel.player = car.GetComponent<KeyboardCarController>();
        panel.star1 = Art("1 star", 400, 90);
        panel.star2 = Art("2 stars", 400, 90);
        panel.star3 = Art("3 stars", 400, 90);
        var mainCamera = new GameObject("MainCamera");
        var rotator = mainCamera.AddComponent<TouchRotator>();
        // At 800x480 the two rects are (0,240,400,240) and (400,240,400,240): side by side, each
        // half the width, starting at half the height.
        rotator.rect = new Rect(0, Screen.height / 2, Screen.width / 2, Screen.height / 2);
        rotator.rect2 = new Rect(Screen.width / 2, Screen.height / 2, Screen.width / 2, Screen.height / 2);
        rotator.xSpeed = 5;
        var camera2 = new GameObject("Camera2");
        camera2.AddComponent<cameranew>().xSpeed = 5;
        var switcher = car.AddComponent<CameraSwitcher>();
        switcher.cameraMain = mainCamera.AddComponent<Camera>();
        switcher.camera2 = camera2.AddComponent<Camera>();
        switcher.button = Gui("CamButton", 0, 0, 64, 64);
        // The zone tagged changecam has a Collider, so enter and leave commands can name it.
        new GameObject("CamZone") { tag = "changecam" }.AddComponent<Collider>();
        var controls = new GameObject("Controls").AddComponent<ChangeTextures>();
        controls.gasPadal = gas;
        controls.reversePadal = reverse;
        controls.brakePadal = brake;
        controls.joyStick = joystick;
        controls.joyStickBar = joystickBar;
        new GameObject("steerwheel1").AddComponent<elmevo6change>().wheel = Art("steering wheel");
        var wall = new GameObject("Wall");
        wall.AddComponent<AudioSource>();
        wall.AddComponent<collisionsound>();
        if (keyboard) return;
        var back = new GameObject("BackKey");
        // The back-key handler depends on the level: 1 to 12 Practice, 13 to 24 Road, 25 to 27
        // 4x4, 28 PauseMenu, and 29 the last-level menu.
        if (level <= 12) back.AddComponent<exit2select_Practice>();
        else if (level <= 24) back.AddComponent<exit2select_Road>();
        else if (level <= 27) back.AddComponent<exit2select_4x4>();
        else if (level == 28) back.AddComponent<PauseMenu>();
        else back.AddComponent<PauseMenu_LastLevel>();
    }

    private static void Page(int page)
    {
        // Page 30 lists levels 1 to 12, page 31 levels 13 to 24, and page 32 the five levels 25 to
        // 29.
        int first = (page - 30) * 12 + 1, count = page == 32 ? 5 : 12;
        // Each picture is named by its level and a star suffix, for example "level 14 2 stars",
        // with one list per star count in the same level order.
        Texture2D[] Pictures(string stars) => Enumerable.Range(first, count).Select(level => Art("level " + level + stars)).ToArray();
        var pages = new GameObject("Pages");
        pages.AddComponent<SwipeControlXY>();
        var display = pages.AddComponent<ImageDisplayXYHorizontal>();
        display.imgRect = new Rect(-96, -96, 192, 192);
        display.img = Pictures("");
        display.imgStar1 = Pictures(" 1 star");
        display.imgStar2 = Pictures(" 2 stars");
        display.imgStar3 = Pictures(" 3 stars");
        // Next sits 90 pixels in from the right edge, at 710 on an 800-pixel screen. Each page
        // button script is handed its own GUITexture.
        var next = Gui("Next", Screen.width - 90, 10, 80, 60);
        next.gameObject.AddComponent<NextPage>().nextPage = next;
        var previous = Gui("Previous", 10, 10, 80, 60);
        previous.gameObject.AddComponent<PreviousPage>().previousPage = previous;
    }
}
