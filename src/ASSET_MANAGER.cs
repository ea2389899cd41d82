/*
 * Holds every shared prefab as a static field so any script can reach it without a scene
 * reference, and fills them all in one call to loadAssets, which also opens the level asset
 * bundle. Prefabs come from the Resources folder by path, while loadAsset and loadLevelData read
 * named assets out of the bundle, so both depend on loadAssets having run first. AssetManager
 * makes that call once from its Awake, and until then every field here is null.
 */
using UnityEngine;

public class ASSET_MANAGER : MonoBehaviour {

	/// <summary>
	/// Fade meshes indexed by BatFade's showIndex and hideIndex, so the order of the three entries
	/// loaded below matters: indices 1 and 2 also get their own start scales in BatFade.hide.
	/// </summary>
	public static GameObject[] fades;
	public static GameObject shovel;
	public static GameObject rockTile;
    public static GameObject rockTile02;
    public static GameObject rockTile03;
    public static GameObject dust;
	public static GameObject waypointCzaszka01;
	public static GameObject waypointCzaszka02;
	public static GameObject waypointCzaszka03;
	public static GameObject waypointGalka;
	public static GameObject waypointDynia;
	public static GameObject waypointMozg;
	public static GameObject waypointMozg02;
	public static GameObject candleLight;
	public static GameObject chestPref;
	public static GameObject bonusCzacha;
    public static GameObject bonusHint;
	public static GameObject bonusTime;
	public static GameObject deadHandPref;
	public static GameObject swietlikPref;
	public static GameObject eatPref;
	public static GameObject teleportFXPref;
	public static GameObject teleportPref;
	public static GameObject uwLight;


	public static GameObject keyPref;
	public static GameObject doorPref;
	public static GameObject spikesPref;

	public static GameObject buttonPref;

	public static GameObject fogPref;
	public static GameObject hintPref;
	public static GameObject tutorialPref;


	public static GameObject candle0;
	public static GameObject candle1;
	public static GameObject candle2;
	public static GameObject candle3;
	public static GameObject candle4;

	public static GameObject activationGLow;


	public static GameObject sSnake01;
	public static GameObject sSnake02;
	public static GameObject sSnake03;
	public static GameObject sSnake04;
	public static GameObject sSnake05;
	public static GameObject sSnake06;
	public static GameObject sSnake07;
	public static GameObject sSnake08;
	public static GameObject sSnake09;
	public static GameObject sSnake10;
	public static GameObject sSnake11;
	public static GameObject sSnake12;
	public static GameObject sSnake13;
	public static GameObject sSnake14;
	public static GameObject sSnake15;
	public static GameObject sSnake16;
	public static GameObject sSnake17;
	public static GameObject sSnake18;

	public static GameObject fxEatStar;
	public static GameObject fxSelectLevel;
	public static GameObject fxTeleport;

	/// <summary>
	/// Opened from the streaming assets folder rather than Resources; nothing in this class unloads
	/// it, and every level lookup goes through it.
	/// </summary>
	public static AssetBundle bundleLevels;


	public void Awake()
	{
	
	}

	/// <summary>
	/// Fills every static field in one pass. Resources.Load returns null for a path that does not
	/// exist, and the as cast yields null for an asset that is not a GameObject, so a bad path
	/// shows up later as a null reference where the prefab is used, not here.
	/// </summary>
	public static void loadAssets()
	{
		// Fades
		fades = new GameObject[]
		{ 
			Resources.Load ("bat-01-003") as GameObject,
			Resources.Load ("bat-02-002") as GameObject,
			Resources.Load ("pump-01-002") as GameObject
		};


		// Paths are relative to a Resources folder and omit the file extension; this group
		// includes the dust prefab that Blockade spawns on landing.
		shovel = Resources.Load ("Prefabs/Items/Blockades/shovelPrefab") as GameObject;
		rockTile = Resources.Load ("Prefabs/Items/Blockades/kamien-01") as GameObject;
        rockTile02 = Resources.Load("Prefabs/Items/Blockades/kamien-02") as GameObject;
        rockTile03 = Resources.Load("Prefabs/Items/Blockades/kamien-03") as GameObject;
        dust = Resources.Load("Prefabs/Items/Blockades/dustPrefab") as GameObject;

        // WAYPOINTS
        waypointCzaszka01 = Resources.Load ("Prefabs/waypoints/czaszka/czaszka-01Prefab") as GameObject;
		// Each waypoint prefab sits in its own subfolder, so renaming a folder means updating the
		// matching path string here too.
		waypointCzaszka02 = Resources.Load ("Prefabs/waypoints/czaszka-02/czaszka-02Prefab") as GameObject;
		waypointCzaszka03 = Resources.Load ("Prefabs/waypoints/czaszka-03/czaszka-03Prefab") as GameObject;
		waypointGalka = Resources.Load ("Prefabs/waypoints/galka/galka-01Prefab") as GameObject;
		waypointDynia = Resources.Load ("Prefabs/waypoints/dynia-01/dynia-01Prefab") as GameObject;
		waypointMozg = Resources.Load ("Prefabs/waypoints/mozg-01/mozg-01Prefab") as GameObject;
		waypointMozg02 = Resources.Load ("Prefabs/waypoints/mozg-02/mozg-02Prefab") as GameObject;


		candleLight = Resources.Load ("Prefabs/Candles/candleLight") as GameObject;
		chestPref = Resources.Load ("Prefabs/Chest/chestPrefab") as GameObject;

		bonusCzacha = Resources.Load ("Prefabs/Chest/bonusCzachaPrefab") as GameObject;
        bonusHint = Resources.Load("Prefabs/Chest/bonusHintPrefab") as GameObject;
		bonusTime = Resources.Load ("Prefabs/Chest/bonusTimePrefab") as GameObject;

		deadHandPref = Resources.Load ("Prefabs/Hand/deadHandPrefab") as GameObject;
		swietlikPref = Resources.Load ("Prefabs/teleports/swietlikPref") as GameObject;
		eatPref = Resources.Load ("Prefabs/eatFX/eat") as GameObject;
		teleportFXPref = Resources.Load ("Prefabs/teleports/fxTeleport") as GameObject;
		teleportPref = Resources.Load ("Prefabs/teleports/teleportPref") as GameObject;
		uwLight = Resources.Load ("Prefabs/underWaterPref") as GameObject;
		keyPref = Resources.Load ("Prefabs/Doors/kluczPrefab") as GameObject;
		doorPref = Resources.Load ("Prefabs/Doors/drzwiPrefab") as GameObject;
		spikesPref = Resources.Load ("Prefabs/Items/Spikes/spikesPrefab") as GameObject;
		buttonPref = Resources.Load ("Prefabs/Items/Spikes/buttonPrefab") as GameObject;

		fogPref = Resources.Load ("Prefabs/fogPrefab") as GameObject;
		// These two load from the Resources root rather than a Prefabs subfolder.
		hintPref = Resources.Load ("hintPrefab") as GameObject;
		tutorialPref = Resources.Load ("TUTORIAL") as GameObject;

		// Candles
		candle0 = Resources.Load ("Prefabs/Candles/candles_0") as GameObject;
		candle1 = Resources.Load ("Prefabs/Candles/candles_1") as GameObject;
		candle2 = Resources.Load ("Prefabs/Candles/candles_2") as GameObject;
		candle3 = Resources.Load ("Prefabs/Candles/candles_3") as GameObject;
		candle4 = Resources.Load ("Prefabs/Candles/candles_4") as GameObject;

		activationGLow = Resources.Load("GUI_Activation_Glow") as GameObject;

		// The eighteen snake entries share one path pattern and differ only in the two-digit
		// folder number, each ending in the same object name.
		sSnake01 = Resources.Load ("NEW SNAKE/Body Spine/u-snake-01/Spine GameObject (skeleton)") as GameObject;
		sSnake02 = Resources.Load ("NEW SNAKE/Body Spine/u-snake-02/Spine GameObject (skeleton)") as GameObject;
		sSnake03 = Resources.Load ("NEW SNAKE/Body Spine/u-snake-03/Spine GameObject (skeleton)") as GameObject;
		sSnake04 = Resources.Load ("NEW SNAKE/Body Spine/u-snake-04/Spine GameObject (skeleton)") as GameObject;
		sSnake05 = Resources.Load ("NEW SNAKE/Body Spine/u-snake-05/Spine GameObject (skeleton)") as GameObject;
		sSnake06 = Resources.Load ("NEW SNAKE/Body Spine/u-snake-06/Spine GameObject (skeleton)") as GameObject;
		sSnake07 = Resources.Load ("NEW SNAKE/Body Spine/u-snake-07/Spine GameObject (skeleton)") as GameObject;
		sSnake08 = Resources.Load ("NEW SNAKE/Body Spine/u-snake-08/Spine GameObject (skeleton)") as GameObject;
		sSnake09 = Resources.Load ("NEW SNAKE/Body Spine/u-snake-09/Spine GameObject (skeleton)") as GameObject;
		sSnake10 = Resources.Load ("NEW SNAKE/Body Spine/u-snake-10/Spine GameObject (skeleton)") as GameObject;
		sSnake11 = Resources.Load ("NEW SNAKE/Body Spine/u-snake-11/Spine GameObject (skeleton)") as GameObject;
		sSnake12 = Resources.Load ("NEW SNAKE/Body Spine/u-snake-12/Spine GameObject (skeleton)") as GameObject;
		sSnake13 = Resources.Load ("NEW SNAKE/Body Spine/u-snake-13/Spine GameObject (skeleton)") as GameObject;
		sSnake14 = Resources.Load ("NEW SNAKE/Body Spine/u-snake-14/Spine GameObject (skeleton)") as GameObject;
		sSnake15 = Resources.Load ("NEW SNAKE/Body Spine/u-snake-15/Spine GameObject (skeleton)") as GameObject;
		sSnake16 = Resources.Load ("NEW SNAKE/Body Spine/u-snake-16/Spine GameObject (skeleton)") as GameObject;
		sSnake17 = Resources.Load ("NEW SNAKE/Body Spine/u-snake-17/Spine GameObject (skeleton)") as GameObject;
		sSnake18 = Resources.Load ("NEW SNAKE/Body Spine/u-snake-18/Spine GameObject (skeleton)") as GameObject;

		// Particle prefabs come from a separate FXPrefabs folder; fxTeleport is a different asset
		// from teleportFXPref above, which loads from Prefabs/teleports.
		fxEatStar = Resources.Load ("FXPrefabs/pfx-pickupitem-001") as GameObject;
		fxSelectLevel = Resources.Load ("FXPrefabs/pfx-levelselect-001") as GameObject;
		fxTeleport = Resources.Load ("FXPrefabs/pfx-teleport-001") as GameObject;


		// LEVELS
		bundleLevels = AssetBundle.LoadFromFile (Application.streamingAssetsPath + "/AssetBundle/levels");
	}

	/// <summary>
	/// Looks up a GameObject by asset name in the level bundle; it returns null when no asset of
	/// that name and type exists, and throws a NullReferenceException if the bundle failed to open
	/// or loadAssets has not run.
	/// </summary>
	public static GameObject loadAsset(string name)
	{
		return bundleLevels.LoadAsset<GameObject> (name);
	}

    /// <summary>
    /// Same lookup as loadAsset but typed to LevelData, which must derive from UnityEngine.Object
    /// for LoadAsset to accept it; the load is synchronous and blocks the calling frame.
    /// </summary>
    public static LevelData loadLevelData(string name)
	{
        return bundleLevels.LoadAsset<LevelData>(name);
	}
}
