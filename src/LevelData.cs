// One board design, read from Resources/level_data/level<name>.json (public fields only).
using System.Collections.Generic;
using UnityEngine;

public class LevelData : ScriptableObject {

	[System.Serializable]
	public class BonusChest {
		public int id;				// cell id
		public Bonus type;
		public bool collected;
	}

	[System.Serializable]
	public class Candle {
		public int cellID;
		public int id;				// 0..4 picks the candle prefab
	}

	[System.Serializable]
	public class UnderWaterLight {
		public int cellID;
		public Vector2 offset;
		public float size;
		public Color32 color;
	}

	/// <summary>
	/// A cell kept closed until its key cell is entered: a door and its key, or spikes and their
	/// button.
	/// </summary>
	[System.Serializable]
	public class Lock {
		public int key;
		public int door;
	}

	public enum Bonus { Skull, Hint }

	/// <summary>
	/// One string per row, top row first, one character per cell: '.' floor, '#' blocked,
	/// '=' bridge. Doors, spikes, teleports and items stand on floor cells.
	/// </summary>
	public List<string> map = new List<string> ();
	public int enterPosition;
	// Waypoints (shown as pumpkins on special levels).
	public List<int> skulls = new List<int> ();
	public List<int> brains = new List<int> ();
	public List<int> eyes = new List<int> ();
	public List<Lock> doors = new List<Lock> ();
	public List<Lock> spikes = new List<Lock> ();
	// Pairs of cell ids, e.g. [[2, 13]].
	public List<int[]> teleports = new List<int[]> ();
	public List<BonusChest> chests = new List<BonusChest> ();
	// Decorations.
	public List<Candle> candles = new List<Candle> ();
	public List<int> fogs = new List<int> ();
	public List<int> swietliki = new List<int> ();
	public List<int> deadHands = new List<int> ();
	public List<UnderWaterLight> underWaterLights = new List<UnderWaterLight> ();
	public Color32 backgroundTintColor = new Color32 (255, 255, 255, 255);

	BoardGraph graph;

	/// <summary>
	/// Not in the file: made from the map on first use.
	/// </summary>
	public BoardGraph boardGraph {
		get {
			if (graph == null) {
				graph = new BoardGraph (map [0].Length, map.Count);
			}
			return graph;
		}
	}
}

/// <summary>
/// Adjacency of the board's cells, numbered row by row from the top left.
/// </summary>
public class BoardGraph {
	public int N;				// number of cells
	public int columns;

	public BoardGraph (int columns, int rows) {
		this.columns = columns;
		N = columns * rows;
	}

	/// <summary>
	/// Side by side in the same row, or one above the other.
	/// </summary>
	public bool areNeighbours (int a, int b) {
		if (Mathf.Abs (a - b) == 1) {
			return a / columns == b / columns;
		}
		return Mathf.Abs (a - b) == columns;
	}
}
