// Test harness: starts the game the way the host does (its scene builders, prefabs and input
// format), each run with its own save folder, and records every printed line.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Host;
using UnityEngine;
using UnityEngine.SceneManagement;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

sealed class TestGame
{
    public readonly List<string> lines = new List<string>();
    public readonly string dataDir;

    /// <summary>A new start of the program on the title screen; the same dataDir is a restart.</summary>
    public TestGame(string dataDir = null)
    {
        this.dataDir = dataDir ?? Directory.CreateTempSubdirectory("game-test-").FullName;
        Environment.SetEnvironmentVariable("GAME_DATA_DIR", this.dataDir);
        Engine.Reset();
        GLOBAL.settings = null;
        Engine.output = lines.Add;
        GameHost.Setup();
        GameHost.Start();
    }

    /// <summary>Plays host input (one command a line), then one more second.</summary>
    public TestGame Play(string input)
    {
        GameHost.Run(new StringReader(input));
        Assert.DoesNotContain(lines, l => l.StartsWith("exception:"));
        return this;
    }

    /// <summary>Opens level index i as the level screen does, with the levels before it completed.</summary>
    public TestGame Open(int i)
    {
        while (PLAYER_PROGRESS.progressData.progress.Count < i)
            PLAYER_PROGRESS.progressData.progress.Add(new PLAYER_PROGRESS.levelData(PLAYER_PROGRESS.progressData.progress.Count, 20, 1));
        LEVELS_GLOBAL.setCurrentLevel(i);
        SceneManager.LoadScene("_Main");
        return this;
    }

    /// <summary>Opens level index i and waits until the countdown is over.</summary>
    public TestGame AtLevel(int i) => Open(i).Play("wait 6.5");

    public bool Saw(string text) => lines.Any(l => l.Contains(text));
    public int Count(string text) => lines.Count(l => l.Contains(text));
    public void Clear() => lines.Clear();
    public TestGame Restart() => new TestGame(dataDir);

    /// <summary>From the title screen to the level screen: Play, then wait for its grid.</summary>
    public const string ToLevelScreen = "wait 1.5\nReturn\nwait 2.5\n";
}
