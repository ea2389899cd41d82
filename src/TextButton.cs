// A menu text button that pops in and out (as SettingsButtonMenu does).
using UnityEngine;
using DG.Tweening;

public class TextButton : MonoBehaviour {

	void Awake(){
		// Invisible until showButton scales it up.
		gameObject.transform.localScale = Vector3.zero;
	}

	public void showButton(float delay){
		gameObject.transform.DOScale (Vector3.one, 1).SetEase (Ease.OutElastic).SetDelay (delay);
	}

	public void hideButton(float delay, float duration){
		// Only this button's tweens are stopped, so the buttons of a menu can hide one after another.
		gameObject.transform.DOKill ();
		gameObject.transform.DOScale (Vector3.zero, duration).SetEase (Ease.InBack).SetDelay (delay);
	}
}
