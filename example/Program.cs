// The host's part: builds a scene in code, as the scripts expect it, and runs the stand-in
// engine's frame loop, one key command a line from standard input, printing what the screen shows.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using UnityEngine;

public static class Program
{
    public static void Main(string[] args)
    {
        Scene scene = args.Length > 0 && args[0] == "walk" ? new WalkScene() : new ConcertScene();
        string line;
        while ((line = System.Console.ReadLine()) != null)
        {
            System.Console.WriteLine(scene.Command(line) ? scene.Show() : Scene.Help);
        }
    }
}

public abstract class Scene
{
    public const string Help = "commands: space, left, right, up, down, hold KEY SECONDS, wait SECONDS";

    private static readonly Dictionary<string, KeyCode> keys = new Dictionary<string, KeyCode>
    {
        ["space"] = KeyCode.Space, ["left"] = KeyCode.LeftArrow, ["right"] = KeyCode.RightArrow,
        ["up"] = KeyCode.UpArrow, ["down"] = KeyCode.DownArrow,
    };

    protected Scene()
    {
        FrameLoop.Reset();
    }

    public abstract string Show();

    // Runs the frames of one command line; false for a line that is no command.
    public bool Command(string line)
    {
        string[] words = line.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        KeyCode key = KeyCode.None;
        double seconds = 0;
        bool known = words.Length == 1 && keys.TryGetValue(words[0], out key)
            || words.Length == 3 && words[0] == "hold" && keys.TryGetValue(words[1], out key) && Seconds(words[2], out seconds)
            || words.Length == 2 && words[0] == "wait" && Seconds(words[1], out seconds);
        if (!known)
        {
            return false;
        }
        int frames = Math.Max(1, (int)Math.Round(seconds / FrameLoop.FrameTime));
        for (int i = 0; i < frames; i++)
        {
            FrameLoop.Step(key, i == 0);
        }
        return true;
    }

    private static bool Seconds(string word, out double seconds) =>
        double.TryParse(word, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);

    // Sets a serialized private field, as a scene file would.
    protected static void Set(object target, string field, object value) =>
        target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);

    protected static string Format(FormattableString text) => FormattableString.Invariant(text);
}
