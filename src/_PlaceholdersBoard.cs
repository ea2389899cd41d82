// TEMPORARY placeholder declarations (from shared/gaps.md Appendix A); each is replaced by a real class.
using System.Collections.Generic;
using UnityEngine;

public class BoardManager : MonoBehaviour {
    public GameObject slotPrefab;                // inspector: one board cell (slot + BoxCollider2D 128x128 trigger)
    public List<int> brains, skulls, eyes, waypoints, fogs, swietliki, deadHands;
    public List<LevelData.Candle> candles;
    public List<LevelData.UnderWaterLight> underWaterLights;
    public List<LevelData.BonusChest> chests;
    public List<KeyDoor> doors, spikes;          // KeyDoor: PLACEHOLDER
    public List<Vector2> teleports;              // x = one end cell, y = other end cell
    public int columns, rows, enterPosition;
    public Cell[] grid;                          // Cell: PLACEHOLDER; indexed by cell id
    public LevelData levelData;
    public void collectWaypoint(int cellId) {}
    public int waypointsLeft() => 0;
    public Vector2 getCellPosition(int cellId) => default;
    public Vector3 getCellPositionV3(int cellId) => default;
    public bool isCellWalkable(int cellId) => false;
    public void setCellWalkable(int cellId, bool walkable) {}
    public bool isCellBridge(int cellId) => false;
    public bool isBridgeWalkable(int cellId) => false;
    public void setBridgeWalkable(int cellId, bool walkable) {}
    public bool isCellTeleport(int cellId) => false;
    public int teleportDestination(int cellId) => 0;
    public bool isCellSpikesButton(int cellId) => false;
    public bool isCellWaypoint(int cellId) => false;
    public int openDoor(int keyCellId) => 0;
    public int openSpikes(int buttonCellId) => 0;
}
public class KeyDoor { public int key, door; }                                  // PLACEHOLDER
public class Cell { public GameObject tile; public CellData data; }             // PLACEHOLDER
public class CellData { public bool IsWalkable() => false; public CellState getState() => default; } // PLACEHOLDER
public enum CellState { }                                                       // PLACEHOLDER (any printable type)
public class BoardGraph { public int N; public bool areNeighbours(int a, int b) => false; } // PLACEHOLDER

public class LevelData : ScriptableObject {
    [System.Serializable] public class BonusChest { public int id; public Bonus type; public bool collected; }
    [System.Serializable] public class Candle { public int cellID, id; }
    [System.Serializable] public class UnderWaterLight { public int cellID; public Vector2 offset; public float size; public Color32 color; }
    public enum Bonus { Skull, Hint }
    public List<BonusChest> chests;
    public Color32 backgroundTintColor;
    public BoardGraph boardGraph;
}

public static class GLOBAL {
    [System.Serializable] public class SETTINGS { public bool musicMute, soundsMute; }
    public enum SCENE { TITLE, LEVEL, GAME }
    public static Color transparent, opaque, activeTxt, inactiveTxt;
    public static SETTINGS settings;
    public static SCENE activeScene;
    public static float vignetteFadeSpeed;
    public static void setActScene(SCENE scene) {}
    public static float ConvertRange(float fromStart, float fromEnd, float toStart, float toEnd, float value) => 0;
}

public static class LEVELS_GLOBAL {
    public static int currentLevel;
    public static List<string> levels;           // element type unclear; only .Count is read
    public static int getCurrentLevel() => 0;
    public static void setCurrentLevel(int level) {}
    public static void nextLevel() {}
    public static string getCurrentLevelFileName() => null;
    public static string getLevelFileName(int level) => null;
    public static float getCurrentLvlRateThr(int index) => 0;
    public static bool isLast() => false;
    public static bool isSpecialLevel(int level) => false;
    public static bool isTuto() => false;
}

public class TimerScript : MonoBehaviour {        // MonoBehaviour: likely, not required
    public static bool pause;
    public static void resetTime() {}
    public static void timePlay() {}
    public static void timePause() {}
    public static float getTime() => 0;
    public static void addBonusTime(float seconds) {}
}

