/*
 * Confirmation pop-up in the settings screen. It enables its parent object and scales itself up
 * from zero; after the shrink in popDown it disables the parent again.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class RUSiurSettingsScript : MonoBehaviour {

	public Vector2 scale;

	public SettingsScreenController controller;

	private float popUpDuration = 0.75f;
	private float popDownDuration = 0.35f;

	public void popUp () {
		gameObject.transform.parent.gameObject.SetActive (true);
		gameObject.transform.localScale = Vector2.zero;
		
		// Escape handling in the controller is re-enabled only after the 0.75 s grow finishes.
		gameObject.transform.DOScale (scale, popUpDuration).SetEase (Ease.OutElastic).OnComplete(activateEsc);
	}

	private void activateEsc() {
		controller.escPressed = false;
	}

	public void popDown (){
		gameObject.transform.localScale = scale;

		gameObject.transform.DOScale (Vector2.zero, popDownDuration).SetEase (Ease.InBack).OnComplete(turnOff);
	}

	public void turnOff() {
		gameObject.transform.parent.gameObject.SetActive (false);

	}

}
