/*
 * Loads one LevelData asset from Resources at startup into a public field.
 */
using UnityEngine;

public class temp : MonoBehaviour {

    public LevelData levelData;

	void Start () {
        // Resources.Load returns null when no LevelData exists at this path.
        levelData = Resources.Load<LevelData>("level_data/levelpc-001-118");
	}
	
	void Update () {
	
	}
}
