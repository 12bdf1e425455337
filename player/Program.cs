// The player: plays the host's part that Unity plays for the game. It builds the scene object that
// carries the start class, runs the frame loop and presses the keys named on standard input.
using System;
using System.IO;
using UnityEngine;

public static class Program
{
    const string Usage = "usage: Player [data folder] [--frames N] [--platform NAME] [--editor]";

    public static int Main(string[] args)
    {
        string data = "player/data";
        int frames = 60;
        for (int i = 0; i < args.Length; i++)
        {
            switch (args[i])
            {
                case "--frames": frames = int.Parse(args[++i]); break;
                case "--platform": Application.platform = (RuntimePlatform)Enum.Parse(typeof(RuntimePlatform), args[++i], true); break;
                case "--editor": Application.isEditor = true; break;
                case "-h": case "--help": Console.WriteLine(Usage); return 0;
                default: data = args[i]; break;
            }
        }
        Application.dataPath = Path.GetFullPath(data);
        new GameObject("GameMain", typeof(GameMain));
        for (int frame = 0; frame < frames; frame++)
        {
            string key = Console.IsInputRedirected ? Console.In.ReadLine() : null;
            if (!string.IsNullOrWhiteSpace(key))
                foreach (string name in key.Split('+'))
                    Input.PressKey((KeyCode)Enum.Parse(typeof(KeyCode), name.Trim(), true));
            Engine.Tick(1f / Application.targetFrameRate);
        }
        Engine.Quit();
        return 0;
    }
}
