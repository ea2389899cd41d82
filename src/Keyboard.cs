// Game-scene keys: H uses a hint, R restarts the level, Escape leaves to the level select.
using UnityEngine;

public class Keyboard : MonoBehaviour {

	// Blocks Escape: set while the level starts and while it is being left.
	public static bool escPressed;
	bool active;

	void Update () {
		if (!active) {
			return;
		}
		if (Input.GetKeyDown (KeyCode.H)) {
			GameLogic.useHint ();
		} else if (Input.GetKeyDown (KeyCode.R)) {
			GameLogic.tryAgain ();
		} else if (Input.GetKeyDown (KeyCode.Escape) && !escPressed) {
			// Same exit as the finish screen's menu button: the bat fade, then the level select.
			active = false;
			GameLogic.quit ();
			Invoke ("backToMenu", 1);
		}
	}

	public void enableKeyboard(float delay){
		Invoke ("turnOn", delay);
	}

	public void disableKeyboard(){
		CancelInvoke ("turnOn");
		active = false;
	}

	void turnOn(){
		active = true;
	}

	void backToMenu(){
		GameLogic.backToMenu ();
	}
}
