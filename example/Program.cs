/*
 * Runs the game headless from the command line. It loads the level given as a build index or name,
 * turns each script line into engine input and frames, and prints new log lines, level changes and
 * a quit after each frame. At the end it prints a full state dump. Main fixes the order: reset the
 * engine, register the scenes, load, report, play the script until a quit, then print the state.
 * Report keeps its own cursor into Engine.Logs, so each log entry is considered once.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Linq;
using UnityEngine;

/// <summary>
/// The start: dotnet run --project example -- LEVEL [SCRIPT]. Loads LEVEL (a name or build index),
/// plays the input script (a file, or standard input) and prints what the game logs, then its state.
/// </summary>
public static class Program
{
    /// <summary>
    /// printed is the index of the next Engine.Logs entry that Report has not looked at yet. loads
    /// is the LevelLoads count last reported, so any change means a level was loaded.
    /// </summary>
    static int printed, loads;
    static HashSet<string> lastFrame = new HashSet<string>();

    public static int Main(string[] args)
    {
        if (args.Length < 1)
        {
            Console.Error.WriteLine("usage: dotnet run --project example -- LEVEL [SCRIPT]");
            return 2;
        }
        // Invariant culture makes float.Parse read the script's numbers with a '.' and makes
        // printed numbers use '.', whatever the machine's locale.
        CultureInfo.CurrentCulture = CultureInfo.InvariantCulture;
        Engine.Reset();
        Scenes.Register();
        // An argument that parses as an int is a build index: "2" loads kapakka in the order
        // Scenes.Register sets. Anything else is a level name, and an unknown one makes
        // Engine.Load throw.
        Engine.Load(int.TryParse(args[0], out int index) ? index : args[0]);
        Report();
        // Lines of standard input may keep a trailing carriage return; the Trim below removes it.
        string[] script = args.Length > 1 ? File.ReadAllLines(args[1]) : Console.In.ReadToEnd().Split('\n');
        foreach (string line in script.Select(l => l.Trim()).Where(l => l.Length > 0 && !l.StartsWith("#")))
        {
            if (Engine.QuitAsked) break;
            Play(line);
        }
        PrintState();
        return 0;
    }

    /// <summary>One line of the input script.</summary>
    static void Play(string line)
    {
        // Splits off the command word, and rest keeps everything after it. For "hold Left Shift
        // 0.5", last is "0.5" and first is "Left Shift"; with no inner space, first and last both
        // equal rest.
        string[] words = line.Split(' ', 2);
        string rest = words.Length > 1 ? words[1].Trim() : "";
        string last = rest.Contains(' ') ? rest.Substring(rest.LastIndexOf(' ') + 1) : rest;
        string first = rest.Contains(' ') ? rest.Substring(0, rest.LastIndexOf(' ')) : rest;
        switch (words[0])
        {
            case "wait":
                // A value that is not a number makes float.Parse throw, which ends the run.
                Wait(float.Parse(rest));
                break;
            case "hold":
                // hold keeps the key down through Wait's frames; the release is only seen in the
                // frame after them.
                Engine.Press(first);
                Wait(float.Parse(last));
                Engine.Release(first);
                break;
            case "press":
                // press and release run no frame themselves, so the change is seen in the next
                // frame that a later command runs.
                Engine.Press(rest);
                break;
            case "release":
                Engine.Release(rest);
                break;
            case "tap":
                // tap runs one frame with the key pressed and one with it released, so the game
                // sees the key go down and then up in consecutive frames.
                Engine.Press(rest);
                Frame();
                Engine.Release(rest);
                Frame();
                break;
            case "axis":
                Engine.SetAxis(first, float.Parse(last));
                break;
            case "hover":
            case "click":
                if (!(words[0] == "hover" ? Engine.Hover(rest) : Engine.Click(rest))) Console.WriteLine($"[{Time.time:0.00}] no object {rest}");
                break;
            case "button":
                // The button is pressed during the next frame's OnGUI; if no OnGUI draws a button
                // with that text then, the request lapses.
                Engine.ClickButton(rest);
                break;
            default:
                Console.WriteLine($"unknown script line: {line}");
                break;
        }
    }

    static void Wait(float seconds)
    {
        // The frame count is seconds times 60, rounded: wait 0.25 runs 15 frames and wait 1 runs
        // 60. The loop stops early once a quit is asked.
        for (int i = (int)Math.Round(seconds * 60); i > 0 && !Engine.QuitAsked; i--) Frame();
    }

    static void Frame()
    {
        Engine.Frame();
        Report();
    }

    /// <summary>Prints the new log lines (not those logged the frame before too), level loads and a quit.</summary>
    static void Report()
    {
        // A text is printed only if the previous batch lacked it and it has not been printed in
        // this batch. A message logged every frame is therefore shown on its first frame, and
        // again only after a frame without it.
        var thisFrame = new HashSet<string>();
        for (; printed < Engine.Logs.Count; printed++)
        {
            Engine.LogLine log = Engine.Logs[printed];
            if (!lastFrame.Contains(log.Text) && thisFrame.Add(log.Text)) Console.WriteLine($"[{log.Time:0.00}] {log.Text}");
            thisFrame.Add(log.Text);
        }
        lastFrame = thisFrame;
        // This also fires on the first Report, since loads starts at 0 and the first Load makes
        // LevelLoads 1.
        if (Engine.LevelLoads != loads)
        {
            loads = Engine.LevelLoads;
            Console.WriteLine($"[{Time.time:0.00}] level {Application.loadedLevelName}");
        }
        if (Engine.QuitAsked) Console.WriteLine($"[{Time.time:0.00}] quit");
    }

    static void PrintState()
    {
        Console.WriteLine("--- state");
        Console.WriteLine($"level {Application.loadedLevelName}");
        Console.WriteLine($"time {Time.time:0.00}");
        Console.WriteLine($"timeScale {Time.timeScale}");
        // 0.## prints at most two decimals and drops trailing zeros, so 100 prints as 100 and 12.5
        // as 12.5.
        Console.WriteLine($"PlayerHealth hitPoints {PlayerHealth.hitPoints:0.##} Coins {PlayerHealth.Coins} dead {PlayerHealth.dead} boughtweapon {PlayerHealth.boughtweapon}");
        Console.WriteLine($"Attack whichWeapon {Attack.whichWeapon} stamina {Attack.stamina:0.##} hoyryVoima {Attack.hoyryVoima:0.##}");
        foreach (GameObject o in Engine.Objects)
        {
            AudioSource audio = o.GetComponent<AudioSource>();
            if (audio != null && audio.isPlaying) Console.WriteLine($"audio {o.name} plays {audio.clip.name}");
        }
        foreach (Engine.GuiItem item in Engine.Gui) Console.WriteLine($"gui {item.Kind} {item.Rect} {item.Text}");
        foreach (GameObject o in Engine.Objects)
        {
            Texture2D texture = o.GetComponent<Renderer>()?.material.mainTexture;
            GUIText text = o.GetComponent<GUIText>();
            // One line per running object: name, tag in brackets and position, then a texture name
            // and a quoted GUIText text when present.
            Console.WriteLine($"{o.name} [{o.tag}] {o.transform.position}{(texture != null ? " " + texture.name : "")}{(text?.text != null ? $" \"{text.text}\"" : "")}");
        }
    }
}
