// One short test for each thing a player does, each through the game as the host starts it.
using System.Linq;
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

/// <summary>
/// Each test builds a new TestGame, plays a key script and checks the lines the game logged
/// (selected, scene, sound, shown) together with static game state and scene objects; after Restart
/// the tests expect saved progress and settings to be back.
/// </summary>
public class JobTests
{
    [Fact]
    public void TitleMenuMovesRunsAndQuits()
    {
        // The log must read in order: Play is selected first, Down reaches Settings, Up goes back
        // to Play, Escape brings up a question with Yes selected, and Return on Yes quits.
        var game = new TestGame().Play("wait 1.5\nDownArrow\nwait 0.3\nUpArrow\nwait 0.3\nEscape\nwait 1\nReturn\nwait 1");
        Assert.Equal(new[] { "selected: Play", "selected: Settings", "selected: Play", "selected: Yes", "quit" },
            game.lines.FindAll(l => l.StartsWith("selected:") || l == "quit"));
    }

    [Fact]
    public void SettingsTogglesAreSavedAndObeyedAndResetAsksFirst()
    {
        var game = new TestGame();
        // The third argument is the rating, as the level-screen test below shows; this one entry
        // gives Reset something to wipe.
        PLAYER_PROGRESS.progressData.progress.Add(new PLAYER_PROGRESS.levelData(0, 10, 3));
        SaveLoad.Save();
        // Settings: music off by Return, sound off by Left, Reset asks, Yes wipes, Escape closes.
        game.Play("wait 1.5\nDownArrow\nwait 0.3\nReturn\nwait 1\nReturn\nwait 0.2\nDownArrow\nwait 0.2\nLeftArrow\n" +
                  "wait 0.2\nDownArrow\nwait 0.2\nReturn\nwait 1");
        Assert.True(GameObject.FindGameObjectWithTag("musicL").GetComponent<AudioSource>().mute);
        // Return on Reset only asks, so after the first script the saved entry is still there.
        Assert.Single(PLAYER_PROGRESS.progressData.progress);
        // Clear empties the log, so the FindAll below sees only what the next script produces.
        game.Clear();
        game.Play("Return\nwait 0.5\nEscape\nwait 1\nDownArrow\nwait 0.3");
        Assert.Empty(PLAYER_PROGRESS.progressData.progress);
        Assert.False(Object.FindObjectOfType<MenuController>().settings.gameObject.activeSelf);
        // The filter also admits "sound:" lines, yet none are expected, because sound was muted in
        // the first script.
        Assert.Equal(new[] { "selected: Reset progress", "selected: Settings", "selected: Exit" },
            game.lines.FindAll(l => l.StartsWith("selected:") || l.StartsWith("sound:")));
        game.Play("UpArrow\nwait 0.3\nReturn\nwait 0.3\nEscape\nwait 1");   // Escape while it pops up again: ignored
        // Settings reopened, and the Escape pressed while it pops up did not close it.
        Assert.True(Object.FindObjectOfType<MenuController>().settings.gameObject.activeSelf);
        game = game.Restart().Play("wait 1.5");
        // Both mutes and the wiped progress survive a restart, and the music source comes back
        // muted.
        Assert.True(GLOBAL.settings.musicMute && GLOBAL.settings.soundsMute);
        Assert.True(GameObject.FindGameObjectWithTag("musicL").GetComponent<AudioSource>().mute);
        Assert.Empty(PLAYER_PROGRESS.progressData.progress);
    }

    [Fact]
    public void LevelSelectShowsProgressPagesAndStartsOrLeaves()
    {
        var game = new TestGame();
        // Saves levels 0, 1 and 2 rated 3, 1 and 2.
        foreach (int rate in new[] { 3, 1, 2 })
            PLAYER_PROGRESS.progressData.progress.Add(new PLAYER_PROGRESS.levelData(PLAYER_PROGRESS.progressData.progress.Count, 10, rate));
        SaveLoad.Save();
        game = game.Restart().Play(TestGame.ToLevelScreen);
        Assert.Equal(1, game.Count("sound: title-theme"));   // the level screen's copy of the music goes
        LevelIcon[] icons = Object.FindObjectOfType<LevelScreenController>().levels;
        // The fourth icon, the first level not yet played, shows rated 0; "(Clone)" is stripped
        // because the marks are instantiated.
        Assert.Equal(new[] { "rated 3", "rated 1", "rated 2", "rated 0" },
            icons.Take(4).Select(i => i.transform.Cast<Transform>().First(t => t.name.StartsWith("rated")).name.Replace("(Clone)", "")));
        // Icon 2 is special; icon 3, the next to play, is open, while icons 4 through 39 are
        // locked.
        Assert.True(icons[2].isSpecial && !icons[3].locked && icons[4].locked && icons[39].locked);
        // The screen opens with the first unplayed level selected, id 3.
        Assert.Equal(3, Selected().GetComponent<LevelIcon>().getID());
        game.Clear();
        // Page 2 (all locked), page 1, Menu; again, Escape; again, Return on level 2.
        game.Play("LeftArrow\nwait 0.2\nDownArrow\nwait 0.2\nRightArrow\nwait 0.2\nReturn\nwait 0.5");
        // Page 2 holds only ids from 40 up, all of them locked.
        Assert.True(Object.FindObjectOfType<LevelScreenController>().levels.All(i => i.locked && i.getID() >= 40));
        game.Play("LeftArrow\nwait 0.2\nReturn\nwait 0.5\nDownArrow\nwait 0.2\nReturn\nwait 2.5\n" +
                  TestGame.ToLevelScreen + "Escape\nwait 2.5\n" + TestGame.ToLevelScreen + "LeftArrow\nwait 0.2\nLeftArrow\nwait 0.2\nReturn\nwait 1.5");
        Assert.Equal(new[] { "selected: Page 1", "selected: Page 2", "selected: Page 1", "selected: Menu",
                "scene: TitleScreen", "scene: LevelScreen", "scene: TitleScreen", "scene: LevelScreen", "scene: _Main" },
            game.lines.FindAll(l => l.StartsWith("scene:") || l.StartsWith("selected: Page") || l == "selected: Menu"));
        Assert.False(game.Saw("sound: title-theme"));
        Assert.Equal(1, game.Count("sound: game-theme"));
        // Return was pressed on the second icon, so the current level is 1, counted from 0.
        Assert.Equal(1, LEVELS_GLOBAL.getCurrentLevel());
    }

    [Fact]
    public void LevelStartShowsBoardCountsDownAndFreesTheSnake()
    {
        var game = new TestGame().Open(3);    // locks: 4 waypoints, 4 items; countdown "3" at 2.1 s, "2" at 3.1 s, "1" at 4.1 s
        game.Play("wait 2.3\nH");
        // The board root is placed at this position once the level is built.
        Assert.Equal(new Vector3(-1152, 704, 0), GameObject.Find("locks(Clone)").transform.position);
        Assert.Equal(24, GameLogic.boardManager.grid.Length);
        // The first hint path crosses 17 of the 24 cells, starting at 0 and ending at 23.
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 10, 16, 15, 14, 13, 12, 18, 19, 20, 21, 22, 23 }, GameLogic.hintPaths[0]);
        Assert.All(GameLogic.waypoints, w => Assert.True(w.GetComponent<Renderer>().enabled));
        Assert.All(GameObject.FindGameObjectsWithTag("Item"), i => Assert.True(i.GetComponent<Renderer>().enabled));
        Assert.Equal(4, GameObject.FindGameObjectsWithTag("Item").Length);
        // At 2.3 s only "3" and "2" have appeared.
        Assert.True(game.Saw("shown: 2"));
        game.Play("Space\nwait 0.2\nRightArrow 0.3");
        // After Space, "1" never shows but "Go" does, so the countdown is cut short and Right then
        // moves the head from cell 0 to cell 1.
        Assert.False(game.Saw("shown: 1"));
        Assert.True(game.Saw("shown: Go"));
        Assert.Equal(new[] { 0, 1 }, GameLogic.snakeManager.snakePath);
    }

    [Fact]
    public void SnakeMovesCellByCellTurnsGrowsAndSpringsBack()
    {
        var game = new TestGame().AtLevel(1);   // tuto-2: a ring round a blocked middle, entry 0
        game.Play("RightArrow 0.3");
        Assert.Equal(new[] { 0, 1 }, GameLogic.snakeManager.snakePath);
        HeadAt(1);
        // Drift follows the head while Down and Left are held toward cells it cannot enter.
        Drift drift = GameLogic.head.AddComponent<Drift>();
        game.Play("DownArrow 0.5\nLeftArrow 0.5");
        // Neither key added a cell, and the head never strayed a whole unit from cell 1.
        Assert.Equal(new[] { 0, 1 }, GameLogic.snakeManager.snakePath);
        Assert.True(drift.max < 1);
        Object.Destroy(drift);
        game.Play("RightArrow 1\nDownArrow 0.3\nUpArrow 0.5");
        // The snake goes right to 4, turns down to 9, and Up, which would reverse it, adds
        // nothing.
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 9 }, GameLogic.snakeManager.snakePath);
        // One body piece for each of the six path cells.
        Assert.Equal(6, GameLogic.snakeManager.snakeBody.Count);
        Assert.Equal(SnakeManager.SnakeDirection.LEFT_DOWN, GameLogic.snakeManager.snakeBody[4].data.direction);
        HeadAt(9);
        // Adding 360 and taking the remainder brings a negative angle into range, so -90 reads as
        // 270, the head facing down.
        Assert.Equal(270, (GameLogic.head.transform.eulerAngles.z + 360) % 360, 1);
    }

    [Fact]
    public void SkullsBrainsEyesAndPumpkinsAreEatenAndCounted()
    {
        var game = new TestGame().AtLevel(1);   // tuto-2, then (Next) tuto-3: special, pumpkins, the first at 4
        game.Play("RightArrow 1.3\nDownArrow 1.1\nLeftArrow 1\nwait 1");
        // One waypoint sound for each of the three things eaten on tuto-2, and afterwards every
        // waypoint is destroyed.
        Assert.Equal(3, game.Count("sound: waypoint"));
        Assert.All(GameLogic.waypoints, w => Assert.True(w == null));
        var p = PLAYER_PROGRESS.progressData;
        Assert.Equal((1, 1, 1), (p.totalSmallSkulls, p.totalBrains, p.totalEyes));
        // Return picks Next; tuto-3 shows three pumpkins, the first one eaten leaves two
        // waypoints, and the small-skull total rises to 2.
        game.Play("Return\nwait 7\nRightArrow 1.3");
        Assert.Equal(3, game.Count("shown: dynia-01Prefab(Clone)"));
        Assert.Equal(2, GameLogic.waypoints.Count(w => w != null));
        Assert.Equal((2, 1, 1), (p.totalSmallSkulls, p.totalBrains, p.totalEyes));
    }

    [Fact]
    public void KeysDoorsButtonsSpikesTeleportsAndBridgeWork()
    {
        var game = new TestGame().AtLevel(3);   // locks (key 4, door 14, button 18, spikes 19), teleport, bridge
        var board = GameLogic.boardManager;
        // Renaming the shared asset shows which piece the body uses at cell 18 after the
        // down-to-right turn.
        ASSET_MANAGER.sSnake10.name = "u-snake-10";   // the spine piece of a turn from down to right
        Assert.False(board.isCellWalkable(14) || board.isCellWalkable(19));
        game.Play("RightArrow 1.3");
        // Taking the key at 4 opens the door at 14, while the spikes at 19 still block.
        Assert.True(board.isCellWalkable(14) && !board.isCellWalkable(19));
        game.Play("DownArrow 0.55\nLeftArrow 1.6\nDownArrow 0.4");
        // Stepping on the button at 18 makes 19 walkable.
        Assert.True(board.isCellWalkable(19));
        game.Play("RightArrow 2\nwait 1");
        Assert.Equal(new[] { 0, 1, 2, 3, 4, 10, 16, 15, 14, 13, 12, 18, 19, 20, 21, 22, 23 }, GameLogic.snakeManager.snakePath);
        Assert.Equal("u-snake-10(Clone)", GameLogic.snakeManager.snakeBody.Single(p => p.data.cellID == 18).tile.name);
        game.Play("Return\nwait 7\nRightArrow 0.8");
        HeadAt(13);
        game.Play("RightArrow 0.5\nUpArrow 0.8\nwait 1");
        // On the teleport level the path jumps from 2 to 13, and the snake then climbs 14, 9 and
        // 4.
        Assert.Equal(new[] { 0, 1, 2, 13, 14, 9, 4 }, GameLogic.snakeManager.snakePath);
        game.Play("Return\nwait 7\nRightArrow 1.3\nDownArrow 0.8\nLeftArrow 0.8\nUpArrow 1.4\nLeftArrow 0.8\nwait 1");
        // Cell 12 appears twice in this path: the bridge is crossed once on each axis.
        Assert.Equal(new[] { 10, 11, 12, 13, 14, 19, 24, 23, 22, 17, 12, 7, 2, 1, 0 }, GameLogic.snakeManager.snakePath);
    }

    [Fact]
    public void ChestsGiveTheirBonusAndStayOpenedOnRetry()
    {
        var game = new TestGame();
        // Starting with 2 stored hints lets the hint chest's bonus show up as 3.
        PLAYER_PROGRESS.progressData.hints = 2;
        game.AtLevel(12);   // harvest: skull chest at 3, hint chest at 16
        Assert.Equal(2, Chests().Length);
        game.Play("RightArrow 1\nR\nwait 7");
        Assert.Equal(1, game.Count("shown: bonusCzachaPrefab"));
        Assert.Equal(1, PLAYER_PROGRESS.progressData.totalSkulls);
        // R restarts the level, and only the unopened chest at 16 comes back.
        Assert.Equal(16, Assert.Single(Chests()).id);
        game.Play("RightArrow 1.6\nDownArrow 0.55\nLeftArrow 0.3\nR\nwait 7");
        Assert.Equal(3, PLAYER_PROGRESS.progressData.hints);
        Assert.Equal(1, game.Count("shown: bonusHintPrefab"));
        Assert.Empty(Chests());
        // The skull bonus is not granted again on the retry.
        Assert.Equal(1, PLAYER_PROGRESS.progressData.totalSkulls);
    }

    /// <summary>
    /// Valid only where every Item-tagged object is a chest, as it is on level 12.
    /// </summary>
    static ChestScript[] Chests() => GameObject.FindGameObjectsWithTag("Item").Select(g => g.GetComponent<ChestScript>()).ToArray();

    static GameObject Selected() => Object.FindObjectOfType<EventSystem>().currentSelectedGameObject;

    /// <summary>
    /// Passes when the head is within one unit of that cell's centre.
    /// </summary>
    static void HeadAt(int cell) =>
        Assert.True(Vector2.Distance(GameLogic.head.transform.position, GameLogic.boardManager.getCellPosition(cell)) < 1);

    /// <summary>Records how far the head gets from the cell it rests on.</summary>
    class Drift : MonoBehaviour
    {
        public float max;
        void Update() => max = Mathf.Max(max, Vector2.Distance(transform.position,
            GameLogic.boardManager.getCellPosition(GameLogic.snakeManager.getHeadIndex())));
    }
}
