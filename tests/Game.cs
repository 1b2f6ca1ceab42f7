using System.Collections.Generic;
using System.Linq;
using UnityEngine;
using Xunit;

// The engine's state is shared, as in one running game.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

/// <summary>Starts the game as the example does, with saved prefs, in a scene, and keeps what it reports.</summary>
public class Game
{
    public readonly List<string> heard = new List<string>();
    private readonly Host host;

    public Game(int scene = 0, int width = 800, int height = 480, bool keyboard = false, params string[] prefs)
    {
        host = new Host(width, height, keyboard, heard.Add);
        Score.minutes = Score.seconds = 0;
        Score.resetTimer();
        foreach (var pref in prefs) host.Do("pref " + pref);
        if (scene != 0) Engine.Load(scene);
        Do("frame");
    }

    public Game Do(params string[] lines)
    {
        foreach (var line in lines) host.Do(line);
        return this;
    }

    public static T Get<T>(string name) => GameObject.Find(name).GetComponent<T>();

    public static bool Shows(string text) => Engine.screen.Any(line => line.Contains(text));
}
