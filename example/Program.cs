/*
 * Runs the game from text commands: Main reads standard input a line at a time and hands each line
 * to Host.Do. Do queues touches, keys and a click for the next frame, sets tilt, wheel rpm and
 * prefs, sends collision messages, runs frames or prints state. The Host constructor must run
 * first, because it sets the screen size and keyboard choice that the scene builder reads, then
 * boots and loads scene 0. One print action carries all output and also watches for the quit line.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using UnityEngine;

/// <summary>
/// The start: dotnet run --project example -- [WIDTH HEIGHT] [keyboard]. Reads commands, one a
/// line, until the game quits or the input ends.
/// </summary>
public static class Program
{
    public static void Main(string[] args)
    {
        // Only exactly two int arguments set the size, so "1024 600 keyboard" gives 1024x600,
        // while one or three numbers leave 800x480.
        var size = args.Where(a => int.TryParse(a, out _)).Select(int.Parse).ToArray();
        var host = new Host(size.Length == 2 ? size[0] : 800, size.Length == 2 ? size[1] : 480, args.Contains("keyboard"), Console.WriteLine);
        string line;
        while (!host.quit && (line = Console.ReadLine()) != null)
        {
            // A missing word, an unknown phase or key name, or an object name that is not found
            // ends in one of the caught exceptions, which is reported without stopping the loop.
            try
            {
                host.Do(line);
            }
            catch (Exception e) when (e is FormatException || e is ArgumentException || e is IndexOutOfRangeException)
            {
                Console.WriteLine("not understood: " + line);
            }
        }
    }
}

/// <summary>Does the engine's part: builds the scenes, runs frames of 1/60 s, takes input, prints what happens.</summary>
public class Host
{
    private const float step = 1f / 60;
    private readonly Action<string> print;
    private float rpm;
    /// <summary>The fingers down, at their last place.</summary>
    private readonly Dictionary<int, Vector2> fingers = new Dictionary<int, Vector2>();
    public bool quit;

    public Host(int width, int height, bool keyboard, Action<string> print)
    {
        // Game code that formats or parses numbers without naming a culture then uses a dot as the
        // decimal mark.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        this.print = print;
        Screen.width = width;
        Screen.height = height;
        Scenes.keyboard = keyboard;
        // Application.Quit reports the line "quit", which sets the flag that Main and the frame
        // command check.
        Engine.report = line =>
        {
            print(line);
            quit |= line == "quit";
        };
        Engine.Boot(Scenes.levelCount, Scenes.Build);
        Engine.Load(0);
    }

    public void Do(string line)
    {
        // A blank line leaves no words, so FirstOrDefault gives null and nothing happens.
        var words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        float Number(int i) => float.Parse(words[i], CultureInfo.InvariantCulture);
        switch (words.FirstOrDefault())
        {
            case null:
                break;
            case "touch":
                var touch = new Touch
                {
                    phase = Enum.Parse<TouchPhase>(words[1], true),
                    position = new Vector2(Number(2), Number(3)),
                    deltaPosition = words.Length > 5 ? new Vector2(Number(4), Number(5)) : Vector2.zero,
                    deltaTime = step
                };
                // A new finger takes the lowest free id; a finger already down is the one nearest to where the touch came from.
                var taken = Input.touches.Select(t => t.fingerId).ToList();
                var free = fingers.Where(f => !taken.Contains(f.Key)).ToList();
                var from = touch.position - touch.deltaPosition;
                // Example: finger 0 is at (100,100) and finger 1 at (500,100). "touch moved 510
                // 120 10 20" comes from (500,100), which is 0 from finger 1 and 400 from finger 0,
                // so it takes id 1.
                touch.fingerId = touch.phase == TouchPhase.Began || free.Count == 0
                    ? Enumerable.Range(0, 10).First(i => !fingers.ContainsKey(i) && !taken.Contains(i))
                    : free.OrderBy(f => Math.Abs(f.Value.x - from.x) + Math.Abs(f.Value.y - from.y)).First().Key;
                if (touch.phase == TouchPhase.Ended || touch.phase == TouchPhase.Canceled) fingers.Remove(touch.fingerId);
                else fingers[touch.fingerId] = touch.position;
                Input.touches = Input.touches.Append(touch).ToArray();
                break;
            case "key":
                // "key up" becomes UpArrow. The key lasts one frame, and GetKeyDown needs it
                // absent the frame before, so holding a key needs a key command before each frame.
                Input.keys.Add(Enum.Parse<KeyCode>(words[1] == "escape" ? words[1] : words[1] + "Arrow", true));
                break;
            case "click":
                Input.click = new Vector2(Number(1), Number(2));
                break;
            case "tilt":
                Input.acceleration = new Vector3(Number(1), 0, 0);
                break;
            case "rpm":
                rpm = Number(1);
                break;
            case "pref":
                // A whole number is saved as an int, a number with a dot as a float.
                var key = string.Join(" ", words[1..^1]);
                if (words[^1].Contains('.')) PlayerPrefs.SetFloat(key, Number(words.Length - 1));
                else PlayerPrefs.SetInt(key, int.Parse(words[^1]));
                break;
            case "hit":
                Find(words[1]).SendMessage("OnCollisionEnter", new Collision());
                break;
            case "enter":
            case "leave":
                Find(words[1]).SendMessage(words[0] == "enter" ? "OnTriggerEnter" : "OnTriggerExit", Find(words[2]).GetComponent<Collider>());
                break;
            case "frame":
                // A load asked for during a frame happens at that frame's end, so the later frames
                // of the count run in the new scene.
                for (int i = words.Length > 1 ? int.Parse(words[1]) : 1; i > 0 && !quit; i--) Frame();
                break;
            case "show":
                Show();
                break;
            case "inspect":
                Inspect(string.Join(" ", words[1..]));
                break;
            default:
                print("unknown command: " + words[0]);
                break;
        }
    }

    private static GameObject Find(string name) => GameObject.Find(name) ?? throw new ArgumentException(name);

    private void Frame()
    {
        foreach (var wheel in Engine.Components().OfType<WheelCollider>()) wheel.rpm = rpm;
        Engine.Frame(step);
    }

    private void Show()
    {
        if (Engine.screen.Count == 0) print("nothing drawn since the load: run a frame");
        Engine.screen.ForEach(print);
        foreach (var component in Engine.Components())
        {
            if (component is GUITexture gui && gui.enabled) print("GUITexture \"" + gui.name + "\" " + gui.pixelInset);
            if (component is Camera camera && camera.enabled) print("Camera \"" + camera.name + "\"");
        }
    }

    private void Inspect(string name)
    {
        foreach (var component in Find(name).components)
        {
            var type = component.GetType();
            // Fields include inherited public ones such as enabled. Properties are only the
            // component's own, which leaves out gameObject, transform and the like.
            var fields = type.GetFields(BindingFlags.Public | BindingFlags.Instance | BindingFlags.Static).Select(f => f.Name + " " + Text(f.GetValue(component)))
                .Concat(type.GetProperties(BindingFlags.Public | BindingFlags.Instance | BindingFlags.DeclaredOnly).Select(p => p.Name + " " + Text(p.GetValue(component))));
            print(type.Name + ": " + string.Join(", ", fields));
        }
    }

    private static string Text(object value) => value switch
    {
        null => "none",
        UnityEngine.Object o => o.name,
        Array a => "[" + string.Join(", ", a.Cast<object>().Select(Text)) + "]",
        _ => Convert.ToString(value, CultureInfo.InvariantCulture)
    };
}
