// The host's entry: registers the scenes and prefabs, loads the title screen and plays the
// input commands (one a line) at 60 frames per second.
using System;
using System.Globalization;
using System.IO;
using UnityEngine;
using UnityEngine.SceneManagement;

namespace Host
{
    public static class GameHost
    {
        static bool setUp;

        /// <summary>Registers the prefabs and the scene builders, once per process.</summary>
        public static void Setup()
        {
            if (setUp) return;
            setUp = true;
            Prefabs.Register();
            Engine.RegisterScene("TitleScreen", Scenes.TitleScreen);
            Engine.RegisterScene("LevelScreen", Scenes.LevelScreen);
            Engine.RegisterScene("_Main", MainScene.Build);
        }

        /// <summary>Loads the title screen; it is built at the end of the frame run here.</summary>
        public static void Start()
        {
            SceneManager.LoadScene("TitleScreen");
            Engine.Frame();
        }

        /// <summary>Plays the commands, then one more second; stops early on Application.Quit.</summary>
        public static void Run(TextReader input)
        {
            string line;
            while ((line = input.ReadLine()) != null && !Engine.quitRequested)
            {
                int hash = line.IndexOf('#');
                string[] words = (hash >= 0 ? line.Substring(0, hash) : line)
                    .Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
                if (words.Length == 0) continue;
                float seconds = 0;
                bool hasSeconds = words.Length == 2 && float.TryParse(words[1], NumberStyles.Float, CultureInfo.InvariantCulture, out seconds);
                if (words[0] == "wait" && hasSeconds)
                    Frames(Mathf.RoundToInt(seconds * 60));
                else if (IsKey(words[0], out KeyCode key) && (words.Length == 1 || hasSeconds))
                {
                    Input.SetKey(key, true);
                    Frames(words.Length == 1 ? 1 : Math.Max(1, Mathf.RoundToInt(seconds * 60)));
                    Input.SetKey(key, false);
                    Frames(1);
                }
                else
                    Engine.output("unknown command: " + line.Trim());
            }
            Frames(60);
        }

        static bool IsKey(string word, out KeyCode key) =>
            Enum.TryParse(word, out key) && !char.IsDigit(word[0]) && word[0] != '-';

        static void Frames(int count)
        {
            for (int i = 0; i < count && !Engine.quitRequested; i++) Engine.Frame();
        }

        public static void Main(string[] args)
        {
            Engine.output = line => Console.WriteLine("[" + Time.time.ToString("F2", CultureInfo.InvariantCulture) + "] " + line.TrimEnd());
            Setup();
            Start();
            using TextReader input = args.Length > 0 ? new StreamReader(args[0]) : Console.In;
            Run(input);
        }
    }
}
