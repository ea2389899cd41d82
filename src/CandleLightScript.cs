// A candle's light: it flickers around lightBaseIntensity until it is faded down.
using UnityEngine;
using DG.Tweening;

public class CandleLightScript : MonoBehaviour {

	public float lightBaseIntensity;
	Light lightt;

	void Awake(){
		lightt = GetComponent<Light> ();
	}

	void Update(){
		lightt.intensity = lightBaseIntensity * Random.Range (0.9f, 1.1f);
	}

	/// <summary>
	/// The flicker stops, so it does not fight the fade.
	/// </summary>
	public void lightDown(float target){
		enabled = false;
		lightBaseIntensity = target;
		lightt.DOIntensity (target, 0.5f);
	}
}
