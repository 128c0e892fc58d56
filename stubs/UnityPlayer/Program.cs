// Stand-in for the Unity player (Unity engine): runs the frame loop and reads commands from standard input.
using System;
using System.Collections.Concurrent;
using System.Diagnostics;
using System.Globalization;
using System.Threading;
using UnityEngine;

/// <summary>
/// Runs frames at Application.targetFrameRate (30 when unset) until Application.Quit or the end of
/// standard input. Commands, one a line: `key <KeyCode>` (down for one frame), `wait <seconds>`
/// (runs that much game time before the next command), `quit`.
/// </summary>
internal static class Program
{
    private static int Main()
    {
        BlockingCollection<string> commands = new BlockingCollection<string>();
        Thread reader = new Thread(() =>
        {
            string line;
            while ((line = Console.In.ReadLine()) != null)
                commands.Add(line);
            commands.CompleteAdding();
        });
        reader.IsBackground = true;
        reader.Start();

        float waitUntil = 0f;
        while (!EngineLoop.QuitRequested)
        {
            long frameStart = Stopwatch.GetTimestamp();
            string command;
            while (!EngineLoop.QuitRequested && Time.time >= waitUntil && commands.TryTake(out command))
                Execute(command.Trim(), ref waitUntil);
            if (!EngineLoop.QuitRequested && Time.time >= waitUntil && commands.IsCompleted)
                Application.Quit();
            if (EngineLoop.QuitRequested)
                break;

            float delta = 1f / (Application.targetFrameRate > 0 ? Application.targetFrameRate : 30);
            EngineLoop.RunFrame(delta);
            TimeSpan left = TimeSpan.FromSeconds(delta) - Stopwatch.GetElapsedTime(frameStart);
            if (left > TimeSpan.Zero)
                Thread.Sleep(left);
        }
        return 0;
    }

    private static void Execute(string command, ref float waitUntil)
    {
        string[] parts = command.Split((char[])null, 2, StringSplitOptions.RemoveEmptyEntries);
        if (parts.Length == 0)
            return;
        string argument = parts.Length > 1 ? parts[1].Trim() : "";
        KeyCode key;
        float seconds;
        switch (parts[0])
        {
            case "quit":
                Application.Quit();
                break;
            case "wait":
                if (float.TryParse(argument, NumberStyles.Float, CultureInfo.InvariantCulture, out seconds))
                    waitUntil = Time.time + seconds;
                else
                    Console.WriteLine("Bad wait: " + command);
                break;
            case "key":
                if (Enum.TryParse(argument, true, out key))
                    EngineLoop.PressKey(key);
                else
                    Console.WriteLine("Unknown key: " + argument);
                break;
            default:
                Console.WriteLine("Unknown command: " + command);
                break;
        }
    }
}
