using UnityEngine;
using DG.Tweening;
public class ShakeCameraScript : MonoBehaviour {

	// Use this for initialization
	void Start () {
		
	}
	
	// Update is called once per frame
	void Update () {
		
	}

	public void shake() {
		// Shakes for 1.5 s: strength 10, vibrato 10, randomness 90 degrees.
		transform.DOShakePosition (1.5f, 10f, 10, 90);
	}

}
