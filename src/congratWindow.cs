/*
 * End-of-game window that pops in with an elastic scale. The first Submit press plays a click,
 * calls GameLogic.quit and returns to the title one second later, and the clicked flag ignores
 * later presses.
 */
using UnityEngine;
using DG.Tweening;

public class congratWindow : MonoBehaviour
{
	public TitleScreenAudio audioCtrl;
	public GameObject button;
	float popUpDuration = 0.75f;
	float popDownDuration = 0.35f;

	private bool clicked = false;

	// Update is called once per frame
	void Update () {

		if (Input.GetButtonDown ("Submit") && !clicked)
		{
			audioCtrl.playMenuClickSound();
			clicked = true;

			GameLogic.quit();
			Invoke ("backToMenu", 1);
		}
	}

	public void popUp() {
		gameObject.SetActive(true);
		gameObject.transform.localScale = Vector3.zero;
		gameObject.transform.DOScale(Vector2.one, popUpDuration).SetEase(Ease.OutElastic);
	}

	public void click() {
	}

	public void turnOff() {
		gameObject.SetActive(false);
	}

	public void backToMenu() {
		GameLogic.backToTitle();
	}
}
