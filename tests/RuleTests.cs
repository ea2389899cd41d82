// Rule tests: the board, the stuck check, scoring, progress and saves, the level screen, the Steam
// achievement tiers and the timer HUD, each through the game as the host starts it.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Steamworks;
using UnityEngine;
using UnityEngine.UI;
using UnityStandardAssets.ImageEffects;
using Xunit;

public class BoardRuleTests
{
    static string SnakePath() => string.Join(",", GameLogic.snakeManager.snakePath);

    [Fact] // bridge level: over the bridge at 12 it may be entered once more, and passing under uses that up
    public void BridgeIsCrossedOverThenUnder()
    {
        var game = new TestGame().AtLevel(5).Play("RightArrow 1.3");
        BoardManager board = GameLogic.boardManager;
        Assert.Equal("10,11,12,13,14", SnakePath());
        Assert.False(board.isCellWalkable(12));
        Assert.True(board.isBridgeWalkable(12));
        game.Play("DownArrow 0.66\nLeftArrow 0.66\nUpArrow 1.3\nLeftArrow 0.66");
        Assert.Equal("10,11,12,13,14,19,24,23,22,17,12,7,2,1,0", SnakePath());
        Assert.False(board.isBridgeWalkable(12));
        Assert.Equal(0, board.waypointsLeft());
    }

    [Fact] // locks level: the key at 4 opens the door at 14, the button at 18 the spikes at 19
    public void KeyOpensDoorAndButtonOpensSpikes()
    {
        var game = new TestGame().AtLevel(3);
        BoardManager board = GameLogic.boardManager;
        Assert.False(board.isCellWalkable(14) || board.isCellWalkable(19));
        game.Play("RightArrow 1.3");
        Assert.True(board.isCellWalkable(14));
        Assert.False(board.isCellWalkable(19));
        game.Play("DownArrow 0.66\nLeftArrow 1.3\nDownArrow 0.33");
        Assert.EndsWith(",16,15,14,13,12,18", SnakePath());
        Assert.True(board.isCellWalkable(19));
    }

    [Fact] // teleport level: the '#' at 5 stops the head, entering 2 jumps it to 13
    public void WallsAndTeleports()
    {
        new TestGame().AtLevel(4).Play("DownArrow 0.66\nRightArrow 0.66");
        Assert.Equal("0,1,2,13", SnakePath());
        Assert.Equal(2, GameLogic.boardManager.teleportDestination(13));
    }

    const string ToButton = "RightArrow 1.3\nDownArrow 0.66\nLeftArrow 1.3\nDownArrow 0.33\n";

    [Theory] // drive the snake to the head cell, make the named cells non-walkable, ask isStuck
    [InlineData(0, "RightArrow 0.66", 8, new[] { 9 }, true)]             // head on a waypoint, two left
    [InlineData(0, "RightArrow 1.3", 10, new[] { 11 }, false)]           // head on a waypoint, one left
    [InlineData(3, ToButton + "RightArrow 1.3", 22, new[] { 23 }, true)] // head off the waypoints, one left
    [InlineData(3, ToButton, 18, new[] { 19 }, false)]                   // spikes button under the head
    [InlineData(4, "RightArrow 0.66", 13, new[] { 12, 14 }, false)]      // teleport under the head
    [InlineData(5, "RightArrow 0.66", 12, new[] { 13 }, true)]           // head on the bridge, its axis blocked
    [InlineData(5, "RightArrow 1", 13, new[] { 14 }, true)]              // the only way left is back over the bridge
    [InlineData(12, "RightArrow 2.5", 5, new[] { 11 }, true)]            // a row end: cell 6 begins the next row
    public void StuckCheck(int level, string keys, int head, int[] blocked, bool stuck)
    {
        new TestGame().AtLevel(level).Play(keys);
        Assert.Equal(head, GameLogic.snakeManager.getHeadIndex());
        Assert.False(GameLogic.isStuck());
        foreach (int cell in blocked) GameLogic.boardManager.setCellWalkable(cell, false);
        Assert.Equal(stuck, GameLogic.isStuck());
    }

    [Theory] // tuto-1 thresholds 12, 18, 30 with a strict "<": exactly 30 s scores 0
    [InlineData(11, 3)]
    [InlineData(15, 2)]
    [InlineData(20, 1)]
    [InlineData(30, 0)]
    public void LastWaypointScoresAgainstThresholds(float seconds, int rate)
    {
        var game = new TestGame().AtLevel(0).Play("RightArrow 1.3");
        TimerScript.resetTime();
        TimerScript.timePlay();
        TimerScript.addBonusTime(-seconds);   // the stopwatch reads exactly this until the next frame
        GameLogic.collectWaypoint(11);
        game.Play("");
        PLAYER_PROGRESS.levelData entry = PLAYER_PROGRESS.progressData.progress.Single();
        Assert.Equal((seconds, rate, seconds), (entry.time, entry.rate, TimerScript.getTime()));
    }
}

public class ProgressRuleTests
{
    [Theory] // a new entry; then a replay with a better time, and one with a better rating
    [InlineData(false)]
    [InlineData(true)]
    public void CompletingKeepsBestTimeAndAddsRatingGain(bool special)
    {
        new TestGame();
        PLAYER_PROGRESS.PROGRES_DATA data = PLAYER_PROGRESS.progressData;
        for (int i = 0; i < 3; i++) data.progress.Add(new PLAYER_PROGRESS.levelData(i, 20, 1));
        var chests = new List<LevelData.BonusChest> { new LevelData.BonusChest { id = 3 } };
        Action<int, float, int> complete = special
            ? (i, t, r) => PLAYER_PROGRESS.completeSpecialLevel(i, t, r, chests)
            : PLAYER_PROGRESS.completeLevel;

        LEVELS_GLOBAL.setCurrentLevel(3);
        complete(3, 10, 2);
        Assert.Equal((3, 10f, 2, 2), (data.progress[3].id, data.progress[3].time, data.progress[3].rate, data.totalSkulls));
        Assert.Same(special ? chests : null, data.progress[3].bonusChests);

        LEVELS_GLOBAL.setCurrentLevel(1);
        complete(1, 15, 1);
        complete(1, 18, 3);
        Assert.Equal((15f, 3, 4), (data.progress[1].time, data.progress[1].rate, data.totalSkulls));
        Assert.True(SaveLoad.Load());
        Assert.Equal(3, PLAYER_PROGRESS.progressData.progress[1].rate);
    }

    [Fact] // no save: a fresh one is written at start; progress and settings survive a restart
    public void SaveAndLoadRoundTrip()
    {
        var game = new TestGame();
        string save = Path.Combine(game.dataDir, "savedGame.ppg");
        Assert.True(File.Exists(save));
        Assert.Equal((0, 6), (PLAYER_PROGRESS.progressData.progress.Count, PLAYER_PROGRESS.getHintNumber()));

        PLAYER_PROGRESS.progressData.progress.Add(new PLAYER_PROGRESS.levelData(0, 9.5f, 3));
        PLAYER_PROGRESS.progressData.hints = 2;
        SaveLoad.Save();
        GLOBAL.settings.soundsMute = true;
        SaveLoad.SaveSettings();
        game.Restart();
        Assert.Equal((9.5f, 3, 2), (PLAYER_PROGRESS.progressData.progress[0].time, PLAYER_PROGRESS.progressData.progress[0].rate, PLAYER_PROGRESS.getHintNumber()));
        Assert.True(GLOBAL.settings.soundsMute);
        Assert.Equal(1, LEVELS_GLOBAL.getCurrentLevel());

        File.Delete(save);
        File.Delete(Path.Combine(game.dataDir, "settings.ppg"));
        PLAYER_PROGRESS.PROGRES_DATA kept = PLAYER_PROGRESS.progressData;
        Assert.False(SaveLoad.Load() || SaveLoad.LoadSettings());
        Assert.Same(kept, PLAYER_PROGRESS.progressData);
        Assert.True(GLOBAL.settings.soundsMute);
    }
}

public class LevelScreenRuleTests
{
    const string ToPage1 = "DownArrow\nwait 0.3\nLeftArrow\nwait 0.3\nReturn\nwait 1";
    const string ToPage3 = "DownArrow\nwait 0.3\nRightArrow\nwait 0.3\nReturn\nwait 1";

    // Each icon of the page: '-' locked, else the rating it shows ('0' for the level to play next).
    static string Page(LevelScreenController c) => string.Concat(c.levels.Select(icon => icon.locked ? '-'
        : icon.transform.Cast<Transform>().Select(t => t.name).First(n => n.StartsWith("rated "))[6]));

    [Theory] // levels done (rated 2), keys on the level screen; the page, the selected level, the tabs' up link
    [InlineData(0, "", 0, true, 0, 0)]            // nothing done: level 1 to play
    [InlineData(13, "", 13, true, 13, 11)]        // last unlocked in the second row
    [InlineData(45, "", 5, true, 45, 43)]         // page 2, last unlocked in its first row
    [InlineData(120, "", 40, false, 119, 116)]    // page 3, all done
    [InlineData(45, ToPage1, 40, false, -1, 36)]  // a page below the last unlocked level
    [InlineData(45, ToPage3, 0, false, -1, -1)]   // a page above it: all locked, up from a tab leads nowhere
    public void PageIconsAndNavigation(int done, string keys, int rated, bool next, int selected, int tabUp)
    {
        var game = new TestGame();
        for (int i = 0; i < done; i++) PLAYER_PROGRESS.progressData.progress.Add(new PLAYER_PROGRESS.levelData(i, 20, 2));
        SaveLoad.Save();
        game = game.Restart().Play(TestGame.ToLevelScreen + keys);

        var c = UnityEngine.Object.FindObjectOfType<LevelScreenController>();
        string expected = new string('2', rated) + (next ? "0" : "");
        Assert.Equal(expected.PadRight(40, '-'), Page(c));
        LevelIcon current = c.eventController.currentSelectedGameObject.GetComponent<LevelIcon>();
        Assert.Equal(selected, current != null ? current.getID() : -1);
        foreach (GameObject tab in c.scrollIcons) {
            Selectable up = tab.GetComponent<Button>().navigation.selectOnUp;
            Assert.Equal(tabUp, up != null ? up.GetComponent<LevelIcon>().getID() : -1);
        }
        if (rated + (next ? 1 : 0) > 0) {   // the last open icon links down to the page's tab
            LevelIcon last = c.levels[rated + (next ? 0 : -1)];
            Assert.Equal(Navigation.Mode.Explicit, last.GetComponent<Button>().navigation.mode);
            Assert.Contains(last.GetComponent<Button>().navigation.selectOnDown.gameObject, c.scrollIcons);
        }
    }
}

public class SteamRuleTests
{
    [Theory] // one level or score tier per call; the time tiers and the eye, brain and skull counts on their own
    [InlineData("level 1", "ACH_COMPLETE_LEVEL")]
    [InlineData("level 2", "")]
    [InlineData("level 3", "ACH_COMPLETE_BONUS")]
    [InlineData("level 20", "ACH_LVL_20")]
    [InlineData("level 45", "ACH_LVL_40")]
    [InlineData("level 60", "ACH_LVL_60")]
    [InlineData("level 85", "ACH_LVL_80")]
    [InlineData("level 120", "ACH_LVL_120")]
    [InlineData("all level 120", "ACH_LVL_120 ACH_COMPLETE")]   // every other achievement earned before
    [InlineData("time 4.2", "ACH_TIME_5 ACH_TIME_10 ACH_TIME_15")]
    [InlineData("time 8", "ACH_TIME_10 ACH_TIME_15")]
    [InlineData("time 12", "ACH_TIME_15")]
    [InlineData("time 15", "")]
    [InlineData("score 9 39 29 19", "")]
    [InlineData("score 10 40 30 20", "ACH_POINTS_10 ACH_EYES_40 ACH_BRAINS_30 ACH_SKULLS_20")]
    [InlineData("score 30 0 0 0", "ACH_POINTS_30")]
    [InlineData("score 60 0 0 0", "ACH_POINTS_60")]
    [InlineData("score 100 0 0 0", "ACH_POINTS_100")]
    [InlineData("score 150 0 0 0", "ACH_POINTS_150")]
    [InlineData("score 250 0 0 0", "ACH_POINTS_200")]
    [InlineData("score 300 0 0 0", "ACH_POINTS_300")]
    [InlineData("score 350 0 0 0", "ACH_POINTS_350")]
    public void AchievementTiers(string call, string achievements)
    {
        var game = new TestGame();
        if (call.StartsWith("all ")) {
            foreach (string name in Enum.GetNames(typeof(steam_test).GetNestedType("Achievement", System.Reflection.BindingFlags.NonPublic)))
                if (name != "ACH_COMPLETE" && name != "ACH_LVL_120") SteamUserStats.SetAchievement(name);
            call = call.Substring(4);
        }
        game.Clear();
        string[] w = call.Split(' ');
        if (w[0] == "level") steam_test.levelComplete(int.Parse(w[1]));
        else if (w[0] == "time") steam_test.levelCompleteTime(float.Parse(w[1], System.Globalization.CultureInfo.InvariantCulture));
        else steam_test.levelCompleteScore(int.Parse(w[1]), int.Parse(w[2]), int.Parse(w[3]), int.Parse(w[4]));

        string[] expected = achievements.Split(' ', StringSplitOptions.RemoveEmptyEntries);
        Assert.Equal(expected.Select(a => "achievement: " + a), game.lines.Where(l => l.StartsWith("achievement:")));
        foreach (string a in expected)
            Assert.True(SteamUserStats.GetAchievement(a, out bool got) && got, a);
    }
}

public class TimerHudRuleTests
{
    static void SetTime(float seconds) => TimerScript.addBonusTime(TimerScript.getTime() - seconds);

    [Fact] // tuto-1 (12, 18, 30): the rating icon follows the time; the hurry-up runs once, on first reaching band 1
    public void RatingIconAndHurryUpOnce()
    {
        var game = new TestGame().AtLevel(0);
        var timer = UnityEngine.Object.FindObjectOfType<GUITimer>();
        int Icon() => Assert.Single(Enumerable.Range(0, 4), r => timer.skulls[r].activeSelf);
        Assert.Equal(3, Icon());
        SetTime(13);
        game.Play("");
        Assert.Equal(2, Icon());
        Assert.False(GameLogic.graveDigger.activeSelf);

        SetTime(19);
        game.Play("");
        Assert.Equal(1, Icon());
        Assert.True(GameLogic.graveDigger.activeSelf);
        game.Play("");   // slid in, flashed, slid out
        Assert.False(GameLogic.graveDigger.activeSelf);
        Assert.False(Camera.main.GetComponent<ColorCorrectionCurves>().enabled);
        Assert.True(GameObject.FindGameObjectWithTag("vignette") != null);

        SetTime(14);
        game.Play("");
        SetTime(19);
        game.Play("");
        Assert.Equal(1, game.Count("sound: thunder"));
        SetTime(31);
        game.Play("");
        Assert.Equal(0, Icon());
    }
}
