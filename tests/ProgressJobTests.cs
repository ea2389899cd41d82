// One short test each for hints, getting stuck, completion, the last level, saved progress,
// achievements and screenshots, through the game as the host starts it.
using System;
using System.IO;
using System.Linq;
using Steamworks;
using UnityEngine;
using Xunit;

public class ProgressJobTests
{
    static PLAYER_PROGRESS.PROGRES_DATA Saved => PLAYER_PROGRESS.progressData;
    static bool HintShown => UnityEngine.Object.FindObjectOfType<HintScript>() != null;
    static int HintMarkers => GameLogic.hintPaths.Sum(p => p.Count);   // deployHints makes one per path cell

    [Fact]
    public void HintUsesStoredOneOrIsFreeOnTutorial()
    {
        var g = new TestGame().AtLevel(3);   // then 4 (both paid), then 0 (tutorial, free)
        Saved.hints = 1;
        g.Play("H\nwait 2");
        Assert.True(HintShown);
        Assert.Equal(HintMarkers, g.Count("shown: hintPrefab"));   // each marker as it fades in
        Assert.Equal(0, Saved.hints);
        g.Clear();
        g.AtLevel(4).Play("H");
        Assert.False(HintShown);
        Assert.False(g.Saw("shown: hintPrefab"));
        g.AtLevel(0).Play("H\nwait 2");
        Assert.True(HintShown);
        Assert.Equal(HintMarkers, g.Count("shown: hintPrefab"));
        Assert.Equal(0, Saved.hints);
    }

    [Fact]
    public void StuckShakesAndRestartsRRestartsEscapeLeaves()
    {
        var g = new TestGame().AtLevel(6);   // "stuck": Right 1, Down 2 leaves no way on
        int fails = GameLogic.failCount;
        bool shaken = false;
        Action<float> watch = _ => shaken |= Camera.main != null && Camera.main.transform.position.x != 0;
        Engine.tick += watch;
        try { g.Play("RightArrow 0.3\nDownArrow 1\nwait 1"); }
        finally { Engine.tick -= watch; }
        Assert.True(shaken);
        Assert.Equal(fails + 1, GameLogic.failCount);
        Assert.Equal(2, g.Count("scene: _Main"));
        g.Play("wait 6.5\nR\nwait 1");
        Assert.Equal(3, g.Count("scene: _Main"));
        g.Play("wait 6.5\nEscape\nwait 1");
        Assert.True(g.Saw("analytics: Level 7 Quit"));
        Assert.Equal("scene: LevelScreen", g.lines.FindLast(l => l.StartsWith("scene:")));
    }

    [Fact]
    public void CompletionRatesSavesAndOffersNextRetryMenu()
    {
        // tuto-1, thresholds 12/18/30: slow (after the hurry-up at 18 s) rates 1, fast rates 3.
        var g = new TestGame().AtLevel(0).Play("wait 8");   // 15.5 s: no hurry-up yet
        Assert.False(g.Saw("sound: thunder"));
        g.Play("wait 3\nRightArrow 3");
        Assert.True(g.Saw("sound: thunder"));   // the hurry-up banner
        Assert.True(g.Saw("analytics: Level 1 Completed"));
        Assert.Equal((1, 1), (Saved.progress[0].rate, Saved.totalSkulls));
        float slow = Saved.progress[0].time;
        g.Play("Return\nwait 1");   // Next, the default
        Assert.Equal(1, LEVELS_GLOBAL.currentLevel);
        g.AtLevel(0).Play("RightArrow 3");
        Assert.Equal((3, 3), (Saved.progress[0].rate, Saved.totalSkulls));
        Assert.True(Saved.progress[0].time < slow);
        Assert.Equal(1, g.Count("sound: thunder"));
        g.Clear();
        g.Play("LeftArrow\nLeftArrow\nReturn\nwait 6.5\nRightArrow 3");   // the first key only wakes the panel
        Assert.True(g.Saw("selected: Retry") && g.Saw("scene: _Main"));
        Assert.Equal(0, LEVELS_GLOBAL.currentLevel);
        g.Play("LeftArrow\nLeftArrow\nLeftArrow\nReturn\nwait 1");
        Assert.True(g.Saw("selected: Menu") && g.Saw("scene: LevelScreen"));
    }

    [Fact]
    public void LastLevelEndsInCongratulationsThenTitle()
    {
        var g = new TestGame().AtLevel(119);   // teleport: Right 2, jump, Right 1, Up 2
        g.Play("RightArrow 1\nwait 1\nRightArrow 0.5\nUpArrow 1\nwait 2");
        Assert.True(GameLogic.congrat.activeSelf);
        Assert.True(g.Saw("selected: OK"));
        g.Play("Return\nwait 1");
        Assert.Equal("scene: TitleScreen", g.lines.FindLast(l => l.StartsWith("scene:")));
    }

    [Fact]
    public void ProgressAndSettingsSurviveRestart()
    {
        // Settings (music selected first), Left turns the music off; then level 1 is completed.
        var g = new TestGame().Play("wait 1.5\nDownArrow\nwait 0.3\nReturn\nwait 1.5\nLeftArrow\nwait 0.5");
        Assert.True(GLOBAL.settings.musicMute);
        g.AtLevel(0).Play("RightArrow 3");
        g = g.Restart().Play("wait 1");
        Assert.True(GLOBAL.settings.musicMute);
        Assert.True(MusicScript.instance.GetComponent<AudioSource>().mute);
        Assert.Equal(3, Saved.progress[0].rate);
        Assert.Equal(3, Saved.totalSkulls);
        Assert.Equal(1, LEVELS_GLOBAL.currentLevel);
        g.AtLevel(1);
        Assert.False(g.Saw("sound: title-theme") || g.Saw("sound: game-theme"));   // muted before it is heard
    }

    [Fact]
    public void AchievementsReachSteam()
    {
        var g = new TestGame();
        Saved.totalSkulls = 9;         // a rating of 3 makes it 12
        Saved.totalSmallSkulls = 19;   // the first skull eaten makes it 20
        // Level 1 from the level screen, the countdown skipped: done in under 5 s.
        g.Play(TestGame.ToLevelScreen + "Return\nwait 3.1\nRightArrow\nwait 0.2\nRightArrow 2.5");
        foreach (string a in new[] { "ACH_COMPLETE_LEVEL", "ACH_TIME_5", "ACH_POINTS_10", "ACH_SKULLS_20" })
        {
            Assert.True(g.Saw("achievement: " + a), a);
            Assert.True(SteamUserStats.GetAchievement(a, out bool got) && got, a);
        }
        Assert.True(g.lines.IndexOf("achievement: ACH_SKULLS_20") < g.lines.IndexOf("levels completed: 1"));   // at the eating
    }

    [Fact]
    public void F12SavesScreenshotBesideExistingOne()
    {
        string cwd = Directory.GetCurrentDirectory();
        Directory.SetCurrentDirectory(Directory.CreateTempSubdirectory("shots-").FullName);
        try
        {
            File.WriteAllText("Screenshot_1.png", "");
            var g = new TestGame().Play(TestGame.ToLevelScreen + "F12");   // after a scene load
            Assert.True(g.Saw("screenshot: Screenshot_2.png"));
            Assert.True(File.Exists("Screenshot_2.png"));
        }
        finally { Directory.SetCurrentDirectory(cwd); }
    }
}
