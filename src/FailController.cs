// The fail effect when the snake is stuck: a camera flash and a 1 s shake, over before the scene
// reloads at 1.25 s.
using UnityEngine;
using DG.Tweening;

public class FailController : MonoBehaviour {

	public void startFail(){
		GameLogic.flash ();
		Camera.main.transform.DOShakePosition (1f, 10f, 10, 90);
	}

	void flashOff(){
		GameLogic.cameraFlash.enabled = false;
	}
}
