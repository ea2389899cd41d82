/*
 * Confirmation pop-up on the title menu. popUp grows it from zero with an elastic tween, popDown
 * shrinks and disables it, and close quits the application.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class RUSiurScript : MonoBehaviour {

	public Vector3 scale;

	public MenuController contr;

	private float popUpDuration = 0.75f;
	private float popDownDuration = 0.35f;

	public void popUp() {
		Keyboard.escPressed = true;
		gameObject.SetActive(true);
		gameObject.transform.localScale = Vector3.zero;

		gameObject.transform.DOScale (scale, popUpDuration).SetEase (Ease.OutElastic).OnComplete(activateEsc);
	}

	private void activateEsc() {
		contr.escPressed = false;
	}

	public void popDown() {
		contr.escPressed = true;

		// contr.escPressed stays true through the shrink, and turnOff clears it once the object is
		// disabled.
		gameObject.transform.DOScale (Vector3.zero, popDownDuration).SetEase (Ease.InBack).OnComplete(turnOff);
	}

	public void close() {
		Application.Quit ();
	}

	public void turnOff() {
		gameObject.SetActive (false);
		contr.escPressed = false;
	}

}
