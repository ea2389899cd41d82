/*
 * Runs the level's intro and the fades around it. Start calls lightsUp, which schedules with
 * Invoke the candle light-up, the ground reveal, the vignette opening and the staggered reveal of
 * waypoints and items. Each of the last two sets a flag, and deployComplete tells GameLogic only
 * once both are set, while showItems also queues the countdown. The other methods show or hide the
 * timer, hint and score GUI, dim the lights and the black overlay, and restart the level after the
 * bat fades.
 */
using System;
using UnityEngine;
using DG.Tweening;
using Spine.Unity;

public class TransitionsController : MonoBehaviour
{
	public GameObject[] candleLights;
	public GameObject[] waypoints;
	public GameObject globalLight;
	public GameObject ground;
	public float candlesLightUpDelay;
	public float glizdaDelay;
	public float fadeOutDelay = 1;
	public float globalLightDelay = 1;
	public float waypointsDeployDelay = 1;
	public float itemsDeployDelay = 1;
	public float groundDelay = 0.5f;
	public float waypointsDeployOffset = 0.15f;
	public float itemsDeployOffset = 0.15f;
	public float fadeDuration = 0.5f;
	public float globalLightUpDuration = 0.5f;
	public float groundOffset = 0;
	public float candlesLightUpSpeed = 0.001f;
	public float fadeOutDuration = 0.25f;
	public TutorialScript tuto;
	public float itemDeploymentDuration = 1.0f;
	public GameObject bat;
	public GUITimer timer;
	public GUIHint guiHint;
	public totalScore tScoreGUI;
	private bool itemsDeployed;
	private bool waypointsDeployed;

	public VignetteSort vin;
	public MusicScript2 music;

	private int index;
	private SpriteRenderer black;
	private GameObject[] items;

	// Use this for initialization
	void Awake ()
	{

		// Needs an object tagged musicM with a MusicScript2 in the scene when this awakes.
		music = GameObject.FindGameObjectWithTag ("musicM").GetComponent<MusicScript2> ();

	}	

	void Start() {
		
		// lightsUp only schedules work with Invoke, so ground is assigned and hidden below before
		// showGround runs after groundDelay.
		lightsUp();

		ground = GameLogic.ground;
		ground.SetActive(false);
		// Sets the material radius at once; vignetteShow half a second later then eases it toward
		// 0.314 at 0.25 per second.
		vin.setInRadius(0.3f);
	}

	public void hideTS(float delay) {
		tScoreGUI.hideTS(delay);
	}

	public void hideTSImmediatly() {
		tScoreGUI.gameObject.SetActive(false);
	}

	public void hideTimer(float delay) {
		timer.hideGUITimer(delay);
	}

	public void hideTimerImmediatly() {
		timer.gameObject.SetActive(false);
	}

	public void hideHints(float delay) {
		guiHint.hideGUIHint(delay);
	}

	public void hideHintsImmediatly() {
		guiHint.gameObject.SetActive(false);
	}

	public void lightsUp() {
		Invoke("lightUpCandles", candlesLightUpDelay);
		bat.GetComponent<BatFade>().show();
		Invoke("showGround",groundDelay);

		Invoke("vignetteShow", 0.5f);
		Invoke("showWaypoints", waypointsDeployDelay);
		Invoke("showItems", itemsDeployDelay);

		timer.showGUITimer(0.75f);
		guiHint.showGUIHint(0.75f);
		tScoreGUI.showTS(0.75f);
	}

	public void vignetteShow() 
	{
		vin.hide(0.314f, 0.611f, 0.25f);
	}

	public void showGround() {
		ground.SetActive(true);

		foreach (GameObject gro in GameLogic.grounds)
		{
			gro.GetComponent<Renderer>().material.color = GLOBAL.transparent;
			// From() makes each ground start groundOffset above its resting y and settle back with
			// an overshooting ease, while its colour fades in over the same 1.15 s.
			gro.transform.DOMoveY(gro.transform.position.y + groundOffset, 1.15f).From().SetEase(Ease.OutBack);
			gro.GetComponent<Renderer>().material.DOColor(GLOBAL.opaque, 1.15f).SetEase(Ease.OutCubic);

		   
			// Only the first child is faded, from transparent back to the colour it had; a ground
			// with no child makes GetChild throw and the catch skips that fade.
			try
			{		
				GameObject ob = gro.transform.GetChild(0).gameObject;
				ob.SetActive(true);
				Color col = ob.GetComponent<Renderer>().material.color;
				ob.GetComponent<Renderer>().material.color = GLOBAL.transparent;
				ob.GetComponent<Renderer>().material.DOColor(col, 1).SetEase(Ease.OutCubic);
			}
			catch (Exception)
			{
				// No childs				
			}



		}


	}

	public void showGUI(float delay)
	{
		timer.showGUITimer(delay);
		guiHint.showGUIHint(delay);
		tScoreGUI.showTS(delay);
	}

	public void tryAgain() {
		bat.GetComponent<BatFade>().hide();
		// Gives the bat's hide a second before GameLogic restarts the level.
		Invoke("retry",1.0f);
	}

	public void retry() {
		GameLogic.retry();
	}

	public void showItems ()
	{
		items = GameObject.FindGameObjectsWithTag("Item");

		if (items.Length > 0)
		{
			// Spreads all items over itemDeploymentDuration: 4 items with a duration of 1 appear
			// every 0.25 s, starting at once.
			itemsDeployOffset = itemDeploymentDuration / items.Length;


			InvokeRepeating("showItem", 0, itemsDeployOffset);
		}
		else
		{
			CancelInvoke("showItem");
			itemsDeployed = true;
			deployComplete();
			itemsDeployed = true;
			deployComplete();
		}

		// The countdown is queued one second after this call whether or not the items have
		// finished appearing.
		Invoke("showCountdown", 1);
	}

	void showCountdown() 
	{
		GameLogic.startCountdown();
	}
	private int itemID = 0;
	/// <summary>
	/// With 3 items the third call sees itemID 2, cancels the repeat and sets the flag, then still
	/// shows items[2], so every item is shown once.
	/// </summary>
	private void showItem ()
	{
		if (itemID == items.Length - 1)
		{
			CancelInvoke("showItem");
			itemsDeployed = true;
			deployComplete();
		}
		
		items[itemID].GetComponent<ItemScript>().show();

		itemID++;
	}

	public void showWaypoints ()
	{
		waypoints = GameObject.FindGameObjectsWithTag("Waypoint");
		waypointsDeployOffset = itemDeploymentDuration / waypoints.Length;
		InvokeRepeating("showWaypoint", 0, waypointsDeployOffset);
	}

	public void hideByVignette(float val) 
	{
		
		vin.show(val, 0.503f, 1.7f);
	}

	/// <summary>
	/// Mirrors showItem over the waypoints using index, and flags waypoint deployment on the last
	/// one.
	/// </summary>
	private void showWaypoint ()
	{
		if (index == waypoints.Length - 1) 
		{
			CancelInvoke("showWaypoint");
			waypointsDeployed = true;
			deployComplete();
		}


		SkeletonAnimation ss = waypoints[index].GetComponent<SkeletonAnimation>();

		waypoints[index].GetComponent<Renderer>().enabled = true;

		if (GameLogic.specialLevel)
		{
			// Random.Range with ints excludes the max, so special levels pick show/idle pair 1 to
			// 3, and normal levels pick idle 1 or 2 after a plain show.
			int animRndMode = UnityEngine.Random.Range(1, 1 + 3);
			ss.state.SetAnimation(0, "show" + animRndMode, false);
			ss.state.AddAnimation(0, "idle" + animRndMode, true, 0f);			
		}
		else
		{
			ss.state.SetAnimation(0, "show", false);
			int animRndMode = UnityEngine.Random.Range(1, 1 + 2);
			try
			{
				// If the skeleton lacks the chosen idle animation and AddAnimation throws, idle1
				// is queued instead.
				ss.state.AddAnimation(0, "idle" + animRndMode, true, 0f);
			} catch
			{
				ss.state.AddAnimation(0, "idle1", true, 0f);
			}
		}

		index++;
	}

	private void deployComplete() 
	{
		// Both flags must be set, in either order, before GameLogic hears that deployment
		// finished.
		if (itemsDeployed && waypointsDeployed)
		{
			GameLogic.itemsDeployed();
		}
	}

	public void fadeOut(float blackTarget, float globalTarget, float candleTarget) {
		black.DOColor(new Color(blackTarget,blackTarget,blackTarget,blackTarget),fadeOutDuration);
		globalLight.GetComponent<globalLightScript>().lightDown(globalTarget,0.5f);
		lightDownCandles(candleTarget);
	}


	public void lightDownCandles(float val) {
		foreach (GameObject candleLight in candleLights)
		{
			candleLight.GetComponent<CandleLightScript>().lightDown(val);
		}
	}

	public void lightUpCandles() {

		// Candles light up one after another across 1.5 s: with 3 candles the delays are 0, 0.5
		// and 1.0 s.
		float ratio = 1.5f / GameLogic.candles.Count;
		for (int i = 0; i < GameLogic.candles.Count; i++)
		{
			// В какой момент времени выполнится анимация свечи
			float delay = i * ratio;
			GameLogic.candles[i].GetComponent<candleScript>().lightUp(delay);
		}
	}

	public void fadeOutBlack() {
		black.DOColor(GLOBAL.transparent, fadeDuration).SetEase(Ease.InSine);
	}

	public void fadeInBlack(float fd) {
		black.gameObject.SetActive(true);
		black.DOColor(GLOBAL.opaque, fd);
		globalLight.GetComponent<globalLightScript>().lightDown(0,fd);

		foreach (GameObject candleLight in candleLights)
		{
			candleLight.GetComponent<CandleLightScript>().lightBaseIntensity = 0;
			candleLight.GetComponent<Light>().intensity = 0;
			candleLight.GetComponent<CandleLightScript>().enabled = false;
		}
	}

	public void lightUpGlobal() {
		globalLight.GetComponent<globalLightScript>().lightUp(globalLightUpDuration);
	}
}
