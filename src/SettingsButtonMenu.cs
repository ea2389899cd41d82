/*
 * Back-to-menu button for the settings screen. It starts at zero scale and pops in and out with
 * tweens; when selected it shows the controller's hover marker and swaps its shadow colour.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class SettingsButtonMenu : MonoBehaviour {

	public Color normalShadow;
	public Color highlihtedShadow;

	public SettingsScreenController controller;

	public Button button;

	private Shadow shadow;

	// Use this for initialization
	void Awake () {
		gameObject.transform.localScale = Vector3.zero;

		shadow = GetComponent<Shadow> ();

		// ColorBlock is a struct, so the copy is edited and assigned back; the normal and
		// highlighted tints come from GLOBAL.
		ColorBlock block = button.colors;
		block.normalColor = GLOBAL.inactiveTxt;
		block.highlightedColor = GLOBAL.activeTxt;
		button.colors = block;
	}

	public void showButton(float delay) {
		gameObject.transform.DOScale (Vector3.one, 1).SetEase (Ease.OutElastic).SetDelay(delay);
	}

	public void hideButton(float delay, float duration) {
		// Only this button's tweens are stopped before the shrink.
		gameObject.transform.DOKill ();
		gameObject.transform.DOScale (Vector3.zero, duration).SetEase (Ease.InBack).SetDelay(delay);
	}

	public void select() {
		controller.hoverShow ();
		shadow.effectColor = highlihtedShadow;
	}

	public void deselect() {
		controller.hoverHide ();
		shadow.effectColor = normalShadow;
	}

}
