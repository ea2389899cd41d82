// The board of the current level: its cells and slot tiles, what the snake may enter, and the
// level's items as GameLogic reads them.
using System.Collections.Generic;
using System.Linq;
using UnityEngine;

public class BoardManager : MonoBehaviour {

	public GameObject slotPrefab;		// one board cell: slot + BoxCollider2D 128x128 trigger

	public List<int> brains, skulls, eyes, waypoints, fogs, swietliki, deadHands;
	public List<LevelData.Candle> candles;
	public List<LevelData.UnderWaterLight> underWaterLights;
	public List<LevelData.BonusChest> chests;
	public List<LevelData.Lock> doors, spikes;
	public List<Vector2> teleports;		// x = one end cell, y = other end cell
	public int columns, rows, enterPosition;
	public BoardCell[] grid;			// indexed by cell id
	public LevelData levelData;

	List<int> waypointsToEat;

	const float cellSize = 128;
	static readonly Vector2 topLeft = new Vector2 (-1152, 704);

	/// <summary>
	/// Runs before GameLogic.Awake, which reads enterPosition and levelData.
	/// </summary>
	void Awake () {
		levelData = Resources.Load<LevelData> ("level_data/level" + LEVELS_GLOBAL.getLevelFileName (LEVELS_GLOBAL.getCurrentLevel ()));
		rows = levelData.map.Count;
		columns = levelData.map [0].Length;
		enterPosition = levelData.enterPosition;

		skulls = levelData.skulls;
		brains = levelData.brains;
		eyes = levelData.eyes;
		waypoints = skulls.Concat (brains).Concat (eyes).Distinct ().ToList ();
		waypointsToEat = new List<int> (waypoints);
		doors = levelData.doors;
		spikes = levelData.spikes;
		teleports = levelData.teleports.Select (t => new Vector2 (t [0], t [1])).ToList ();
		candles = levelData.candles;
		fogs = levelData.fogs;
		swietliki = levelData.swietliki;
		deadHands = levelData.deadHands;
		underWaterLights = levelData.underWaterLights;
		// Fresh copies: openChest marks them collected, and the loaded asset must stay as it is.
		chests = levelData.chests.Select (c => new LevelData.BonusChest { id = c.id, type = c.type, collected = c.collected }).ToList ();

		grid = new BoardCell[columns * rows];
		for (int id = 0; id < grid.Length; id++) {
			Vector3 pos = getCellPositionV3 (id);
			pos.z = 52;		// prepareHintPaths tests its points at z = 52
			GameObject tile = Instantiate (slotPrefab, pos, Quaternion.identity, transform);
			tile.GetComponent<slot> ().id = id;
			grid [id] = new BoardCell (tile, new CellData (levelData.map [id / columns] [id % columns]));
		}
		// Doors and spikes stay closed until their key or button is taken.
		foreach (LevelData.Lock l in doors.Concat (spikes)) {
			grid [l.door].data.walkable = false;
		}
	}

	public void collectWaypoint(int cellId){
		waypointsToEat.Remove (cellId);
	}

	public int waypointsLeft(){
		return waypointsToEat.Count;
	}

	public Vector2 getCellPosition(int cellId){
		return getCellPositionV3 (cellId);
	}

	/// <summary>
	/// The cell centre, at z 0.
	/// </summary>
	public Vector3 getCellPositionV3(int cellId){
		float x = topLeft.x + (cellId % columns + 0.5f) * cellSize;
		float y = topLeft.y - (cellId / columns + 0.5f) * cellSize;
		return new Vector3 (x, y, 0);
	}

	public bool isCellWalkable(int cellId){
		return grid [cellId].data.IsWalkable ();
	}

	public void setCellWalkable(int cellId, bool walkable){
		grid [cellId].data.walkable = walkable;
	}

	public bool isCellBridge(int cellId){
		return grid [cellId].data.kind == CellKind.Bridge;
	}

	/// <summary>
	/// True until a second crossing has re-opened the bridge cell once.
	/// </summary>
	public bool isBridgeWalkable(int cellId){
		return grid [cellId].data.bridgeWalkable;
	}

	public void setBridgeWalkable(int cellId, bool walkable){
		grid [cellId].data.bridgeWalkable = walkable;
	}

	public bool isCellTeleport(int cellId){
		return teleports.Any (t => (int)t.x == cellId || (int)t.y == cellId);
	}

	/// <summary>
	/// The other end of the teleport pair holding this cell.
	/// </summary>
	public int teleportDestination(int cellId){
		Vector2 t = teleports.First (p => (int)p.x == cellId || (int)p.y == cellId);
		return (int)t.x == cellId ? (int)t.y : (int)t.x;
	}

	public bool isCellSpikesButton(int cellId){
		return spikes.Any (s => s.key == cellId);
	}

	public bool isCellWaypoint(int cellId){
		return waypoints.Contains (cellId);
	}

	/// <summary>
	/// Opens the door of this key cell and returns the door cell.
	/// </summary>
	public int openDoor(int keyCellId){
		return open (doors, keyCellId);
	}

	/// <summary>
	/// Opens the spikes of this button cell and returns the spikes cell.
	/// </summary>
	public int openSpikes(int buttonCellId){
		return open (spikes, buttonCellId);
	}

	int open(List<LevelData.Lock> locks, int keyCellId){
		int cell = locks.First (l => l.key == keyCellId).door;
		setCellWalkable (cell, true);
		return cell;
	}
}

/// <summary>
/// What the map says a cell is.
/// </summary>
public enum CellKind { Floor, Blocked, Bridge }

/// <summary>
/// One cell of BoardManager.grid: its slot tile and its state.
/// </summary>
public class BoardCell {
	public GameObject tile;
	public CellData data;

	public BoardCell (GameObject tile, CellData data) {
		this.tile = tile;
		this.data = data;
	}
}

/// <summary>
/// A cell's kind and whether the snake may enter it now. The snake claims a cell by making it
/// non-walkable; a bridge can be claimed a second time, once (bridgeWalkable).
/// </summary>
public class CellData {
	public CellKind kind;
	public bool walkable;
	public bool bridgeWalkable;

	/// <summary>
	/// From the map character: '#' blocked, '=' bridge, anything else floor.
	/// </summary>
	public CellData (char mapChar) {
		kind = mapChar == '#' ? CellKind.Blocked : mapChar == '=' ? CellKind.Bridge : CellKind.Floor;
		walkable = kind != CellKind.Blocked;
		bridgeWalkable = kind == CellKind.Bridge;
	}

	public bool IsWalkable(){
		return walkable;
	}

	public CellKind getState(){
		return kind;
	}
}
