/*
 * Runs the settings window. popUpWindow grows it and selects the music toggle, popDownWindow
 * shrinks and disables it and tells the title menu, and showRUSure and hideRUSure drive the reset
 * confirmation. escPressed gates Escape: it is true while a window tween plays and is cleared when
 * the grow finishes or the confirmation closes. isPopedUped decides whether Escape closes the
 * confirmation or the whole window. hoverShow and hoverHide slide a hover marker vertically.
 */
using UnityEngine;
using UnityEngine.UI;
using DG.Tweening;
using UnityEngine.EventSystems;

public class SettingsScreenController : MonoBehaviour {

	public GameObject hover;
	
	public GameObject menuButton;

	private HoverScript hov;
	private TextButton menu;

	/// <summary>
	/// Starts true, so Escape is ignored until the first popUpWindow tween completes.
	/// </summary>
	public bool escPressed = true;


	private Vector2 scale;

	public EventSystem eventController;

	public GameObject settingsWindow;
	public GameObject yesButton;
	public GameObject resetButton;

	public MenuController titleScreenControler;

	public BatFade bat;
	public VignetteSort vin;
	public RUSiurSettingsScript rusiur;

	public GameObject musicOnOffButton;
	public GameObject soundOnOffButton;

	private float hoverYpos = -479f;

	public bool isPopedUped;

	// Use this for initialization
	void Awake () {
		scale = new Vector2 (0.88f, 0.88f);

		menu = menuButton.GetComponent<TextButton> ();
		hov = hover.GetComponent<HoverScript>();
	}
	
	void enableEsc() {
		escPressed = false;
	}

	// Update is called once per frame
	void Update () {
		if (Input.GetKeyDown (KeyCode.Escape) && !escPressed) {
			
			if (isPopedUped) {
				escPressed = true;
				hideRUSure();
			} else {
				escPressed = true;
				popDownWindow ();
			}

		}
	}

	public void hideAll() {
		bat.hide ();
		menu.hideButton (0f, 0.35f);
		hoverHide ();
	}

	public void hideVignette() {
		vin.show (-0.9f, 0f);
	}

	public void hoverHide() {
		hov.gameObject.transform.DOComplete ();
		hov.gameObject.transform.DOMoveY (-455.4f, 0.7f);

		hov.hide (0f, 0.05f);
	}

	public void hoverShow () {
		hov.gameObject.transform.DOComplete ();
		hov.gameObject.transform.position = new Vector3 (hov.gameObject.transform.position.x, hoverYpos, hov.gameObject.transform.position.z);
		// From() plays from y -455.1 to the -479 set above, so the marker slides down into place
		// in 0.25 s.
		hov.gameObject.transform.DOMoveY (-455.1f, 0.25f).From();
		
		hov.show ();
	}

	public void popUpWindow() {
		gameObject.SetActive (true);
		settingsWindow.transform.localScale = new Vector2 (0.5f, 0.5f);
		
		settingsWindow.transform.DOScale (scale, 0.75f).SetEase (Ease.OutElastic).OnComplete(enableEsc);

		eventController.SetSelectedGameObject (musicOnOffButton);

		menu.showButton (0.15f);
	}

	public void popDownWindow () {
		try {	
			// If the selected object lacks the component, or nothing is selected, the call throws
			// and is caught; the reset button is then tried, and a second failure is ignored.
			eventController.currentSelectedGameObject.GetComponent<settingsToggleButton>().deselect();
		} catch (System.Exception) {
			try {
				 eventController.currentSelectedGameObject.GetComponent<resetGameButton>().deselect();
			} catch (System.Exception) {
			}
		}

		settingsWindow.transform.localScale = scale;

		settingsWindow.transform.DOScale (Vector2.zero, 0.25f).SetEase (Ease.InBack).OnComplete(turnOff);

		titleScreenControler.settingsPopDown ();

		menu.hideButton (0f, 0.35f);

		// Escape stays blocked through the shrink until the next pop-up tween calls enableEsc.
		escPressed = true;
	}

	private void turnOff() {
		gameObject.SetActive (false);
	}

	public void showRUSure() {
		isPopedUped = true;
		rusiur.popUp ();
		// Raised while the confirmation is up; hideRUSure calls resetSortingOrder to undo it.
		vin.setSortingOrder (120);
		eventController.SetSelectedGameObject (yesButton);
	}

	public void hideRUSure () {
		escPressed = false;
		isPopedUped = false;

		rusiur.popDown ();

		eventController.SetSelectedGameObject (resetButton);

		vin.resetSortingOrder ();
	}

	public void resetProgress() {
		// The dialog is closed before the reset, which also re-enables Escape and moves the
		// selection back to the reset button.
		hideRUSure ();

		PLAYER_PROGRESS.resetProgress ();

		titleScreenControler.GUITotalScore.gameObject.SetActive (false);

	} 

	public void vignetteShow() {
		vin.hide (0.314f, 0f);

		eventController.SetSelectedGameObject (resetButton);
	}

}
