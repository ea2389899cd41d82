/*
 * Level icon in a scrolling level list. Awake records the editor scale and colour, then hides the
 * icon at 70 percent scale so show can tween both back after a delay. select makes it pulse,
 * deselect settles it, and the sprite setters swap its look.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;

public class ScrollLevelsIcon : MonoBehaviour {

	public Color activeColor;
	public int id;

	private Image img;

	private Vector3 destSize;

	public Sprite current;
	public Sprite def;

	public LevelScreenController controller;

	void Awake(){
		destSize = new Vector3 (transform.localScale.x, transform.localScale.y, transform.localScale.z);
		img = GetComponent<Image> ();

		activeColor = img.color;

		img.color = GLOBAL.transparent;

		// Only x is read, so an icon at scale 1 starts at a uniform 0.7.
		float size = destSize.x * 0.7f;
		transform.localScale = new Vector3 (size, size, size);
	}

	public void select() {
		// int.MaxValue loops with Yoyo make the icon pulse to 1.04 and back until deselect.
		transform.DOScale (new Vector3(1.04f, 1.04f, 1.04f), 0.25f).SetEase(Ease.InOutSine).SetLoops (int.MaxValue, LoopType.Yoyo);
		controller.selectedArea = 1;
	}

	public void deselect() {
		// Tweens on this transform are finished first so the looping pulse cannot override the 0.1
		// s shrink.
		transform.DOComplete ();
		transform.DOScale (new Vector3(0.65f, 0.65f, 0.65f), 0.1f).SetEase (Ease.OutSine);
	}

	public void setAsDefault (){
		GetComponent<Image> ().sprite = def;
	}

	public void setAsCurrent(){
		GetComponent<Image> ().sprite = current;
	}

	public int getID() {
		return id;
	}

	public void setUpperNavi(GameObject target) {
		// Navigation is a struct: edit a copy and assign it back, or the change is lost. The
		// target needs a Button; a null target clears the link.
		Navigation nav = GetComponent<Selectable> ().navigation;
		nav.selectOnUp = target != null ? target.GetComponent<Button> () : null;

		GetComponent<Selectable> ().navigation = nav;
	}

	public void show(float delay, float duration) {
		img.DOColor (activeColor, duration).SetDelay (delay);
		transform.DOScale (destSize, duration).SetDelay (delay).SetEase(Ease.OutElastic);
	}

	public void hide(float delay, float duration) {
		transform.DOScale (Vector3.zero, duration).SetDelay (delay).SetEase(Ease.InBack);
	}

	public void setActive() {

	}

	public void setInactive (){

	}

}
