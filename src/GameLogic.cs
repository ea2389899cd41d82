/*
 * Runs one level of a grid snake puzzle. Awake looks up scene objects by tag into static fields,
 * instantiates the level's tiled-map prefab, removes its marker layers and regroups its ground
 * tiles, then schedules coroutines that place the snake head and spawn items from the board data.
 * During play, other scripts call the static methods: moveSnake slides the head every frame,
 * addPieceOfSnake grows the body as the head enters a cell, and collectKey, openSpikes, openChest
 * and collectWaypoint react to pickups. Update polls isStuck to start the fail sequence, which
 * reloads the scene; the last waypoint instead rates the time and opens the finish screen. Static
 * fields outlive a scene reload, so Awake and Start re-create or reset many of them.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.Events;
using UnityEngine.EventSystems;
using UnityStandardAssets.ImageEffects;
using System.Linq;
using UnityEngine.SceneManagement;
using DG.Tweening;
using DG.Tweening.Core;
using DG.Tweening.Plugins;
using DG.Tweening.Plugins.Core;
using DG.Tweening.Plugins.Options;
using UnityEngine.Analytics;

/// <summary>
/// Most members are static so other scripts can call them through the class name. Awake of the
/// instance in the scene fills the static references, so a static method used before that Awake
/// meets null fields.
/// </summary>
public class GameLogic : MonoBehaviour {

	//Managers and controllers
	public static SnakeManager snakeManager;
	public static BoardManager boardManager;
	public static GameObject finishScreen;
	public static totalScore totalSkulls;

	//Variables
	public static float headMovingSpeed;
	/// <summary>
	/// Set once the fail sequence starts, so Update does not start it again on later frames while
	/// the head stays stuck. A new instance after a reload starts at false.
	/// </summary>
	bool failed = false;
	bool stuck = false;
	bool completed = false;
	/// <summary>
	/// Static and not reset by Awake or Start, so it keeps counting across the scene reloads done
	/// by retry. It is sent with the quit and completion analytics events.
	/// </summary>
	public static int failCount;
	public static GameObject ground;
	/// <summary>
	/// Filled by deseparateTiledGO with ground tiles and hole objects, and by deployTeleports with
	/// both ends of every teleport.
	/// </summary>
	public static List<GameObject> grounds;
	public static bool snakeIsMoving;
	public static ColorCorrectionCurves cameraFlash;
	public static GameObject background;
	public static EventSystem eventSystem;
	public static GameObject previousTile;
	/// <summary>
	/// Maps a key's cell id to its door object; collectKey looks the door up by the key cell it is
	/// given.
	/// </summary>
	public static Dictionary<int, GameObject> doors;
	/// <summary>
	/// Maps a button's cell id to its spikes object, which openSpikes reads. Dictionary.Add throws
	/// if two spike entries share a button cell.
	/// </summary>
	public static Dictionary<int, GameObject> spikes;
	/// <summary>
	/// Blocks a second hint in the same attempt; Start clears it after each reload.
	/// </summary>
	public static bool hintInUse = false;
	public static float horVel;

	//Classes
	public static Keyboard keyboard;
	public static GameObject graveDigger;
	public static GameObject countDown;
	public static List<GameObject> waypoints;
	public static TransitionsController trans;
	public static FailController fail;

	public static GameObject tiledMap;
	public static GameObject head;
	public static UnityEngine.Color32 backgroundColor;

	public static bool reverted = false;

	public static TitleScreenAudio audioController;

	public static GUIHint hints;

	/// <summary>
	/// lastAxis is the axis the head last settled on at a cell centre, and currentAxis is the axis
	/// of the latest move. moveSnake compares them to tell a straight move from a turn.
	/// </summary>
	public static SnakeManager.MoveAxis lastAxis = SnakeManager.MoveAxis.HORIZONTAL;
	public static SnakeManager.MoveAxis currentAxis = SnakeManager.MoveAxis.HORIZONTAL;
	/// <summary>
	/// Written by springHead before it tweens the head back.
	/// </summary>
	static Vector2 currentTilePos;
	static float val;
	static int currentTile;
	/// <summary>
	/// Target the head jumps to when the teleport tween ends; teleportSnake sets it and
	/// teleportation reads it.
	/// </summary>
	public static Vector3 destPosition;
	public static GameObject congrat;
	/// <summary>
	/// Up to five hint paths as lists of cell indices, built by prepareHintPaths and read by
	/// deployHints.
	/// </summary>
	public static List<int>[] hintPaths;
	public static List<GameObject> candles;
	/// <summary>
	/// Chest records for the level. Start picks which list this is, and openChest marks entries
	/// collected in it.
	/// </summary>
	public static List<LevelData.BonusChest> bonusChests;

	/// <summary>
	/// The instantiated copy of the tiledMap prefab, kept so later lookups such as prepareHintPaths
	/// can search its children.
	/// </summary>
	static GameObject tMap;
	public static bool finishScreenPoped;
	/// <summary>
	/// Set by teleportation. While true, Update calls enableAfterTeleport every frame until any key
	/// is pressed.
	/// </summary>
	public static bool disabledAfterTeleport;

	/// <summary>
	/// Overwritten in Awake from the current level; it picks the waypoint kinds and the chest
	/// source.
	/// </summary>
	public static bool specialLevel =true;
	static TweenCallback am;
	static TweenCallback an;

	/// <summary>
	/// Steps are ordered: scene objects are found first, and the map is instantiated before
	/// deseparateTiledGO searches its tiles. Head and item setup are deferred to coroutines.
	/// WaitForSeconds resumes on a later frame, so setupEnter and deployItems run after Start.
	/// deployChests relies on this because Start chooses bonusChests.
	/// </summary>
	void Awake(){
		candles = new List<GameObject> ();
		bonusChests = new List<LevelData.BonusChest> ();
		// Each tag lookup expects one active object with that tag. If none is found, GetComponent
		// is called on null and Awake stops with an exception, leaving the following fields unset.
		audioController = GameObject.FindGameObjectWithTag ("audioFX").GetComponent<TitleScreenAudio> ();
		trans = GetComponent<TransitionsController> ();
		fail = GetComponent<FailController> ();
		cameraFlash = Camera.main.GetComponent<ColorCorrectionCurves>();
		keyboard = GameObject.FindGameObjectWithTag ("Kibord").GetComponent<Keyboard>();
		background = GameObject.FindGameObjectWithTag ("Background");
		snakeManager = GameObject.FindGameObjectWithTag ("SnakeManager").GetComponent<SnakeManager> ();
		boardManager = GameObject.FindGameObjectWithTag ("BoardManager").GetComponent<BoardManager> ();
		congrat = GameObject.FindGameObjectWithTag ("congrat");

		// FindGameObjectWithTag only finds active objects, so the congrat, finish screen and grave
		// digger objects are looked up before being deactivated here.
		congrat.SetActive (false);

		hints = FindObjectOfType<GUIHint> ();

		finishScreen = GameObject.FindGameObjectWithTag ("FScreen");
		finishScreen.SetActive (false);

		graveDigger = GameObject.FindGameObjectWithTag ("Gravedigger");
		graveDigger.SetActive (false);

		countDown = GameObject.FindGameObjectWithTag ("countdown");

		doors = new Dictionary<int, GameObject> ();
		spikes = new Dictionary<int, GameObject> ();

		waypoints = new List<GameObject> ();

		eventSystem = GameObject.FindGameObjectWithTag ("GameScreenES").GetComponent<EventSystem>();

		// Loads the map prefab named by the current level; deployTiledMap instantiates it.
		tiledMap = ASSET_MANAGER.loadAsset (LEVELS_GLOBAL.getCurrentLevelFileName());

		// Must be set before Start, which reads it to choose bonusChests, and before
		// deployWaypoints runs.
		specialLevel = LEVELS_GLOBAL.isSpecialLevel (LEVELS_GLOBAL.getCurrentLevel ());

		deployTiledMap ();
		deseparateTiledGO (tMap);

		StartCoroutine (setupEnter(boardManager.enterPosition, 0.002f));
		StartCoroutine (depItems (0.003f));
		StartCoroutine (enableEsc(1f));

		// The tint comes from the level data held by boardManager and is written to the material's
		// _Color property.
		backgroundColor = boardManager.levelData.backgroundTintColor;
		background.GetComponent<SpriteRenderer> ().material.SetColor ("_Color", backgroundColor);
	}

	/// <summary>
	/// Creates a fresh parent object tagged "tiled ground" and moves every object carrying one of
	/// the listed tags under it, recording their child tiles in grounds. Objects are searched
	/// across the whole scene, so anything else in the scene with these tags is gathered too.
	/// </summary>
	void deseparateTiledGO(GameObject gameObj){
		grounds = new List<GameObject> ();
		ground = new GameObject ();

		ground.name = "Tiled ground";
		ground.tag = "tiled ground";

		desepByTag (ground, "ground");
		desepByTag (ground, "paint");
		desepByTag (ground, "cracks");
		desepByTag (ground, "stones");
		desepByTag (ground, "grass");
		desepByTag (ground, "bridges");
		desepByTag (ground, "bigstones");
		desepByTag (ground, "hole");
		desepByTag (ground, "zones");
		// Hole layers are added to grounds themselves, in addition to the children desepByTag
		// already added.
		GameObject[] holes = GameObject.FindGameObjectsWithTag ("hole");
		foreach (GameObject o in holes) {
			grounds.Add (o);
		}
		desepByTag (ground, "door");
		// Runs after desepByTag set every bigstones child to the ground layer, so the first child
		// of each ends on the "bigstones" layer instead. A layer with no child or no Renderer is
		// skipped by the empty catch.
		GameObject[] bigStones = GameObject.FindGameObjectsWithTag ("bigstones");
		foreach (GameObject b in bigStones) {
			try {
				b.transform.GetChild (0).gameObject.GetComponent<Renderer> ().sortingLayerName = "bigstones";
			} catch(Exception){}
		}
		// Also runs after desepByTag, replacing the "ground" layer it gave the bridge tiles.
		fixBridgesSortingOrder ();

	}

	/// <summary>
	/// The layer named bridges0 draws on "snake" at order 1000, and every other bridge layer on
	/// "snakes on bridges" at 1001. Unlike desepByTag there is no catch, so a child without a
	/// Renderer throws and stops the loop.
	/// </summary>
	void fixBridgesSortingOrder(){
		GameObject[] bridgeLayers = GameObject.FindGameObjectsWithTag ("bridges");
		foreach (GameObject o in bridgeLayers) {
			if (o.name == "bridges0") {
				for(int i = 0; i < o.transform.childCount; i++){
					GameObject piece = o.transform.GetChild(i).gameObject;
					piece.GetComponent<Renderer>().sortingLayerName = "snake";
					piece.GetComponent<Renderer>().sortingOrder = 1000;
				}
			} else {

				for(int i = 0; i < o.transform.childCount; i++){
					GameObject piece = o.transform.GetChild(i).gameObject;
					piece.GetComponent<Renderer>().sortingLayerName = "snakes on bridges";
					piece.GetComponent<Renderer>().sortingOrder = 1001;
				}

			}

		}
	}

	/// <summary>
	/// Moves only the first child of the named layer under target. If the layer or its child is
	/// missing, the exception is swallowed and grounds is left as it was.
	/// </summary>
	void desepByLayerName(GameObject tMap, GameObject target, string layer){
		try {
			GameObject piece = tMap.transform.FindChild (layer).GetChild (0).gameObject;
			piece.GetComponent<Renderer> ().sortingLayerName = "ground";
			piece.transform.SetParent (target.transform);
			grounds.Add (piece);
		} catch (Exception) {
		}
	}

	void desepByTag(GameObject target, string tag){
		GameObject[] gameOs = GameObject.FindGameObjectsWithTag (tag);

		if (gameOs.Length > 0) {
			foreach (GameObject gO in gameOs) {
				// The try covers the whole child loop. A child without a Renderer throws and the
				// remaining children of that object are not added, but the object is still
				// reparented below.
				try {
					for (int i = 0; i < gO.transform.childCount; i++) {
						gO.transform.GetChild (i).gameObject.GetComponent<Renderer> ().sortingLayerName = "ground";
						grounds.Add (gO.transform.GetChild (i).gameObject);
					}
				} catch(Exception){}
				gO.transform.SetParent (target.transform);

			}
		}
	}

	/// <summary>
	/// Instantiates the map at a fixed world offset and then destroys the marker layers found by
	/// tag. Items of these kinds are spawned later by deployItems from boardManager data instead.
	/// </summary>
	void deployTiledMap(){
		Vector3 tiledVec = new Vector3 (-1152, 704, 0);
		
		tMap = Instantiate (tiledMap, tiledVec, Quaternion.identity);
		hideTiledLayer ("spikes");
		hideTiledLayer ("chests");
		hideTiledLayer ("holes");
		hideTiledLayer ("snake");
		hideTiledLayer ("doors");
		hideTiledLayer ("waypoints");
		hideTiledLayer ("fly");
		hideTiledLayer ("fog");
		hideTiledLayer ("candles");
		hideTiledLayer ("bcklight");
		hideTiledLayer ("hands");
		// The two-argument overload searches the whole scene by tag; the three-argument call below
		// only looks for a child named "candles" of tMap.
		fixSortingLayer ("graves", "graves");

		fixSortingLayer ("candles", "candles", tMap);

		try{
			// A map without a fog child throws here, and the catch lets Awake continue.
			tMap.transform.FindChild ("fog").gameObject.SetActive (false);
		}catch(Exception){}
		// Layers are set two levels deep only: the map, its children and their children. Deeper
		// descendants keep their own layer.
		tMap.layer = LayerMask.NameToLayer ("TiledMap");
		foreach (Transform child in tMap.transform) {
			child.gameObject.layer = LayerMask.NameToLayer ("TiledMap");
			foreach (Transform child02 in child.transform) {
				child02.gameObject.layer = LayerMask.NameToLayer ("TiledMap");
			}
		}
	}

	/// <summary>
	/// Changes only the first child of the named child; a missing child or Renderer is ignored.
	/// </summary>
	private void fixSortingLayer(string layer, string sortingLayer, GameObject gameObj){
		try {
			gameObj.transform.FindChild (layer).GetChild (0).gameObject.GetComponent<Renderer> ().sortingLayerName = sortingLayer;
		} catch (Exception) {
		}
	}

	private static void fixSortingLayer(string name, string layer ){

		GameObject[] gameOs = GameObject.FindGameObjectsWithTag (name);

		foreach (GameObject gO in gameOs){
			try {
				GameObject piece = gO.transform.GetChild (0).gameObject;
				piece.GetComponent<Renderer> ().sortingLayerName = layer;
			}catch(Exception){}
		}

	}

	/// <summary>
	/// Unity's Destroy takes effect at the end of the frame, so the destroyed layers can still be
	/// found by tag later in the same Awake.
	/// </summary>
	private static void hideTiledLayer(string name){
		GameObject[] gameOs = GameObject.FindGameObjectsWithTag (name);
		foreach(GameObject gO in gameOs){
			Destroy(gO);
		}
	}

	// Use this for initialization
	void Start () {
		// Runs after every Awake, when the level data and specialLevel are already set.
		GLOBAL.setActScene (GLOBAL.SCENE.GAME);
		finishScreenPoped = false;	// zabezpiecza przed pokazywaniem fs gdy czasowo zatrzymane gra
		Keyboard.escPressed = true; //bez tego na androidzie wyskakiwal EscScreen zaraz na poczatku.
		// Statics survive the reload, so the axis from the previous attempt is cleared here.
		lastAxis = SnakeManager.MoveAxis.HORIZONTAL;
		// The timer is reset before being started, so each attempt, including one after retry, is
		// timed from zero.
		TimerScript.resetTime ();
		TimerScript.timePlay ();
		trans.music.playMusic ();

		hintInUse = false;

		// Chooses where chest state lives. A level other than the last unlocked one uses the
		// chests saved in its progress record. On the last unlocked level, a temporary list from
		// an earlier attempt is reused, so chests opened before a retry stay collected. On the
		// first attempt, the board's own list is stored as that temporary list, and bonusChests,
		// tempBonusChests and boardManager.chests then refer to the same list object.
		if (specialLevel) {

			if (PLAYER_PROGRESS.lastUnlockedLvl () != LEVELS_GLOBAL.getCurrentLevel ()) {
				bonusChests = PLAYER_PROGRESS.progressData.progress [LEVELS_GLOBAL.getCurrentLevel ()].bonusChests;
			} else if (PLAYER_PROGRESS.progressData.tempBonusChests != null) {
				bonusChests = PLAYER_PROGRESS.progressData.tempBonusChests;
			} else {
				PLAYER_PROGRESS.progressData.tempBonusChests = boardManager.chests;
				bonusChests = boardManager.chests;
			}
		}
	}

	// Update is called once per frame
	void Update () {
		// Each frame while the flag is set, the head's enableAfterTeleport is called; the first
		// key press ends this.
		if (disabledAfterTeleport) {
			head.GetComponent<MovingHead>().enableAfterTeleport();
			if (Input.anyKeyDown) {
				disabledAfterTeleport = false;
			}

		}
		// isStuck is polled every frame, and failed makes the fail sequence start only once per
		// attempt.
		if (isStuck () && !failed) {
			failed = true;
			disableSnake ();
			showFailScreen ();
		}
	}

	/// <summary>
	/// Places the head on the start cell facing LEFT_RIGHT and marks that cell unwalkable so the
	/// snake cannot come back into it. The snake starts disabled and needs enableSnake before it
	/// moves.
	/// </summary>
	public static void setupEnter(int deployPosition){
		
		Vector3 vec = boardManager.getCellPositionV3 (deployPosition);
		snakeManager.drawHead (vec.x, vec.y, deployPosition, SnakeManager.BodyPart.HEAD, SnakeManager.SnakeDirection.LEFT_RIGHT);
		// The first body piece stays hidden until showHole switches it back on.
		snakeManager.snakeBody [0].tile.SetActive (false);
		// The head is found by tag only after drawHead has created it, and its speed is cached for
		// moveSnake and tempMove.
		head = GameObject.FindGameObjectWithTag ("Head");
		headMovingSpeed = head.GetComponent<MovingHead> ().headMovingSpeed;
		
		boardManager.setCellWalkable (deployPosition, false);
		head.GetComponent<HeadSwitcher> ().playShow ();
		disableSnake ();
	}

	public static void showHole(){
		snakeManager.snakeBody [0].tile.SetActive (true);
	}

	IEnumerator depItems(float delay){
		yield return new WaitForSeconds (delay);
		deployItems ();
	}

	IEnumerator enableEsc(float delay){
		yield return new WaitForSeconds (delay);
		// Same effect as enableEsc(). Start set the flag, so it stays set for about the first
		// second of the level.
		Keyboard.escPressed = false;
	}

	public static void disableKeyboardInput(){
		keyboard.disableKeyboard ();
	}

	/// <summary>
	/// Called once from depItems. Order matters only for shared containers: deployDoors and
	/// deploySpikes fill the dictionaries later used by collectKey and openSpikes, and
	/// prepareHintPaths must finish before deployHints can run.
	/// </summary>
	public static void deployItems(){
		deployFogs ();
		deployWaypoints ();
		deployCandles ();
		deployUWLights ();
		deployDoors ();
		deploySpikes ();
		deployChests ();
		deployDeadHands ();
		deploySwietliki ();
		deployTeleports ();
		prepareHintPaths ();
	}
	/// <summary>
	/// Builds up to five paths from children of tMap named path0 to path4, stopping at the first
	/// one that is missing or empty. For example, path0 and path2 without path1 yields only path0.
	/// Each point of the first child's EdgeCollider2D becomes one cell index.
	/// </summary>
	public static void prepareHintPaths(){
		hintPaths = new List<int>[5];
		for (int i = 0; i < 5; i++) {
			hintPaths [i] = new List<int> ();
		}

		for (int i = 0; i < 5; i++) {
			GameObject hintPath;
			try{
				// FindChild returns null for a missing child, so reading gameObject throws and the
				// catch ends the search.
				hintPath = tMap.transform.FindChild("path"+i).gameObject;
			}catch(Exception){
				break;
			}
			if (hintPath.transform.childCount == 0) {
				break;
			}
			var edgeCollider = hintPath.transform.GetChild(0).GetComponent<EdgeCollider2D>();
			for(int j = 0; j < edgeCollider.points.Length; j++){
				// Collider points are local, so the child's world position is added; rotation and
				// scale are not applied. For example, a point (10, -5) on a child at (100, 200)
				// becomes (110, 195).
				Vector2 point = new Vector2(edgeCollider.points[j].x , edgeCollider.points[j].y);
				point.x += hintPath.transform.GetChild(0).transform.position.x;
				point.y += hintPath.transform.GetChild(0).transform.position.y;
				// A 0 is appended first and then overwritten by every cell whose BoxCollider2D
				// bounds hold the point. The last matching cell wins, and a point inside no cell
				// leaves cell 0.
				hintPaths[i].Add(0);
				for(int k =0; k < boardManager.columns * boardManager.rows; k++){
					if(boardManager.grid [k].tile.GetComponent<BoxCollider2D>() != null){
						// Bounds.Contains tests all three axes, so z 52 must lie inside the cell
						// colliders' bounds as well.
						if (boardManager.grid [k].tile.GetComponent<BoxCollider2D> ().bounds.Contains (new Vector3 (point.x, point.y, 52))) {
							hintPaths [i] [hintPaths [i].Count - 1 ] = k;
						}
					}
				}
			}
		}
	}

	/// <summary>
	/// Needs prepareHintPaths to have run. hintDelay keeps growing across all paths, so the
	/// markers light up in one sequence. For example, if path 0 has 3 cells, it gets 0.1, 0.2 and
	/// 0.3, and path 1 starts at 0.4.
	/// </summary>
	public static void deployHints(){
		float delayStep = 0.1f;
		float hintDelay = delayStep;
		for (int i = 0; i < hintPaths.Length; i++) {
			for (int j = 0; j < hintPaths [i].Count; j++) {
				int positionId = hintPaths [i] [j];
				int nextPositionId = 0;
				GameObject hint = Instantiate(ASSET_MANAGER.hintPref, boardManager.getCellPositionV3 (positionId), Quaternion.identity);
				if (j == hintPaths [i].Count - 1) {
					hint.GetComponent<HintScript> ().playLast(hintDelay);
				} else {
					hint.GetComponent<HintScript> ().play (hintDelay);
					nextPositionId = hintPaths [i] [j + 1];
				}
				hintDelay += delayStep;
				// A marker on a bridge cell whose next cell is one index away is drawn on the
				// "snakes on bridges" layer and raised 30 units.
				if (boardManager.isCellBridge (positionId) && Mathf.Abs(nextPositionId - positionId) == 1) {
					hint.GetComponent<SpriteRenderer> ().sortingLayerName = "snakes on bridges";
					hint.transform.position = new Vector2(hint.transform.position.x, hint.transform.position.y + 30);

				}
			}
		}
	}

	/// <summary>
	/// Returns true when the head has no move left that can still finish the level. With no plain
	/// walkable neighbour and no walkable bridge neighbour, a head on a spikes button or a teleport
	/// is never stuck. Otherwise it is stuck while waypoints remain, unless exactly one remains and
	/// the head is on a waypoint cell. For example, waypointsLeft 1 with the head on a waypoint
	/// gives false, while the same count with the head elsewhere gives true.
	/// </summary>
	public static bool isStuck(){

		// An empty snakePath skips the first checks, so only the bridge test below can report
		// stuck.
		if (snakeManager.snakePath.Count > 0) {
			int headPos = snakeManager.getHeadIndex ();
			if (!isTargetWalkable (SnakeManager.SnakeDirection.LEFT_RIGHT)
				&& !isTargetWalkable (SnakeManager.SnakeDirection.RIGHT_LEFT)
				&& !isTargetWalkable (SnakeManager.SnakeDirection.TOP_DOWN)
				&& !isTargetWalkable (SnakeManager.SnakeDirection.DOWN_TOP)) { // lazy jesli mozna ruszyc sie bez przechodzenia ponad mostami

				if (!isTargetWalkableBridge (SnakeManager.SnakeDirection.LEFT_RIGHT)
					&& !isTargetWalkableBridge (SnakeManager.SnakeDirection.RIGHT_LEFT)
					&& !isTargetWalkableBridge (SnakeManager.SnakeDirection.TOP_DOWN)
					&& !isTargetWalkableBridge (SnakeManager.SnakeDirection.DOWN_TOP)) { // a jesli mozna ruszyc sie tylko ponad mostem

					if (boardManager.isCellSpikesButton (headPos)) {
						return false;
					}
					if (boardManager.isCellTeleport (headPos)) {
						return false;
					}
					if (!boardManager.isCellWaypoint (headPos) && waypointsLeft () > 0) {
						return true;
					}
					if (waypointsLeft () > 1) {
						return true;
					}
					return false;
				}
			} else {//jesli mozna wejsc pod most
				// Some neighbour is walkable, but a head on a bridge can only continue along
				// lastAxis. It is stuck when both cells on that axis are blocked.
				if (boardManager.isCellBridge (headPos)) {
					if (lastAxis == SnakeManager.MoveAxis.HORIZONTAL && !isTargetWalkable (SnakeManager.SnakeDirection.LEFT_RIGHT) && !isTargetWalkable (SnakeManager.SnakeDirection.RIGHT_LEFT)) {

						return true;
					} else if (lastAxis == SnakeManager.MoveAxis.VERTICAL && !isTargetWalkable (SnakeManager.SnakeDirection.TOP_DOWN) && !isTargetWalkable (SnakeManager.SnakeDirection.DOWN_TOP)) {
						return true;
					}

				}
			}
		}
	// Second test, used when the piece behind the head lies on a bridge. For each straight
	// direction of that piece it checks the way ahead and both sides, leaving out the way back;
	// TOP_LEFT, RIGHT_DOWN and other directions add no check. A case above where only a bridge
	// neighbour was walkable also reaches this test, since that branch returns nothing.
	if (snakeManager.snakeBody.Count > 2 && boardManager.isCellBridge (snakeManager.snakeBody [snakeManager.snakeBody.Count-2].data.cellID) ) {

			switch(snakeManager.snakeBody [snakeManager.snakeBody.Count - 2].data.direction){
			
			case SnakeManager.SnakeDirection.TOP_LEFT: 
			case SnakeManager.SnakeDirection.RIGHT_DOWN:
				
				break;
			case SnakeManager.SnakeDirection.LEFT_RIGHT:
				if (!isTargetWalkable (SnakeManager.SnakeDirection.LEFT_RIGHT) && !isTargetWalkable (SnakeManager.SnakeDirection.TOP_DOWN) && !isTargetWalkable (SnakeManager.SnakeDirection.DOWN_TOP)) {
					return true;
				}
				break;
			case SnakeManager.SnakeDirection.RIGHT_LEFT:
				if (!isTargetWalkable (SnakeManager.SnakeDirection.RIGHT_LEFT) && !isTargetWalkable (SnakeManager.SnakeDirection.TOP_DOWN) && !isTargetWalkable (SnakeManager.SnakeDirection.DOWN_TOP)) {
					return true;
				}
				break;
			case SnakeManager.SnakeDirection.TOP_DOWN:
				if (!isTargetWalkable (SnakeManager.SnakeDirection.LEFT_RIGHT) && !isTargetWalkable (SnakeManager.SnakeDirection.RIGHT_LEFT) && !isTargetWalkable (SnakeManager.SnakeDirection.TOP_DOWN)) {
					return true;
				}
				break;
			case SnakeManager.SnakeDirection.DOWN_TOP:
				if (!isTargetWalkable (SnakeManager.SnakeDirection.LEFT_RIGHT) && !isTargetWalkable (SnakeManager.SnakeDirection.RIGHT_LEFT) && !isTargetWalkable (SnakeManager.SnakeDirection.DOWN_TOP)) {
					return true;
				}
				break;
			}

		}
		return false;
	}

	/// <summary>
	/// This is an instance method because Invoke needs method names on this component; renaming
	/// fadeOutFail or retr breaks these calls without a compile error. After 0.15 s the bat fade
	/// hides, and after 1.25 s the scene reloads.
	/// </summary>
	public void showFailScreen(){

		failCount++;
		fail.startFail ();
		trans.hideHintsImmediatly ();
		trans.hideTSImmediatly ();
		trans.hideTimerImmediatly ();
		keyboard.disableKeyboard ();
		Invoke ("fadeOutFail", 0.15f);
		Invoke ("retr", 1.25f);

	}

	/// <summary>
	/// Unlike isTargetWalkable, there is no adjacency test through boardGraph, so a target wrapped
	/// to another row by getTargetPos is judged only by its bridge state.
	/// </summary>
	public static bool isTargetWalkableBridge(SnakeManager.SnakeDirection dir){
		int newPosition = getTargetPos (dir);
		if (boardManager.isCellBridge (newPosition) && boardManager.isBridgeWalkable(newPosition)) {
			return true;
		} else {
			return false;
		}
	}

	public static bool isOnBridge(int id) {
		return boardManager.isCellBridge (id);
	}

	public void fadeOutFail(){
		trans.bat.GetComponent<BatFade> ().hide ();
	}

	/// <summary>
	/// The effect is placed 200 units left of the hint GUI. The snake, keyboard and escape are all
	/// disabled before trans.tryAgain takes over.
	/// </summary>
	public static void tryAgain(){
		Vector3 fxPos = trans.guiHint.gameObject.transform.position;
		fxPos.x -= 200;
		showFX (fxPos);
		Instantiate (ASSET_MANAGER.activationGLow, fxPos, Quaternion.identity);

		disableEsc ();
		disableSnake ();
		disableKeyboardInput ();
		trans.tryAgain ();
	
	}

	/// <summary>
	/// Wrapper so showFailScreen can reach the static retry by name through Invoke.
	/// </summary>
	public void retr(){
		retry ();
	}

	/// <summary>
	/// A tutorial level shows the hint for free; elsewhere one hint is taken from the player's
	/// stock and the GUI is refreshed. With no hints left, nothing happens and hintInUse stays
	/// false, so the call can succeed later.
	/// </summary>
	public static void useHint(){
		if (!hintInUse) {
			if (LEVELS_GLOBAL.isTuto ()) {
				hintInUse = true;
				deployHints ();
				Vector2 fxPos;
				// The effect position comes from child 3 of the hint GUI, then its child 1, so the
				// GUI's child order has to stay fixed.
				fxPos = new Vector2 (trans.guiHint.gameObject.transform.GetChild(3).GetChild (1).position.x - 124f, trans.guiHint.gameObject.transform.GetChild(3).GetChild (1).position.y);
				showFX (fxPos);
				fxPos = new Vector2 (trans.guiHint.gameObject.transform.position.x - 60, trans.guiHint.gameObject.transform.position.y);
				Instantiate (ASSET_MANAGER.activationGLow, fxPos, Quaternion.identity);
			
			} else if(PLAYER_PROGRESS.getHintNumber() > 0) {
				
				hintInUse = true;
				deployHints ();
				PLAYER_PROGRESS.useHint ();
				hints.setHint ();
				Vector2 fxPos;
				fxPos = new Vector2 (trans.guiHint.gameObject.transform.GetChild (3).GetChild (1).position.x - 124f, trans.guiHint.gameObject.transform.GetChild (3).GetChild (1).position.y);
				showFX (fxPos);
				fxPos = new Vector2 (trans.guiHint.gameObject.transform.position.x - 60, trans.guiHint.gameObject.transform.position.y);
				Instantiate (ASSET_MANAGER.activationGLow, fxPos, Quaternion.identity);
			
			}
		}
	}

	public static void showFinishScreen(){
		// Selecting the default button lets keyboard or gamepad navigation through the EventSystem
		// start on it.
		finishScreenPoped = true;
		if (LEVELS_GLOBAL.isTuto()) {
			trans.tuto.hide ();
		}
		disableSnake ();
		trans.hideByVignette (-0.15f);
		finishScreen.SetActive (true);
		finishScreen.GetComponent<finishScreenScript> ().popUp ();
		eventSystem.SetSelectedGameObject (finishScreen.GetComponent<finishScreenScript> ().getDefaultActiveButton ());
	}

	public static void disableSnake(){
		head.GetComponent<MovingHead> ().disableMoving ();
	}

	public static void enableSnake(){
		head.GetComponent<MovingHead> ().enableMoving ();
	}

	public static void flash(){
		cameraFlash.enabled = true;
		// Switched off a moment later, so that the flash is drawn.
		fail.Invoke ("flashOff", 0.1f);
	}


	public static void disableEsc(){
		Keyboard.escPressed = true;
	}

	public static void enableEsc(){
		Keyboard.escPressed = false;
	}

	//fn. called from button
	public static void quit(){
		// Analytics numbers levels from one, so current level 0 is sent as "Level 1 Quit" together
		// with the level file name and the fail count.
		disableSnake ();
		disableEsc ();
		
		int lvl = LEVELS_GLOBAL.getCurrentLevel () + 1;
		string evnName = "Level " + lvl + " Quit";
		Dictionary<string, object> fvDict = new Dictionary<string, object> ();
		fvDict.Add ("level", LEVELS_GLOBAL.getCurrentLevelFileName ());
		fvDict.Add ("fails", failCount);
		Analytics.CustomEvent (evnName, fvDict);

		trans.bat.SetActive (true);
		trans.bat.GetComponent<BatFade> ().hide ();
	}
		
	//fn. called from button	
	public static void retry(){
		// Reloading rebuilds the scene objects but keeps static fields, which is why Awake and
		// Start reset them.
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);
	}

	public static void nextLevel(){
		// The same scene is loaded again; Awake reads the advanced level from LEVELS_GLOBAL and
		// builds it.
		LEVELS_GLOBAL.nextLevel ();
		SceneManager.LoadScene (SceneManager.GetActiveScene().name);
	}

	public static void muteMusic(){
		trans.music.mute ();
	}

	public static void backToMenu(){
		// Music is muted before the scene is switched.
		muteMusic ();
		SceneManager.LoadScene ("LevelScreen");
	}

	public static void backToTitle(){
		muteMusic();
		SceneManager.LoadScene ("TitleScreen");
	}

	/// <summary>
	/// Coroutine overload used by Awake; after the delay it calls the static setupEnter with the
	/// same cell.
	/// </summary>
	IEnumerator setupEnter(int id, float delay){
		yield return new WaitForSeconds (delay);
		setupEnter (id);
	}

	/// <summary>
	/// Each entry holds the entrance cell in x and the exit cell in y, both floored to ints. Each
	/// end gets a swietlikPref object, a teleport and an effect in the colour for index i at alpha
	/// 0.35. The teleport's first child is switched off and its material made transparent, and both
	/// ends are added to grounds. From the fifth pair on, the colour repeats that of the first.
	/// </summary>
	public static void deployTeleports(){
		for (int i = 0; i < boardManager.teleports.Count; i++) {
			int posID = Mathf.FloorToInt (boardManager.teleports [i].x);
			int targID = Mathf.FloorToInt (boardManager.teleports [i].y);
			Color col = getCustomColor (i);
			col.a = 0.35f;
			Vector3 tpPos = boardManager.getCellPositionV3 (posID);
			Instantiate (ASSET_MANAGER.swietlikPref, tpPos, Quaternion.identity);
			GameObject teleport = Instantiate (ASSET_MANAGER.teleportPref, tpPos, Quaternion.identity);
			GameObject fx = Instantiate (ASSET_MANAGER.fxTeleport, tpPos, Quaternion.identity);
			fx.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().startColor = col;
			teleport.transform.GetChild(0).GetComponent<holeColorize> ().setColor (col);
			grounds.Add (teleport);
			teleport.transform.GetChild (0).gameObject.SetActive (false);
			teleport.GetComponent<Renderer> ().material.color = GLOBAL.transparent;

			tpPos = boardManager.getCellPositionV3 (targID);
			Instantiate (ASSET_MANAGER.swietlikPref, tpPos, Quaternion.identity);
			teleport = Instantiate (ASSET_MANAGER.teleportPref, tpPos, Quaternion.identity);
			teleport.transform.GetChild (0).GetComponent<holeColorize> ().setColor (col);
			fx = Instantiate (ASSET_MANAGER.fxTeleport, tpPos, Quaternion.identity);
			fx.transform.GetChild(0).gameObject.GetComponent<ParticleSystem>().startColor = col;
			teleport.transform.GetChild(0).GetComponent<holeColorize> ().setColor (col);
			grounds.Add (teleport);
			teleport.transform.GetChild (0).gameObject.SetActive (false);
			teleport.GetComponent<Renderer> ().material.color = GLOBAL.transparent;
		}

	}

	public static void deployFogs(){
		for (int i = 0; i < boardManager.fogs.Count; i++) {
			Vector3 fogPosition = boardManager.getCellPositionV3 (boardManager.fogs [i]);
			// Fog is shifted 128 units left of the cell centre.
			fogPosition.x -= 128;
			Instantiate (ASSET_MANAGER.fogPref, fogPosition, Quaternion.identity);
		}
	}

	public static void deploySwietliki(){
		for (int i = 0; i < boardManager.swietliki.Count; i++) {
			Vector3 tpPos = boardManager.getCellPositionV3 (boardManager.swietliki[i]);
			Instantiate (ASSET_MANAGER.swietlikPref, tpPos, Quaternion.identity);

		}
	}

	public static void deployDeadHands(){
		for (int i = 0; i < boardManager.deadHands.Count; i++) {
			Vector3 tpPos = boardManager.getCellPositionV3 (boardManager.deadHands[i]);
			Instantiate (ASSET_MANAGER.deadHandPref, tpPos, Quaternion.identity);

		}
	}

	/// <summary>
	/// Chests already marked collected are skipped, so after a retry on the last unlocked level the
	/// chests opened earlier do not come back.
	/// </summary>
	public static void deployChests(){
		for (int i = 0; i < bonusChests.Count; i++) {
			if (!bonusChests [i].collected) {
				Vector3 deployPos = boardManager.getCellPositionV3 (bonusChests [i].id);
				GameObject chest = Instantiate (ASSET_MANAGER.chestPref, deployPos, Quaternion.identity);
				ChestScript cs = chest.GetComponent<ChestScript> ();
				cs.setType (bonusChests [i].type);
				// The chest keeps its cell id, which openChest uses to find its record.
				cs.id = bonusChests [i].id;
			}

		}
	}

	/// <summary>
	/// Each spike gate and its button share the colour for index i. The door loop also counts from
	/// 0, so the first door and the first spike gate get the same colour.
	/// </summary>
	public static void deploySpikes(){
		for(int i = 0; i < boardManager.spikes.Count; i++){
			//create custom colours
			Color color = getCustomColor(i);
			deploySpike (boardManager.spikes [i].key, boardManager.spikes [i].door, color);
			deployButton (boardManager.spikes [i].key, color);
		}
	}

	public static void deploySpike(int buttonID, int spikeID, Color color){
		Vector3 pos = boardManager.getCellPositionV3 (spikeID);
		// Raised 18 units above the cell centre. The alpha set here replaces the 0.15 from
		// getCustomColor.
		pos.y += 18;
		GameObject spikeObj = Instantiate (ASSET_MANAGER.spikesPref, pos, Quaternion.identity);
		color.a = 0.45f;
		spikeObj.transform.GetChild (0).GetComponent<keyColorize> ().setColor (color);
		spikes.Add (buttonID, spikeObj);
	}

	/// <summary>
	/// The button gets its cell id, the same id that keys the spikes dictionary, so openSpikes with
	/// that id finds the gate.
	/// </summary>
	public static void deployButton(int id, Color color){
		Vector3 pos = boardManager.getCellPositionV3 (id);
		GameObject button = Instantiate (ASSET_MANAGER.buttonPref, pos, Quaternion.identity);
		color.a = 0.25f;
		button.transform.GetChild (0).GetComponent<keyColorize> ().setColor (color);
		button.GetComponent<ButtonScript> ().id = id;
	}

	/// <summary>
	/// Each key is spawned before its door with the same colour, and deployDoor stores the door
	/// under the key's cell id.
	/// </summary>
	public static void deployDoors(){
		for(int i = 0; i < boardManager.doors.Count; i++){
			Color color = getCustomColor(i);

			deployKey (boardManager.doors [i].key, color);
			deployDoor (boardManager.doors [i].key, boardManager.doors [i].door, color);
		}
	}

	/// <summary>
	/// Every caller overwrites the alpha, so only the RGB here matters. Indexes 0 to 3 pick four
	/// colours, and any other index, such as 4 or 5, falls back to the colour of index 0.
	/// </summary>
	public static Color getCustomColor(int i){
		switch (i) {
		case 0:
			return new Color (0f, 0.7f, 1f, 0.15f);
		case 1:
			return new Color (0.9f, 0f, 0.9f, 0.15f);
		case 2:
			return new Color (0f, 1f, 0f, 0.15f);
		case 3:
			return new Color (0.9f, 0.9f, 0f, 0.15f);
		default:
			return new Color (0f, 0.7f, 1f, 0.15f);
		}
	}

	public static void deployKey(int id, Color color){
		Vector3 pos = boardManager.getCellPositionV3 (id);
		// Keys sit 2 units left of and 8 below the cell centre, on the "doors" sorting layer.
		GameObject key = Instantiate (ASSET_MANAGER.keyPref, new Vector3(pos.x - 2f, pos.y - 8f, pos.z) , Quaternion.identity);
		key.GetComponent<KeyScript> ().id = id;
		key.GetComponent<Renderer> ().sortingLayerName = "doors";
		color.a = 0.35f;
		key.transform.GetChild (0).GetComponent<keyColorize> ().setColor (color);
	}

	public static void deployDoor(int keyID, int doorID, Color color){
		Vector3 pos = boardManager.getCellPositionV3 (doorID);
		GameObject door = Instantiate (ASSET_MANAGER.doorPref, pos, Quaternion.identity);
		door.GetComponent<Renderer> ().sortingLayerName = "doors";
		color.a = 0.55f;

		door.transform.GetChild (0).GetComponent<keyColorize> ().setColor (color); 


		// Add throws if two doors share a key cell, and collectKey throws KeyNotFoundException for
		// a cell not stored here.
		doors.Add (keyID, door);
	}
	public static void deployCandles(){
		foreach (LevelData.Candle c in boardManager.candles) {
			deployCandle (c.cellID, c.id);
		}
	}

	/// <summary>
	/// candleID picks both the prefab and the offset from the cell centre; an id outside 0 to 4
	/// uses candle4 with no offset. Every candle goes into candles.
	/// </summary>
	public static void deployCandle(int id, int candleID){
		Vector2 point = boardManager.getCellPositionV3 (id);
		GameObject candle;
		switch (candleID) {
		case 0:
			point = new Vector2 (point.x + 7, point.y - 12);
			candle = Instantiate (ASSET_MANAGER.candle0, point, Quaternion.identity);
			break;
		case 1:
			point = new Vector2 (point.x - 25, point.y - 23);
			candle = Instantiate (ASSET_MANAGER.candle1, point, Quaternion.identity);
			break;
		case 2:
			point = new Vector2 (point.x - 24, point.y - 2.6f);
			candle = Instantiate (ASSET_MANAGER.candle2, point, Quaternion.identity);
			break;
		case 3:
			point = new Vector2 (point.x + 22, point.y - 26);
			candle = Instantiate (ASSET_MANAGER.candle3, point, Quaternion.identity);
			break;
		case 4:
			point = new Vector2 (point.x, point.y + 6);
			candle = Instantiate (ASSET_MANAGER.candle4, point, Quaternion.identity);
			break;
		default:
			candle = Instantiate (ASSET_MANAGER.candle4, point, Quaternion.identity);
			break;
		}
		candles.Add (candle);
	}

	/// <summary>
	/// Places the candleLight prefab at the cell plus offset, with z -1.
	/// </summary>
	public static void deployCandle(int id, Vector2 offset){
		Vector3 pos = boardManager.getCellPositionV3 (id);
		pos.x += offset.x;
		pos.y += offset.y;
		pos.z = -1;

		GameObject candle = Instantiate (ASSET_MANAGER.candleLight, pos, Quaternion.identity);
		candles.Add (candle);
	}

	/// <summary>
	/// Each light sits at its cell plus its offset, with z 1. Its scale is multiplied on all three
	/// axes by size, so size 2 doubles it.
	/// </summary>
	public static void deployUWLights(){
		foreach (LevelData.UnderWaterLight uwl in boardManager.underWaterLights) {
			int id = uwl.cellID;
			Vector3 pos = boardManager.getCellPositionV3 (id);
			pos.x += uwl.offset.x;
			pos.y += uwl.offset.y;
			pos.z = 1;
			GameObject uwlght = Instantiate (ASSET_MANAGER.uwLight, pos, Quaternion.identity);
			uwlght.transform.localScale = new Vector3 (uwlght.transform.localScale.x * uwl.size, uwlght.transform.localScale.y * uwl.size, uwlght.transform.localScale.z * uwl.size);
			UnderWaterLight uw = uwlght.GetComponent<UnderWaterLight> ();
			uw.setColor (uwl.color);
		}
	}

	public static void itemsDeployed(){
		keyboard.enableKeyboard (0.25f);
	}

	public static void startCountdown(){
		countDown.GetComponent<countdownScript> ().startCountdown();
	}

public static void fireHurryUpShovel(){
	// The grave digger was deactivated in Awake, so it is switched on before show is called. The
	// three variants differ only in the argument: 1, 0 or none.
	graveDigger.SetActive (true);
	graveDigger.GetComponent<hurryUpScript> ().show (1);
}

public static void fireHurryUpRock(){
	graveDigger.SetActive (true);
	graveDigger.GetComponent<hurryUpScript> ().show (0);
}

public static void fireHurryUp(){
	graveDigger.SetActive (true);
	graveDigger.GetComponent<hurryUpScript> ().show ();
}

public static void deployWaypoints(){
		// Special levels place one prefab kind from boardManager.waypoints; other levels place
		// brains, skulls and eyes. Every spawned object goes into waypoints with its cell id.
		if (specialLevel) {
			for (int i = 0; i < boardManager.waypoints.Count; i++) {
				deploySpecWaypoint (boardManager.waypoints [i]);
			}
		} else {
			for (int i = 0; i < boardManager.brains.Count; i++) {
				deployBrains (boardManager.brains [i]);
			}
			for (int i = 0; i < boardManager.skulls.Count; i++) {
				deploySkulls (boardManager.skulls [i]);
			}
			for (int i = 0; i < boardManager.eyes.Count; i++) {
				deployEyes (boardManager.eyes [i]);
			}
		}
	}

	static void deploySpecWaypoint(int id){
		Vector3 pos = boardManager.getCellPositionV3 (id);
		GameObject waypoint = Instantiate(ASSET_MANAGER.waypointDynia, pos, Quaternion.identity);
		waypoint.GetComponent<MeshRenderer> ().sortingLayerName = "waypoints";
		waypoint.GetComponent<Waypoint> ().id = id;
		waypoints.Add (waypoint);
	}

	public static void deployEyes(int id){
		Vector3 pos = boardManager.getCellPositionV3 (id);
		GameObject waypoint = Instantiate(ASSET_MANAGER.waypointGalka, pos, Quaternion.identity);
		waypoint.GetComponent<MeshRenderer> ().sortingLayerName = "waypoints";
		waypoint.GetComponent<Waypoint> ().id = id;
		waypoints.Add (waypoint);
	}

	public static void deployBrains(int id){
		Vector3 pos = boardManager.getCellPositionV3 (id);
		// Random.Range with ints excludes the upper bound, so rand is 1 or 2 and the two brain
		// prefabs are picked with equal chance.
		int rand = UnityEngine.Random.Range (1, 3);
		GameObject waypoint;
		if (rand == 1) {
			waypoint = Instantiate (ASSET_MANAGER.waypointMozg, pos, Quaternion.identity);
		} else if (rand == 2) {
			waypoint = Instantiate (ASSET_MANAGER.waypointMozg02, pos, Quaternion.identity);
		} else {
			waypoint = Instantiate (ASSET_MANAGER.waypointMozg, pos, Quaternion.identity);
		}
		waypoint.GetComponent<MeshRenderer> ().sortingLayerName = "waypoints";
		waypoint.GetComponent<Waypoint> ().id = id;
		waypoints.Add (waypoint);
	}

	public static void deploySkulls(int id){
		Vector3 pos = boardManager.getCellPositionV3 (id);
		// rand is 1, 2 or 3; variant 1 is placed 15 units below the cell centre.
		int rand = UnityEngine.Random.Range (1,4);
		GameObject waypoint;
		if (rand == 1) {
			waypoint = Instantiate (ASSET_MANAGER.waypointCzaszka01, new Vector3 (pos.x, pos.y - 15, pos.z), Quaternion.identity);
		} else if (rand == 2) {
			waypoint = Instantiate (ASSET_MANAGER.waypointCzaszka02, pos, Quaternion.identity);
		} else if (rand == 3) {
			waypoint = Instantiate (ASSET_MANAGER.waypointCzaszka03, pos, Quaternion.identity);
		} else {
			waypoint = Instantiate(ASSET_MANAGER.waypointCzaszka01, pos, Quaternion.identity);
		}
		
		waypoint.GetComponent<MeshRenderer> ().sortingLayerName = "waypoints";
		waypoint.GetComponent<Waypoint> ().id = id;
		waypoints.Add (waypoint);
	}

	/// <summary>
	/// Tweens the head back to the cell of the last body piece at 500 units per second, so a
	/// distance of 250 units takes 0.5 s. On completion spring clears springed; while springed is
	/// set, addPieceOfSnake adds nothing.
	/// </summary>
	public static void springHead(GameObject head, SnakeManager.SnakeDirection dir){
		currentTile = snakeManager.snakeBody [snakeManager.snakeBody.Count - 1].data.cellID;
		currentTilePos = boardManager.getCellPosition (currentTile);
		float distance = Vector2.Distance (head.transform.position, currentTilePos);
		float duration = distance / 500;
		head.transform.DOMove (currentTilePos, duration).SetEase(Ease.Linear).OnComplete(spring);
	}

	public static void spring(){
		head.GetComponent<MovingHead> ().springed = false;
	}

	/// <summary>
	/// Called with the requested direction and input. A walkable target moves the head along its
	/// axis; a blocked one falls to tempMove, which only finishes the current cell. A change of
	/// axis is accepted only when the target is walkable and the head is off a bridge: the head
	/// snaps to its cell centre in 0.06 s and lastAxis is updated. Otherwise the turn is tried
	/// again on the next call. Afterwards the piece at tailIndex is redrawn to match.
	/// </summary>
	public static void moveSnake(GameObject head, SnakeManager.SnakeDirection dir, SnakeManager.SnakeDirection lastDir, Vector2 movement, SnakeManager.MoveAxis moveAxis){
		
		currentAxis = moveAxis;
		int tailIndex = snakeManager.getFirstBodyIndex ();
		int headPosition = snakeManager.getHeadIndex ();
		int wouldbePosition = getTargetPos (dir);
		bool walkable = boardManager.grid [wouldbePosition].data.IsWalkable ();

		// When neither the head cell nor the cells above, to the right and to the left are
		// bridges, the head's parts return to the "snake" layer after a pass on "snakes on
		// bridges".
		if (!boardManager.isCellBridge(headPosition) && !(boardManager.isCellBridge (getTargetPos (SnakeManager.SnakeDirection.DOWN_TOP))) && !(boardManager.isCellBridge (getTargetPos (SnakeManager.SnakeDirection.LEFT_RIGHT))) && !(boardManager.isCellBridge (getTargetPos (SnakeManager.SnakeDirection.RIGHT_LEFT)))) {
			for (int i = 0; i < head.transform.childCount; i++) {
				head.transform.GetChild (i).GetComponent<Renderer> ().sortingLayerName = "snake";
			}
		}
		if (isTargetReachable (headPosition, dir)) {
			// With fewer than three pieces, a single piece gets a tail drawn, and with two pieces
			// the first one is shown in full.
			if (snakeManager.snakeBody.Count < 3) { //dlugosc snejka na BodyCount razy 3 naleca czesci, wiec 3 oznacza ze sa 2 tile przed glowa
				if (snakeManager.snakeBody.Count < 2) {
					snakeManager.drawTail (SnakeManager.BodyPart.TAIL, dir, tailIndex);
				} else {
					snakeManager.snakeBody [0].tile.GetComponent<TileMaskingScript> ().fullshown = true;
				}
			} 
			if (currentAxis == lastAxis) {

				if (walkable) {
					if (currentAxis == SnakeManager.MoveAxis.HORIZONTAL) {
						// Step is speed times input times frame time: speed 400, input 1 and 0.016
						// s give 6.4 units this frame.
						head.transform.position += new Vector3 (headMovingSpeed * movement.x * Time.deltaTime, 0, 0);
					} else {
						head.transform.position += new Vector3 (0, headMovingSpeed * movement.y * Time.deltaTime, 0);
					}

				} else {
					
					tempMove (dir, headPosition, movement);
				}
			} else { // dojezdza do konca

				if (walkable) { // do konca nie dojzedza jesli most
					if (!boardManager.isCellBridge (headPosition)) {
						var headCurrentPos = (Vector2)boardManager.grid [headPosition].tile.transform.position;

						var headPos = (Vector2)head.transform.position;
						float distance = Vector2.Distance (headCurrentPos, headPos);
						if (snakeManager.snakeBody.Count > 2 && boardManager.isCellBridge (snakeManager.snakeBody [snakeManager.snakeBody.Count - 2].data.cellID)) { //na mostku
							head.transform.GetChild (1).GetComponent<headSortOnBridge> ().resetTransform ();
						}

						// On a teleport cell the head is not snapped to the centre, but lastAxis
						// is still updated below.
						if (!boardManager.isCellTeleport (headPosition)) {
							head.transform.DOMove (headCurrentPos, 0.06f).SetEase(Ease.Linear);
						}
						lastAxis = currentAxis;
						if (snakeManager.snakeBody.Count > 1) {
							// The last piece's direction replaces the requested one and is fed to
							// getPreviousDir below.
							dir = snakeManager.snakeBody [snakeManager.snakeBody.Count - 1].data.direction;
						}
					}
				}
			}
			if (walkable) {

				// zastepowanie cegielek waza na tyle
				if (!boardManager.isCellBridge (headPosition) && snakeManager.snakeBody.Count > 1) {
					
					// Picks the straight or corner shape joining the piece behind to the new
					// heading. Unless the last piece is TAIL or HOLEIN, the piece at tailIndex
					// becomes BODY; a TAIL last piece gets the tail redrawn, and a HOLEIN one is
					// left alone.
					dir = getPreviousDir (dir);
					if (snakeManager.snakeBody [snakeManager.snakeBody.Count - 1].data.body != SnakeManager.BodyPart.TAIL &&
					   snakeManager.snakeBody [snakeManager.snakeBody.Count - 1].data.body != SnakeManager.BodyPart.HOLEIN) {
						snakeManager.changeBodyPart (SnakeManager.BodyPart.BODY, dir, tailIndex);
					} else if (snakeManager.snakeBody [snakeManager.snakeBody.Count - 1].data.body != SnakeManager.BodyPart.HOLEIN) {
						snakeManager.drawTail (SnakeManager.BodyPart.TAIL, dir, tailIndex);
						snakeManager.snakeBody [snakeManager.snakeBody.Count - 1].tile.GetComponent<TileMaskingScript> ().showWhole (snakeManager.snakeBody [snakeManager.snakeBody.Count - 1].data.direction);
					}
				}
			} else if(boardManager.isCellBridge(wouldbePosition) && boardManager.isBridgeWalkable(wouldbePosition) && wouldbePosition != snakeManager.snakePath[snakeManager.snakePath.Count - 2]  ){ 
				{
					boardManager.setCellWalkable (wouldbePosition, true);
					boardManager.setBridgeWalkable (wouldbePosition, false);
				}
			}
		} else {
			tempMove (dir, headPosition, movement);

		}
	}
	
	public static void replaceToSpine(SnakeManager.SnakeDirection dir){
		snakeManager.replaceToSpine (dir);
	}

	public static void replaceToSpineBridge(SnakeManager.SnakeDirection dir){
		snakeManager.replaceToSpineBridge (dir);
	}

	/// <summary>
	/// Moves the head only while it is still more than padding short of the current cell centre on
	/// the approach side. For example, with the cell at x 300, moving LEFT_RIGHT from x 285
	/// continues since 295 &lt; 300, but at x 291 it stops because 301 is not below 300.
	/// </summary>
	public static void tempMove(SnakeManager.SnakeDirection dir, int currentPosition, Vector2 movement){
		int padding = 10;
		if (dir == SnakeManager.SnakeDirection.LEFT_RIGHT) {
			if (head.transform.position.x + padding < boardManager.getCellPosition (currentPosition).x) {
				head.transform.position += new Vector3 (headMovingSpeed * movement.x * Time.deltaTime, 0, 0);
			}
		} else if (dir == SnakeManager.SnakeDirection.RIGHT_LEFT) {
			if (head.transform.position.x - padding > boardManager.getCellPosition (currentPosition).x) {
				head.transform.position += new Vector3 (headMovingSpeed * movement.x * Time.deltaTime, 0, 0);
			}
		} else if (dir == SnakeManager.SnakeDirection.TOP_DOWN) {
			if (head.transform.position.y - padding > boardManager.getCellPosition (currentPosition).y) {
				head.transform.position += new Vector3 (0, headMovingSpeed * movement.y * Time.deltaTime, 0);
			}
		} else if (dir == SnakeManager.SnakeDirection.DOWN_TOP) {
			if (head.transform.position.y + padding < boardManager.getCellPosition (currentPosition).y) {
				head.transform.position += new Vector3 (0, headMovingSpeed * movement.y * Time.deltaTime, 0);
			}
		}
	}

	/// <summary>
	/// Needs a neighbour by the board graph and a walkable target, and is always false while the
	/// head is on a bridge.
	/// </summary>
	public static bool isAbleToRotate(SnakeManager.SnakeDirection dir){
		return isTargetReachable (dir) && isTargetWalkable (dir) && !boardManager.isCellBridge(snakeManager.getHeadIndex());
	}
	/// <summary>
	/// Needs at least two body pieces. Combines the new heading with the direction of the piece
	/// behind the last one: TOP_DOWN after LEFT_RIGHT gives the corner LEFT_DOWN, while LEFT_RIGHT
	/// after LEFT_RIGHT stays LEFT_RIGHT. A pair that matches no group returns dir unchanged, and
	/// any heading other than the first three is handled as DOWN_TOP.
	/// </summary>
	public static SnakeManager.SnakeDirection getPreviousDir(SnakeManager.SnakeDirection dir){
		PieceOfSnake pieceBehind = snakeManager.snakeBody [snakeManager.snakeBody.Count - 2];
		SnakeManager.SnakeDirection pieceDir = pieceBehind.data.direction;
		if(dir == SnakeManager.SnakeDirection.TOP_DOWN){
			if(pieceDir == SnakeManager.SnakeDirection.DOWN_RIGHT || pieceDir == SnakeManager.SnakeDirection.LEFT_RIGHT || pieceDir == SnakeManager.SnakeDirection.TOP_RIGHT){
				dir = SnakeManager.SnakeDirection.LEFT_DOWN; 
			}else if(pieceDir == SnakeManager.SnakeDirection.LEFT_DOWN || pieceDir == SnakeManager.SnakeDirection.RIGHT_DOWN || pieceDir == SnakeManager.SnakeDirection.TOP_DOWN){
				dir = SnakeManager.SnakeDirection.TOP_DOWN; 
			}else if(pieceDir == SnakeManager.SnakeDirection.DOWN_LEFT || pieceDir == SnakeManager.SnakeDirection.RIGHT_LEFT || pieceDir == SnakeManager.SnakeDirection.TOP_LEFT){
				dir = SnakeManager.SnakeDirection.RIGHT_DOWN; 
			}
		}else if(dir == SnakeManager.SnakeDirection.LEFT_RIGHT){
			if(pieceDir == SnakeManager.SnakeDirection.DOWN_RIGHT || pieceDir == SnakeManager.SnakeDirection.LEFT_RIGHT || pieceDir == SnakeManager.SnakeDirection.TOP_RIGHT){
				dir = SnakeManager.SnakeDirection.LEFT_RIGHT; 
			}else if(pieceDir == SnakeManager.SnakeDirection.LEFT_DOWN || pieceDir == SnakeManager.SnakeDirection.RIGHT_DOWN || pieceDir == SnakeManager.SnakeDirection.TOP_DOWN){
				dir = SnakeManager.SnakeDirection.TOP_RIGHT; 
			}else if(pieceDir == SnakeManager.SnakeDirection.DOWN_TOP || pieceDir == SnakeManager.SnakeDirection.LEFT_TOP || pieceDir == SnakeManager.SnakeDirection.RIGHT_TOP){
				dir = SnakeManager.SnakeDirection.DOWN_RIGHT; 
			}
		}else if(dir == SnakeManager.SnakeDirection.RIGHT_LEFT){
			if(pieceDir == SnakeManager.SnakeDirection.DOWN_LEFT || pieceDir == SnakeManager.SnakeDirection.RIGHT_LEFT || pieceDir == SnakeManager.SnakeDirection.TOP_LEFT){
				dir = SnakeManager.SnakeDirection.RIGHT_LEFT; 
			}else if(pieceDir == SnakeManager.SnakeDirection.LEFT_DOWN || pieceDir == SnakeManager.SnakeDirection.RIGHT_DOWN || pieceDir == SnakeManager.SnakeDirection.TOP_DOWN){
				dir = SnakeManager.SnakeDirection.TOP_LEFT; 
			}else if(pieceDir == SnakeManager.SnakeDirection.DOWN_TOP || pieceDir == SnakeManager.SnakeDirection.LEFT_TOP || pieceDir == SnakeManager.SnakeDirection.RIGHT_TOP){
				dir = SnakeManager.SnakeDirection.DOWN_LEFT; 
			}
		}else{
			if(pieceDir == SnakeManager.SnakeDirection.DOWN_RIGHT || pieceDir == SnakeManager.SnakeDirection.LEFT_RIGHT || pieceDir == SnakeManager.SnakeDirection.TOP_RIGHT){
				dir = SnakeManager.SnakeDirection.LEFT_TOP; 
			}else if(pieceDir == SnakeManager.SnakeDirection.LEFT_TOP || pieceDir == SnakeManager.SnakeDirection.RIGHT_TOP || pieceDir == SnakeManager.SnakeDirection.DOWN_TOP){
				dir = SnakeManager.SnakeDirection.DOWN_TOP; 
			}else if(pieceDir == SnakeManager.SnakeDirection.DOWN_LEFT || pieceDir == SnakeManager.SnakeDirection.RIGHT_LEFT || pieceDir == SnakeManager.SnakeDirection.TOP_LEFT){
				dir = SnakeManager.SnakeDirection.RIGHT_TOP; 
			}
		}	
		return dir;
	}

	/// <summary>
	/// Cell indices run row by row. A step off the top or bottom, or a direction other than the
	/// four straight ones (left at -100), returns the head's own index. Left and right are not
	/// clamped: with 8 columns, head 16 going RIGHT_LEFT gives 15, the end of the previous row.
	/// Callers use boardGraph.areNeighbours to test adjacency.
	/// </summary>
	public static int getTargetPos(SnakeManager.SnakeDirection dir){
		int targetPosition = -100;
		int headPosition = snakeManager.getHeadIndex();
		switch (dir) {
		case SnakeManager.SnakeDirection.RIGHT_LEFT:
			targetPosition = headPosition - 1;
			break;
		case SnakeManager.SnakeDirection.DOWN_TOP:
			targetPosition = headPosition - boardManager.columns;
			break;
		case SnakeManager.SnakeDirection.LEFT_RIGHT:
			targetPosition = headPosition + 1;
			break;
		case SnakeManager.SnakeDirection.TOP_DOWN:
			targetPosition = headPosition + boardManager.columns;
			break;
		}
		if (targetPosition > boardManager.levelData.boardGraph.N - 1 || targetPosition < 0) {
			return headPosition;
		} else {
			return targetPosition;
		}
	}

	/// <summary>
	/// Same offsets without clamping, so the result may be negative, at least N, or -100 for a
	/// non-straight direction; callers must check it.
	/// </summary>
	public static int getTargetPos(SnakeManager.SnakeDirection dir, int current){
		int targetPosition = -100;
		int headPosition = current;
		switch (dir) {
		case SnakeManager.SnakeDirection.RIGHT_LEFT:
			targetPosition = headPosition - 1;
			break;
		case SnakeManager.SnakeDirection.DOWN_TOP:
			targetPosition = headPosition - boardManager.columns;
			break;
		case SnakeManager.SnakeDirection.LEFT_RIGHT:
			targetPosition = headPosition + 1;
			break;
		case SnakeManager.SnakeDirection.TOP_DOWN:
			targetPosition = headPosition + boardManager.columns;
			break;
		}
		return targetPosition;
	}

	public static bool isTargetReachable(SnakeManager.SnakeDirection dir){
		int targetPosition = getTargetPos (dir);
		int sourcePosition = snakeManager.getHeadIndex ();
		return boardManager.levelData.boardGraph.areNeighbours (sourcePosition, targetPosition);
	}

	public static bool isTargetWalkable(SnakeManager.SnakeDirection dir){
		int targetPosition = getTargetPos (dir);
		int sourcePosition = snakeManager.getHeadIndex ();
		// False when the graph does not link the two cells, before any walkability lookup.
		if (boardManager.levelData.boardGraph.areNeighbours (sourcePosition, targetPosition)) {
			return boardManager.isCellWalkable (targetPosition);
		}
		return false;
	}

		public static bool isTargetReachable(int curr, SnakeManager.SnakeDirection dir){
		int targetPosition = getTargetPos (dir);
		int sourcePosition = snakeManager.getHeadIndex ();
		return boardManager.levelData.boardGraph.areNeighbours (sourcePosition, targetPosition);
	}

	public static bool isGoingOnBridge(int id){
		// A bridge counts only on a horizontal move. addPieceOfSnake uses the same test to pick
		// the bridge spine and sorting layer.
		return boardManager.isCellBridge (id) && currentAxis == SnakeManager.MoveAxis.HORIZONTAL;
	}

	/// <summary>
	/// Grows the body when the head reaches cell position. An unwalkable cell, or a head springing
	/// back, adds nothing. The cell is marked unwalkable at once, so repeated calls for the same
	/// cell add only one piece.
	/// </summary>
	public static void addPieceOfSnake(int position, SnakeManager.SnakeDirection dir, Vector2 nextPos){
		
		SnakeManager.SnakeDirection pieceOfSnakeDir = SnakeManager.SnakeDirection.LEFT_TOP;
		if (boardManager.isCellWalkable (position)) {
			if (!head.GetComponent<MovingHead> ().springed) {
			
				boardManager.setCellWalkable (position, false);
				int lastPosition = snakeManager.snakeBody [snakeManager.snakeBody.Count - 1].data.cellID;
				// Direction comes from the index difference: -1 is LEFT_RIGHT, 1 is RIGHT_LEFT,
				// below -1 is TOP_DOWN, and anything else is DOWN_TOP. With 8 columns, moving from
				// 10 to 18 gives -8, so TOP_DOWN.
				if (lastPosition - position == -1) {
					pieceOfSnakeDir = SnakeManager.SnakeDirection.LEFT_RIGHT;
				} else if (lastPosition - position == 1) {
					pieceOfSnakeDir = SnakeManager.SnakeDirection.RIGHT_LEFT;
				} else if (lastPosition - position < -1) {
					pieceOfSnakeDir = SnakeManager.SnakeDirection.TOP_DOWN;
				} else {
					pieceOfSnakeDir = SnakeManager.SnakeDirection.DOWN_TOP;
				}
				snakeManager.drawSnake (nextPos.x, nextPos.y, position, SnakeManager.BodyPart.BODY, pieceOfSnakeDir);
				// After drawSnake, the former last piece sits at Count - 2. With more than two
				// pieces it becomes a spine: the bridge version on a horizontal bridge pass,
				// otherwise the plain one unless it is on a teleport cell.
				PieceOfSnake lastSnakeBodyPart = snakeManager.snakeBody [snakeManager.snakeBody.Count - 2];
				SnakeManager.SnakeDirection lastSnakeBodyPartDir = lastSnakeBodyPart.data.direction;
				if (snakeManager.snakeBody.Count > 2) {
					if (boardManager.isCellBridge (snakeManager.snakeBody [snakeManager.snakeBody.Count - 2].data.cellID) && currentAxis == SnakeManager.MoveAxis.HORIZONTAL) {
						replaceToSpineBridge (lastSnakeBodyPartDir);
					} else if (!boardManager.isCellTeleport (snakeManager.snakeBody [snakeManager.snakeBody.Count - 2].data.cellID)) {
						replaceToSpine (lastSnakeBodyPartDir);
					}	
				}
				// Entering a teleport disables the snake before teleportSnake starts the tween.
				if (boardManager.isCellTeleport (position)) {
					disableSnake ();
					teleportSnake (position, dir);
				}	
				if (boardManager.isCellBridge (position) && currentAxis == SnakeManager.MoveAxis.HORIZONTAL) {
					for (int i = 0; i < head.transform.childCount; i++) {
						head.transform.GetChild (i).GetComponent<Renderer> ().sortingLayerName = "snakes on bridges";
					}
					snakeManager.changeToBridge (dir);
					
				}
			} 
		}
	}

	public static Vector3 getCellPos(int id){
		return boardManager.getCellPositionV3 (id);
	}

	/// <summary>
	/// Draws a HOLEIN piece and plays the sound. If the exit cell is walkable, the head tweens to
	/// the entrance centre while shrinking to 0.7 in 0.15 s, and teleportation then jumps it to the
	/// exit. If not, the tail is set to dir and the head scales back to 1 in place.
	/// </summary>
	public static void teleportSnake(int position, SnakeManager.SnakeDirection dir){
		int tailIndex = snakeManager.getFirstBodyIndex();
		snakeManager.drawHideHole (SnakeManager.BodyPart.HOLEIN, dir, tailIndex);
		FindObjectOfType<teleportAudioScript> ().playSound ();
		int newPosition = boardManager.teleportDestination (position);
		if (boardManager.isCellWalkable (newPosition)) {
			snakeManager.snakeBody [snakeManager.snakeBody.Count - 1].tile.GetComponent<TileMaskingScript> ().showWhole (snakeManager.snakeBody [snakeManager.snakeBody.Count - 1].data.direction);
			destPosition = new Vector3(boardManager.grid [newPosition].tile.transform.position.x, boardManager.grid [newPosition].tile.transform.position.y , 0);

			disableSnake ();
			head.transform.DOMove (boardManager.getCellPositionV3(position), 0.15f).OnComplete (teleportation).SetEase(Ease.InSine);
			head.transform.DOScale (new Vector3 (0.7f, 0.7f, 0.7f), 0.15f).SetEase (Ease.InSine);

		} else {
			snakeManager.setTailDirection (dir);
			head.transform.DOScale (Vector3.one, 0.15f).SetEase(Ease.OutSine);
		}
	}

	public static void breakInputAfterTeleport(){
		disableSnake ();
	}

	public static void teleportation(){
		// The jump is instant. disabledAfterTeleport then makes Update keep calling
		// enableAfterTeleport until a key is pressed.
		disabledAfterTeleport = true;
		head.transform.position = destPosition;
	}

	public static void pointerUpAt(GameObject tile){
	}

	public static void pointerDownAt(GameObject tile){
		slot tl = tile.GetComponent<slot>();
		// Logs the state, walkability and position of the pressed cell.
		Debug.Log ("cell number " + tl.getID() + " is a " + boardManager.grid [tl.getID()].data.getState() + " and is walkable " +  boardManager.isCellWalkable(tl.getID()) + " position " + boardManager.grid [tl.getID()].tile.transform.position);
	}

	public static void startDrag(GameObject tile){
	}

	public static void endDrag(GameObject tile){
	}

	public static void pointerEnter(GameObject tile){
	}

	public static void pointerExit(GameObject tile){
	}

	public static int waypointsLeft(){
		return boardManager.waypointsLeft ();
	}

	public static void collectKey(int i){
		// i is the key's cell id: the board opens the door data, an effect plays at the key, and
		// the stored door runs its opening animation.
		boardManager.openDoor (i);
		Instantiate (ASSET_MANAGER.fxEatStar, boardManager.getCellPositionV3 (i), Quaternion.identity);
		doors [i].GetComponent<DoorScript> ().openDoors ();	

		audioController.playWaypointSound ();	
	}

	public static void openSpikes(int i){
		// i is the button's cell id under which deploySpikes stored the gate.
		boardManager.openSpikes (i);
		spikes[i].GetComponent<spikesScript>().hideSpikes();
	}

	/// <summary>
	/// Finds the chest's index by cell id, marks it collected in the same list Start chose, then
	/// plays the bonus and saves. An id not in bonusChests leaves index -1, and the list access
	/// throws. Bonus types other than Skull and Hint only get the effect.
	/// </summary>
	public static void openChest(int id, GameObject ch){
		int index = -1;
		for(int i = 0; i < bonusChests.Count; i++) {
			if (id == bonusChests [i].id) {
				index = i;
				break;
			}
		}
		// Same condition as Start, so index refers to the list bonusChests was taken from.
		if (PLAYER_PROGRESS.lastUnlockedLvl () != LEVELS_GLOBAL.getCurrentLevel ()) {

			PLAYER_PROGRESS.progressData.progress [LEVELS_GLOBAL.getCurrentLevel ()].bonusChests [index].collected = true;
		} else {
			PLAYER_PROGRESS.progressData.tempBonusChests [index].collected = true;
		}
		ChestScript chst = ch.GetComponent<ChestScript>();
		LevelData.Bonus bT = chst.getType();
		Vector3 fxPos = boardManager.getCellPositionV3 (id);
		Instantiate (ASSET_MANAGER.fxEatStar, fxPos, Quaternion.identity);
		// The bonus pop-up appears 100 units above the chest.
		fxPos.y += 100;
		switch (bT) {
		case LevelData.Bonus.Skull:
			GameObject tScoreBonus = Instantiate (ASSET_MANAGER.bonusCzacha, fxPos, Quaternion.identity);
			addBonusCzacha ();
			tScoreBonus.GetComponent<BonusScript> ().showBonus ();
			break;
		case LevelData.Bonus.Hint:
			GameObject hintBonus = Instantiate (ASSET_MANAGER.bonusHint, fxPos, Quaternion.identity);
			addBonusHint ();
			hintBonus.GetComponent<BonusScript> ().showBonus ();
			break;

		default:
			break;
		}
		// Progress is written by SaveLoad.Save as soon as the chest opens, not at the end of the
		// level.
		SaveLoad.Save ();
	}

	public static void addBonusTime(){
		// Adds 5 through the timer's addBonusTime.
		trans.timer.addBonusTime (5);
	}

	public static void addBonusHint(){
		trans.guiHint.addHint (1);
		// Same GUI child path as useHint, child 3 then child 1, with the effect 124 units to the
		// left.
		Vector2 fxPos = new Vector2 (trans.guiHint.gameObject.transform.GetChild(3).GetChild (1).position.x - 124f, trans.guiHint.gameObject.transform.GetChild(3).GetChild (1).position.y);
		showFX (fxPos);
	}

	public static void addBonusCzacha(){
		trans.tScoreGUI.addScore (1);
		// Glow and effect go 89 units left of the score GUI's first child.
		Vector2 fxPos = new Vector2 (trans.tScoreGUI.gameObject.transform.GetChild(0).position.x - 89, trans.tScoreGUI.gameObject.transform.GetChild(0).position.y);
		Instantiate (ASSET_MANAGER.activationGLow, fxPos, Quaternion.identity);
		showFX (fxPos);
	}

	public static void showGlowOnScore(){
		
		Vector2 fxPos = new Vector2 (trans.tScoreGUI.gameObject.transform.GetChild(0).position.x - 89, trans.tScoreGUI.gameObject.transform.GetChild(0).position.y);
		Instantiate (ASSET_MANAGER.activationGLow, fxPos, Quaternion.identity);
		showFX (fxPos);
	}

	public static void showEatFX(Vector2 pos){
		Instantiate (ASSET_MANAGER.eatPref,  pos, Quaternion.identity);
		Instantiate (ASSET_MANAGER.fxEatStar, pos, Quaternion.identity);
	}

	public static void showFX(Vector2 pos){
		// Puts the effect on the "UI" sorting layer, unlike showEatFX.
		GameObject fx = Instantiate (ASSET_MANAGER.fxEatStar, pos, Quaternion.identity);
		fx.GetComponent<PickupStarFX> ().setSortLayer ("UI");
	}

	public static void collectWaypoint(int i){
		// Credits the waypoint kind to the player's progress. On the last waypoint, it pauses the
		// timer, rates the time, stores the result, sends analytics and opens the finish screen.
		finishScreenScript fs = finishScreen.GetComponent<finishScreenScript> ();
		audioController.playWaypointSound ();
		boardManager.collectWaypoint (i);
		showEatFX(boardManager.getCellPositionV3(i));
		if (boardManager.skulls.Contains (i)) {
			PLAYER_PROGRESS.addSmallSkull ();
		} else if (boardManager.brains.Contains(i)){
			PLAYER_PROGRESS.addBrain ();
		}else if (boardManager.eyes.Contains(i)){
			PLAYER_PROGRESS.addEye ();
		}

		if (boardManager.waypointsLeft () == 0) {
			TimerScript.timePause();
			float scoreTime = TimerScript.getTime ();
			int score = 0;
			// The rating uses three time limits: below limit 0 gives 3, below limit 1 gives 2,
			// below limit 2 gives 1, and otherwise 0. With limits 30, 45 and 60, a time of 40
			// gives 2 and a time of 60 gives 0.
			if (scoreTime < LEVELS_GLOBAL.getCurrentLvlRateThr (2)) {
				if(scoreTime < LEVELS_GLOBAL.getCurrentLvlRateThr(1)){
					if (scoreTime < LEVELS_GLOBAL.getCurrentLvlRateThr(0)) {
						score = 3;
					} else {
						score = 2;
					}
				} else {
					score = 1;
				}
			} else {
				score = 0;
			}
			int currentLevel = LEVELS_GLOBAL.getCurrentLevel();
			// Total score is read before the level is stored; a larger total afterwards marks the
			// rating as updated on the finish screen.
			int totalScore = PLAYER_PROGRESS.getTotalScore();
			if (specialLevel) {
				PLAYER_PROGRESS.resetTempBonusChestList ();
				PLAYER_PROGRESS.completeSpecialLevel (currentLevel, scoreTime, score, bonusChests);
			} else {
				PLAYER_PROGRESS.completeLevel (currentLevel, scoreTime, score);
			}
			if (totalScore < PLAYER_PROGRESS.getTotalScore ()) {
				fs.rateUpdated = true;
			}
			trans.tScoreGUI.updateScore ();

			// The level is reported counting from one, as in quit.
			int lvl = LEVELS_GLOBAL.getCurrentLevel () + 1;

			string evnName = "Level " + lvl + " Completed";
			Dictionary<string, object> fvDict = new Dictionary<string, object> ();
			fvDict.Add ("fails", failCount);
			fvDict.Add ("time", scoreTime);
			fvDict.Add ("level", LEVELS_GLOBAL.getCurrentLevelFileName ());
			Analytics.CustomEvent (evnName, fvDict);


			// Read after the level was stored, so the record holds whatever the completion call
			// left there; a missing entry leaves 0.
			float bestLevelTime = 0;
			try {
				bestLevelTime = PLAYER_PROGRESS.progressData.progress [currentLevel].time;
			}catch(Exception){
			}
			fs.updateTime (scoreTime, bestLevelTime);
			fs.updateRate (score);
			showFinishScreen ();
		}
	}

	public static void showCongrats(){
		// Shows the congratulations window and starts its pop-up.
		congrat.SetActive (true);
		congrat.transform.GetChild (0).GetComponent<congratWindow> ().popUp ();
	}
}
