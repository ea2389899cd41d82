// Lightning behind the title menu: its sprite flashes at random intervals, paused while a window
// is open over the menu.
using UnityEngine;
using DG.Tweening;

public class TitleScreenLightning : MonoBehaviour {

	SpriteRenderer rend;

	void Awake(){
		rend = GetComponent<SpriteRenderer> ();
		rend.color = GLOBAL.transparent;
	}

	void Start(){
		scheduleFlash ();
	}

	void scheduleFlash(){
		Invoke ("flash", Random.Range (3f, 8f));
	}

	void flash(){
		// Two quick flashes: 0 -> 1 -> 0 -> 1 -> 0.
		rend.DOFade (1, 0.06f).SetLoops (4, LoopType.Yoyo);
		scheduleFlash ();
	}

	public void setDisabled(){
		CancelInvoke ("flash");
		rend.DOKill ();
		rend.color = GLOBAL.transparent;
	}

	public void setEnabled(){
		CancelInvoke ("flash");
		scheduleFlash ();
	}
}
