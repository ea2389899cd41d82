// The list of the game's levels (Resources/level_data/levels.json) and the current level index.
using System.Collections.Generic;
using UnityEngine;

public static class LEVELS_GLOBAL {

	/// <summary>
	/// One level: the design it plays (its LevelData is "level_data/level" + name, its map in the
	/// level bundle is name), its three rating thresholds in seconds (ascending) and whether it is a
	/// special (bonus) level.
	/// </summary>
	[System.Serializable]
	public class LevelEntry {
		public string name;
		public float[] thresholds;
		public bool special;
	}

	public class LevelList : ScriptableObject {
		public List<LevelEntry> levels;
	}

	// Zero-based index of the level being played or chosen.
	public static int currentLevel;

	static List<LevelEntry> loaded;

	public static List<LevelEntry> levels {
		get {
			if (loaded == null) {
				loaded = Resources.Load<LevelList> ("level_data/levels").levels;
			}
			return loaded;
		}
	}

	public static int getCurrentLevel(){
		return currentLevel;
	}

	public static void setCurrentLevel(int level){
		currentLevel = level;
	}

	public static void nextLevel(){
		currentLevel++;
	}

	public static string getCurrentLevelFileName(){
		return levels [currentLevel].name;
	}

	public static string getLevelFileName(int level){
		return levels [level].name;
	}

	public static float getCurrentLvlRateThr(int index){
		return levels [currentLevel].thresholds [index];
	}

	public static bool isLast(){
		return currentLevel == levels.Count - 1;
	}

	public static bool isSpecialLevel(int level){
		return levels [level].special;
	}

	// Levels 0-2 are the tutorial (TutorialScript shows their hints).
	public static bool isTuto(){
		return currentLevel <= 2;
	}
}
